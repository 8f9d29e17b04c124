/*
 * A resizable dialog that shows long, read-only text in a scrolling box with an OK button. The
 * static Show overloads create it and fill in the title and text. They show it either modally,
 * returning the dialog result, or modelessly, returning None at once. The string overload also
 * switches to a monospaced font and disposes the dialog after it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using System.Drawing;

using Selmerix.Localization;

namespace Misc.GUI
{
    public class ScrollableMessageBox : Form
    {
        private IContainer components;

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(28, 13);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(592, 345);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.Text = "`txtMessage";
            this.txtMessage.WordWrap = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(536, 367);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(84, 29);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "`OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // frmScrollableMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 408);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtMessage);
            this.Name = "ScrollableMessageBox";
            this.Text = "`frmScrollableMessageBox";
            this.Shown += ScrollableMessageBox_Shown;
            
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region Members
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button cmdOK;
        #endregion

        #region Constructor/Destructor/Init
        public ScrollableMessageBox()
        {
            InitializeComponent();

            // Sets the OK result and closes, so the form also closes when shown modelessly.
            this.cmdOK.Click += Event_cmdOK_Click;

            // Set after InitializeComponent, so it replaces the designer's font for every control
            // that inherits it.
            this.Font = new System.Drawing.Font("Arial Unicode MS", 10f);
            // Overwrites the designer's placeholder texts with the product title, the translated
            // OK label and an empty message.
            SetText();
        }
        #endregion

        #region Overridden Form and Control Functions
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Positioning runs after the base load handling and uses the form's current width and
            // height.
            DoLayout();
        }
        #endregion

        #region Layout
        private void DoLayout()
        {
            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }
        #endregion

        #region Link Events to Methods
        private void Event_cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Methods
        private void SetText()
        {
            Text = "Selmerix Intellispec";


            cmdOK.Text = Msg.F(Str.OK.Dflt).ToTranslatedString();


            txtMessage.Text = "";
        }
        #endregion

        #region Static Methods
        public static DialogResult Show(MsgF caption, IEnumerable<Msg.ListEntry> entries)
        {
            return Show(null, caption, entries);
        }


        public static void ShowModal(IWin32Window owner, MsgF caption, IEnumerable<Msg.ListEntry> entries)
        {
            Show(owner, caption, entries, true);
        }

        public static DialogResult Show(IWin32Window owner, MsgF caption, IEnumerable<Msg.ListEntry> entries)
        {
            return Show(owner, caption, entries, false);
        }


        private static DialogResult Show(IWin32Window owner, MsgF caption, IEnumerable<Msg.ListEntry> entries, bool modal)
        {
            ScrollableMessageBox smb = new ScrollableMessageBox();
            // The entries are turned into one translated string before the form is filled.
            string text = Msg.makeHumanReadableString(entries, Msg.Mode.Translated, 4);
            smb.Text = caption.makeHumanReadableString(Msg.Mode.Translated);
            smb.txtMessage.Text = text;

            // With no owner, the form becomes a top-level window of its own.
            if (owner == null)
                smb.TopLevel = true;

            if (modal)
            {
                if (owner != null)
                    return smb.ShowDialog(owner);
                else
                    return smb.ShowDialog();
            }
            else
            {

                if (owner != null)
                    smb.Show(owner);
                else
                    smb.Show();

                // A modeless form has no result yet; it stays open after this returns and is not
                // disposed here.
                return DialogResult.None;
            }
        }

        public static DialogResult Show(IWin32Window owner, string caption, string text)
        {
            DialogResult dlgRes = DialogResult.Cancel;
            using (ScrollableMessageBox dlg = new ScrollableMessageBox())
            {
                // Keeps the current font size but uses a monospaced family, so column-aligned text
                // lines up.
                dlg.Font = new Font(System.Drawing.FontFamily.GenericMonospace, dlg.Font.Size);
                dlg.Text = caption;
                dlg.txtMessage.Text = text;
                // Always modal; the using block disposes the dialog once it closes.
                dlgRes = dlg.ShowDialog(owner);
            }
            return dlgRes;
        }

        private void ScrollableMessageBox_Shown(object sender, EventArgs e)
        {
            // Puts keyboard focus on OK instead of the read-only text box once the form first
            // appears.
            cmdOK.Focus();
        }
        #endregion
    }
}
