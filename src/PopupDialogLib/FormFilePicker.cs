/*
 * Defines two touch-screen popup dialogs built on PopupDialogBase, each pairing a text box with an
 * on-screen KeyboardControl that types into it. FormFilePicker splits a default path into
 * directory, file name and extension. It titles itself from localized text for saving or loading
 * and styles its tree view. FormEditName shows a title and initial value, positions itself when
 * loaded, and only takes the edited text into _Name when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


using static LidorSystems.IntegralUI.Lists.ListView;
using static LidorSystems.IntegralUI.Lists.TreeView;
using LidorSystems.IntegralUI.Style;

using Misc.Collections;

using Selmerix.Localization;

using PopupDialogLib;


namespace PopupDialogLib
    {
    /// <summary>
    /// Description of FormFilePicker.
    /// </summary>
    public class FormFilePicker : PopupDialogBase
        {

        readonly StrDict m_text = new StrDict();

        string m_DefaultDirectory;
        string m_DefaultFilename;
        string m_DefaultExtention;
        bool m_IsSave;

        public FormFilePicker(string DefaultPath, bool IsSave)
            {
            // Example: "C:\data\run.txt" gives directory "C:\data", file name "run.txt" (extension
            // included) and extension ".txt". For a root such as "C:\", GetDirectoryName returns
            // null, so the root itself becomes the directory and the name parts stay empty.
            m_DefaultDirectory = Path.GetDirectoryName(DefaultPath);
            if (m_DefaultDirectory == null)
                {
                m_DefaultDirectory = Path.GetPathRoot(DefaultPath);
                m_DefaultFilename = "";
                m_DefaultExtention = "";
                }
            else
                {
                m_DefaultFilename = Path.GetFileName(DefaultPath);
                m_DefaultExtention = Path.GetExtension(DefaultPath);
                }
            m_IsSave = IsSave;
            // InitializeComponent must come first because it creates pTreeView and
            // keyboardControl, which the following calls use. Calling them earlier would hit null
            // fields.
            this.InitializeComponent();
            SetText();
            ConfigureTreeView();
            ConfigureListView();
            keyboardControl.TargetControl = this.textBox;
            }

        void SetText()
            {
            // Clearing first means a repeated call rebuilds the key table from scratch. Each key
            // maps to the default text for save or load, and m_IsSave picks which one becomes the
            // title.
            m_text.Clear();
            m_text.Add("@Save File", Str.Save_File.Dflt);
            m_text.Add("@Load File", Str.Load_File.Dflt);

            if (m_IsSave)
                {
                Title = GetText("@Save File");
                }
            else
                {
                Title = GetText("@Load File");
                }
            }

        ///<summary>Looks up a text by key and formats it
        ///with the supplied arguments.</summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
            {
            return m_text.GetText(sKeyFormat, args);
            }


        void ConfigureTreeView()
            {
            // Selected and focused nodes, and the scroll-bar buttons, are drawn as gradients from
            // the project's base colour to its fade colour. The transparent back colour matches
            // the transparent content panel set in InitializeComponent.
            pTreeView.ColorStyle.LineColor =  System.Drawing.Color.DarkGray;
            pTreeView.NodeFormatStyle.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
            pTreeView.ScrollBarStyle.ButtonColor =          GUIElementsLib.ProjectColors.DarkGreenBackColor		;
            pTreeView.ScrollBarStyle.ButtonFadeColor =      GUIElementsLib.ProjectColors.DarkGreenBackFadeColor	;
            pTreeView.ScrollBarStyle.ButtonFillStyle =      FillStyle.Gradient;
            pTreeView.ScrollBarStyle.ArrowColor = Color.White;
            pTreeView.SelectedNodeStyle.BackColor =         GUIElementsLib.ProjectColors.SelectedBackColor		;
            pTreeView.SelectedNodeStyle.BackFadeColor =     GUIElementsLib.ProjectColors.SelectedBackFadeColor	;
            pTreeView.SelectedNodeStyle.FillStyle =         FillStyle.Gradient;
            pTreeView.FocusedNodeStyle.BackColor =          GUIElementsLib.ProjectColors.SelectedBackColor		;
            pTreeView.FocusedNodeStyle.BackFadeColor =      GUIElementsLib.ProjectColors.SelectedBackFadeColor	;
            pTreeView.FocusedNodeStyle.FillStyle =          FillStyle.Gradient;
            pTreeView.BackColor = System.Drawing.Color.Transparent;
            }

        void ConfigureListView()
            {
            }

        #region Windows.Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Owned components are released only on an explicit dispose, not from a finalizer. The
            // base class is always disposed, whichever path is taken.
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change  the contents of this method with the source code editor.
        /// </summary>
        private void InitializeComponent()
            {
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage1 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            LidorSystems.IntegralUI.Style.WatermarkImage watermarkImage2 = new LidorSystems.IntegralUI.Style.WatermarkImage();
            this.pTreeView = new PTreeView();
            this.pListView = new PListView();
            this.textBox = new System.Windows.Forms.TextBox();
            this.keyboardControl = new PopupDialogLib.KeyboardControl();
            ((System.ComponentModel.ISupportInitialize)(this.pTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pListView)).BeginInit();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(1103, 905);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(1203, 905);
            //
            // buttonUndo
            //
            this.buttonUndo.Location = new System.Drawing.Point(1003, 905);
            //
            // pTreeView
            //
            //
            // pTreeView.ContentPanel
            //
            this.pTreeView.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.pTreeView.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.pTreeView.ContentPanel.Name = "";
            this.pTreeView.ContentPanel.Size = new System.Drawing.Size(512, 429);
            this.pTreeView.ContentPanel.TabIndex = 3;
            this.pTreeView.ContentPanel.TabStop = false;
            this.pTreeView.Cursor = System.Windows.Forms.Cursors.Default;
            this.pTreeView.Location = new System.Drawing.Point(28, 89);
            this.pTreeView.Name = "pTreeView";
            this.pTreeView.Size = new System.Drawing.Size(518, 435);
            this.pTreeView.TabIndex = 3;
            this.pTreeView.WatermarkImage = watermarkImage1;
            //
            // pListView
            //
            //
            // pListView.ContentPanel
            //
            this.pListView.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.pListView.ContentPanel.Location = new System.Drawing.Point(3, 3);
            this.pListView.ContentPanel.Name = "";
            this.pListView.ContentPanel.Size = new System.Drawing.Size(711, 429);
            this.pListView.ContentPanel.TabIndex = 3;
            this.pListView.ContentPanel.TabStop = false;
            this.pListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.pListView.Location = new System.Drawing.Point(552, 89);
            this.pListView.Name = "pListView";
            this.pListView.Size = new System.Drawing.Size(717, 435);
            this.pListView.TabIndex = 4;
            this.pListView.WatermarkImage = watermarkImage2;
            //
            // textBox
            //
            this.textBox.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.Location = new System.Drawing.Point(28, 539);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(1241, 36);
            this.textBox.TabIndex = 5;
            //
            // keyboardControl
            //
            this.keyboardControl.BackGroundColor = PTransGroupBox.BackColors.LightGreen;
            this.keyboardControl.KeyLayout = ((short)(0));
            this.keyboardControl.Location = new System.Drawing.Point(28, 594);
            this.keyboardControl.Name = "keyboardControl";
            this.keyboardControl.Size = new System.Drawing.Size(962, 399);
            this.keyboardControl.TabIndex = 6;
            //
            // FormFilePicker
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1303, 1005);
            this.Controls.Add(this.pTreeView);
            this.Controls.Add(this.pListView);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.keyboardControl);
            this.EnableUndo = true;
            this.Name = "FormFilePicker";
            this.Text = "`FormFilePicker";
            this.Controls.SetChildIndex(this.keyboardControl, 0);
            this.Controls.SetChildIndex(this.textBox, 0);
            this.Controls.SetChildIndex(this.pListView, 0);
            this.Controls.SetChildIndex(this.pTreeView, 0);
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pListView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// The tree view and list view sit side by side at the top, with the text box below them.
        /// The keyboard under the text box types into that box.
        /// </summary>
        private PTreeView pTreeView;
        private PListView pListView;
        private System.Windows.Forms.TextBox textBox;
        private PopupDialogLib.KeyboardControl keyboardControl;
        }


    /// <summary>
    /// Description of FormEditName.
    /// </summary>
    public class FormEditName : PopupDialogBase
        {
        public FormEditName(string FormTitle, string InitialValue)
            {
            // Controls must exist before the title, text and keyboard target are set. The undo
            // button is hidden here even though the designer sets EnableUndo.
            this.InitializeComponent();
            this.Title = FormTitle;
            m_Name = InitialValue;
            textBoxName.Text = m_Name;
            keyboardControl1.TargetControl = this.textBoxName;
            this.buttonUndo.Visible = false;
            }

        private string m_Name;

        /// <summary>
        /// Returns InitialValue until OnOK copies the text box into m_Name. The edited text is
        /// never read at any other point.
        /// </summary>
        public string _Name
            {
            get { return m_Name; }
            }

        #region Class event handlers

        protected override void OnLoad(EventArgs e)
            {
            base.OnLoad(e);
            // Runs after base.OnLoad, so placement uses the form's final width and height.
            DoLayout();
            }

        private void DoLayout()
            {
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
            }

        protected override void OnOK(object sender, EventArgs e)
            {
            try
                {
                m_Name = textBoxName.Text;
                }
            catch (Exception ex)
                {
                // If the handler returns false, the exception is swallowed and m_Name keeps its
                // previous value. base.OnOK still runs in that case, so the dialog completes with
                // the old name.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
                }
            base.OnOK(sender, e);
            }
        #endregion

        #region Windows.Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change  the contents of this method with the source code editor.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDialogLib.FormEditName));
            this.keyboardControl1 = new PopupDialogLib.KeyboardControl();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(791, 574);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(891, 574);
            //
            // buttonUndo
            //
            this.buttonUndo.Location = new System.Drawing.Point(691, 574);
            //
            // keyboardControl1
            //
            this.keyboardControl1.BackGroundColor = PTransGroupBox.BackColors.LightGreen;
            this.keyboardControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyboardControl1.BackgroundImage")));
            this.keyboardControl1.KeyLayout = ((short)(0));
            this.keyboardControl1.Location = new System.Drawing.Point(27, 156);
            this.keyboardControl1.Name = "keyboardControl1";
            this.keyboardControl1.Size = new System.Drawing.Size(936, 397);
            this.keyboardControl1.TabIndex = 7;
            //
            // textBoxName
            //
            this.textBoxName.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxName.Location = new System.Drawing.Point(312, 87);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(367, 32);
            this.textBoxName.TabIndex = 6;
            //
            // FormEditName
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 674);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                    this.keyboardControl1,
                                    this.textBoxName});
            this.EnableUndo = true;
            this.Name = "FormEditName";
            this.Text = "FormEditName";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.textBoxName, 0);
            this.Controls.SetChildIndex(this.keyboardControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Protected rather than private, so derived dialogs can reach the keyboard and text box.
        /// </summary>
        protected PopupDialogLib.KeyboardControl keyboardControl1;
        protected System.Windows.Forms.TextBox textBoxName;
        }
    }
