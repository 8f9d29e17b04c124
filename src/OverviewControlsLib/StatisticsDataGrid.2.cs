/*
 * A WinForms panel that shows per-inspection defect statistics in a list view and paints its own
 * clickable header row above it. Callers push rows with AddItem or UpdateItem, which work out
 * defect and last-N percentages and colour them against optional error and warning limits.
 * SetSortingOptions, SetColumnVisiblity and SetLimits only store state; UpdateFormat and Sort
 * apply that state to the columns and rows. Header clicks in OnMouseDown and context-menu choices
 * change the sort, column and display flags and report them through events, and the owner rebuilds
 * the contents in response. The header and the background are copied from a shared bitmap, offset
 * by the control's location and by SetOffset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Style;
using GUIElementsLib;
using ImageLib;
using Selmerix.Localization;
using ListViewItem = LidorSystems.IntegralUI.Lists.ListViewItem;

namespace OverviewControlsLib
{
	/// <summary>
	/// The header strip is painted on this panel's top 25 pixels, and the list view sits under it
	/// with its own header turned off. Header hit-testing and drawing both use m_NameWidth and
	/// m_DataWidth, so those values must agree with the columns built in UpdateColumns.
	/// </summary>
	public class StatisticsDataGrid : Panel
	{
		/// <summary>
		/// Names the column the list is sorted by. The data members are in the same left-to-right
		/// order as the data columns in UpdateColumns, AddItem and the header painting.
		/// </summary>
		public enum SortColumn
		{
			None = 0,
			Name,
			TotalParts,
			DefectCount,
			DefectPercent,
			LastNCount,
			LastNPercent,
		}

		/// <summary>
		/// Ascending is 0, so a default-initialized SortMode means ascending; the field below is
		/// set to None explicitly.
		/// </summary>
		public enum SortMode
		{
			Ascending = 0,
			Descending,
			None 
		}

		/// <summary>
		/// Source offset added to the control's Location when copying from the shared background
		/// bitmap in OnPaint and PaintHeaderButtons.
		/// </summary>
		private int m_OffsetX;
		private int m_OffsetY;
		/// <summary>
		/// Set after the first OnPaint; SetOffset invalidates only once this is true.
		/// </summary>
		private bool m_IsPainted;

		private LidorSystems.IntegralUI.Lists.ListView m_ListView;
		/// <summary>
		/// Recomputed by UpdateColumns from the control width; 600 holds only until that first
		/// runs. The same number is the threshold for picking the extra-large name button image.
		/// </summary>
		private int m_NameWidth = 600;
		/// <summary>
		/// Width of every data column. OnMouseDown adds literal 100s for the later columns, so its
		/// hit areas line up with the painted buttons only while this stays 100.
		/// </summary>
		private int m_DataWidth = 100;

		private bool m_HideRegions = false;
		private bool m_HideEnhancements = false;

		private bool m_ShowTotalParts = true;
		private bool m_ShowDefectCount = true;
		private bool m_ShowDefectPercent = true;
		private bool m_ShowLastNCount = true;
		private bool m_ShowLastNPercent = true;

		private SortColumn m_SortColumn;
		private SortMode m_SortMode = SortMode.None;
		
		/// <summary>
		/// Numeric inspection ID of the row last chosen through the setter or a click; rows tagged
		/// by name never supply one.
		/// </summary>
		private int m_SelectedInspectionID;

		private string m_NameHeading;

		/// <summary>
		/// Limits read by SetSubItemStyle for both percentage columns; they affect only rows added
		/// or updated after SetLimits.
		/// </summary>
		private bool m_UseErrorLimit;
		private bool m_UseWarningLimit;
		private float m_ErrorLimit;
		private float m_WarningLimit;

		/// <summary>
		/// Cap on the denominator of the last-N percentage; the _LastN setter changes it without
		/// touching rows already added.
		/// </summary>
		float m_LastN = 100;

		private PopupDialogLib.PPopupMenu m_pPopupMenu;
		private System.ComponentModel.Container m_Components = new System.ComponentModel.Container();
		private ToolStripLabel m_toolStripLabelTitle = new ToolStripLabel();
		private ToolStripSeparator m_toolStripSeparatorSeparator = new ToolStripSeparator();
		private ToolStripMenuItem m_toolStripMenuItemColumnVisibility = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowTotalParts = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowDefectCount = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowDefectPercent = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowLastNCount = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowLastNPercent = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemDisplayOptions = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemHideRegions = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemHideEnhancements = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemChangeLimits = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemClearSorting = new ToolStripMenuItem();

		/// <summary>
		/// Localization key table: SetText fills it, GetText reads header texts from it, and
		/// m_dynamicControlTextUpdater pushes its texts into the registered menu items.
		/// </summary>
		readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
		readonly Misc.GUI.StringToControlMapping m_stringToControls = new Misc.GUI.StringToControlMapping();
		/// <summary>
		/// Assigned in the constructor because it is built from m_text and m_stringToControls.
		/// </summary>
		readonly Misc.GUI.DynamicControlTextUpdater m_dynamicControlTextUpdater;
		/// <summary>
		/// Its LanguageSettingsChanged event re-applies all texts through ReSetText.
		/// </summary>
		readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();

		/// <summary>
		/// SelectedInspectionChanged and EditSelectedInspection fire only for rows whose tag parses
		/// as an integer ID. The other events only report a state change; the control does not
		/// rebuild its rows or columns when raising them.
		/// </summary>
		public event EventHandler SelectedInspectionChanged;
		public event EventHandler EditSelectedInspection;
		public event System.EventHandler SortOptionsChanged;
		public event EventHandler ColumnVisibilityChanged;
		public event EventHandler DisplayOptionsChanged;
		public event EventHandler UpdateContentsRequest;
		public event EventHandler ChangeLimits;

		
		/// <summary>
		/// Read only by OnPaintBackground, and only when diagnostics colours are switched on.
		/// </summary>
		public Color? _DebugBackColor { get; set; }


		/// <summary>
		/// Read-only views of the sort state, which header clicks, the clear-sorting menu item and
		/// SetSortingOptions change.
		/// </summary>
		public SortColumn _SortColumn
		{
			get
			{
				return m_SortColumn;
			}
		}

		public SortMode _SortMode
		{
			get
			{
				return m_SortMode;
			}
		}

		/// <summary>
		/// The setter stores the ID first, then selects the first row whose tag parses to that ID,
		/// or clears the selection when no row matches. With an empty list the selection is left as
		/// it is and only the stored ID changes.
		/// </summary>
		public int _SelectedInspectionID
		{
			get
			{
				return m_SelectedInspectionID;
			}
			set
			{
				m_SelectedInspectionID = value;
				if (m_ListView.Items.Count > 0)
				{
					bool ItemFound = false;

					for (int i = 0; i < m_ListView.Items.Count; i++)
					{
						int ID;
						// Rows added with a negative ID are tagged by name, so TryParse fails for
						// them unless the name itself is numeric, and they are skipped.
						if (int.TryParse(m_ListView.Items[i].TagString, out ID))
						{
							if (ID == value)
							{
								m_ListView.SelectedItem = m_ListView.Items[i];
								ItemFound = true;
								break;
							}
						}
					}
					if (!ItemFound)
					{
						m_ListView.SelectedItem = null;
					}
				}
			}
		}

		/// <summary>
		/// These getters mirror the flags that the context menu toggles or that SetColumnVisiblity
		/// and SetDisplayOptions set.
		/// </summary>
		public bool _ShowTotalParts
		{
			get
			{
				return m_ShowTotalParts;
			}
		}

		public bool _ShowDefectCount
		{
			get
			{
				return m_ShowDefectCount;
			}
		}

		public bool _ShowDefectPercent
		{
			get
			{
				return m_ShowDefectPercent;
			}
		}

		public bool _ShowLastNCount
		{
			get
			{
				return m_ShowLastNCount;
			}
		}

		public bool _ShowLastNPercent
		{
			get
			{
				return m_ShowLastNPercent;
			}
		}


		public bool _HideRegions
		{
			get
			{
				return m_HideRegions;
			}
		}

		public bool _HideEnhancements
		{
			get
			{
				return m_HideEnhancements;
			}
		}

		/// <summary>
		/// Write-only. The new heading is drawn at once, but the list's name column header changes
		/// only at the next UpdateColumns.
		/// </summary>
		public string _NameHeading
		{
			set
			{
				m_NameHeading = value;
				RepaintHeaderButtons();
			}
		}

		/// <summary>
		/// Affects only rows added or updated afterwards.
		/// </summary>
		public int _LastN
		{
			set
			{
				m_LastN = value;
			}
		}

		/// <summary>
		/// Moves which part of the shared background bitmap is copied behind this control. Before
		/// the first paint there is nothing to invalidate.
		/// </summary>
		public void SetOffset(int x, int y)
		{
			m_OffsetX = x;
			m_OffsetY = y;
			if (m_IsPainted)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Always reports the clickable cursor; the base getter is never consulted.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				return Misc.GUI.PCursors.Clickable();
			}
		}
		
		/// <summary>
		/// Keeps the flags and the menu check marks in step without raising
		/// ColumnVisibilityChanged. Columns and existing rows are not rebuilt here: UpdateFormat
		/// rebuilds the columns, and rows built under the old flags keep their old sub-item layout.
		/// </summary>
		public void SetColumnVisiblity(bool ShowTotalParts, bool ShowDefectCount, bool ShowDefectPercent, bool ShowLastNCount, bool ShowLastNPercent)
		{
			m_toolStripMenuItemShowTotalParts.Checked = m_ShowTotalParts = ShowTotalParts;
			m_toolStripMenuItemShowDefectCount.Checked = m_ShowDefectCount = ShowDefectCount;
			m_toolStripMenuItemShowDefectPercent.Checked = m_ShowDefectPercent = ShowDefectPercent;
			m_toolStripMenuItemShowLastNCount.Checked = m_ShowLastNCount = ShowLastNCount;
			m_toolStripMenuItemShowLastNPercent.Checked = m_ShowLastNPercent = ShowLastNPercent;
		}

		/// <summary>
		/// Stores the flags and menu checks only; within this class the two flags are read only by
		/// the getters and the menu handlers.
		/// </summary>
		public void SetDisplayOptions(bool HideRegions, bool HideEnhancements)
		{
			m_toolStripMenuItemHideRegions.Checked = m_HideRegions = HideRegions;
			m_toolStripMenuItemHideEnhancements.Checked = m_HideEnhancements = HideEnhancements;
		}

		/// <summary>
		/// Stores the sort state and repaints the pressed header button; rows are reordered only
		/// when Sort is called.
		/// </summary>
		public void SetSortingOptions(SortColumn NewSortColumn, SortMode Mode)
		{
			m_SortColumn = NewSortColumn;
			m_SortMode = Mode;
			RepaintHeaderButtons();
		}

		/// <summary>
		/// Colours are applied when rows are added or updated, so existing rows keep their old
		/// colouring until then.
		/// </summary>
		public void SetLimits(bool UseErrorLimit, bool UseWarningLimit, float ErrorLimit, float WarningLimit)
		{
			m_UseErrorLimit = UseErrorLimit;
			m_UseWarningLimit = UseWarningLimit;
			m_ErrorLimit = ErrorLimit;
			m_WarningLimit = WarningLimit;
		}
		
		public void ClearItems()
		{
			m_ListView.Items.Clear();
		}

		/// <summary>
		/// Builds one row. Sub-item 0 holds the name, followed by one sub-item for each visible
		/// data column in the fixed order total, defects, defect %, last-N, last-N %; UpdateItem
		/// and Sort depend on that order. The tag is the ID as text when InspectionID is zero or
		/// more, otherwise the name, so name-tagged rows can be updated but not selected by ID.
		/// </summary>
		public void AddItem(string Name, int TotalParts, int DefectCount, int LastNCount, int InspectionID, Color TextColor)
		{
			ListViewItem Item = new ListViewItem();
			ListViewSubItem subItem = null;

			// With zero parts the percentage stays 0 instead of dividing by zero; with parts, 3
			// defects in 60 parts gives 5.
			float DefectPercent = 0f;
			if (TotalParts > 0)
				DefectPercent = 100f * DefectCount / TotalParts;

			// The last-N denominator is the smaller of TotalParts and m_LastN. With m_LastN 100,
			// 40 parts and 4 recent rejects give 10 %, while 500 parts and 4 rejects give 4 %.
			float ThisLastN = TotalParts;
			if (ThisLastN > m_LastN)
				ThisLastN = m_LastN;

			float LastNPercent = 0f;
			if (ThisLastN > 0)
			{
				LastNPercent = 100f * LastNCount / ThisLastN;
			}

			// Each row gets its own clones, so setting its background below leaves the list-wide
			// styles and the other rows unchanged.
			Item.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle)m_ListView.ItemFormatStyle.Clone();
			Item.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.NormalItemStyle.Clone();
			Item.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.SelectedItemStyle.Clone();
			Item.FocusedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.FocusedItemStyle.Clone();

			// Stripes follow insertion order: even positions are transparent and odd ones light
			// blue. Sort applies the same pattern again after reordering.
			if (m_ListView.Items.Count % 2 == 0)
			{
				Item.NormalStyle.BackColor = Color.Transparent;
				Item.NormalStyle.BackFadeColor = Color.Transparent;
			}
			else
			{
				Item.NormalStyle.BackColor = ProjectColors.LightBlueBackColor;
				Item.NormalStyle.BackFadeColor = ProjectColors.LightBlueBackColor;
			}
			// Without this the row would use the list-wide styles and ignore its stripe colour.
			Item.StyleFromParent = false;

			// UpdateItem, the ID setter and the click handlers all find rows by this tag.
			if (InspectionID >= 0)
			{
				Item.TagString = InspectionID.ToString();
			}
			else
			{
				Item.TagString = Name;
			}

			// The name cell takes the row's style objects, then sets its own font, square corners,
			// no border and the caller's text colour for the normal, selected and hover states.
			subItem = new ListViewSubItem();
			subItem.NormalStyle = Item.NormalStyle;
			subItem.SelectedStyle = Item.SelectedStyle;
			subItem.HoverStyle = Item.HoverStyle;
			subItem.FormatStyle = Item.FormatStyle;
			subItem.NormalStyle.FillStyle = FillStyle.Flat;
			subItem.StyleFromParent = false;
			subItem.FormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;
			subItem.FormatStyle.BorderCornerShape.SetCornerShape(CornerShape.Square);
			subItem.FormatStyle.BorderVisibility = BorderVisibility.None;
			subItem.NormalStyle.TextColor = TextColor;
			subItem.SelectedStyle.TextColor = TextColor;
			subItem.HoverStyle.TextColor = TextColor;
			subItem.Text = Name;
			subItem.SortTag = Name;
			Item.SubItems.Add(subItem);


			// Numeric cells are added in the same order as the columns in UpdateColumns. A hidden
			// column adds no sub-item, so the later cells move one place left.
			if (m_ShowTotalParts)
			{
				subItem = new ListViewSubItem();
				subItem.Text = Misc.Text.Number.Format(TotalParts);
				// Sorting uses SortTag as text, so left-padding to 9 characters puts shorter
				// numbers before longer ones: "5" padded to eight spaces plus 5 orders before "12"
				// padded the same way. This holds while the formatted text is at most 9
				// characters.
				subItem.SortTag = subItem.Text.PadLeft(9);
				Item.SubItems.Add(subItem);
			}

			if (m_ShowDefectCount)
			{
				subItem = new ListViewSubItem();
				subItem.Text = Misc.Text.Number.Format(DefectCount);
				subItem.SortTag = subItem.Text.PadLeft(9);
				Item.SubItems.Add(subItem);
			}

			if (m_ShowDefectPercent)
			{
				subItem = new ListViewSubItem();
				// The value checked against the limits is the unrounded percentage, not the
				// formatted text.
				SetSubItemStyle(subItem, DefectPercent);
				subItem.Text = Misc.Text.Number.Format(DefectPercent, "F03");
				subItem.SortTag = subItem.Text.PadLeft(9);
				Item.SubItems.Add(subItem);
			}

			if (m_ShowLastNCount)
			{
				subItem = new ListViewSubItem();
				subItem.Text = Misc.Text.Number.Format(LastNCount);
				subItem.SortTag = subItem.Text.PadLeft(9);
				Item.SubItems.Add(subItem);
			}

			if (m_ShowLastNPercent)
			{
				subItem = new ListViewSubItem();
				SetSubItemStyle(subItem, LastNPercent);
				subItem.Text = Misc.Text.Number.Format(LastNPercent, "F03");
				subItem.SortTag = subItem.Text.PadLeft(9);
				Item.SubItems.Add(subItem);
			}

			m_ListView.Items.Add(Item);
		}

		/// <summary>
		/// Finds the row by the same tag rule as AddItem and rewrites its numeric cells in place,
		/// keeping the name text and row colours. If no row has the tag, nothing happens. The walk
		/// over sub-items assumes the visibility flags still match those in effect when the row was
		/// added.
		/// </summary>
		public void UpdateItem(string Name, int TotalParts, int DefectCount, int LastNCount,  int InspectionID)
		{
			ListViewItem Item = null;
			string TagString;
			if (InspectionID >= 0)
			{
				TagString = InspectionID.ToString();
			}
			else
			{
				TagString = Name;
			}
			
			for (int i = 0; i < m_ListView.Items.Count; i++)
			{
				if (m_ListView.Items[i].TagString == TagString)
				{
					Item = m_ListView.Items[i];
					break;
				}
			}
			if (Item != null)
			{
				float DefectPercent = 0f;
				if (TotalParts > 0)
					DefectPercent = 100f * DefectCount / TotalParts;

				float ThisLastN = TotalParts;
				if (ThisLastN > m_LastN)
					ThisLastN = m_LastN;

				float LastNPercent = 0f;
				if (ThisLastN > 0)
				{
					LastNPercent = 100f * LastNCount / ThisLastN;
				}

				// Index 0 is the name cell, so the first shown data column is at 1 and each shown
				// column moves the index on by one.
				int SubItemIndex = 1;
				if (m_ShowTotalParts)
				{
					Item.SubItems[SubItemIndex].Text = Misc.Text.Number.Format(TotalParts);
					Item.SubItems[SubItemIndex].SortTag = Item.SubItems[SubItemIndex].Text.PadLeft(9);
					SubItemIndex++;
				}

				if (m_ShowDefectCount)
				{
					Item.SubItems[SubItemIndex].Text = Misc.Text.Number.Format(DefectCount);
					Item.SubItems[SubItemIndex].SortTag = Item.SubItems[SubItemIndex].Text.PadLeft(9);
					SubItemIndex++;
				}

				if (m_ShowDefectPercent)
				{
					Item.SubItems[SubItemIndex].Text = Misc.Text.Number.Format(DefectPercent, "F03");
					Item.SubItems[SubItemIndex].SortTag = Item.SubItems[SubItemIndex].Text.PadLeft(9);
					// Here the style is applied after the text, the reverse of AddItem; the result
					// is the same because SetSubItemStyle only changes styles.
					SetSubItemStyle(Item.SubItems[SubItemIndex], DefectPercent);
					SubItemIndex++;
				}

				if (m_ShowLastNCount)
				{
					Item.SubItems[SubItemIndex].Text = Misc.Text.Number.Format(LastNCount);
					Item.SubItems[SubItemIndex].SortTag = Item.SubItems[SubItemIndex].Text.PadLeft(9);
					SubItemIndex++;
				}

				if (m_ShowLastNPercent)
				{
					Item.SubItems[SubItemIndex].Text = Misc.Text.Number.Format(LastNPercent, "F03");
					Item.SubItems[SubItemIndex].SortTag = Item.SubItems[SubItemIndex].Text.PadLeft(9);
					SetSubItemStyle(Item.SubItems[SubItemIndex], LastNPercent);
				}
			}
		}

		#region Methods
		/// <summary>
		/// Called from the constructor. The check marks start from the current flags, and each
		/// click handler flips its own flag. The menu texts are filled later by SetText through the
		/// text updater.
		/// </summary>
		private void CreateMenu()
		{
			m_pPopupMenu = new PopupDialogLib.PPopupMenu(m_Components);
			m_pPopupMenu.Font = GUIElementsLib.ProjectFonts.MenuItemFont;

			m_toolStripLabelTitle.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

			m_toolStripMenuItemShowTotalParts.Checked = m_ShowTotalParts;
			m_toolStripMenuItemShowTotalParts.Click += new System.EventHandler(m_toolStripMenuItemShowTotalParts_Click);

			m_toolStripMenuItemShowDefectCount.Checked = m_ShowDefectCount;
			m_toolStripMenuItemShowDefectCount.Click += new System.EventHandler(m_toolStripMenuItemShowDefectCount_Click);

			m_toolStripMenuItemShowDefectPercent.Checked = m_ShowDefectPercent;
			m_toolStripMenuItemShowDefectPercent.Click += new System.EventHandler(m_toolStripMenuItemShowDefectPercent_Click);

			m_toolStripMenuItemShowLastNCount.Checked = m_ShowLastNCount;
			m_toolStripMenuItemShowLastNCount.Click += new System.EventHandler(m_toolStripMenuItemShowLastNCount_Click);

			m_toolStripMenuItemShowLastNPercent.Checked = m_ShowLastNPercent;
			m_toolStripMenuItemShowLastNPercent.Click += new System.EventHandler(m_toolStripMenuItemShowLastNPercent_Click);

			m_toolStripMenuItemColumnVisibility.DropDownItems.AddRange(new ToolStripItem[] 
			{
				m_toolStripMenuItemShowTotalParts,
				m_toolStripMenuItemShowDefectCount,
				m_toolStripMenuItemShowDefectPercent,
				m_toolStripMenuItemShowLastNCount,
				m_toolStripMenuItemShowLastNPercent
			});

			m_toolStripMenuItemHideRegions.Checked = m_HideRegions;
			m_toolStripMenuItemHideRegions.Click += new System.EventHandler(this.m_toolStripMenuItemHideRegions_Click);

			m_toolStripMenuItemHideEnhancements.Checked = m_HideEnhancements;
			m_toolStripMenuItemHideEnhancements.Click += new System.EventHandler(this.m_toolStripMenuItemHideEnhancements_Click);

			m_toolStripMenuItemDisplayOptions.DropDownItems.AddRange(new ToolStripItem[] 
			{
				m_toolStripMenuItemHideRegions,
				m_toolStripMenuItemHideEnhancements
			});

			m_toolStripMenuItemChangeLimits.Click += new System.EventHandler(this.m_toolStripMenuItemChangeLimits_Click);

			m_toolStripMenuItemClearSorting.Click += new System.EventHandler(this.m_toolStripMenuItemClearSorting_Click);

			m_pPopupMenu.Items.AddRange(new ToolStripItem[] 
			{
				m_toolStripLabelTitle,  
				m_toolStripSeparatorSeparator,
				m_toolStripMenuItemColumnVisibility,
				m_toolStripMenuItemDisplayOptions,
				m_toolStripMenuItemChangeLimits,
				m_toolStripMenuItemClearSorting
			});

			// Assigning ContextMenuStrip makes the panel show this menu on right-click.
			ContextMenuStrip = m_pPopupMenu;
		}


		/// <summary>
		/// Rebuilds all list columns from the visibility flags and gives the name column the width
		/// left over. Only the columns change; existing items keep their sub-items.
		/// </summary>
		private void UpdateColumns()
		{
			this.m_ListView.Columns.Clear();
			int ColumnCount = 0;
			ColumnCount += m_ShowTotalParts ? 1 : 0;
			ColumnCount += m_ShowDefectCount ? 1 : 0;
			ColumnCount += m_ShowDefectPercent ? 1 : 0;
			ColumnCount += m_ShowLastNCount ? 1 : 0;
			ColumnCount += m_ShowLastNPercent ? 1 : 0;

			// 25 pixels are kept back on the right. For example, a 925-pixel control with all five
			// data columns gives 925 − 25 − 500 = 400 for the name. Header painting and
			// hit-testing use this value, so it must be recomputed after any width or visibility
			// change.
			m_NameWidth = Width - 25 -(ColumnCount * m_DataWidth);

			ListViewColumn Column = new ListViewColumn();
			Column.Fixed = ColumnFixedType.Right;
			Column.HeaderText = m_NameHeading;
			Column.Width = m_NameWidth;
			Column.FixedWidth = true;
			this.m_ListView.Columns.Add(Column);

			if (m_ShowTotalParts)
			{
				Column = new ListViewColumn();
				Column.Fixed = ColumnFixedType.Right;
				// The header text comes from m_text, so it is correct only once SetText has filled
				// the table.
				Column.HeaderText = GetText("@Total");
				Column.Width = m_DataWidth;
				Column.FixedWidth = true;
				// Each column gets its own clones so that setting right alignment leaves the
				// list-wide column style unchanged.
				Column.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle) this.m_ListView.NormalColumnStyle.Clone();
				Column.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
				Column.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
				Column.FormatStyle.ContentAlign = HorizontalAlignment.Right;
				Column.StyleFromParent = false;
				this.m_ListView.Columns.Add(Column);
			}

			if (m_ShowDefectCount)
			{
				Column = new ListViewColumn();
				Column.Fixed = ColumnFixedType.Fixed;
				Column.HeaderText = GetText("@Defects");
				Column.Width = m_DataWidth;
				Column.FixedWidth = true;
				Column.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
				Column.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
				Column.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
				Column.FormatStyle.ContentAlign = HorizontalAlignment.Right;
				Column.StyleFromParent = false;
				this.m_ListView.Columns.Add(Column);
			}

			if (m_ShowDefectPercent)
			{
				Column = new ListViewColumn();
				Column.Fixed = ColumnFixedType.Right;
				Column.HeaderText = GetText("@Defect %");
				Column.Width = m_DataWidth;
				Column.FixedWidth = true;
				Column.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
				Column.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
				Column.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
				Column.FormatStyle.ContentAlign = HorizontalAlignment.Right;
				Column.StyleFromParent = false;
				this.m_ListView.Columns.Add(Column);
			}

			if (m_ShowLastNCount)
			{
				Column = new ListViewColumn();
				Column.Fixed = ColumnFixedType.Right;
				Column.HeaderText = GetText("@Last N");
				Column.Width = m_DataWidth;
				Column.FixedWidth = true;
				Column.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
				Column.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
				Column.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
				Column.FormatStyle.ContentAlign = HorizontalAlignment.Right;
				Column.StyleFromParent = false;
				this.m_ListView.Columns.Add(Column);
			}

			if (m_ShowLastNPercent)
			{
				Column = new ListViewColumn();
				Column.Fixed = ColumnFixedType.Right;
				Column.HeaderText = GetText("@Last N %");
				Column.Width = m_DataWidth;
				Column.FixedWidth = true;
				Column.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.NormalColumnStyle.Clone();
				Column.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnColorStyle)this.m_ListView.SelectedColumnStyle.Clone();
				Column.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle)this.m_ListView.ColumnFormatStyle.Clone();
				Column.FormatStyle.ContentAlign = HorizontalAlignment.Right;
				Column.StyleFromParent = false;
				this.m_ListView.Columns.Add(Column);
			}
		}

		/// <summary>
		/// Applies the stored format state: it clears the list's sort order when no sort column is
		/// set, rebuilds the columns and repaints the header. It does not reorder rows; Sort does
		/// that.
		/// </summary>
		public void UpdateFormat()
		{
			if (m_SortColumn == SortColumn.None)
			{
				m_ListView.Sorting = SortOrder.None;
			}
			
			UpdateColumns();
			
			RepaintHeaderButtons();
		}

		/// <summary>
		/// Applies m_SortColumn and m_SortMode to the list view and sorts, or turns sorting off
		/// when either is None. The selected column index must match the layout built by
		/// UpdateColumns, so after a visibility change Sort belongs after UpdateFormat.
		/// </summary>
		public void Sort()
		{
			if (m_SortColumn == SortColumn.None || m_SortMode == SortMode.None)
			{
				m_ListView.Sorting = SortOrder.None;
				m_ListView.SelectedColumn = null;
			}
			else
			{
				m_ListView.Sorting = (m_SortMode == SortMode.Ascending) ? SortOrder.Ascending : SortOrder.Descending;

				// Each data column's position counts only the shown columns before it, because
				// hidden columns move the later ones to lower positions.
				switch (m_SortColumn)
				{
					case SortColumn.Name:
						m_ListView.SelectedColumn = m_ListView.Columns[0];
						break;
					case SortColumn.TotalParts:
						m_ListView.SelectedColumn = m_ListView.Columns[1];
						break;
					case SortColumn.DefectCount:
						m_ListView.SelectedColumn = m_ListView.Columns[1 + (m_ShowTotalParts ? 1 : 0)];
						break;
					case SortColumn.DefectPercent:
						// For example, with total parts hidden and defect count shown, defect %
						// sits at 1 + 0 + 1 = 2.
						m_ListView.SelectedColumn = m_ListView.Columns[1 + (m_ShowTotalParts ? 1 : 0) + (m_ShowDefectCount ? 1 : 0)];
						break;
					case SortColumn.LastNCount:
						m_ListView.SelectedColumn = m_ListView.Columns[1 + (m_ShowTotalParts ? 1 : 0) + (m_ShowDefectCount ? 1 : 0) + (m_ShowDefectPercent ? 1 : 0)];
						break;
					case SortColumn.LastNPercent:
						m_ListView.SelectedColumn = m_ListView.Columns[1 + (m_ShowTotalParts ? 1 : 0) + (m_ShowDefectCount ? 1 : 0) + (m_ShowDefectPercent ? 1 : 0) + (m_ShowLastNCount ? 1 : 0)];
						break;
					default:
						break;
				}
				m_ListView.Sort();
			}
			// Reordering leaves the stripes set by AddItem out of sequence, so they are set again
			// by new position; this also runs when sorting has just been turned off.
			for (int i = 0; i < m_ListView.Items.Count; i++)
			{
				if (i % 2 == 0)
				{
					m_ListView.Items[i].NormalStyle.BackColor = Color.Transparent;
					m_ListView.Items[i].NormalStyle.BackFadeColor = Color.Transparent;
				}
				else
				{
					m_ListView.Items[i].NormalStyle.BackColor = ProjectColors.LightBlueBackColor;
					m_ListView.Items[i].NormalStyle.BackFadeColor = ProjectColors.LightBlueBackColor;
				}
			}
		}
		#endregion

		#region Ctor
		/// <summary>
		/// Builds the list view below a 25-pixel header strip, styles it, creates the first
		/// columns, the menu and the texts, and subscribes to language changes.
		/// </summary>
		public StatisticsDataGrid()
		{
			m_dynamicControlTextUpdater = new Misc.GUI.DynamicControlTextUpdater(m_text, m_stringToControls);

			m_OffsetX = 0;
			m_OffsetY = 0;
			m_IsPainted = false;

			this.Font = ProjectFonts.SelmerixDefaultFont12;

			#region ListView
			m_ListView = new LidorSystems.IntegralUI.Lists.ListView();
			// The top 25 pixels are left for the header buttons drawn by PaintHeaderButtons;
			// OnSizeChanged keeps this layout.
			m_ListView.Size = new Size(this.Width, this.Height - 25);
			m_ListView.Location = new Point(0, 25);

			#region Style
			m_ListView.BackColor = Color.Transparent;

			//Control Style
			//Background
			m_ListView.ColorStyle.Transparency = 100;
			m_ListView.ColorStyle.BorderColor = Color.Transparent;
			m_ListView.ColorStyle.FixedBorderColor = Color.Transparent;
			m_ListView.ColorStyle.FrameBorderColor = Color.Transparent;
			m_ListView.ColorStyle.FocusFrameColor = Color.Transparent;
			m_ListView.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Office2007;
			m_ListView.Footer = false;
			// The list's own header is hidden and the clickable header is painted on the panel
			// instead. Header clicks land outside the list view and so reach OnMouseDown.
			m_ListView.Header = false;
			m_ListView.ScrollBarStyle.ButtonColor = ProjectColors.DarkGreenBackColor;
			m_ListView.ScrollBarStyle.ButtonFadeColor = ProjectColors.DarkGreenBackFadeColor;
			m_ListView.ScrollBarStyle.ButtonFillStyle = FillStyle.Flat;
			m_ListView.ScrollBarStyle.ArrowColor = Color.White;

			//Member Style
			//Column

			m_ListView.SelectedColumnStyle.BackColor = Color.Transparent;
			m_ListView.SelectedColumnStyle.BorderColor = Color.Transparent;

			//NormalColumnStyle

			m_ListView.NormalColumnStyle.BorderColor = Color.Transparent;

			//ColumnFormatStyle

			m_ListView.FormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;
			m_ListView.ItemFormatStyle.BorderCornerShape.SetCornerShape(CornerShape.Square);
			m_ListView.ItemFormatStyle.BorderVisibility = BorderVisibility.Bottom;

			//Item
			//NormalItemStyle

			m_ListView.NormalItemStyle.BorderColor = Color.Black;

			// One selected row at a time, matching the single stored inspection ID.
			m_ListView.SelectionMode = SelectionMode.One;

			//SelectedStyle
			m_ListView.AllowSubItemSelection = false;
			m_ListView.SelectedItemStyle.BackColor = ProjectColors.SelectedBackColor;
			m_ListView.SelectedItemStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
			m_ListView.SelectedItemStyle.FillStyle = FillStyle.Flat;
			m_ListView.SelectedItemStyle.BorderColor = Color.Black;

			//FocusedStyle
			m_ListView.FocusedItemStyle.BackColor = ProjectColors.SelectedBackColor;
			m_ListView.FocusedItemStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
			m_ListView.FocusedItemStyle.FillStyle = FillStyle.Flat;
			m_ListView.FocusedItemStyle.BorderColor = Color.Black;

			m_ListView.ItemSpacing = 0;

			//SubItem
			//FormatStyle

			m_ListView.SubItemFormatStyle.Font = m_ListView.FormatStyle.Font;
			m_ListView.SubItemFormatStyle.BorderCornerShape.SetCornerShape(CornerShape.Square);
			m_ListView.SubItemFormatStyle.BorderVisibility = BorderVisibility.None;

			//NormalSubItemStyle
			m_ListView.ColorStyle.TextColor = Color.Black;

			#endregion

			//ColumnVisibility
			UpdateColumns();

			// Single clicks on rows report the selected inspection; double clicks ask for it to be
			// edited.
			this.m_ListView.MouseClick += new MouseEventHandler(m_ListView_MouseClick);
			this.m_ListView.MouseDoubleClick += new MouseEventHandler(m_ListView_MouseDoubleClick);

			this.Controls.Add(m_ListView);

			#endregion

			// SetText ends in ReSetText, which rebuilds the columns again, this time with
			// localized header texts.
			CreateMenu();
			SetText();

			// Each language change re-applies the texts through ReSetText, which moves the work
			// onto the control's thread when needed.
			m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
		}

		void Event_LanguageSettingsChanged(object sender, EventArgs e)
		{
			ReSetText();
		}

		//-------------------------------------------------------------
		private void SetText()
		{
			// Clears and refills the key table with default texts, binds the menu items to their
			// keys, then applies the current language through ReSetText.
			m_text.Clear();

			m_text.Add("@Change Limits", Str.Change_Limits.Dflt);
			m_text.Add("@Clear Sorting", Str.Clear_Sorting.Dflt);
			m_text.Add("@Column Visibility", Str.Column_Visibility.Dflt);
			m_text.Add("@Defects", Str.Defects.Dflt);
			m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
			m_text.Add("@Display Options", Str.Display_Options.Dflt);
			m_text.Add("@Hide Enhancements", Str.Hide_Enhancements.Dflt);
			m_text.Add("@Hide Regions", Str.Hide_Regions.Dflt);
			// The two last-N keys take the Rejects_in_N variant of their strings instead of Dflt.
			m_text.Add("@Last N", Str.Last_N.Rejects_in_N);
			m_text.Add("@Last N %", Str.Last_N_percent_.Rejects_in_N);
			m_text.Add("@Show Defect Count", Str.Show_Defect_Count.Dflt);
			m_text.Add("@Show Defect Percent", Str.Show_Defect_Percent.Dflt);
			m_text.Add("@Show Last N Count", Str.Show_Last_N_Count.Dflt);
			m_text.Add("@Show Last N Percent", Str.Show_Last_N_Percent.Dflt);
			m_text.Add("@Show Total Parts", Str.Show_Total_Parts.Dflt);
			m_text.Add("@Statistics Grid", Str.Statistics_Grid.Dflt);
			m_text.Add("@Total", Str.Total.Dflt);

			// Only menu items are registered. Column headers and painted header texts are looked
			// up with GetText each time the columns are rebuilt or the header is painted.
			RegisterControl("@Statistics Grid", m_toolStripLabelTitle);
			RegisterControl("@Column Visibility", m_toolStripMenuItemColumnVisibility);

			RegisterControl("@Show Total Parts", m_toolStripMenuItemShowTotalParts);
			RegisterControl("@Show Defect Count", m_toolStripMenuItemShowDefectCount);
			RegisterControl("@Show Defect Percent", m_toolStripMenuItemShowDefectPercent);
			RegisterControl("@Show Last N Count", m_toolStripMenuItemShowLastNCount);
			RegisterControl("@Show Last N Percent", m_toolStripMenuItemShowLastNPercent);

			RegisterControl("@Display Options", m_toolStripMenuItemDisplayOptions);
			RegisterControl("@Hide Regions", m_toolStripMenuItemHideRegions);
			RegisterControl("@Hide Enhancements", m_toolStripMenuItemHideEnhancements);

			RegisterControl("@Change Limits", m_toolStripMenuItemChangeLimits);
			RegisterControl("@Clear Sorting", m_toolStripMenuItemClearSorting);

			ReSetText();
		}

		/// <summary>
		/// Re-applies localized text. When called from another thread, it posts itself with
		/// BeginInvoke and returns. Otherwise it rebuilds the columns to pick up new header texts,
		/// updates the registered menu items, and invalidates so the painted header is redrawn.
		/// </summary>
		private void ReSetText()
		{
			if(InvokeRequired)
			{
				BeginInvoke(new Action(ReSetText));
				return;
			}

			UpdateColumns();

			m_dynamicControlTextUpdater.UpdateText();
			Invalidate();
		}

		/// <summary>
		/// Thin wrappers that pass registrations on to m_dynamicControlTextUpdater, with one
		/// overload each for controls and for tool-strip items.
		/// </summary>
		private void RegisterControl(
			string key, Control control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.RegisterControl(key, control, args);
		}

		private void RegisterControl(
			string key, ToolStripItem control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.RegisterControl(key, control, args);
		}

		private void RegisterControl_AppendColon(
			string key, Control control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.RegisterControl_AppendColon(key, control, args);
		}

		private void RegisterControl_AppendColon(
			string key, ToolStripItem control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.RegisterControl_AppendColon(key, control, args);
		}

		private void ReRegisterControl(
			string key, Control control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
		}

		private void ReRegisterControl(
			string key, ToolStripItem control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.ReRegisterControl(key, control, args);
		}

		private void ReRegisterControl_AppendColon(
			string key, Control control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.ReRegisterControl_AppendColon(key, control, args);
		}

		private void ReRegisterControl_AppendColon(
			string key, ToolStripItem control, params ArgBase[] args)
		{
			m_dynamicControlTextUpdater.ReRegisterControl_AppendColon(
				key, control, args);
		}

		/// <summary>
		/// Looks up a key in m_text and passes any arguments through.
		/// </summary>
		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}
		//-------------------------------------------------------------
		#endregion

		#region Overridden Methods
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// Keeps the list view filling the area under the header; m_NameWidth and the columns
			// are not recomputed here.
			m_ListView.Size = new Size(this.Width, this.Height - 25);
		}

		/// <summary>
		/// Left clicks in the top 24 pixels pick a header button by x position and change the sort;
		/// the header is repainted after every left click. The bounds build up from the left: with
		/// a 400-pixel name column and every column shown, x 0–399 is the name, 400–499 the total,
		/// 500–599 the defects, and so on. A hidden column fails its test, so its range goes to the
		/// next shown column.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);

				if (e.Button == MouseButtons.Left)
				{
					if (e.Y < 24)
					{
						if (e.X < m_NameWidth)
						{
							ChangeSorting(SortColumn.Name);
						}
						else if (e.X < (m_NameWidth + m_DataWidth) && m_ShowTotalParts)
						{
							ChangeSorting(SortColumn.TotalParts);
						}
						else if (e.X < (m_NameWidth + m_DataWidth + (m_ShowTotalParts ? 100 : 0)) && m_ShowDefectCount)
						{
							ChangeSorting(SortColumn.DefectCount);
						}
						else if (e.X < (m_NameWidth + m_DataWidth + (m_ShowTotalParts ? 100 : 0) + (m_ShowDefectCount ? 100 : 0)) && m_ShowDefectPercent)
						{
							ChangeSorting(SortColumn.DefectPercent);
						}
						else if (e.X < (m_NameWidth + m_DataWidth + (m_ShowTotalParts ? 100 : 0) + (m_ShowDefectCount ? 100 : 0) + (m_ShowDefectPercent ? 100 : 0)) && m_ShowLastNCount)
						{
							ChangeSorting(SortColumn.LastNCount);
						}
						else if (e.X < (m_NameWidth + m_DataWidth + (m_ShowTotalParts ? 100 : 0) + (m_ShowDefectCount ? 100 : 0) + (m_ShowDefectPercent ? 100 : 0) + (m_ShowLastNCount ? 100 : 0)) && m_ShowLastNPercent)
						{
							ChangeSorting(SortColumn.LastNPercent);
						}

					}
					RepaintHeaderButtons();
				}
			}
			catch (System.Exception Ex)
			{
				// Exceptions go to the shared handler and are rethrown only when it returns true.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(Ex))
					throw;
			}
		}

		/// <summary>
		/// Draws nothing when the shared background bitmap is missing. Otherwise it copies the part
		/// of that bitmap behind this control, offset by Location and SetOffset, then paints the
		/// header. PaintHeaderButtons releases the device context taken here, so the two calls must
		/// stay paired.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if (Bitmaps.Universal_Background != null)
			{
				IntPtr hDC = e.Graphics.GetHdc();

				//Background
				IntPtr memoryHDC = Misc.GUI.GDI.CreateCompatibleDC(hDC);
				// The bitmap is selected into a memory DC for the copy, and the previous object is
				// restored before the DC is deleted.
				IntPtr previousBitmap = Misc.GUI.GDI.SelectObject(memoryHDC, Bitmaps.hUniversal_Background);
				Misc.GUI.GDI.BitBlt(hDC, 0, 0, this.Width, this.Height, memoryHDC, Location.X + m_OffsetX, Location.Y + m_OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY); // SRCCOPY paints the destination with the source
				Misc.GUI.GDI.SelectObject(memoryHDC, previousBitmap);
				Misc.GUI.GDI.DeleteDC(memoryHDC);

				PaintHeaderButtons(e.Graphics, hDC);
			}
			m_IsPainted = true;
		}

		/// <summary>
		/// Normally paints no background and leaves the area to the bitmap copy in OnPaint; it
		/// fills only the diagnostics colour, and only when that colour is set and diagnostics are
		/// on.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			var bgColor = this._DebugBackColor;

			if (bgColor != null &&
				Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
			{
				using (var b = new SolidBrush(bgColor.Value))
				{
					e.Graphics.FillRectangle(b, this.Bounds);
				}
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Each visibility handler flips its flag and check mark and raises
		/// ColumnVisibilityChanged. Columns and rows stay as they are until UpdateFormat runs and
		/// rows are added again.
		/// </summary>
		void m_toolStripMenuItemShowTotalParts_Click(object sender, EventArgs e)
		{
			m_ShowTotalParts = !m_ShowTotalParts;
			m_toolStripMenuItemShowTotalParts.Checked = m_ShowTotalParts;

			if (this.ColumnVisibilityChanged != null)
			{
				this.ColumnVisibilityChanged(this, new System.EventArgs());
			}
		}

		void m_toolStripMenuItemShowDefectCount_Click(object sender, EventArgs e)
		{
			m_ShowDefectCount = !m_ShowDefectCount;
			m_toolStripMenuItemShowDefectCount.Checked = m_ShowDefectCount;

			if (this.ColumnVisibilityChanged != null)
			{
				this.ColumnVisibilityChanged(this, new System.EventArgs());
			}
		}

		void m_toolStripMenuItemShowDefectPercent_Click(object sender, EventArgs e)
		{
			m_ShowDefectPercent = !m_ShowDefectPercent;
			m_toolStripMenuItemShowDefectPercent.Checked = m_ShowDefectPercent;

			if (this.ColumnVisibilityChanged != null)
			{
				this.ColumnVisibilityChanged(this, new System.EventArgs());
			}
		}

		void m_toolStripMenuItemShowLastNCount_Click(object sender, EventArgs e)
		{
			m_ShowLastNCount = !m_ShowLastNCount;
			m_toolStripMenuItemShowLastNCount.Checked = m_ShowLastNCount;

			if (this.ColumnVisibilityChanged != null)
			{
				this.ColumnVisibilityChanged(this, new System.EventArgs());
			}
		}

		void m_toolStripMenuItemShowLastNPercent_Click(object sender, EventArgs e)
		{
			m_ShowLastNPercent = !m_ShowLastNPercent;
			m_toolStripMenuItemShowLastNPercent.Checked = m_ShowLastNPercent;

			if (this.ColumnVisibilityChanged != null)
			{
				this.ColumnVisibilityChanged(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Flips the flag and check mark and raises DisplayOptionsChanged; nothing in this control
		/// draws differently because of it.
		/// </summary>
		private void m_toolStripMenuItemHideRegions_Click(object sender, System.EventArgs e)
		{
			m_HideRegions = !m_HideRegions;
			m_toolStripMenuItemHideRegions.Checked = m_HideRegions;
			if (DisplayOptionsChanged != null)
			{
				DisplayOptionsChanged(this, new System.EventArgs());
			}
		}

		private void m_toolStripMenuItemHideEnhancements_Click(object sender, System.EventArgs e)
		{
			m_HideEnhancements = !m_HideEnhancements;
			m_toolStripMenuItemHideEnhancements.Checked = m_HideEnhancements;
			if (DisplayOptionsChanged != null)
			{
				DisplayOptionsChanged(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Sets the sort column to None but keeps m_SortMode, so no header button is shown pressed.
		/// If nothing listens to SortOptionsChanged, UpdateContentsRequest is raised instead. The
		/// list view's own sorting is turned off only the next time Sort or UpdateFormat runs.
		/// </summary>
		private void m_toolStripMenuItemClearSorting_Click(object sender, EventArgs e)
		{
			m_SortColumn = SortColumn.None;
			RepaintHeaderButtons();
			if (SortOptionsChanged != null)
			{
				SortOptionsChanged(this, new System.EventArgs());
			}
			else if (this.UpdateContentsRequest != null)
			{
				UpdateContentsRequest(this, EventArgs.Empty);
			}

		}

		/// <summary>
		/// Only raises ChangeLimits; new limits are stored only through SetLimits.
		/// </summary>
		void m_toolStripMenuItemChangeLimits_Click(object sender, EventArgs e)
		{
			if (ChangeLimits != null)
			{
				ChangeLimits(this, new System.EventArgs());
			}
		}
		
		#endregion

		#region Header / Footer
		/// <summary>
		/// Redraws the 25-pixel header strip. It copies the background strip through hDC, releases
		/// the caller's HDC, then draws the name button and one button for each visible data
		/// column. The caller must have taken hDC from graphics with GetHdc, as OnPaint and
		/// RepaintHeaderButtons do, because ReleaseHdc is called here.
		/// </summary>
		private void PaintHeaderButtons(System.Drawing.Graphics graphics, IntPtr hDC)
		{
			IntPtr memoryHDC = Misc.GUI.GDI.CreateCompatibleDC(hDC);
			IntPtr previousBitmap = Misc.GUI.GDI.SelectObject(memoryHDC, Bitmaps.hUniversal_Background);
			Misc.GUI.GDI.BitBlt(hDC, 0, 0, this.Width, 25, memoryHDC, Location.X + m_OffsetX, Location.Y + m_OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY); // SRCCOPY paints the destination with the source
			Misc.GUI.GDI.SelectObject(memoryHDC, previousBitmap);
			Misc.GUI.GDI.DeleteDC(memoryHDC);
			// GDI+ cannot draw on graphics while its HDC is held, so this must come before the
			// DrawImage calls.
			graphics.ReleaseHdc();

			Rectangle buttonRect = new Rectangle(0, 0, m_NameWidth, 24);
			//SortColumn.Name
			if (m_SortColumn == SortColumn.Name)
			{
				// Widths over 600 use the extra-large button image and smaller ones the large
				// image; the pressed variant marks the current sort column.
				if (m_NameWidth > 600)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_XL_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Large_pressed, buttonRect);
				}
			}
			else
			{
				if (m_NameWidth > 600)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_XL, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Large, buttonRect);
				}
			}

			// Each text is drawn in white, centred in the same rectangle as its button.
			RectangleF textRect = new RectangleF(0, 0, m_NameWidth, 24);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			SolidBrush brush = new SolidBrush(Color.White);

			graphics.DrawString(m_NameHeading, Font, brush, textRect, format);

			// PosX is the left edge of the next data column. Each button is inset 5 pixels, so
			// with a 400-pixel name column the total button covers 405–499.
			int PosX = m_NameWidth;

			//SortColumn.TotalParts
			if (m_ShowTotalParts)
			{
				textRect.X = buttonRect.X = PosX + 5;

				textRect.Width = buttonRect.Width = m_DataWidth - 5;
				if (m_SortColumn == SortColumn.TotalParts)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small, buttonRect);
				}
				graphics.DrawString(GetText("@Total"), Font, brush, textRect, format);
				PosX += m_DataWidth;
			}

			//SortColumn.DefectCount
			if (m_ShowDefectCount)
			{
				textRect.X = buttonRect.X = PosX + 5;

				textRect.Width = buttonRect.Width = m_DataWidth - 5;
				if (m_SortColumn == SortColumn.DefectCount)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small, buttonRect);
				}
				graphics.DrawString(GetText("@Defects"), Font, brush, textRect, format);
				PosX += m_DataWidth;
			}

			//SortColumn.DefectPercent
			if (m_ShowDefectPercent)
			{
				textRect.X = buttonRect.X = PosX + 5;

				textRect.Width = buttonRect.Width = m_DataWidth - 5;
				if (m_SortColumn == SortColumn.DefectPercent)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small, buttonRect);
				}
				graphics.DrawString(GetText("@Defect %"), Font, brush, textRect, format);
				PosX += m_DataWidth;
			}

			//SortColumn.LastNCount
			if (m_ShowLastNCount)
			{
				textRect.X = buttonRect.X = PosX + 5;

				textRect.Width = buttonRect.Width = m_DataWidth - 5;
				if (m_SortColumn == SortColumn.LastNCount)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small, buttonRect);
				}
				graphics.DrawString(GetText("@Last N"), Font, brush, textRect, format);
				PosX += m_DataWidth;
			}

			//SortColumn.LastNPercent
			if (m_ShowLastNPercent)
			{
				textRect.X = buttonRect.X = PosX + 5;
				textRect.Width = buttonRect.Width = m_DataWidth - 5;

				if (m_SortColumn == SortColumn.LastNPercent)
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small_pressed, buttonRect);
				}
				else
				{
					graphics.DrawImage(OverviewControlsLib.Properties.Resources.GridButton_Small, buttonRect);
				}
				graphics.DrawString(GetText("@Last N %"), Font, brush, textRect, format);
				PosX += m_DataWidth;
			}

			brush.Dispose();
		}

		/// <summary>
		/// Redraws the header straight away, outside a paint cycle, after sort or heading changes.
		/// The HDC taken here is released inside PaintHeaderButtons before graphics is disposed.
		/// </summary>
		private void RepaintHeaderButtons()
		{
			System.Drawing.Graphics graphics = CreateGraphics();
			IntPtr hDC = graphics.GetHdc();

			PaintHeaderButtons(graphics, hDC);

			graphics.Dispose();
		}

		/// <summary>
		/// Repeated clicks on the name cycle it through None, Ascending, Descending and back to
		/// None, and a newly chosen name starts ascending. Data columns switch between ascending
		/// and descending and start descending. The column stays selected when the name sort drops
		/// to None, so the name button stays pressed.
		/// </summary>
		private void ChangeSorting(SortColumn NewSortColumn)
		{
			if (NewSortColumn == SortColumn.Name)
			{
				if (m_SortColumn == NewSortColumn)
				{
					if (m_SortMode == SortMode.None)
					{
						m_SortMode = SortMode.Ascending;
					}
					else if (m_SortMode == SortMode.Ascending)
					{
						m_SortMode = SortMode.Descending;
					}
					else
					{
						// Turning the name sort off clears the list view's sorting right here,
						// because Sort is skipped below when the mode is None.
						m_SortMode = SortMode.None;
						m_ListView.Sorting = SortOrder.None;
						m_ListView.SelectedColumn = null;
					}
				}
				else
				{
					m_SortColumn = NewSortColumn;
					m_SortMode = SortMode.Ascending;
				}
			}
			else
			{
				if (m_SortColumn == NewSortColumn)
				{
					if (m_SortMode == SortMode.Ascending)
					{
						m_SortMode = SortMode.Descending;
					}
					else
					{
						m_SortMode = SortMode.Ascending;
					}

				}
				else
				{
					m_SortColumn = NewSortColumn;
					m_SortMode = SortMode.Descending;
				}
			}

			// Listeners to SortOptionsChanged come first. Without any, UpdateContentsRequest is
			// raised, but only when sorting was turned off. In either case the rows are resorted
			// here unless the mode is None.
			if (SortOptionsChanged != null)
			{
				SortOptionsChanged(this, new System.EventArgs());
			}
			else if (m_SortMode == SortMode.None && UpdateContentsRequest != null)
			{
				UpdateContentsRequest(this, EventArgs.Empty);
			}

			if (m_SortMode != SortMode.None)
			{
				this.Sort();
			}
		}
		#endregion

		/// <summary>
		/// Colours a percentage cell. A value above the error limit, when that limit is used, gets
		/// error colours and white text; otherwise a value above the warning limit, when used, gets
		/// warning colours; any other value sends the cell back to its parent styles. With error
		/// limit 5 and warning limit 2, a value of 6 is an error, 3.5 a warning, and 2 stays plain,
		/// because both tests are strictly greater-than.
		/// </summary>
		private void SetSubItemStyle(ListViewSubItem subItem, float Value)
		{
			if ((m_UseErrorLimit && Value > m_ErrorLimit)
				|| (m_UseWarningLimit && Value > m_WarningLimit))
			{
				// A cell still on its parent styles first gets its own clones, so the colours
				// below affect only that cell. A cell that already has its own styles keeps them
				// and just has its colours overwritten.
				if (subItem.StyleFromParent)
				{
					subItem.NormalStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.NormalSubItemStyle.Clone();
					subItem.SelectedStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.SelectedSubItemStyle.Clone();
					subItem.HoverStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)m_ListView.HoverSubItemStyle.Clone();
					subItem.FormatStyle = (LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle)m_ListView.SubItemFormatStyle.Clone();
					subItem.NormalStyle.FillStyle = FillStyle.Flat;
					subItem.NormalStyle.Transparency = 0;
					subItem.StyleFromParent = false;
				}
				
				if (m_UseErrorLimit && Value > m_ErrorLimit) // Error
				{
					subItem.NormalStyle.BackColor = ProjectColors.ErrorBackColor;
					subItem.NormalStyle.BackFadeColor = ProjectColors.ErrorBackFadeColor;
					subItem.NormalStyle.TextColor = Color.White;
				}
				else // Warning 
				{
					subItem.NormalStyle.BackColor = ProjectColors.WarningBackColor;
					subItem.NormalStyle.BackFadeColor = ProjectColors.WarningBackFadeColor;
				}
			}
			else
			{
				// If a later value breaks a limit, the check above gives the cell fresh clones.
				subItem.StyleFromParent = true;
			}
		}

		# region Events

		# region subItem left mouse click
		/// <summary>
		/// Runs only when SelectedInspectionChanged has a listener. TryParse writes straight into
		/// m_SelectedInspectionID, so clicking a name-tagged row sets it to 0 without raising the
		/// event. Clicks outside any row change nothing.
		/// </summary>
		private void m_ListView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (SelectedInspectionChanged != null)
			{
				ListViewItem item = m_ListView.GetItemAt(e.X, e.Y);
				if (item != null)
				{
					if (int.TryParse(item.TagString, out m_SelectedInspectionID))
					{
						SelectedInspectionChanged(this, new System.EventArgs());
					}
				}
			}
		}
		# endregion

		# region subItem double click

		/// <summary>
		/// Uses the same row lookup as the single click but raises EditSelectedInspection. The
		/// stored ID changes only when that event has a listener.
		/// </summary>
		private void m_ListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (EditSelectedInspection != null)
			{
				ListViewItem item = m_ListView.GetItemAt(e.X, e.Y);
				if (item != null)
				{
					if (int.TryParse(item.TagString, out m_SelectedInspectionID))
					{
						EditSelectedInspection(this, new System.EventArgs());
					}
				}
			}
		}
		#endregion

		#endregion
	}
}
