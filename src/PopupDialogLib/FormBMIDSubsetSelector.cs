/*
 * Lets the user split a set of numbered entries between an "available" list and a "selected" list,
 * then returns the selected entries with their labels. The constructor copies the caller's
 * Settings and replaces null labels with "". It then builds the controls, sets the localized
 * texts, gives both lists one shared Sorter and fills them with one item per dictionary entry.
 * Each item carries an ItemTag, which the Sorter uses to order items and which GetSelection reads
 * back after the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Text.Comparison;
using Selmerix.Localization;
using PopupDialogLib.ListViewHandling;

namespace PopupDialogLib
{
    using ListViewItemType = ListViewItemBase;

    /// <summary>
    /// Lets the user move machines between an "available" list and a "selected" list. A result is
    /// returned only when the dialog closes with OK.
    /// </summary>
    public class FormBMIDSubsetSelector : PShadowForm
    {
        /// <summary>
        /// Pairs an entry's key with its label without the numeric prefix. Sorter and GetSelection
        /// both cast Tag to this type, so every item added by PopulateListView carries one.
        /// </summary>
        private class ItemTag
        {
            public readonly int _MPValue;
            public readonly string _BMIDLabel;

            public ItemTag(int mpValue, string label)
            {
                _MPValue = mpValue;
                _BMIDLabel = label;
            }
        }

        #region Settings
        /// <summary>
        /// The copy constructor builds new collections, so the form's changes to its own copy never
        /// reach the source dictionary or list.
        /// </summary>
        public class Settings
        {
            public string _Title;

            /// <summary>
            /// The keys are the values GetSelection returns. A null label becomes "" in the form's
            /// copy.
            /// </summary>
            public readonly Dictionary<int, string> _BMIDLabelByMPValue = new Dictionary<int, string>();

            /// <summary>
            /// When true, each displayed item text starts with its key in parentheses.
            /// </summary>
            public bool _ShowBareMPValues;
            public readonly List<int> _InitialSelection = new List<int>();

            public Settings() { }

            public Settings(Settings src)
            {
                _Title = src._Title;

                _BMIDLabelByMPValue = new Dictionary<int, string>(src._BMIDLabelByMPValue);

                _ShowBareMPValues = src._ShowBareMPValues;
                _InitialSelection = new List<int>(src._InitialSelection);
            }
        }
        #endregion
        /// <summary>
        /// The form's private copy, built in the constructor and changed only by the null-label
        /// pass and ReSetText.
        /// </summary>
        readonly Settings m_settings;



        public FormBMIDSubsetSelector(Settings settings)
        {
            // Works on a copy because ReSetText writes a default into _Title. Without the copy,
            // that write would reach the caller's Settings object.
            m_settings = new Settings(settings);

            // Takes a snapshot of the keys first. In .NET Framework, setting a value through the
            // indexer while enumerating Keys throws InvalidOperationException.
            List<int> keys = new List<int>(m_settings._BMIDLabelByMPValue.Keys);
            foreach(int iMPValue in keys)
            {
                // Turns null labels into "". The label prefix and the sorter's comparison then
                // never see null.
                m_settings._BMIDLabelByMPValue[iMPValue] = m_settings._BMIDLabelByMPValue[iMPValue] ?? "";
            }

            // Must run before SetText and PopulateListView, because both use lblTitle and
            // ucLeftRightSetManager, which are created here.
            InitializeComponent();

            SetText();

            // One instance serves both sides, so both lists order items by the same comparison. It
            // is assigned before any item is added.
            Sorter sorter = new Sorter();
            ucLeftRightSetManager._Sorter_Left = sorter;
            ucLeftRightSetManager._Sorter_Right = sorter;
            PopulateListView();

            new MoveHandle(lblTitle, System.Drawing.Color.Red);
        }

        private void PopulateListView()
        {
            BasicListViewItem.Factory factoryBasic = new BasicListViewItem.Factory(this);

            // Every AddItem call in the loop sits between BeginUpdate and EndUpdate.
            ucLeftRightSetManager.BeginUpdate();

            foreach(KeyValuePair<int, string> kvp in m_settings._BMIDLabelByMPValue)
            {
                string sLabel = kvp.Value;
                if(m_settings._ShowBareMPValues)
                {
                    // For example, key 7 with label "Line A" is shown as "(7) Line A".
                    sLabel = "(" + kvp.Key + ") " + sLabel;
                }

                ListViewItemBase lvi = factoryBasic.NewItem(sLabel);
                // The tag keeps the unprefixed label, so items sort by label whether or not the
                // numeric prefix is shown.
                lvi.Tag = new ItemTag(kvp.Key, kvp.Value);

                // Selection values with no entry in _BMIDLabelByMPValue are ignored. Duplicate
                // values in _InitialSelection have no effect.
                bool isSelected = m_settings._InitialSelection.Contains(kvp.Key);

                // The right side holds the selected items, and GetSelection reads only that side.
                ucLeftRightSetManager.AddItem(isSelected ? LeftOrRight.Right : LeftOrRight.Left, lvi);
            }

            ucLeftRightSetManager.EndUpdate();
        }

        /// <summary>
        /// Returns an empty dictionary unless the dialog ended with OK.
        /// </summary>
        public Dictionary<int, string> GetSelection()
        {
            // DialogResult becomes OK only through OnOK. Cancel, or closing the form any other
            // way, leads to the empty result.
            if(DialogResult == DialogResult.OK)
            {
                // The capacity is the total entry count, which is an upper bound on how many can
                // be selected.
                Dictionary<int, string> dictLabelBySelectedMPValue = new Dictionary<int, string>(m_settings._BMIDLabelByMPValue.Count);
                foreach (ListViewItemBase lvi in ucLeftRightSetManager.GetItems<ListViewItemBase>(LeftOrRight.Right))
                {
                    ItemTag tag = (ItemTag)lvi.Tag;
                    // The stored value is the unprefixed label kept in the tag. Keys cannot repeat
                    // because each key produced exactly one item.
                    dictLabelBySelectedMPValue.Add(tag._MPValue, tag._BMIDLabel);
                }
                return dictLabelBySelectedMPValue;
            }
            else
            {
                return new Dictionary<int, string>(0);
            }
        }

        /// <summary>
        /// Layout runs after the base load, once the designer size of 668 by 668 client pixels is
        /// in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }
        private void DoLayout()
        {
            // These are the outer width and height of the form, border included, and are passed on
            // for screen placement.
            int width = Width;
            int height = Height;

            LayoutHelper.PlaceOnScreen(this, width, height);

            lblTitle.PerformLayoutAsTitleLabel();
        }

        /// <summary>
        /// Maps "@" keys to localized strings. SetText fills it and GetText looks keys up in it.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Clearing first means repeated calls never add the same key twice.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();

            m_text.Add("@Available", Str.Available.BodyMaker);
            m_text.Add("@Select Body Makers", Str.Select_Body_Makers.Dflt);
            m_text.Add("@Selected", Str.Selected.BodyMaker);

            ReSetText();
        }
        /// <summary>
        /// Writes the same title to the window caption and the title label, and sets both list
        /// headings.
        /// </summary>
        private void ReSetText()
        {
            // The default title is used only for null. An empty title is kept as it is.
            if (m_settings._Title == null)
            {
                m_settings._Title = GetText("@Select Body Makers");
            }
            Text = lblTitle.Text = m_settings._Title;

            ucLeftRightSetManager._LeftTitle = GetText("@Available");
            ucLeftRightSetManager._RightTitle = GetText("@Selected");
        }

        /// <summary>
        /// Forwards the key and any arguments to m_text.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }


        /// <summary>
        /// Virtual, so a derived form can change what Cancel does. Setting DialogResult closes a
        /// form shown with ShowDialog.
        /// </summary>
        protected virtual void OnCancel()
        {
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Setting DialogResult to OK closes the modal form and makes GetSelection return the
        /// right-hand items.
        /// </summary>
        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Wired to ButtonClicked in InitializeComponent.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel:
                        OnCancel();
                        break;

                    case ControlButton.OK:
                        OnOK();
                        break;

                    case ControlButton.Apply:
                    case ControlButton.Redo:
                    case ControlButton.Help:
                    case ControlButton.Legend:
                    case ControlButton.World:
                    default:
                        // Only OK and Cancel are shown. Any other button is treated as an
                        // unexpected case.
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                // Rethrows only when the handler returns true. Otherwise the exception is
                // swallowed and the dialog stays open.
                if(DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        #region Designer

        /// <summary>
        /// Orders list items by the label kept in each ItemTag, not by the displayed text.
        /// </summary>
        class Sorter : ListViewItemSorterBase // IComparer 
        {
            #region IComparer Members

            /// <summary>
            /// Throws InvalidCastException if an item is not a ListViewItemBase or its Tag is not
            /// an ItemTag.
            /// </summary>
            protected override int Compare_(object x, object y)
            {
                ListViewItemType lvi1 = (ListViewItemType)x;
                ListViewItemType lvi2 = (ListViewItemType)y;
                ItemTag tag1 = (ItemTag)lvi1.Tag;
                ItemTag tag2 = (ItemTag)lvi2.Tag;
                // Compares the raw labels, ignoring any prefix, using a digit-grouped comparison
                // in the language captured at construction.
                return m_comparer.Compare(tag1._BMIDLabel, tag2._BMIDLabel);
            }
            #endregion

            /// <summary>
            /// The language captured once in the constructor.
            /// </summary>
            readonly System.Globalization.CultureInfo m_language;
            readonly DigitGroupedStringComparer m_comparer;
            
            /// <summary>
            /// Builds the comparer from the selected language, so the comparer and m_language
            /// always refer to the same culture.
            /// </summary>
            public Sorter() : base()
            {
                // The language is read once, so a language change after construction does not
                // affect sorting.
                m_language = LanguageHelper.GetSelectedLanguage();
                m_comparer = new DigitGroupedStringComparer(m_language);
            }
        }




        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from the finalizer,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private PopupDialogLib.ListViewHandling.ucLeftRightSetManager ucLeftRightSetManager;

        /// <summary>
        /// Places the title across the top, the list manager in the middle and the buttons at the
        /// bottom right. Only OK and Cancel are shown, which the click handler relies on. The
        /// placeholder texts set here are replaced by ReSetText.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.lblTitle = new PTransLabelV2();
            this.ucLeftRightSetManager = new PopupDialogLib.ListViewHandling.ucLeftRightSetManager();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelpWorld;
            this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(464, 570);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ShowMode.DontShow;
            this.lblTitle._ShowText = ShowMode.DesignerAndRuntime;
            this.lblTitle._ShowTextOutline = ShowMode.DontShow;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(644, 40);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucLeftRightSetManager
            // 
            this.ucLeftRightSetManager._AskEnableDeleteButton = null;
            this.ucLeftRightSetManager._AskEnableMoveButton = null;
            this.ucLeftRightSetManager._AutoAdjustTitleFontSize = true;
            this.ucLeftRightSetManager._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucLeftRightSetManager._ClickCursor = System.Windows.Forms.Cursors.Hand;
            this.ucLeftRightSetManager._Gap_ListToButton = 0;
            this.ucLeftRightSetManager._IsItemTextUnique_Left = false;
            this.ucLeftRightSetManager._IsItemTextUnique_Right = false;
            this.ucLeftRightSetManager._LeftTitle = "ucLeftRightSetManager";
            this.ucLeftRightSetManager._ManageMode = PopupDialogLib.ListViewHandling.LeftRightSetManageMode.Automatic;
            this.ucLeftRightSetManager._MaxTitleHeight = 50;
            this.ucLeftRightSetManager._RightTitle = "`R";
            this.ucLeftRightSetManager._SelectionMode_Left = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ucLeftRightSetManager._SelectionMode_Right = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ucLeftRightSetManager._ShowDeleteFromLeft = false;
            this.ucLeftRightSetManager._ShowDeleteFromRight = false;
            this.ucLeftRightSetManager._ShowLeftTitle = true;
            this.ucLeftRightSetManager._ShowMoveToLeft = true;
            this.ucLeftRightSetManager._ShowMoveToRight = true;
            this.ucLeftRightSetManager._ShowRightTitle = true;
            this.ucLeftRightSetManager._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucLeftRightSetManager._UserPaint = false;
            this.ucLeftRightSetManager.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucLeftRightSetManager.Location = new System.Drawing.Point(61, 142);
            this.ucLeftRightSetManager.Margin = new System.Windows.Forms.Padding(6);
            this.ucLeftRightSetManager.MinimumSize = new System.Drawing.Size(432, 147);
            this.ucLeftRightSetManager.Name = "ucLeftRightSetManager";
            this.ucLeftRightSetManager.Padding = new System.Windows.Forms.Padding(2);
            this.ucLeftRightSetManager.Size = new System.Drawing.Size(547, 384);
            this.ucLeftRightSetManager.TabIndex = 5;
            // 
            // FormBMIDSubsetSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(668, 668);
            this.Controls.Add(this.ucLeftRightSetManager);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormBMIDSubsetSelector";
            this.Text = "FormBMIDSubsetSelector";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion






    }
}
