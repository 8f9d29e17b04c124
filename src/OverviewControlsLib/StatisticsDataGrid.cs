/*
 * Shows inspection statistics in a grid: a name plus up to five numeric columns (total parts,
 * defect count, defect percent, last-N count and last-N percent). Callers fill it with AddItem and
 * UpdateItem, usually between BeginUpdate and EndUpdate. Each AddItem appends an ItemData record
 * to m_itemsData and stamps the new row with a SortTagT; that tag's ItemDataIndex points back to
 * the record, and the Sorter comparer orders rows by those tags. A click on a header runs
 * ChangeSorting, which either hands sorting to the owner through SortOptionsChanged or re-tags and
 * sorts the rows itself. Menu toggles for columns and display options only raise events, so the
 * owner must rebuild through SetColumnVisiblity, UpdateFormat and a fresh fill. UpdateColumns,
 * OnMouseDown and PaintHeaderButtons each rebuild the same left-to-right column layout from the
 * visibility flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GUIElementsLib;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using OverviewControlsLib.Properties;
using PopupDialogLib;
using Selmerix.Localization;

namespace OverviewControlsLib
{
    /// <summary>
    /// The panel paints only the top 25-pixel strip, which holds a slice of the background bitmap
    /// and the sort buttons. Everything below that strip is the hosted list view, whose own header
    /// and footer are turned off.
    /// </summary>
    public class StatisticsDataGrid : Panel
    {
        #region Public data

        /// <summary>
        /// Raised by a single click on a row whose TagString parses as an integer, after
        /// m_SelectedInspectionID has been set to that number. Setting _SelectedInspectionID from
        /// code does not raise it.
        /// </summary>
        public event System.EventHandler SelectedInspectionChanged;
        /// <summary>
        /// Raised by a double click on a row, with the same tag parsing and the same update of
        /// m_SelectedInspectionID as a single click.
        /// </summary>
        public event System.EventHandler EditSelectedInspection;
        /// <summary>
        /// Raised by ChangeSorting and by Clear Sorting. While anyone subscribes, ChangeSorting
        /// leaves re-tagging and sorting to the subscriber and does no local sort.
        /// </summary>
        public event System.EventHandler SortOptionsChanged;
        /// <summary>
        /// Raised after a column-visibility menu item flips its flag. The columns and the existing
        /// rows are not rebuilt here.
        /// </summary>
        public event System.EventHandler ColumnVisibilityChanged;
        /// <summary>
        /// Raised when any of the four display-option menu items changes its check state, but not
        /// while a BeginUpdate is open.
        /// </summary>
        public event System.EventHandler DisplayOptionsChanged;
        /// <summary>
        /// Raised only by Clear Sorting, and only when SortOptionsChanged has no subscriber.
        /// </summary>
        public event System.EventHandler UpdateContentsRequest;
        /// <summary>
        /// Raised by the Change Limits menu item. The grid only forwards the click; new limits come
        /// back in through SetLimits.
        /// </summary>
        public event System.EventHandler ChangeLimits;

        /// <summary>
        /// Background color used when diagnostics colors are enabled.
        /// Set to non-null to fill this control with the color.
        /// </summary>
        public Color? _DebugBackColor { get; set; }

        /// <summary>
        /// Text rendering mode.
        /// </summary>
        [System.ComponentModel.DefaultValue(TextRenderingHint.SingleBitPerPixelGridFit)]
        public TextRenderingHint _TextRenderingHint
        {
            // Returns the stored hint, which starts as SingleBitPerPixelGridFit to match the
            // DefaultValue attribute.
            get { return this.m_textRenderingHint; }
            set
            {
                // The comparison is taken before the store so the list-view styles are pushed
                // again only on a real change; assigning the current value does nothing more.
                bool bSomethingChanged = this._TextRenderingHint != value;

                this.m_textRenderingHint = value;

                if (bSomethingChanged)
                {
                    // Copies the new hint into the list view's item and subitem format styles.
                    this.OnTextRenderingHintChanged();
                }
            }
        }

        //------------------------------------------------------------------------------------

        /// <summary>
        /// Column currently affecting sort, or Column.None.
        /// </summary>
        public Column _SortColumn
        {
            // None means no column drives the order, and Sort then falls back to insertion order
            // whatever _SortMode holds.
            get { return this.m_SortColumn; }
            // Only ChangeSorting, SetSortingOptions and the Clear Sorting handler assign this.
            private set { this.m_SortColumn = value; }
        }

        /// <summary>
        /// Sorting mode for the current sorting column.
        /// </summary>
        public SortMode _SortMode
        {
            // Read by ChangeSorting to pick the next state. Sort reads the backing field directly.
            get { return this.m_SortMode; }
            // Only ChangeSorting and SetSortingOptions assign this.
            private set { this.m_SortMode = value; }
        }

        /// <summary>
        /// Sort order based on sorting mode.
        /// </summary>
        private System.Windows.Forms.SortOrder _SortOrder
        {
            get
            {
                // Used only on the population-order path of Sort. There the Sorter gets sign 0 and
                // compares ItemDataIndex, so the Ascending direction given for PopulationOrder
                // yields plain insertion order.
                switch (this._SortMode)
                {
                    case SortMode.Ascending:
                        return System.Windows.Forms.SortOrder.Ascending;
                    case SortMode.Descending:
                        return System.Windows.Forms.SortOrder.Descending;
                    case SortMode.PopulationOrder:
                    default:
                        return System.Windows.Forms.SortOrder.Ascending;
                }
            }
        }

        /// <summary>
        /// InspectionID of currently selected row.
        /// </summary>
        public int _SelectedInspectionID
        {
            // Holds the last value set here or by a row click, even when no row matches it.
            get { return this.m_SelectedInspectionID; }
            set
            {
                // The ID is stored before the search, so it is kept even when the list is empty or
                // no row matches.
                this.m_SelectedInspectionID = value;

                // With an empty list the selection is left as it is and only the ID is stored.
                if (this.m_ListView.Items.Count > 0)
                {
                    bool found = false;

                    // This is a linear scan over all rows, comparing parsed TagString values.
                    for (int i = 0; i < this.m_ListView.Items.Count; i++)
                    {
                        int iTag;
                        // A row added with a negative ID carries its name as the tag, so it
                        // matches here only if that name itself parses as the same integer.
                        if (
                            int.TryParse(this.m_ListView.Items[i].TagString, out iTag) &&
                            iTag == this.m_SelectedInspectionID)
                        {
                            // The first matching row wins and the loop stops there.
                            this.m_ListView.SelectedItem = this.m_ListView.Items[i];
                            found = true;
                            break;
                        }
                    }

                    // A non-empty list with no matching row ends with no selection at all.
                    if (!found)
                    {
                        this.m_ListView.SelectedItem = null;
                    }
                }
            }
        }

        /// <summary>
        /// Controls whether column by name exists.
        /// </summary>
        public bool _ShowTotalParts { get { return this.m_ShowTotalParts; } }

        /// <summary>
        /// Controls whether column by name exists.
        /// </summary>
        public bool _ShowDefectCount { get { return this.m_ShowDefectCount; } }

        /// <summary>
        /// Controls whether column by name exists.
        /// </summary>
        public bool _ShowDefectPercent { get { return this.m_ShowDefectPercent; } }

        /// <summary>
        /// Controls whether column by name exists.
        /// </summary>
        public bool _ShowLastNCount { get { return this.m_ShowLastNCount; } }

        /// <summary>
        /// Controls whether column by name exists.
        /// </summary>
        public bool _ShowLastNPercent { get { return this.m_ShowLastNPercent; } }

        /// <summary>
        /// Controls whether Inspections in Regions are shown in stats.
        /// </summary>
        public bool _HideRegions
        {
            // The menu item's Checked state is the only storage for this option; there is no
            // separate field.
            get { return this.m_toolStripMenuItemHideRegions.Checked; }
            // Changing Checked from code fires CheckedChanged and so raises DisplayOptionsChanged,
            // unless a BeginUpdate is open.
            set { this.m_toolStripMenuItemHideRegions.Checked = value; }
        }

        /// <summary>
        /// Controls whether Inspections in Enhancements are shown in stats.
        /// </summary>
        public bool _HideEnhancements
        {
            // Stored only in the menu item's Checked state.
            get { return this.m_toolStripMenuItemHideEnhancements.Checked; }
            // Fires DisplayOptionsChanged on a real change, unless a BeginUpdate is open.
            set { this.m_toolStripMenuItemHideEnhancements.Checked = value; }
        }

        /// <summary>
        /// Controls whether empty Pockets are shown in stats.
        /// </summary>
        public bool _HideEmptyPockets
        {
            // Stored only in the menu item's Checked state, which CreateMenu starts as true.
            get { return this.m_toolStripMenuItemHideEmptyPockets.Checked; }
            // Fires DisplayOptionsChanged on a real change, unless a BeginUpdate is open.
            set { this.m_toolStripMenuItemHideEmptyPockets.Checked = value; }
        }

        /// <summary>
        /// Controls whether statistics-excluded Inspections are shown in the list.
        /// </summary>
        public bool _ShowStatisticsExcludedInspections
        {
            // Stored only in the menu item's Checked state, which starts as false.
            get { return this.m_toolStripMenuItemShowStatisticsExcludedInspections.Checked; }
            // Fires DisplayOptionsChanged on a real change, unless a BeginUpdate is open.
            set { this.m_toolStripMenuItemShowStatisticsExcludedInspections.Checked = value; }
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Added to Location.X to choose which part of the background bitmap is copied behind this
        /// control.
        /// </summary>
        private int m_OffsetX;
        /// <summary>
        /// Added to Location.Y for the same background copy.
        /// </summary>
        private int m_OffsetY;
        /// <summary>
        /// Set by the first OnPaint. Until then SetOffset only stores values and does not
        /// invalidate.
        /// </summary>
        private bool m_IsPainted;

        /// <summary>
        /// This starting value is overwritten by UpdateColumns as Width minus 25 minus the
        /// data-column widths. PaintHeaderButtons also compares it with 600 to choose between the
        /// large and extra-large button images.
        /// </summary>
        private int m_NameWidth = 600;
        /// <summary>
        /// Width of each visible data column. OnMouseDown steps through the columns with a literal
        /// 100, so the two must agree.
        /// </summary>
        private int m_DataWidth = 100;

        // Column visibility
        private bool m_ShowTotalParts = true;
        private bool m_ShowDefectCount = true;
        private bool m_ShowDefectPercent = true;
        private bool m_ShowLastNCount = true;
        private bool m_ShowLastNPercent = true;

        /// <summary>
        /// With no sort column and population order, rows start out in the order they were added.
        /// </summary>
        private Column m_SortColumn = Column.None;
        private SortMode m_SortMode = SortMode.PopulationOrder;

        /// <summary>
        /// InspectionID of currently selected row.
        /// </summary>
        private int m_SelectedInspectionID;

        /// <summary>
        /// Null until _NameHeading is set. It is drawn on the first header button and used as the
        /// header text of the name column.
        /// </summary>
        private string m_NameHeading;

        // Percent highlighting
        private bool m_UseErrorLimit;
        /// <summary>
        /// Together with m_UseErrorLimit, decides which percent cells SetSubItemStyle colors; a
        /// cell is colored only when its value is strictly above an enabled limit.
        /// </summary>
        private bool m_UseWarningLimit;
        private float m_ErrorLimit;
        private float m_WarningLimit;
        /// <summary>
        /// Caps the denominator of the last-N percentage. ItemData.LastNPercent reads this live,
        /// while AddItem and UpdateItem read it when they build or update a row.
        /// </summary>
        private float m_LastN = 100;

        // Data
        private LidorSystems.IntegralUI.Lists.ListView m_ListView;
        /// <summary>
        /// Holds one record per added row, in insertion order. SortTagT.ItemDataIndex indexes into
        /// it, so it must be cleared together with the list view's items.
        /// </summary>
        private List<ItemData> m_itemsData = new List<ItemData>();
        /// <summary>
        /// Maps a list-view column index to its Column value. It is sized to the number of Column
        /// members and filled by UpdateColumns.
        /// </summary>
        private readonly Column[] m_columnByIndex =
            new Column[Enum.GetValues(typeof(Column)).Length];
        /// <summary>
        /// Maps a Column value to its current list-view column index. Sort uses it to highlight the
        /// sorted column.
        /// </summary>
        private readonly int[] m_indexByColumn =
            new int[Enum.GetValues(typeof(Column)).Length];

        /// <summary>
        /// Owns the popup menu created in CreateMenu.
        /// </summary>
        private System.ComponentModel.Container components = new System.ComponentModel.Container();
        private PopupDialogLib.PPopupMenu m_pPopupMenu;
        /// <summary>
        /// The menu items are built at field initialization, so the constructor and the theme calls
        /// can reach them before and after CreateMenu wires them up.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel m_toolStripLabelTitle =
            new System.Windows.Forms.ToolStripLabel();
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparatorSeparator =
            new System.Windows.Forms.ToolStripSeparator();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemColumnVisibility =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowTotalParts =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowDefectCount =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowDefectPercent =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowLastNCount =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowLastNPercent =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemDisplayOptions =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHideRegions =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHideEnhancements =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHideEmptyPockets =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemShowStatisticsExcludedInspections =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemChangeLimits =
            new System.Windows.Forms.ToolStripMenuItem();
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemClearSorting =
            new System.Windows.Forms.ToolStripMenuItem();

        // Nesting depth of BeginUpdate/EndUpdate calls.
        private int m_ctrBeginUpdate = 0;

        /// <summary>
        /// Maps the "@" keys used by GetText to localized default strings, refilled by SetText.
        /// </summary>
        private StrDict m_text = new StrDict();
        /// <summary>
        /// Its LanguageSettingsChanged event is hooked in the constructor to re-read all captions.
        /// </summary>
        private LanguageListener m_languageListener = new LanguageListener();
        /// <summary>
        /// Kept in step with the DefaultValue attribute on _TextRenderingHint.
        /// </summary>
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint =
            System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public StatisticsDataGrid()
        {
            this.m_OffsetX = 0;
            this.m_OffsetY = 0;
            this.m_IsPainted = false;

            // This panel font is the one used for the header button captions; the list view's rows
            // use their own FormatStyle font.
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

            this.m_ListView = new LidorSystems.IntegralUI.Lists.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.m_ListView)).BeginInit();
            this.SuspendLayout();

            // Width and Height here are the panel's values at construction time. OnSizeChanged
            // resizes the list view later, keeping the 25-pixel strip above it free.
            this.m_ListView.Size = new System.Drawing.Size(Width, Height - 25);
            this.m_ListView.Location = new System.Drawing.Point(0, 25);
            // A transparent list view and borders let the background bitmap painted by this panel
            // show through.
            this.m_ListView.BackColor = System.Drawing.Color.Transparent;

            this.m_ListView.ColorStyle.Transparency = 100;
            this.m_ListView.ColorStyle.BorderColor = System.Drawing.Color.Transparent;
            this.m_ListView.ColorStyle.FixedBorderColor = Color.Transparent;
            this.m_ListView.ColorStyle.FrameBorderColor = Color.Transparent;
            this.m_ListView.ColorStyle.FocusFrameColor = System.Drawing.Color.Transparent;
            this.m_ListView.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Office2k;
            // Both built-in header and footer are off because the panel draws its own header
            // buttons in the top strip.
            this.m_ListView.Footer = false;
            this.m_ListView.Header = false;

            this.m_ListView.ScrollBarStyle.ButtonColor = ProjectColors.DarkGreenBackColor;
            this.m_ListView.ScrollBarStyle.ButtonFadeColor = ProjectColors.DarkGreenBackFadeColor;
            this.m_ListView.ScrollBarStyle.ButtonFillStyle = FillStyle.GradientVertical;
            this.m_ListView.ScrollBarStyle.ArrowColor = Color.White;

            this.m_ListView.SelectedColumnStyle.BackColor = System.Drawing.Color.Transparent;
            this.m_ListView.SelectedColumnStyle.BorderColor = System.Drawing.Color.Transparent;

            this.m_ListView.NormalColumnStyle.BorderColor = System.Drawing.Color.Transparent;

            this.m_ListView.FormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;

            // Rows get rounded corners and only a bottom border, so each row is separated by a
            // single black line.
            this.m_ListView.ItemFormatStyle.BorderCornerShape.SetCornerShape(LidorSystems.IntegralUI.Style.CornerShape.Round);
            this.m_ListView.ItemFormatStyle.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Bottom;
            this.m_ListView.NormalItemStyle.BorderColor = Color.Black;
            // Only one whole row can be selected at a time; cells cannot be selected on their own.
            this.m_ListView.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.m_ListView.AllowSubItemSelection = false;

            this.m_ListView.SelectedItemStyle.BackColor = ProjectColors.SelectedBackColor;
            this.m_ListView.SelectedItemStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
            this.m_ListView.SelectedItemStyle.FillStyle = FillStyle.GradientVertical;
            this.m_ListView.SelectedItemStyle.BorderColor = Color.Black;

            this.m_ListView.FocusedItemStyle.BackColor = ProjectColors.SelectedBackColor;
            this.m_ListView.FocusedItemStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
            this.m_ListView.FocusedItemStyle.FillStyle = FillStyle.GradientVertical;
            this.m_ListView.FocusedItemStyle.BorderColor = Color.Black;

            // Zero spacing keeps the alternating row stripes touching.
            this.m_ListView.ItemSpacing = 0;

            // Subitems share the list font so the data columns match the name column.
            this.m_ListView.SubItemFormatStyle.Font = this.m_ListView.FormatStyle.Font;
            this.m_ListView.SubItemFormatStyle.BorderCornerShape.SetCornerShape(LidorSystems.IntegralUI.Style.CornerShape.Round);
            this.m_ListView.SubItemFormatStyle.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;

            this.m_ListView.ColorStyle.TextColor = System.Drawing.Color.Black;

            // Sort casts ListItemSorter to Sorter without checking for null on its
            // population-order path, so this comparer has to be installed here.
            Sorter sorter = new Sorter();
            this.m_ListView.ListItemSorter = sorter;

            // Row clicks are taken from the list view, since the panel itself only receives clicks
            // in the header strip.
            this.m_ListView.MouseClick += new MouseEventHandler(this.m_ListView_MouseClick);
            this.m_ListView.MouseDoubleClick += new MouseEventHandler(this.m_ListView_MouseDoubleClick);

            // Applies the initial text hint to the list view styles before any rows exist.
            this.OnTextRenderingHintChanged();

            // Builds the column set once here; SetText calls UpdateColumns again through ReSetText
            // after the captions are loaded.
            this.UpdateColumns();

            this.Controls.Add(this.m_ListView);

            ((System.ComponentModel.ISupportInitialize)(this.m_ListView)).EndInit();

            // The menu is wired before SetText runs, because ReSetText writes the item captions.
            this.CreateMenu();

            this.SetText();
            // Later language changes re-read every caption through ReSetText.
            this.m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;

            this.ResumeLayout(false);
            this.PerformLayout();

            // Theme colors are applied to each menu item only when ThemesHelper.Is6i is set.
            if (ThemesHelper.Is6i)
            {
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripLabelTitle);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemColumnVisibility);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowTotalParts);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowDefectCount);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowDefectPercent);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowLastNCount);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowLastNPercent);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemDisplayOptions);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemHideRegions);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemHideEnhancements);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemHideEmptyPockets);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemShowStatisticsExcludedInspections);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemChangeLimits);
                ThemesHelper.ColorToolStripMenuItem(this.m_toolStripMenuItemClearSorting);
            }
        }

        /// <summary>
        /// The language notice may arrive on any thread; ReSetText marshals itself to the UI
        /// thread.
        /// </summary>
        private void Event_LanguageSettingsChanged(object sender, System.EventArgs e)
        {
            this.ReSetText();
        }

        /// <summary>
        /// Rebuilds the key-to-text table from scratch, then pushes the texts into the columns and
        /// menu.
        /// </summary>
        private void SetText()
        {
            // Clearing first lets this run again without adding duplicate keys.
            this.m_text.Clear();
            this.m_text.Add("@Change Limits", Selmerix.Localization.Str.Change_Limits.Dflt);
            this.m_text.Add("@Clear Sorting", Selmerix.Localization.Str.Clear_Sorting.Dflt);
            this.m_text.Add("@Column Visibility", Selmerix.Localization.Str.Column_Visibility.Dflt);
            this.m_text.Add("@Defects", Selmerix.Localization.Str.Defects.Dflt);
            this.m_text.Add("@Defect %", Selmerix.Localization.Str.Defect_percent_.Dflt);
            this.m_text.Add("@Display Options", Selmerix.Localization.Str.Display_Options.Dflt);
            this.m_text.Add("@Hide Enhancements", Selmerix.Localization.Str.Hide_Enhancements.Dflt);
            this.m_text.Add("@Hide Empty Pockets", Selmerix.Localization.Str.Hide_Empty_Pockets.Dflt);
            this.m_text.Add("@Show Statistics-Excluded Inspections", Selmerix.Localization.Str.Show_Statistics_minus_Excluded_Inspections.Dflt);
            this.m_text.Add("@Hide Regions", Selmerix.Localization.Str.Hide_Regions.Dflt);
            // The two last-N captions take a different member of their localization entry than the
            // Dflt used by the other keys.
            this.m_text.Add("@Last N", Selmerix.Localization.Str.Last_N.Rejects_in_N);
            this.m_text.Add("@Last N %", Selmerix.Localization.Str.Last_N_percent_.Rejects_in_N);
            this.m_text.Add("@Show Defect Count", Selmerix.Localization.Str.Show_Defect_Count.Dflt);
            this.m_text.Add("@Show Defect Percent", Selmerix.Localization.Str.Show_Defect_Percent.Dflt);
            this.m_text.Add("@Show Last N Count", Selmerix.Localization.Str.Show_Last_N_Count.Dflt);
            this.m_text.Add("@Show Last N Percent", Selmerix.Localization.Str.Show_Last_N_Percent.Dflt);
            this.m_text.Add("@Show Total Parts", Selmerix.Localization.Str.Show_Total_Parts.Dflt);
            this.m_text.Add("@Statistics Grid", Selmerix.Localization.Str.Statistics_Grid.Dflt);
            this.m_text.Add("@Total", Selmerix.Localization.Str.Total.Dflt);

            // The new texts reach the columns and menu items only through this call.
            this.ReSetText();
        }

        private void ReSetText()
        {
            // When called off the UI thread, the work is queued through BeginInvoke and this call
            // returns at once. This needs the window handle to exist.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action(this.ReSetText));
                return;
            }

            // Rebuilding the columns picks up the new header texts. It also clears and re-adds
            // every column, so the existing rows keep subitems laid out for the current flags.
            this.UpdateColumns();

            this.m_toolStripLabelTitle.Text = this.GetText("@Statistics Grid");
            this.m_toolStripMenuItemColumnVisibility.Text = this.GetText("@Column Visibility");
            this.m_toolStripMenuItemShowTotalParts.Text = this.GetText("@Show Total Parts");
            this.m_toolStripMenuItemShowDefectCount.Text = this.GetText("@Show Defect Count");
            this.m_toolStripMenuItemShowDefectPercent.Text = this.GetText("@Show Defect Percent");
            this.m_toolStripMenuItemShowLastNCount.Text = this.GetText("@Show Last N Count");
            this.m_toolStripMenuItemShowLastNPercent.Text = this.GetText("@Show Last N Percent");
            this.m_toolStripMenuItemDisplayOptions.Text = this.GetText("@Display Options");
            this.m_toolStripMenuItemHideRegions.Text = this.GetText("@Hide Regions");
            this.m_toolStripMenuItemHideEnhancements.Text = this.GetText("@Hide Enhancements");
            this.m_toolStripMenuItemHideEmptyPockets.Text = this.GetText("@Hide Empty Pockets");
            this.m_toolStripMenuItemShowStatisticsExcludedInspections.Text = this.GetText("@Show Statistics-Excluded Inspections");
            this.m_toolStripMenuItemChangeLimits.Text = this.GetText("@Change Limits");
            this.m_toolStripMenuItemClearSorting.Text = this.GetText("@Clear Sorting");

            // Repaints the header strip, whose captions come from GetText at paint time.
            this.Invalidate();
        }

        /// <summary>
        /// Looks the key up in m_text and applies any format arguments.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return this.m_text.GetText(sKeyFormat, args);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            // Keeps the list view filling everything below the 25-pixel strip. Column widths
            // depend on Width too, but only UpdateColumns recomputes them.
            this.m_ListView.Size = new System.Drawing.Size(Width, Height - 25);
        }

        /// <summary>
        /// Propagates m_textRenderingHint throughout entire DataGrid control.
        /// </summary>
        private void OnTextRenderingHintChanged()
        {
            // Items and subitems follow the chosen hint, while column headers stay on
            // ClearTypeGridFit whatever the setting.
            this.m_ListView.FormatStyle.TextRendering = this._TextRenderingHint;
            this.m_ListView.ItemFormatStyle.TextRendering = this._TextRenderingHint;
            this.m_ListView.SubItemFormatStyle.TextRendering = this._TextRenderingHint;
            this.m_ListView.ColumnFormatStyle.TextRendering =
                System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                // Only left clicks sort; the right button is left to the context menu.
                if (e.Button == MouseButtons.Left)
                {
                    // Only the 24-pixel header row acts as sort buttons; the 25th pixel row and
                    // below are outside the hit test.
                    if (e.Y < 24)
                    {
                        // Anything left of the name column's right edge sorts by name.
                        if (e.X < this.m_NameWidth)
                        {
                            this.ChangeSorting(Column.Name);
                        }
                        else
                        {
                            // x starts at the right edge of the first data column. Each later
                            // check adds 100 only when the column before it is visible, so hidden
                            // columns take no space. Example: Width 1000 and all five columns
                            // visible give m_NameWidth 475; a click at X=700 fails at 575 and at
                            // 675, then passes at 775 and sorts by DefectPercent.
                            int x = this.m_NameWidth + this.m_DataWidth;

                            if (this._ShowTotalParts &&
                                e.X < x)
                            {
                                this.ChangeSorting(Column.TotalParts);
                            }
                            else
                            {
                                x += this._ShowTotalParts ? 100 : 0;

                                if (this._ShowDefectCount &&
                                    e.X < x)
                                {
                                    this.ChangeSorting(Column.DefectCount);
                                }
                                else
                                {
                                    x += this._ShowDefectCount ? 100 : 0;

                                    if (this._ShowDefectPercent &&
                                        e.X < x)
                                    {
                                        this.ChangeSorting(Column.DefectPercent);
                                    }
                                    else
                                    {
                                        x += this._ShowDefectPercent ? 100 : 0;

                                        if (this._ShowLastNCount &&
                                            e.X < x)
                                        {
                                            this.ChangeSorting(Column.LastNCount);
                                        }
                                        else
                                        {
                                            x += this._ShowLastNCount ? 100 : 0;

                                            if (this._ShowLastNPercent &&
                                                e.X < x)
                                            {
                                                // A click right of the last visible column matches
                                                // nothing and changes no sort.
                                                this.ChangeSorting(Column.LastNPercent);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Redraws the buttons so the pressed image follows the new sort column. This
                    // runs after every left click on the panel, including misses.
                    this.RepaintHeaderButtons();
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler returns true; otherwise it is
                // swallowed here.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // When the shared background bitmap is absent, nothing is drawn, not even the header
            // buttons.
            if (ImageLib.Bitmaps.Universal_Background != null)
            {
                // GDI is used directly: a memory DC selects the background bitmap and BitBlt
                // copies the part of it that lies under this control.
                IntPtr dc = e.Graphics.GetHdc();
                IntPtr memDC = GDI.CreateCompatibleDC(dc);
                IntPtr oldDC = GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);

                // The source point is this control's position in its parent plus the SetOffset
                // values, so the copy lines up with the parent's background. A non-zero offset
                // shifts it.
                GDI.BitBlt(dc, 0, 0, Width, Height, memDC, Location.X + this.m_OffsetX, Location.Y + this.m_OffsetY, GDI.TernaryRasterOperations.SRCCOPY);

                // The original bitmap is selected back before the memory DC is deleted.
                GDI.SelectObject(memDC, oldDC);
                GDI.DeleteDC(memDC);

                // Passes the DC still held from GetHdc; PaintHeaderButtons releases it before
                // drawing through Graphics.
                this.PaintHeaderButtons(e.Graphics, dc);
            }

            // From here on, SetOffset invalidates to repaint with new offsets.
            this.m_IsPainted = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Fill with the diagnostics color when diagnostics colors are enabled.
            if (this._DebugBackColor != null && Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
            {
                // base.OnPaintBackground is never called, so nothing is filled here unless both
                // the debug color and the diagnostics switch are set; OnPaint covers the area with
                // the bitmap.
                using (Brush b = new System.Drawing.SolidBrush(this._DebugBackColor.Value))
                {
                    e.Graphics.FillRectangle(b, this.Bounds);
                }
            }
        }

        private void CreateMenu()
        {
            // Giving the menu the components container ties its lifetime to this control's
            // container.
            this.m_pPopupMenu = new PopupDialogLib.PPopupMenu(this.components);
            this.m_pPopupMenu.Font = ProjectFonts.MenuItemFont;

            this.m_toolStripLabelTitle.Font = ProjectFonts.MenuTitleFont;

            // Show Total Parts
            this.m_toolStripMenuItemShowTotalParts.Checked = this.m_ShowTotalParts;
            // The column items have no CheckOnClick. Their click handlers flip the m_Show* flags
            // and copy them into Checked, so the flags stay the source of truth.
            this.m_toolStripMenuItemShowTotalParts.Click += new System.EventHandler(this.m_toolStripMenuItemShowTotalParts_Click);
            // Show Defect Count
            this.m_toolStripMenuItemShowDefectCount.Checked = this.m_ShowDefectCount;
            this.m_toolStripMenuItemShowDefectCount.Click += new System.EventHandler(this.m_toolStripMenuItemShowDefectCount_Click);
            // Show Defect Percent
            this.m_toolStripMenuItemShowDefectPercent.Checked = this.m_ShowDefectPercent;
            this.m_toolStripMenuItemShowDefectPercent.Click += new System.EventHandler(this.m_toolStripMenuItemShowDefectPercent_Click);
            // Show Last N Count
            this.m_toolStripMenuItemShowLastNCount.Checked = this.m_ShowLastNCount;
            this.m_toolStripMenuItemShowLastNCount.Click += new System.EventHandler(this.m_toolStripMenuItemShowLastNCount_Click);
            // Show Last N Percent
            this.m_toolStripMenuItemShowLastNPercent.Checked = this.m_ShowLastNPercent;
            this.m_toolStripMenuItemShowLastNPercent.Click += new System.EventHandler(this.m_toolStripMenuItemShowLastNPercent_Click);
            // Column Visibility
            this.m_toolStripMenuItemColumnVisibility.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemShowTotalParts,
            this.m_toolStripMenuItemShowDefectCount,
            this.m_toolStripMenuItemShowDefectPercent,
            this.m_toolStripMenuItemShowLastNCount,
            this.m_toolStripMenuItemShowLastNPercent});

            // Hide Regions-onwards
            this.m_toolStripMenuItemHideRegions.Checked = false;
            // The display-option items use CheckOnClick, so their Checked state is the stored
            // option itself. Checked is set before the handler is attached, so these starting
            // values raise no event.
            this.m_toolStripMenuItemHideRegions.CheckOnClick = true;
            this.m_toolStripMenuItemHideRegions.CheckedChanged += this.Event_tsmiHideRegions_CheckedChanged;
            this.m_toolStripMenuItemHideEnhancements.Checked = false;
            this.m_toolStripMenuItemHideEnhancements.CheckOnClick = true;
            this.m_toolStripMenuItemHideEnhancements.CheckedChanged += this.Event_tsmiHideEnhancements_CheckedChanged;
            // Empty pockets start hidden; the other display options start off.
            this.m_toolStripMenuItemHideEmptyPockets.Checked = true;
            this.m_toolStripMenuItemHideEmptyPockets.CheckOnClick = true;
            this.m_toolStripMenuItemHideEmptyPockets.CheckedChanged += this.Event_tsmiHideEmptyPockets_CheckedChanged;
            this.m_toolStripMenuItemShowStatisticsExcludedInspections.Checked = false;
            this.m_toolStripMenuItemShowStatisticsExcludedInspections.CheckOnClick = true;
            // Wired to Event_tsmiHideNotADefectInspections_CheckedChanged, which raises
            // DisplayOptionsChanged like the other three.
            this.m_toolStripMenuItemShowStatisticsExcludedInspections.CheckedChanged += this.Event_tsmiHideNotADefectInspections_CheckedChanged;
            // Display Options
            this.m_toolStripMenuItemDisplayOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemHideRegions,
            this.m_toolStripMenuItemHideEnhancements,
            this.m_toolStripMenuItemHideEmptyPockets,
            this.m_toolStripMenuItemShowStatisticsExcludedInspections});

            // Change Limits
            this.m_toolStripMenuItemChangeLimits.Click += new System.EventHandler(this.m_toolStripMenuItemChangeLimits_Click);
            // Clear Sorting
            this.m_toolStripMenuItemClearSorting.Click += new System.EventHandler(this.m_toolStripMenuItemClearSorting_Click);

            // The menu order is a title label, a separator, the two submenus, then Change Limits
            // and Clear Sorting.
            this.m_pPopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripLabelTitle,
            this.m_toolStripSeparatorSeparator,
            this.m_toolStripMenuItemColumnVisibility,
            this.m_toolStripMenuItemDisplayOptions,
            this.m_toolStripMenuItemChangeLimits,
            this.m_toolStripMenuItemClearSorting});

            // Assigning ContextMenuStrip makes a right click anywhere on the panel open this menu.
            this.ContextMenuStrip = this.m_pPopupMenu;
        }

        private void Event_tsmiHideRegions_CheckedChanged(object sender, System.EventArgs e)
        {
            // Check changes made inside BeginUpdate and EndUpdate are dropped here, and EndUpdate
            // does not raise them later.
            if (this.m_ctrBeginUpdate > 0)
            {
                return;
            }

            try
            {
                // Raised only if anyone subscribes; any exception from a subscriber goes to
                // DefaultExceptionHandler.
                if (this.DisplayOptionsChanged != null)
                {
                    this.DisplayOptionsChanged(this, new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the handler asks for it.
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_tsmiHideEnhancements_CheckedChanged(object sender, System.EventArgs e)
        {
            // Suppressed while a BeginUpdate is open, as for the other display options.
            if (this.m_ctrBeginUpdate > 0)
            {
                return;
            }

            try
            {
                // Raised only if anyone subscribes.
                if (this.DisplayOptionsChanged != null)
                {
                    this.DisplayOptionsChanged(this, new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_tsmiHideEmptyPockets_CheckedChanged(object sender, System.EventArgs e)
        {
            // Suppressed while a BeginUpdate is open.
            if (this.m_ctrBeginUpdate > 0)
            {
                return;
            }

            try
            {
                // Raised only if anyone subscribes.
                if (this.DisplayOptionsChanged != null)
                {
                    this.DisplayOptionsChanged(this, new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void Event_tsmiHideNotADefectInspections_CheckedChanged(object sender, System.EventArgs e)
        {
            // Suppressed while a BeginUpdate is open.
            if (this.m_ctrBeginUpdate > 0)
            {
                return;
            }

            try
            {
                // Raised only if anyone subscribes.
                if (this.DisplayOptionsChanged != null)
                {
                    this.DisplayOptionsChanged(this, new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        private void UpdateColumns()
        {
            // Starts from no columns; the whole set is rebuilt from the current flags and texts.
            this.m_ListView.Columns.Clear();

            int numColumns = 0;

            numColumns += this.m_ShowTotalParts ? 1 : 0;
            numColumns += this.m_ShowDefectCount ? 1 : 0;
            numColumns += this.m_ShowDefectPercent ? 1 : 0;
            numColumns += this.m_ShowLastNCount ? 1 : 0;
            numColumns += this.m_ShowLastNPercent ? 1 : 0;

            // The name column takes whatever width the data columns leave, keeping 25 pixels free.
            // Example: Width 1000 with three data columns visible gives 1000 - 25 - 300 = 675.
            this.m_NameWidth = this.Width - 25 - (numColumns * this.m_DataWidth);

            // Column 0: Name
            LidorSystems.IntegralUI.Lists.ListViewColumn columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();

            // Column 0 is always the name column. Its ColumnTag lets the index maps below recover
            // which Column it is.
            columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NonResizable;
            columnHeader.HeaderText = this.m_NameHeading;
            columnHeader.Width = this.m_NameWidth;
            columnHeader.FixedWidth = true;
            columnHeader.Tag = new ColumnTag(Column.Name);

            this.m_ListView.Columns.Add(columnHeader);

            // Column 1: Total
            if (this.m_ShowTotalParts)
            {
                columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();
                columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NonResizable;
                columnHeader.HeaderText = this.GetText("@Total");
                columnHeader.Tag = new ColumnTag(Column.TotalParts);
                columnHeader.Width = this.m_DataWidth;
                columnHeader.FixedWidth = true;

                // Each data column gets cloned styles, so right-aligning its content does not
                // change the shared ColumnFormatStyle. StyleFromParent = false makes the clones
                // take effect.
                columnHeader.NormalStyle = (ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
                columnHeader.SelectedStyle = (ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
                columnHeader.FormatStyle = (ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
                columnHeader.FormatStyle.ContentAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.StyleFromParent = false;

                this.m_ListView.Columns.Add(columnHeader);
            }

            // Column 2: Defects
            if (this.m_ShowDefectCount)
            {
                columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();
                // Unlike the other data columns, this one is marked NotAdjustable rather than
                // NonResizable.
                columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NotAdjustable;
                columnHeader.HeaderText = this.GetText("@Defects");
                columnHeader.Tag = new ColumnTag(Column.DefectCount);
                columnHeader.Width = this.m_DataWidth;
                columnHeader.FixedWidth = true;

                columnHeader.NormalStyle = (ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
                columnHeader.SelectedStyle = (ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
                columnHeader.FormatStyle = (ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
                columnHeader.FormatStyle.ContentAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.StyleFromParent = false;

                this.m_ListView.Columns.Add(columnHeader);
            }

            // Column 3: Defect %
            if (this.m_ShowDefectPercent)
            {
                columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();
                columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NonResizable;
                columnHeader.HeaderText = this.GetText("@Defect %");
                columnHeader.Tag = new ColumnTag(Column.DefectPercent);
                columnHeader.Width = this.m_DataWidth;
                columnHeader.FixedWidth = true;

                columnHeader.NormalStyle = (ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
                columnHeader.SelectedStyle = (ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
                columnHeader.FormatStyle = (ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
                columnHeader.FormatStyle.ContentAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.StyleFromParent = false;

                this.m_ListView.Columns.Add(columnHeader);
            }

            // Column 4: Last N
            if (this.m_ShowLastNCount)
            {
                columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();
                columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NonResizable;
                columnHeader.HeaderText = this.GetText("@Last N");
                columnHeader.Tag = new ColumnTag(Column.LastNCount);
                columnHeader.Width = this.m_DataWidth;
                columnHeader.FixedWidth = true;

                columnHeader.NormalStyle = (ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
                columnHeader.SelectedStyle = (ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
                columnHeader.FormatStyle = (ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
                columnHeader.FormatStyle.ContentAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.StyleFromParent = false;

                this.m_ListView.Columns.Add(columnHeader);
            }

            // Column 5: Last N %
            if (this.m_ShowLastNPercent)
            {
                columnHeader = new LidorSystems.IntegralUI.Lists.ListViewColumn();
                columnHeader.Fixed = LidorSystems.IntegralUI.Lists.ColumnFixedType.NonResizable;
                columnHeader.HeaderText = this.GetText("@Last N %");
                columnHeader.Tag = new ColumnTag(Column.LastNPercent);
                columnHeader.Width = this.m_DataWidth;
                columnHeader.FixedWidth = true;

                columnHeader.NormalStyle = (ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
                columnHeader.SelectedStyle = (ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
                columnHeader.FormatStyle = (ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
                columnHeader.FormatStyle.ContentAlign = System.Windows.Forms.HorizontalAlignment.Right;
                columnHeader.StyleFromParent = false;

                this.m_ListView.Columns.Add(columnHeader);
            }

            // After the rebuild the two maps agree for every visible column. Example: with
            // TotalParts hidden, DefectCount lands at index 1.
            for (int index = 0; index < this.m_ListView.Columns.Count; index++)
            {
                // Every column added above carries a ColumnTag, so this cast holds for each index.
                Column column = ((ColumnTag)this.m_ListView.Columns[index].Tag).WhichColumn;

                this.m_columnByIndex[index] = column;
                this.m_indexByColumn[(int)column] = index;
            }
        }

        private void ChangeSorting(StatisticsDataGrid.Column NewSortColumn)
        {
            // Taken before any change, so a switch to Column.None on the third name click does not
            // count as a column change.
            bool bSortColumnChanged = NewSortColumn != this._SortColumn;

            // The name column cycles through three states: Ascending, then Descending, then back
            // to population order with no sort column. Any other name-column state goes to
            // Ascending.
            if (NewSortColumn == Column.Name)
            {
                if (this._SortColumn == NewSortColumn)
                {
                    if (this._SortMode == SortMode.Ascending)
                    {
                        this._SortMode = SortMode.Descending;
                    }
                    else if (this._SortMode == SortMode.Descending)
                    {
                        this._SortMode = SortMode.PopulationOrder;
                        // Clears the highlighted column, since sorting falls back to insertion
                        // order.
                        this.m_ListView.SelectedColumn = null;
                        this._SortColumn = Column.None;
                    }
                    else
                    {
                        this._SortMode = SortMode.Ascending;
                    }
                }
                else
                {
                    this._SortColumn = NewSortColumn;
                    this._SortMode = SortMode.Ascending;
                }
            }
            else
            {
                // A data column only flips between Descending and Ascending and never returns to
                // population order.
                if (this._SortColumn == NewSortColumn)
                {
                    if (this._SortMode == SortMode.Ascending)
                    {
                        this._SortMode = SortMode.Descending;
                    }
                    else
                    {
                        this._SortMode = SortMode.Ascending;
                    }
                }
                else
                {
                    this._SortColumn = NewSortColumn;
                    // A newly chosen data column starts Descending, so the largest values come
                    // first.
                    this._SortMode = SortMode.Descending;
                }
            }

            // With a subscriber the grid does no local re-tagging or sorting; the owner is
            // expected to refill or sort.
            if (this.SortOptionsChanged != null)
            {
                this.SortOptionsChanged(this, new System.EventArgs());
            }
            else
            {
                if (bSortColumnChanged)
                {
                    // Tags hold the value of the column they were made for, so a new sort column
                    // needs fresh tags from m_itemsData before sorting.
                    this.ReTagItems();
                    this.Refresh();
                }
                // Sort does nothing while a BeginUpdate is open.
                this.Sort();
            }
        }

        private void SetSubItemStyle(ListViewSubItem subItem, float Value)
        {
            // Highlights only values strictly above an enabled limit. Example: error limit 5 and
            // warning limit 2 give warning colors for 3.5 and error colors for 6, while 2 gets
            // neither.
            if ((this.m_UseErrorLimit && Value > this.m_ErrorLimit) ||
                (this.m_UseWarningLimit && Value > this.m_WarningLimit))
            {
                // On first highlight the subitem gets its own clones of the list-level styles, so
                // recoloring one cell does not recolor others. It is also made opaque with a
                // gradient.
                if (subItem.StyleFromParent)
                {
                    subItem.NormalStyle = (ListItemColorStyle)this.m_ListView.NormalSubItemStyle.Clone();
                    subItem.SelectedStyle = (ListItemColorStyle)this.m_ListView.SelectedSubItemStyle.Clone();
                    subItem.HoverStyle = (ListItemColorStyle)this.m_ListView.HoverSubItemStyle.Clone();
                    subItem.FormatStyle = (ListItemFormatStyle)this.m_ListView.SubItemFormatStyle.Clone();
                    subItem.NormalStyle.FillStyle = FillStyle.GradientVertical;
                    subItem.NormalStyle.Transparency = 0;
                    subItem.StyleFromParent = false;
                }

                // The error limit is checked first, so a value above both limits gets the error
                // colors and the error text color.
                if (this.m_UseErrorLimit && Value > this.m_ErrorLimit)
                {
                    subItem.NormalStyle.BackColor = ProjectColors.ErrorBackColor;
                    subItem.NormalStyle.BackFadeColor = ProjectColors.ErrorBackFadeColor;
                    subItem.NormalStyle.TextColor = (ThemesHelper.Is6i)
                        ? ThemesHelper.PelbezoBlueTitleText
                        : Color.White;
                }
                else
                {
                    subItem.NormalStyle.BackColor = ProjectColors.WarningBackColor;
                    subItem.NormalStyle.BackFadeColor = ProjectColors.WarningBackFadeColor;
                }
            }
            else
            {
                // A cell no longer above either limit goes back to the inherited style.
                subItem.StyleFromParent = true;
            }
        }

        private void m_toolStripMenuItemShowTotalParts_Click(object sender, System.EventArgs e)
        {
            // Flips the flag and its check mark. The owner must call UpdateFormat and refill,
            // because UpdateItem walks subitems by the current flags.
            this.m_ShowTotalParts = !this.m_ShowTotalParts;
            this.m_toolStripMenuItemShowTotalParts.Checked = this.m_ShowTotalParts;

            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemShowDefectCount_Click(object sender, System.EventArgs e)
        {
            // Flips the flag and its check mark, then notifies; no columns are rebuilt here.
            this.m_ShowDefectCount = !this.m_ShowDefectCount;
            this.m_toolStripMenuItemShowDefectCount.Checked = this.m_ShowDefectCount;

            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemShowDefectPercent_Click(object sender, System.EventArgs e)
        {
            // Flips the flag and its check mark, then notifies; no columns are rebuilt here.
            this.m_ShowDefectPercent = !this.m_ShowDefectPercent;
            this.m_toolStripMenuItemShowDefectPercent.Checked = this.m_ShowDefectPercent;

            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemShowLastNCount_Click(object sender, System.EventArgs e)
        {
            // Flips the flag and its check mark, then notifies; no columns are rebuilt here.
            this.m_ShowLastNCount = !this.m_ShowLastNCount;
            this.m_toolStripMenuItemShowLastNCount.Checked = this.m_ShowLastNCount;

            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemShowLastNPercent_Click(object sender, System.EventArgs e)
        {
            // Flips the flag and its check mark, then notifies; no columns are rebuilt here.
            this.m_ShowLastNPercent = !this.m_ShowLastNPercent;
            this.m_toolStripMenuItemShowLastNPercent.Checked = this.m_ShowLastNPercent;

            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemClearSorting_Click(object sender, System.EventArgs e)
        {
            // Only the column is reset and _SortMode keeps its value; Sort treats Column.None as
            // population order whatever the mode.
            this._SortColumn = Column.None;
            // Redraws the buttons so none shows as pressed.
            this.RepaintHeaderButtons();

            // No local Sort runs here. Re-sorting comes from the SortOptionsChanged subscriber or,
            // failing that, from an UpdateContentsRequest subscriber.
            if (this.SortOptionsChanged != null)
            {
                this.SortOptionsChanged(this, new System.EventArgs());
            }
            else if (this.UpdateContentsRequest != null)
            {
                this.UpdateContentsRequest(this, new System.EventArgs());
            }
        }

        private void m_toolStripMenuItemChangeLimits_Click(object sender, EventArgs e)
        {
            if (ChangeLimits != null)
            {
                ChangeLimits(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// PopulationOrder means rows stay in the order they were added, compared by ItemDataIndex.
        /// </summary>
        public enum SortMode
        {
            Ascending = 0,
            Descending = 1,
            PopulationOrder = 2
        }

        /// <summary>
        /// hDC must come from graphics.GetHdc. This method releases it before drawing through
        /// graphics, since Graphics cannot draw while its DC is held.
        /// </summary>
        private void PaintHeaderButtons(Graphics graphics, IntPtr hDC)
        {
            // Copy the background behind the header buttons.
            IntPtr memDC = GDI.CreateCompatibleDC(hDC);
            // Copies the same background slice as OnPaint, but only the top 25 rows, which wipes
            // the old buttons before redrawing them.
            IntPtr oldDC = GDI.SelectObject(memDC, ImageLib.Bitmaps.hUniversal_Background);

            GDI.BitBlt(hDC, 0, 0, Width, 25, memDC, Location.X + this.m_OffsetX, Location.Y + this.m_OffsetY, GDI.TernaryRasterOperations.SRCCOPY);

            GDI.SelectObject(memDC, oldDC);
            GDI.DeleteDC(memDC);

            graphics.ReleaseHdc();

            // Draw the sorting-button at the top.

            Rectangle rect = new Rectangle(0, 0, this.m_NameWidth, 24);
            // The name button shows its pressed image while Name is the sort column.
            if (this._SortColumn == Column.Name)
            {
                // Names wider than 600 pixels use the extra-large image; narrower ones use the
                // large image.
                if (this.m_NameWidth>600)
                { 
                    graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_XL_pressed", Resources.GridButton_XL_pressed), rect);
                }else
                {
                    graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Large_pressed", Resources.GridButton_Large_pressed), rect);
                }
            }
            else
            {
                if (this.m_NameWidth > 600)
                {
                    graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_XL", Resources.GridButton_XL), rect);
                }
                else
                {
                    graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Large", Resources.GridButton_Large), rect);
                }
            }

            // Captions are centered horizontally within each button's rectangle.
            RectangleF recTextDimensions = new RectangleF(0, 0, this.m_NameWidth, 24);
            using (StringFormat drawFormat = new StringFormat())
            {
                drawFormat.Alignment = StringAlignment.Center;
                // Text is white unless ThemesHelper.Is6i is set, in which case the
                // PelbezoBlueTitleText color is used.
                graphics.DrawString(this.m_NameHeading, this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                // Do the same for each column (if any) to the right.
                int x = this.m_NameWidth;

                // Each visible column's button is inset 5 pixels from its column's left edge, in
                // the same order as UpdateColumns and OnMouseDown. Example: m_NameWidth 475 puts
                // the Total button at X=480, 95 pixels wide.
                if (this.m_ShowTotalParts)
                {
                    recTextDimensions.X = rect.X = x + 5;
                    recTextDimensions.Width = rect.Width = this.m_DataWidth - 5;

                    if (this._SortColumn == Column.TotalParts)
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small_pressed", Resources.GridButton_Small_pressed), rect);
                    }
                    else
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small", Resources.GridButton_Small), rect);
                    }

                    graphics.DrawString(this.GetText("@Total"), this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                    // The cursor advances only past visible columns, so hidden ones leave no gap.
                    x += this.m_DataWidth;
                }

                if (this.m_ShowDefectCount)
                {
                    recTextDimensions.X = rect.X = x + 5;
                    recTextDimensions.Width = rect.Width = this.m_DataWidth - 5;

                    if (this._SortColumn == Column.DefectCount)
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small_pressed", Resources.GridButton_Small_pressed), rect);
                    }
                    else
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small", Resources.GridButton_Small), rect);
                    }

                    graphics.DrawString(this.GetText("@Defects"), this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                    x += this.m_DataWidth;
                }

                if (this.m_ShowDefectPercent)
                {
                    recTextDimensions.X = rect.X = x + 5;
                    recTextDimensions.Width = rect.Width = this.m_DataWidth - 5;

                    if (this._SortColumn == Column.DefectPercent)
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small_pressed", Resources.GridButton_Small_pressed), rect);
                    }
                    else
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small", Resources.GridButton_Small), rect);
                    }

                    graphics.DrawString(this.GetText("@Defect %"), this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                    x += this.m_DataWidth;
                }

                if (this.m_ShowLastNCount)
                {
                    recTextDimensions.X = rect.X = x + 5;
                    recTextDimensions.Width = rect.Width = this.m_DataWidth - 5;

                    if (this._SortColumn == Column.LastNCount)
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small_pressed", Resources.GridButton_Small_pressed), rect);
                    }
                    else
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small", Resources.GridButton_Small), rect);
                    }

                    graphics.DrawString(this.GetText("@Last N"), this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                    x += this.m_DataWidth;
                }

                if (this.m_ShowLastNPercent)
                {
                    recTextDimensions.X = rect.X = x + 5;
                    recTextDimensions.Width = rect.Width = this.m_DataWidth - 5;

                    if (this._SortColumn == Column.LastNPercent)
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small_pressed", Resources.GridButton_Small_pressed), rect);
                    }
                    else
                    {
                        graphics.DrawImage(ThemesHelper.GetSixiImage("GridButton_Small", Resources.GridButton_Small), rect);
                    }

                    graphics.DrawString(this.GetText("@Last N %"), this.Font, ThemesHelper.Is6i ? new System.Drawing.SolidBrush(ThemesHelper.PelbezoBlueTitleText) : System.Drawing.Brushes.White, recTextDimensions, drawFormat);

                    x += this.m_DataWidth;
                }
            }
        }

        private void RepaintHeaderButtons()
        {
            // Draws outside the paint cycle on a fresh Graphics. The DC taken here is released
            // inside PaintHeaderButtons, and the Graphics is disposed afterwards.
            Graphics g = this.CreateGraphics();
            IntPtr hDC = g.GetHdc();
            this.PaintHeaderButtons(g, hDC);
            g.Dispose();
        }

        private void m_ListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Without a subscriber the click changes nothing, and m_SelectedInspectionID is not
            // updated.
            if (this.SelectedInspectionChanged != null)
            {
                // Clicks on empty space below the rows find no item and are ignored.
                LidorSystems.IntegralUI.Lists.ListViewItem lvi = this.m_ListView.GetItemAt(e.X, e.Y);

                if (lvi != null)
                {
                    // The selected ID is written straight into the field as the parse result, then
                    // the event is raised.
                    if (int.TryParse(lvi.TagString, out this.m_SelectedInspectionID))
                    {
                        this.SelectedInspectionChanged(this, new System.EventArgs());
                    }
                }
            }
        }

        private void m_ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Works like the single click but raises EditSelectedInspection.
            if (this.EditSelectedInspection != null)
            {
                LidorSystems.IntegralUI.Lists.ListViewItem lvi = this.m_ListView.GetItemAt(e.X, e.Y);

                if (lvi != null)
                {
                    if (int.TryParse(lvi.TagString, out this.m_SelectedInspectionID))
                    {
                        this.EditSelectedInspection(this, new System.EventArgs());
                    }
                }
            }
        }

        #region Public functions

        /// <summary>
        /// Used to offset background image for making text look embossed.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetOffset(int x, int y)
        {
            // The offsets shift the background slice copied by OnPaint and PaintHeaderButtons.
            this.m_OffsetX = x;
            this.m_OffsetY = y;

            // Before the first paint there is nothing to redraw, so the values are only stored.
            if (this.m_IsPainted)
            {
                this.Invalidate();
            }
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                // The getter returns PCursors.Clickable() whatever value is assigned to Cursor.
                return PCursors.Clickable();
            }
        }

        public void SetColumnVisiblity(bool ShowTotalParts, bool ShowDefectCount, bool ShowDefectPercent, bool ShowLastNCount, bool ShowLastNPercent)
        {
            // Each flag is set and then copied into its menu check mark. No event is raised and no
            // columns are rebuilt, so call UpdateFormat afterwards.
            this.m_toolStripMenuItemShowTotalParts.Checked = this.m_ShowTotalParts = ShowTotalParts;
            this.m_toolStripMenuItemShowDefectCount.Checked = this.m_ShowDefectCount = ShowDefectCount;
            this.m_toolStripMenuItemShowDefectPercent.Checked = this.m_ShowDefectPercent = ShowDefectPercent;
            this.m_toolStripMenuItemShowLastNCount.Checked = this.m_ShowLastNCount = ShowLastNCount;
            this.m_toolStripMenuItemShowLastNPercent.Checked = this.m_ShowLastNPercent = ShowLastNPercent;
        }

        public void SetSortingOptions(Column NewSortColumn, SortMode Mode)
        {
            // Sets both values without raising SortOptionsChanged, re-tagging or sorting. Rows
            // added afterwards get tags for the new column, while existing rows keep their old
            // tags.
            this._SortColumn = NewSortColumn;
            this._SortMode = Mode;

            // Only the header buttons are redrawn to show the new pressed state.
            this.RepaintHeaderButtons();
        }

        public string _NameHeading
        {
            set
            {
                // Stored for the button caption; the name column's header text picks it up on the
                // next UpdateColumns.
                this.m_NameHeading = value;
                this.RepaintHeaderButtons();
            }
        }

        /// <summary>
        /// Set or reset limits to be used in the UpdateItem routine.
        /// </summary>
        /// <param name="UseErrorLimit">
        /// Set to true to highlight items greater than the error limit.
        /// </param>
        /// <param name="UseWarningLimit">
        /// Set to true to highlight items greater than the warning limit.
        /// </param>
        /// <param name="ErrorLimit">
        /// If UseErrorLimit was set to true, this sets the error limit to
        /// use in the UpdateItem function.  If UseErrorLimit was set to false,
        /// then ErrorLimit is irrelevant.
        /// </param>
        /// <param name="WarningLimit">
        /// If UseWarningLimit was set to true, this sets the warning limit to
        /// use in the UpdateItem function.  If UseWarningLimit was set to false,
        /// then WarningLimit is irrelevant.
        /// </param>
        public void SetLimits(bool UseErrorLimit, bool UseWarningLimit, float ErrorLimit, float WarningLimit)
        {
            // The limits are read when rows are built or updated. Rows already shown keep their
            // coloring until UpdateItem touches them.
            this.m_UseErrorLimit = UseErrorLimit;
            this.m_UseWarningLimit = UseWarningLimit;
            this.m_ErrorLimit = ErrorLimit;
            this.m_WarningLimit = WarningLimit;
        }

        public int _LastN
        {
            // Later AddItem and UpdateItem calls and ItemData.LastNPercent use the new value.
            // Cells already shown keep their old percentages.
            set { this.m_LastN = value; }
        }

        public void ClearItems()
        {
            // Both collections are cleared together, so new rows' ItemDataIndex values start again
            // at 0. The selected ID is not reset.
            this.m_ListView.Items.Clear();
            this.m_itemsData.Clear();
        }

        public void BeginUpdate()
        {
            // Turning off the list view's own sorting stops it re-sorting as each item is added.
            // Sort sets the direction again when the update ends.
            this.m_ListView.Sorting = System.Windows.Forms.SortOrder.None;
            this.m_ListView.SuspendUpdate(true);
            // Calls may nest; each BeginUpdate needs a matching EndUpdate.
            this.m_ctrBeginUpdate++;
        }

        public void EndUpdate()
        {
            // Updating resumes on every EndUpdate call, but only the outermost one triggers a
            // sort.
            this.m_ListView.ResumeUpdate(true);
            this.m_ctrBeginUpdate--;

            if (this.m_ctrBeginUpdate == 0)
            {
                // The sort deferred during the update runs here, restoring the sort and the row
                // stripes.
                this.Sort();
            }
        }

        /// <summary>
        /// Rebuilds the columns and repaints the header buttons.
        /// </summary>
        public void UpdateFormat()
        {
            // Typically called after SetColumnVisiblity or a resize, since neither rebuilds
            // columns on its own.
            this.UpdateColumns();
            this.RepaintHeaderButtons();
        }

        /// <summary>
        /// Sorts the list by the current sort column and mode, then restores the alternating row colors.
        /// </summary>
        public void Sort()
        {
            // Deferred while a BeginUpdate is open; EndUpdate calls it again.
            if (this.m_ctrBeginUpdate > 0)
            {
                return;
            }

            // With no sort column or in population order, the Sorter gets SortOrder.None, sets its
            // sign to 0 and orders by ItemDataIndex, which is insertion order.
            if (this._SortColumn == Column.None || this._SortMode == SortMode.PopulationOrder)
            {
                this.m_ListView.SelectedColumn = null;
                this.m_ListView.Sorting = this._SortOrder;

                Sorter sorter = this.m_ListView.ListItemSorter as Sorter;
                sorter.Sort(this.m_ListView, System.Windows.Forms.SortOrder.None);
            }
            else
            {
                // Maps the sort column to its list-view column so it can be highlighted. The range
                // check keeps an index outside the current column count from being used.
                int index = this.m_indexByColumn[(int)this._SortColumn];

                if (index >= 0 && index < this.m_ListView.Columns.Count)
                {
                    this.m_ListView.SelectedColumn = this.m_ListView.Columns[index];
                }

                // PopulationOrder cannot reach this branch, so any mode other than Ascending sorts
                // descending here.
                System.Windows.Forms.SortOrder sortOrder = (this.m_SortMode == SortMode.Ascending)
                    ? System.Windows.Forms.SortOrder.Ascending
                    : System.Windows.Forms.SortOrder.Descending;

                Sorter sorter = this.m_ListView.ListItemSorter as Sorter;

                // The installed Sorter sets its sign and culture before sorting.
                if (sorter != null)
                {
                    sorter.Sort(this.m_ListView, sortOrder);
                }
                else
                {
                    // If another comparer were installed, this changes Sorting only when it
                    // differs and otherwise calls Sort directly, the same pattern Sorter.Sort
                    // uses.
                    bool sortingChanged = sortOrder != this.m_ListView.Sorting;

                    if (sortingChanged)
                    {
                        this.m_ListView.Sorting = sortOrder;
                    }
                    else
                    {
                        this.m_ListView.Sort();
                    }
                }
            }

            // Restore alternating row colors after sorting.
            for (int i = 0; i < this.m_ListView.Items.Count; i++)
            {
                // AddItem colored rows by their position when added, so after reordering the
                // stripes are reapplied by new position: even rows transparent, odd rows light
                // blue.
                if (i % 2 == 0)
                {
                    this.m_ListView.Items[i].NormalStyle.BackColor = Color.Transparent;
                    this.m_ListView.Items[i].NormalStyle.BackFadeColor = Color.Transparent;
                }
                else
                {
                    this.m_ListView.Items[i].NormalStyle.BackColor = ProjectColors.LightBlueBackColor;
                    this.m_ListView.Items[i].NormalStyle.BackFadeColor = ProjectColors.LightBlueBackColor;
                }
            }
        }

        /// <summary>
        /// An immutable snapshot of one row's input values, indexed by SortTagT.ItemDataIndex.
        /// UpdateItem replaces it whole, and ReTagItems derives sort values from it.
        /// </summary>
        private struct ItemData
        {
            public readonly string Name;
            public readonly int TotalParts;
            public readonly int DefectCount;
            public readonly int LastNCount;
            public readonly int ItemID;
            public readonly Color TextColor;

            /// <summary>
            /// Back-reference used only to read the grid's current m_LastN.
            /// </summary>
            private readonly StatisticsDataGrid m_outer;

            public float DefectPercent
            {
                get
                {
                    // A zero total gives 0 rather than a division by zero. Example: 3 defects in
                    // 200 parts give 1.5.
                    if (this.TotalParts > 0)
                    {
                        return 100.0f * this.DefectCount / this.TotalParts;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            // Used to break ties between sort values.
            public string sTieBreaker { get { return (this.Name ?? "") + this.ItemID; } }

            /// <summary>
            /// Example: 250 parts with LastN 100 and 4 last-N defects gives 4 / 100 = 4%. With only
            /// 40 parts the denominator is 40, so 4 gives 10%.
            /// </summary>
            public float LastNPercent
            {
                get
                {
                    // The denominator is the smaller of the part total and m_LastN.
                    float fPossibleLastN = this.TotalParts;

                    if (fPossibleLastN > this.m_outer.m_LastN)
                    {
                        fPossibleLastN = this.m_outer.m_LastN;
                    }

                    // Zero parts, or a non-positive LastN, give 0.
                    if (fPossibleLastN > 0)
                    {
                        return (100.0f * this.LastNCount / fPossibleLastN);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public ItemData(StatisticsDataGrid outer,
                string name, int totalParts, int defectCount, int lastNCount, int itemID, Color textColor)
            {
                // Keeps a reference to the grid, not a copy of LastN.
                this.m_outer = outer;

                this.Name = name;
                this.TotalParts = totalParts;
                this.DefectCount = defectCount;
                this.LastNCount = lastNCount;
                this.ItemID = itemID;
                this.TextColor = textColor;
            }
        }

        private void ReTagItems()
        {
            // Replaces each row's tag with one built for the current _SortColumn, keeping its
            // ItemDataIndex so the row still maps to its record.
            for (int i = 0; i < m_ListView.Items.Count; i++)
            {
                LidorSystems.IntegralUI.Lists.ListViewItem lvi = m_ListView.Items[i];

                // Assumes every row carries a SortTagT, which AddItem guarantees.
                SortTagT sortTag = (SortTagT)lvi.SortTag;
                int iDataItem = sortTag.ItemDataIndex;

                ItemData data = this.m_itemsData[iDataItem];

                SortTagT sortTagNew;
                // Must stay in step with the same switch in AddItem and UpdateItem. Name and None
                // fall to the default branch with value 0, so for Name only the tie-breaker
                // decides the order.
                switch (this._SortColumn)
                {
                    case Column.TotalParts:
                        sortTagNew = new SortTagT(this._SortColumn, data.TotalParts, data.sTieBreaker, iDataItem);
                        break;
                    case Column.DefectCount:
                        sortTagNew = new SortTagT(this._SortColumn, data.DefectCount, data.sTieBreaker, iDataItem);
                        break;
                    case Column.DefectPercent:
                        sortTagNew = new SortTagT(this._SortColumn, data.DefectPercent, data.sTieBreaker, iDataItem);
                        break;
                    case Column.LastNCount:
                        sortTagNew = new SortTagT(this._SortColumn, data.LastNCount, data.sTieBreaker, iDataItem);
                        break;
                    case Column.LastNPercent:
                        sortTagNew = new SortTagT(this._SortColumn, data.LastNPercent, data.sTieBreaker, iDataItem);
                        break;
                    case Column.None:
                    default:
                        sortTagNew = new SortTagT(this._SortColumn, 0, data.sTieBreaker, iDataItem);
                        break;
                }

                lvi.SortTag = sortTagNew;
            }
        }

        private void ReCreateList()
        {
            this.m_ListView.Items.Clear();

            for (int i = 0; i < this.m_itemsData.Count; i++)
            {
                ItemData data = this.m_itemsData[i];

                this.AddItem(data.Name, data.TotalParts, data.DefectCount, data.LastNCount, data.ItemID, data.TextColor);
            }
        }

        public void AddItem(string Name, int TotalParts, int DefectCount, int LastNCount, int ItemID, Color TextColor_)
        {
            Color TextColor = TextColor_;

            // Under the Is6i theme, text colors treated as black menu text are swapped for
            // PelbezoBlueText; other colors pass through. The swapped color is also what the
            // record stores.
            if(ThemesHelper.Is6i && ThemesHelper.isBlackMenuItem(TextColor_))
            {
                TextColor = ThemesHelper.PelbezoBlueText;
            }

            ItemData data = new ItemData(this, Name, TotalParts, DefectCount, LastNCount, ItemID, TextColor);

            // The record's position before appending becomes the row's ItemDataIndex.
            int j = this.m_itemsData.Count;
            this.m_itemsData.Add(data);

            // Calculated data
            float DefectPercent = 0;

            if (TotalParts > 0)
            {
                // Computed here instead of read from ItemData, with the same result. Example: 7
                // defects in 350 parts give 2.0.
                DefectPercent = (float)(DefectCount * 100.0) / TotalParts;
            }

            float fPossibleLastN = TotalParts;
            // Same cap as ItemData.LastNPercent: the denominator is at most m_LastN.
            if (fPossibleLastN > this.m_LastN)
            {
                fPossibleLastN = this.m_LastN;
            }

            float LastNPercent = 0;

            if (fPossibleLastN > 0)
            {
                LastNPercent = (float)(LastNCount * 100.0) / fPossibleLastN;
            }

            // Create the items and subitems
            LidorSystems.IntegralUI.Lists.ListViewItem lvi = new LidorSystems.IntegralUI.Lists.ListViewItem();

            // The row gets cloned styles so its own stripe color does not change the list-wide
            // item style.
            lvi.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle)this.m_ListView.ItemFormatStyle.Clone();
            lvi.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_ListView.NormalItemStyle.Clone();
            lvi.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)this.m_ListView.SelectedItemStyle.Clone();
            lvi.FocusedStyle = (ListItemColorStyle)this.m_ListView.FocusedItemStyle.Clone();

            // The stripe follows the count before this row is added; Sort restripes after
            // reordering.
            if (this.m_ListView.Items.Count % 2 == 0)
            {
                lvi.NormalStyle.BackColor = Color.Transparent;
                lvi.NormalStyle.BackFadeColor = Color.Transparent;
            }
            else
            {
                lvi.NormalStyle.BackColor = ProjectColors.LightBlueBackColor;
                lvi.NormalStyle.BackFadeColor = ProjectColors.LightBlueBackColor;
            }
            lvi.StyleFromParent = false;

            // Non-negative IDs become the row's tag. Negative IDs fall back to the name, and
            // UpdateItem and _SelectedInspectionID rely on the same rule.
            if (ItemID >= 0)
            {
                lvi.TagString = ItemID.ToString();
            }
            else
            {
                lvi.TagString = Name;
            }

            // Same format as ItemData.sTieBreaker. Example: name "A" with ID 7 gives "A7", and a
            // null name gives "7".
            string sTieBreaker = (Name ?? "") + ItemID;
            SortTagT sortTag;
            // Builds the sort value for the current sort column, as in ReTagItems. When the column
            // changes later, ReTagItems rebuilds it from m_itemsData.
            switch (this._SortColumn)
            {
                case Column.TotalParts:
                    sortTag = new SortTagT(this._SortColumn, TotalParts, sTieBreaker, j);
                    break;
                case Column.DefectCount:
                    sortTag = new SortTagT(this._SortColumn, DefectCount, sTieBreaker, j);
                    break;
                case Column.DefectPercent:
                    sortTag = new SortTagT(this._SortColumn, DefectPercent, sTieBreaker, j);
                    break;
                case Column.LastNCount:
                    sortTag = new SortTagT(this._SortColumn, LastNCount, sTieBreaker, j);
                    break;
                case Column.LastNPercent:
                    sortTag = new SortTagT(this._SortColumn, LastNPercent, sTieBreaker, j);
                    break;
                case Column.None:
                default:
                    sortTag = new SortTagT(this._SortColumn, 0, sTieBreaker, j);
                    break;
            }
            lvi.SortTag = sortTag;

            LidorSystems.IntegralUI.Lists.ListViewSubItem lvsi = null;// Reuse

            // Column 0: Name
            lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();
            // The name cell is given the row's own style objects and has its font, borders and
            // text color set through them.
            lvsi.NormalStyle = lvi.NormalStyle;
            lvsi.SelectedStyle = lvi.SelectedStyle;
            lvsi.HoverStyle = lvi.HoverStyle;
            lvsi.FormatStyle = lvi.FormatStyle;
            lvsi.NormalStyle.FillStyle = FillStyle.GradientVertical;
            lvsi.StyleFromParent = false;

            lvsi.FormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;
            lvsi.FormatStyle.BorderCornerShape.SetCornerShape(LidorSystems.IntegralUI.Style.CornerShape.Round);
            lvsi.FormatStyle.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;

            // The row's text color is applied to the name cell in the normal, selected and hover
            // states.
            lvsi.NormalStyle.TextColor = TextColor;
            lvsi.SelectedStyle.TextColor = TextColor;
            lvsi.HoverStyle.TextColor = TextColor;

            lvsi.Text = Name;
            lvi.SubItems.Add(lvsi);

            // Column 1: Total
            if (this.m_ShowTotalParts)
            {
                lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();

                ThemesHelper.ColorLidorSubItemText(ref lvsi, ProjectFonts.SelmerixDefaultFont12);
                lvsi.Text = Misc.Text.Number.Format(TotalParts);
                lvi.SubItems.Add(lvsi);
            }

            // Column 2: Defects
            if (this.m_ShowDefectCount)
            {
                lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();

                ThemesHelper.ColorLidorSubItemText(ref lvsi, ProjectFonts.SelmerixDefaultFont12);
                lvsi.Text = Misc.Text.Number.Format(DefectCount);
                lvi.SubItems.Add(lvsi);
            }

            // Column 3: Defect %
            if (this.m_ShowDefectPercent)
            {
                lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();

                // Limit coloring is decided before the theme helper is applied to the cell.
                this.SetSubItemStyle(lvsi, DefectPercent);

                ThemesHelper.ColorLidorSubItemText(ref lvsi, ProjectFonts.SelmerixDefaultFont12);
                lvsi.Text = Misc.Text.Number.Format(DefectPercent, "F03");
                lvi.SubItems.Add(lvsi);
            }

            // Column 4: Last N
            if (this.m_ShowLastNCount)
            {
                lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();

                ThemesHelper.ColorLidorSubItemText(ref lvsi, ProjectFonts.SelmerixDefaultFont12);
                lvsi.Text = Misc.Text.Number.Format(LastNCount);
                lvi.SubItems.Add(lvsi);
            }
            
            // Column 5: Last N %
            if (this.m_ShowLastNPercent)
            {
                lvsi = new LidorSystems.IntegralUI.Lists.ListViewSubItem();

                // The last-N percent cell gets the same limit coloring as the defect percent cell.
                this.SetSubItemStyle(lvsi, LastNPercent);

                ThemesHelper.ColorLidorSubItemText(ref lvsi, ProjectFonts.SelmerixDefaultFont12);
                lvsi.Text = Misc.Text.Number.Format(LastNPercent, "F03");
                lvi.SubItems.Add(lvsi);
            }

            // Add the item to the list.
            this.m_ListView.Items.Add(lvi);
        }

        public void UpdateItem(string Name, int TotalParts, int DefectCount, int LastNCount, int ItemID)
        {
            LidorSystems.IntegralUI.Lists.ListViewItem lvi = null;

            // Uses the same key rule as AddItem: the ID when non-negative, otherwise the name.
            string TagString = (ItemID >= 0) ? ItemID.ToString() : Name;

            // Find the item that matches the item ID or name.
            for (int i = 0; i < this.m_ListView.Items.Count; i++)
            {
                // The first row with an equal TagString is taken. If no row matches, the method
                // does nothing and adds no row.
                if (this.m_ListView.Items[i].TagString == TagString)
                {
                    lvi = this.m_ListView.Items[i];
                    break;
                }
            }

            if (lvi != null)
            {
                SortTagT sortTag = (SortTagT)lvi.SortTag;

                // The row's existing ItemDataIndex finds its record, and the new tag keeps the
                // same index.
                int iDataItem = sortTag.ItemDataIndex;

                // Calculated data
                float DefectPercent = 0;

                // Same percentage rules as AddItem.
                if (TotalParts > 0)
                {
                    DefectPercent = (float)(DefectCount * 100.0) / TotalParts;
                }

                float LastNPercent = 0;

                float fPossibleLastN = TotalParts;
                if (fPossibleLastN > this.m_LastN)
                {
                    fPossibleLastN = this.m_LastN;
                }

                if (fPossibleLastN > 0)
                {
                    LastNPercent = (float)(LastNCount * 100.0) / fPossibleLastN;
                }

                string sTieBreaker = (Name ?? "") + ItemID;

                Color TextColor;
                // The record is replaced only when the index is in range. The original text color
                // is kept, because no color is passed in.
                if (iDataItem >= 0 && iDataItem < m_itemsData.Count)
                {
                    TextColor = m_itemsData[iDataItem].TextColor;
                    this.m_itemsData[iDataItem] = new ItemData(this, Name, TotalParts, DefectCount, LastNCount, ItemID, TextColor);
                }

                SortTagT sortTagNew;
                // The row is re-tagged for the current sort column, but no sort runs here; call
                // Sort or wrap updates in BeginUpdate/EndUpdate.
                switch (this._SortColumn)
                {
                    case Column.TotalParts:
                        sortTagNew = new SortTagT(this._SortColumn, TotalParts, sTieBreaker, iDataItem);
                        break;
                    case Column.DefectCount:
                        sortTagNew = new SortTagT(this._SortColumn, DefectCount, sTieBreaker, iDataItem);
                        break;
                    case Column.DefectPercent:
                        sortTagNew = new SortTagT(this._SortColumn, DefectPercent, sTieBreaker, iDataItem);
                        break;
                    case Column.LastNCount:
                        sortTagNew = new SortTagT(this._SortColumn, LastNCount, sTieBreaker, iDataItem);
                        break;
                    case Column.LastNPercent:
                        sortTagNew = new SortTagT(this._SortColumn, LastNPercent, sTieBreaker, iDataItem);
                        break;
                    case Column.None:
                    default:
                        sortTagNew = new SortTagT(this._SortColumn, 0, sTieBreaker, iDataItem);
                        break;
                }

                lvi.SortTag = sortTagNew;

                // Update subitems
                int j = 1;

                // Subitem 0, the name, is left as it is. The data cells are walked from index 1 by
                // the current flags, which must match the layout the row was built with.
                if (this.m_ShowTotalParts)
                {
                    lvi.SubItems[j].Text = Misc.Text.Number.Format(TotalParts);
                    j++;
                }

                if (this.m_ShowDefectCount)
                {
                    lvi.SubItems[j].Text = Misc.Text.Number.Format(DefectCount);
                    j++;
                }

                if (this.m_ShowDefectPercent)
                {
                    lvi.SubItems[j].Text = Misc.Text.Number.Format(DefectPercent, "F03");
                    // Limits are checked again, so a cell can gain, change or lose its highlight.
                    this.SetSubItemStyle(lvi.SubItems[j], DefectPercent);

                    // Under the Is6i theme this cell keeps its own style. The text color is also
                    // set on the row's selected, hover and focused styles.
                    if (ThemesHelper.Is6i)
                    {
                        lvi.SubItems[j].StyleFromParent = false;

                        lvi.SubItems[j].NormalStyle.TextColor = lvi.SelectedStyle.TextColor = lvi.HoverStyle.TextColor = lvi.FocusedStyle.TextColor = ThemesHelper.PelbezoBlueText;
                    }

                    j++;
                }

                if (this.m_ShowLastNCount)
                {
                    lvi.SubItems[j].Text = Misc.Text.Number.Format(LastNCount);
                    j++;
                }

                if (this.m_ShowLastNPercent)
                {
                    lvi.SubItems[j].Text = Misc.Text.Number.Format(LastNPercent, "F03");
                    // Same limit and theme handling as the defect percent cell.
                    this.SetSubItemStyle(lvi.SubItems[j], LastNPercent);

                    if (ThemesHelper.Is6i)
                    {
                        lvi.SubItems[j].StyleFromParent = false;

                        lvi.SubItems[j].NormalStyle.TextColor = lvi.SelectedStyle.TextColor = lvi.HoverStyle.TextColor = lvi.FocusedStyle.TextColor = ThemesHelper.PelbezoBlueText;
                    }

                    j++;
                }
            }
        }

        /// <summary>
        /// Stored in each list-view column's Tag so UpdateColumns can tell which Column sits at
        /// each index.
        /// </summary>
        private class ColumnTag
        {
            public readonly Column WhichColumn;

            public ColumnTag(Column whichColumn)
            {
                this.WhichColumn = whichColumn;
            }
        }

        #endregion

        /// <summary>
        /// The numeric values index m_indexByColumn, so the arrays sized from this enum must cover
        /// every member.
        /// </summary>
        public enum Column
        {
            None = 0,
            Name = 1,
            TotalParts = 2,
            DefectCount = 3,
            DefectPercent = 4,
            LastNCount = 5,
            LastNPercent = 6
        }

        /// <summary>
        /// Compares rows mainly through their SortTagT. Sort sets the sign and culture that every
        /// later Compare uses.
        /// </summary>
        private class Sorter : System.Collections.IComparer
        {
            public void Sort(LidorSystems.IntegralUI.Lists.ListView lv, System.Windows.Forms.SortOrder sortOrder)
            {
                // Reinstalls itself if another comparer was assigned, so the list view calls this
                // Compare.
                if (!object.ReferenceEquals(lv.ListItemSorter, this))
                {
                    lv.ListItemSorter = this;
                }

                // Determine sorting culture based on the selected language.
                m_sortingCulture = LanguageHelper.GetSelectedLanguage();

                // Sign 1 is ascending and -1 descending; 0 switches Compare to ItemDataIndex
                // order.
                switch (sortOrder)
                {
                    case System.Windows.Forms.SortOrder.Ascending:
                        this.m_sortSign = 1;
                        break;
                    case System.Windows.Forms.SortOrder.Descending:
                        this.m_sortSign = -1;
                        break;
                    case System.Windows.Forms.SortOrder.None:
                    default:
                        this.m_sortSign = 0;
                        break;
                }

                // The list view is given a real direction even in population order; the sign of 0
                // already decides the order.
                if (sortOrder == SortOrder.None)
                {
                    sortOrder = SortOrder.Ascending;
                }

                // Sorting is set only when the direction changes and a column is selected.
                // Otherwise Sort is called explicitly.
                bool sortingChanged = (lv.Sorting != sortOrder);

                if (sortingChanged && lv.SelectedColumn != null)
                {
                    lv.Sorting = sortOrder;
                }
                else
                {
                    lv.Sort();
                }
            }

            /// <summary>
            /// Multiplies every value comparison; 0 means insertion order.
            /// </summary>
            private int m_sortSign;
            /// <summary>
            /// Culture of the selected language, used for tie-breaker comparisons.
            /// </summary>
            private System.Globalization.CultureInfo m_sortingCulture;

            /// <param name="lviLeft"></param>
            /// <param name="lviRight"></param>
            /// <param name="cv">
            /// < 0: lviLeft occurs(--earlier--) in ordering before lviRight.
            /// >0: lviLeft occurs(++later++) in ordering after lviRight.
            /// </param>
            private bool TryTagLeft(LidorSystems.IntegralUI.Lists.ListViewItem lviLeft, 
                LidorSystems.IntegralUI.Lists.ListViewItem lviRight, out int cv)
            {
                // If it's present, SortTag may make my sorting easier.
                // But, SortTag's got to be the right kind of element.
                if (lviLeft.SortTag is SortTagT)
                {
                    // Succeeds only when the left row carries a SortTagT.
                    SortTagT leftTag = (SortTagT)lviLeft.SortTag;

                    if (lviRight.SortTag is SortTagT)
                    {
                        SortTagT rightTag = (SortTagT)lviRight.SortTag;

                        // In population order, ItemDataIndex gives insertion order regardless of
                        // direction.
                        if (m_sortSign == 0)
                        {
                            cv = leftTag.ItemDataIndex.CompareTo(rightTag.ItemDataIndex);
                        }
                        else
                        {
                            // Rows are compared by sorting value first, flipped by the sign for
                            // descending.
                            cv = m_sortSign * leftTag.SortingValue.CompareTo(rightTag.SortingValue);

                            if (cv == 0)
                            {
                                // Equal values fall back to the tie-breaker under the selected
                                // culture. That comparison is flipped only for the Name column, so
                                // ties in data columns stay in ascending name order. Example: two
                                // rows with 3 defects sorted descending still list "A7" before
                                // "B2".
                                cv = String.Compare(leftTag.TieBreaker, rightTag.TieBreaker, false, this.m_sortingCulture);

                                // For Name every sorting value is 0, so the tie-breaker sets the
                                // whole order and must follow the direction.
                                if (leftTag.Column == StatisticsDataGrid.Column.Name)
                                {
                                    cv = cv * m_sortSign;
                                }
                            }
                        }

                        return true;
                    }
                    else if (lviRight.SortTag != null)
                    {
                        // Fall back to comparing the tags' text.
                        cv = m_sortSign * lviLeft.SortTag.ToString().CompareTo(lviRight.SortTag.ToString());
                        return true;
                    }
                }

                // Reporting false lets Compare try the reversed pair or the fallbacks.
                cv = 0;
                return false;
            }

            private bool TryIComparableLeft(object x, object y, out int cv)
            {
                if (x != null && x is System.IComparable)
                {
                    // The right argument is passed as it is, so its own type must suit the left
                    // value's CompareTo.
                    cv = m_sortSign * ((System.IComparable)x).CompareTo(y);
                    return true;
                }

                cv = 0;
                return false;
            }

            private bool TryNonNullLeft(object x, object y, out int cv)
            {
                if (x != null)
                {
                    if (y != null)
                    {
                        // Compares the two ToString results with the current sign; both must be
                        // non-null.
                        cv = m_sortSign * x.ToString().CompareTo(y.ToString());
                        return true;
                    }
                }

                cv = 0;
                return false;
            }

            /// <returns>
            /// < 0: x occurs(--earlier--) in ordering before y.
            /// > 0: x occurs(++later++) in ordering after y.
            /// </returns>
            public int Compare(object x, object y)
            {
                LidorSystems.IntegralUI.Lists.ListViewItem lviLeft = x as LidorSystems.IntegralUI.Lists.ListViewItem;
                LidorSystems.IntegralUI.Lists.ListViewItem lviRight = y as LidorSystems.IntegralUI.Lists.ListViewItem;

                int cv;//Compare-value

                if (lviLeft != null && lviRight != null)
                {
                    // Tries the left row's tag first. If that fails, it tries the reversed pair
                    // and negates, so a pair with only one SortTagT still sorts the same either
                    // way round.
                    if (this.TryTagLeft(lviLeft, lviRight, out cv))
                    {
                        return cv;
                    }
                    else if (this.TryTagLeft(lviRight, lviLeft, out cv))
                    {
                        return -cv;
                    }
                }

                // Neither row had a usable tag, so the raw arguments are tried as IComparable in
                // both orders, again negating the reversed result.
                if (this.TryIComparableLeft(x, y, out cv))
                {
                    return cv;
                }
                else if (this.TryIComparableLeft(y, x, out cv))
                {
                    return -cv;
                }

                // The last resort compares text when both are non-null; otherwise the pair counts
                // as equal.
                if (this.TryNonNullLeft(x, y, out cv))
                {
                    return cv;
                }
                else if (this.TryNonNullLeft(y, x, out cv))
                {    
                    return -cv;
                }

                // Everything else is null.
                return 0;
            }
        }

        /// <summary>
        /// Sortable-display-tag for each row.
        /// ItemDataIndex is needed to match an item to its place in the data-list.
        /// </summary>
        private struct SortTagT
        {
            /// <summary>
            /// The column this tag's value belongs to. TryTagLeft checks it for Name to decide the
            /// tie-breaker direction.
            /// </summary>
            public readonly Column Column;
            /// <summary>
            /// Integer counts are widened to float, so every column compares as a float.
            /// </summary>
            public readonly float SortingValue;
            public readonly string TieBreaker;
            public readonly int ItemDataIndex;

            /// <summary>
            /// Used as text when the fallback in TryTagLeft compares tag strings.
            /// </summary>
            public override string ToString()
            {
                return this.SortingValue + "," + this.TieBreaker + " (" + this.Column + ")";
            }

            public SortTagT(Column column, float fSortingValue, string sTieBreaker, int itemDataIndex)
            {
                this.Column = column;
                this.SortingValue = fSortingValue;
                // A null tie-breaker becomes empty, so the culture compare always has a string.
                this.TieBreaker = sTieBreaker ?? "";
                // Index into m_itemsData, kept through every re-tagging.
                this.ItemDataIndex = itemDataIndex;
            }
        }
    }
}
