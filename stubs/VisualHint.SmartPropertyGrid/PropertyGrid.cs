// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the grid control. It holds rows (root
// categories, subcategories, properties of objects and managed values), paints them (label column, value
// column) through its draw manager, selects a row on click and shows the row's in-place control (its feel),
// commits edited values through their validator and raises the events that the callers handle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : ScrollableControl
    {
        public enum DrawManagers { DefaultDrawManager, DotnetDrawManager, LightColorDrawManager, CustomDrawManager }
        public enum ValueNotValidBehaviorModes { IgnoreAndRestore, RestoreValue = IgnoreAndRestore, RevertToPrevious = IgnoreAndRestore, KeepEditMode }
        public enum ReadOnlyVisuals { Disabled, ReadOnlyFeel }
        [Flags] public enum EllipsisModes { None = 0, EllipsisOnLabels = 1, EllipsisOnValues = 2 }
        public enum DisplayModes { Categorized, Flat }
        /// <summary>What is under a point: the label (htName), the value (htCells), the +/- sign (CollapsedImage) ...</summary>
        public enum NavigationKeyModes { ArrowKeys, TAB }
        [Flags] public enum TabKeyNavigationModes { None = 0, AutoExpandBetweenFieldsModeTabs = 1 }
        public enum DisableModes { Simple, Full }
        public enum HitTests { None, htName, htCells, htIcon, htButton, htToggleButton, CollapsedImage, Description, VSplitter }

        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
        public delegate void PropertySelectedEventHandler(object sender, PropertySelectedEventArgs e);
        public delegate void PropertyEnabledEventHandler(object sender, PropertyEnabledEventArgs e);
        public delegate void PropertyExpandedEventHandler(object sender, PropertyExpandedEventArgs e);
        public delegate void InPlaceCtrlVisibleEventHandler(object sender, InPlaceCtrlVisibleEventArgs e);
        public delegate void InPlaceCtrlHiddenEventHandler(object sender, InPlaceCtrlVisibleEventArgs e);
        public delegate void ValueValidationEventHandler(object sender, ValueValidationEventArgs e);
        public delegate void CommitChangesEventHandler(object sender, CommitChangesEventArgs e);

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertySelectedEventHandler PropertySelected;
        public event PropertyEnabledEventHandler PropertyEnabled;
        public event PropertyExpandedEventHandler PropertyExpanded;
        public event InPlaceCtrlVisibleEventHandler InPlaceCtrlVisible;
        public event InPlaceCtrlHiddenEventHandler InPlaceCtrlHidden;
        public event ValueValidationEventHandler ValueValidation;
        public event CommitChangesEventHandler BeginCommitChanges;
        public event CommitChangesEventHandler EndCommitChanges;

        internal const int IndentWidth = 14;
        internal readonly List<Property> m_roots = new List<Property>();
        readonly Dictionary<string, PropertyFeel> m_feels = new Dictionary<string, PropertyFeel>();
        readonly PropertyFeel m_textFeel, m_listFeel;
        readonly VScrollBar m_scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        readonly ToolTip m_toolTip = new ToolTip();
        object m_selectedObject;
        Property m_selected;
        PropertyFeel m_shownFeel;
        int m_updateCtr;
        DrawManagers m_drawingManager = DrawManagers.DefaultDrawManager;
        CustomDrawManager m_drawManager = new CustomDrawManager();

        public PropertyGrid()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            base.BackColor = SystemColors.Window; // not the overridable setter: a derived grid sets its own colours up after this
            GridForeColor = SystemColors.ControlText;
            SelectedBackColor = SystemColors.Highlight;
            DisabledForeColor = SystemColors.GrayText;
            GlobalTextMargin = 3;
            PropertyVerticalMargin = 2;
            HighlightedTextColor = Color.FromArgb(SystemColors.HighlightText.ToArgb());
            LabelColumnWidth = 150;
            EllipsisMode = EllipsisModes.EllipsisOnValues;
            m_scroll.Parent = this;
            m_scroll.ValueChanged += delegate { HideInPlaceControl(); Invalidate(); };
            m_scroll.Scroll += (s, e) => OnScroll(e);
            m_textFeel = new PropertyBuiltInFeel(this, () => new PropInPlaceTextbox(true));
            m_listFeel = new PropertyBuiltInFeel(this, () => new PropInPlaceList());
            DefaultFeel = m_textFeel;
            RegisterFeel("edit", m_textFeel);
            RegisterFeel("list", m_listFeel);
            RegisterFeel("checkbox", new PropertyBuiltInFeel(this, () => new PropInPlaceCheckbox()));
            RegisterFeel("radiobutton", new PropertyBuiltInFeel(this, () => new PropInPlaceRadioButton()));
            RegisterFeel("trackbar", new PropertyBuiltInFeel(this, () => new PropInPlaceTrackbar(false)));
            // Only these six feel names are registered in this stub, while the library also
            // registers further feels, such as up-down and date-time editors; any other name gives
            // no registered feel here, and a row set to it gets no in-place control.
            RegisterFeel("trackbaredit", new PropertyBuiltInFeel(this, () => new PropInPlaceTrackbar(true)));
        }

        #region Appearance
        public Color GridForeColor { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public int GlobalTextMargin { get; set; }
        public int LabelColumnWidth { get; set; }
        public EllipsisModes EllipsisMode { get; set; }
        public ReadOnlyVisuals ReadOnlyVisual { get; set; }
        /// <summary>
        /// Kept only in this stub: rows are always painted as the category tree. In the library,
        /// Flat mode lists the properties without their categories.
        /// </summary>
        public DisplayModes DisplayMode { get; set; }
        public ValueNotValidBehaviorModes ValueNotValidBehaviorMode { get; set; }
        public ImageList ImageList { get; set; }
        public int RowHeight { get { return BasicPropertyHeight; } }
        public int BasicPropertyHeight { get { return Font.Height + 2 * PropertyVerticalMargin; } }
        public int PropertyVerticalMargin { get; set; }
        /// <summary>Width of the indentation column left of the labels.</summary>
        public int LeftColumnWidth { get { return IndentWidth; } }
        public double LabelColumnWidthRatio { get; set; }
        public NavigationKeyModes NavigationKeyMode { get; set; }
        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
        public BorderStyle BorderStyle { get; set; }
        /// <summary>The grid's tool bar; this grid shows none.</summary>
        public ToolStrip Toolbar { get { return null; } }

        // Settings the slave grids copy from their master; this grid keeps one layout and draws through its
        // draw manager, so they are kept only.
        public int AutoCompletionTimerDuration { get; set; }
        public bool ColumnsLock { get; set; }
        public Color CommentsBackColor { get; set; }
        public Color CommentsForeColor { get; set; }
        public int CommentsHeight { get; set; }
        public bool CommentsLock { get; set; }
        public bool CommentsVisibility { get; set; }
        public DisableModes DisableMode { get; set; }
        public bool DisableModeGrayedOut { get; set; }
        public int ExpandAllMaxLevels { get; set; }
        public Color GridBackColor { get; set; }
        public Color GridColor { get; set; }
        public bool HideRemainingCategory { get; set; }
        public Color HighlightedTextColor { get; set; }
        public Color PropertyLabelBackColor { get; set; }
        public Color PropertyValueBackColor { get; set; }
        public Color ReadOnlyForeColor { get; set; }
        public Color SelectedNotFocusedBackColor { get; set; }
        public bool ShowAdditionalIndentation { get; set; }
        public bool ShowDefaultValues { get; set; }

        public DrawManagers DrawingManager
        {
            get { return m_drawingManager; }
            set { m_drawingManager = value; if (value != DrawManagers.CustomDrawManager) m_drawManager = new CustomDrawManager(); Invalidate(); }
        }

        public CustomDrawManager DrawManager
        {
            get { return m_drawManager; }
            set { m_drawManager = value ?? new CustomDrawManager(); m_drawingManager = DrawManagers.CustomDrawManager; Invalidate(); }
        }

        internal int LabelIndent(int depth) { return depth * IndentWidth; }

        public Rectangle TransformRectIfRTL(Rectangle rect, int width)
        {
            if (RightToLeft == RightToLeft.Yes)
                rect.X = width - rect.Right;
            return rect;
        }
        #endregion

        #region Rows
        /// <summary>Shows the public browsable properties of an object, under their categories.</summary>
        public object SelectedObject
        {
            get { return m_selectedObject; }
            set
            {
                BeginUpdate();
                Clear();
                m_selectedObject = value;
                if (value != null)
                {
                    int id = 1;
                    Dictionary<string, PropertyEnumerator> categories = new Dictionary<string, PropertyEnumerator>();
                    foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(value).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
                    {
                        PropertyEnumerator cat;
                        if (!categories.TryGetValue(pd.Category, out cat))
                            categories[pd.Category] = cat = AppendRootCategory(id++, pd.Category);
                        AppendProperty(cat, id++, pd.DisplayName, value, pd.Name, pd.Description);
                    }
                }
                EndUpdate();
            }
        }

        public bool IsInsideRefreshProperties { get; private set; }

        /// <summary>Reads every value again and redraws (the in-place control shows the new value too).</summary>
        public void RefreshProperties()
        {
            IsInsideRefreshProperties = true;
            try
            {
                if (m_shownFeel != null && m_shownFeel.InPlaceCtrl != null && m_selected != null)
                    ((IInPlaceControl)m_shownFeel.InPlaceCtrl).OwnerPropertyEnumerator = m_selected.Siblings();
            }
            finally { IsInsideRefreshProperties = false; }
            Invalidate();
        }

        /// <summary>Walks every row, depth first (GetSiblingEnumerator walks the root rows).</summary>
        public PropertyEnumerator FirstProperty
        {
            get { return new PropertySiblingEnumerator(this, m_roots, 0).GetDeepEnumerator(); }
        }

        public PropertyEnumerator FirstDisplayedProperty
        {
            get
            {
                PropertyVisibleDeepEnumerator e = FirstProperty.GetVisibleDeepEnumerator();
                for (int i = 0; i < m_scroll.Value && e != e.RightBound; i++)
                    e.MoveNext();
                return e;
            }
        }

        public PropertyEnumerator SelectedPropertyEnumerator
        {
            get { return m_selected == null ? PropertyEnumerator.At(this, null) : m_selected.Siblings(); }
        }

        public PropertyEnumerator FindProperty(int id)
        {
            for (PropertyEnumerator e = FirstProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext())
                if (e.Property.Id == id)
                    return e.Property.Siblings();
            return PropertyEnumerator.At(this, null);
        }

        Property Add(PropertyEnumerator parent, Property p)
        {
            Property parentProp = parent == null ? null : parent.Property;
            p.ParentProperty = parentProp;
            (parentProp == null ? m_roots : parentProp.m_children).Add(p);
            Changed();
            return p;
        }

        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            return Add(null, new Property(this, null, id, name, true)).Siblings();
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string name)
        {
            return Add(parent, new Property(this, null, id, name, true)).Siblings();
        }

        /// <summary>A row for the property propertyName of owner.</summary>
        public PropertyEnumerator AppendProperty(PropertyEnumerator parent, int id, string name, object owner, string propertyName, string comment, params Attribute[] attributes)
        {
            Property p = new Property(this, null, id, name, false) { Comment = comment };
            p.Name = propertyName;
            p.Value = new PropertyValue(p, owner, propertyName, attributes);
            return Add(parent, p).Siblings();
        }

        /// <summary>A row whose value the grid keeps itself.</summary>
        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string name, Type valueType, object value, string comment, params Attribute[] attributes)
        {
            Property p = new Property(this, null, id, name, false) { Comment = comment };
            p.Value = new PropertyValue(p, valueType, value, attributes);
            return Add(parent, p).Siblings();
        }

        public void DeleteProperty(PropertyEnumerator propEnum)
        {
            Property p = propEnum.Property;
            if (p == null)
                return;
            if (IsUnder(m_selected, p))
                SelectProperty(null);
            (p.ParentProperty == null ? m_roots : p.ParentProperty.m_children).Remove(p);
            Changed();
        }

        static bool IsUnder(Property p, Property ancestor)
        {
            for (; p != null; p = p.ParentProperty)
                if (p == ancestor)
                    return true;
            return false;
        }

        public void Clear()
        {
            SelectProperty(null);
            m_roots.Clear();
            m_selectedObject = null;
            Changed();
        }

        public void ShowProperty(PropertyEnumerator propEnum, bool show) { propEnum.Property.Visible = show; Changed(); }
        public bool IsPropertyDisplayed(PropertyEnumerator propEnum) { return propEnum.Property.Visible; }

        public void ExpandProperty(PropertyEnumerator propEnum, bool expand)
        {
            if (propEnum.Property.Expanded == expand)
                return;
            propEnum.Property.Expanded = expand;
            OnPropertyExpanded(new PropertyExpandedEventArgs(propEnum, expand));
            Changed();
        }

        public void ExpandAllProperties(bool expand)
        {
            for (PropertyEnumerator e = FirstProperty.GetDeepEnumerator(); e != e.RightBound; e.MoveNext())
                e.Property.Expanded = expand;
            Changed();
        }

        public void EnableProperty(PropertyEnumerator propEnum, bool enable)
        {
            if (propEnum.Property.Enabled == enable)
                return;
            propEnum.Property.Enabled = enable;
            OnPropertyEnabled(new PropertyEnabledEventArgs(propEnum, enable));
            Changed();
        }

        public bool IsPropertyEnabled(PropertyEnumerator propEnum) { return propEnum.Property.Enabled; }

        /// <summary>Puts a row's enabled state under the user's control (or takes it back).</summary>
        public void SetManuallyDisabled(PropertyEnumerator propEnum, bool canBeDisabledManually)
        {
            propEnum.Property.CanBeDisabledManually = canBeDisabledManually;
            Invalidate();
        }

        public void RegisterFeel(string name, PropertyFeel feel)
        {
            feel.Name = name;
            m_feels[name] = feel;
        }

        public PropertyFeel DefaultFeel { get; set; }

        internal PropertyFeel GetRegisteredFeel(string name)
        {
            PropertyFeel f;
            return name != null && m_feels.TryGetValue(name, out f) ? f : null;
        }

        /// <summary>A list for values with standard values (enums, bool; a set not exclusive too, for the grid's edit list, unless the type has its own editor, as Color), else the default feel.</summary>
        internal PropertyFeel DefaultFeelFor(PropertyValue value)
        {
            return value.GetStandardValues() != null && (value.TypeConverter.GetStandardValuesExclusive(value.GetTypeDescriptorContext(null)) || TypeDescriptor.GetEditor(value.UnderlyingType, typeof(System.Drawing.Design.UITypeEditor)) == null) ? m_listFeel : DefaultFeel;
        }
        #endregion

        #region Updates
        public void BeginUpdate() { BeginUpdate(ref m_updateCtr); }
        public void EndUpdate() { EndUpdate(ref m_updateCtr); }
        protected virtual void BeginUpdate(ref int beginCtr) { BeginUpdate_(ref beginCtr); }
        protected virtual void EndUpdate(ref int beginCtr) { EndUpdate_(ref beginCtr); }
        protected void BeginUpdate_(ref int beginCtr) { beginCtr++; }
        protected void EndUpdate_(ref int beginCtr)
        {
            if (beginCtr > 0 && --beginCtr == 0)
                Changed();
        }

        protected virtual void OnVisibleChanged(ref bool isRedrawSuspended, int beginCtr) { OnVisibleChanged_(ref isRedrawSuspended, beginCtr); }
        protected void OnVisibleChanged_(ref bool isRedrawSuspended, int beginCtr) { isRedrawSuspended = beginCtr > 0; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            bool suspended = false;
            OnVisibleChanged(ref suspended, m_updateCtr);
            base.OnVisibleChanged(e);
        }

        void Changed()
        {
            if (m_updateCtr > 0)
                return;
            List<Property> rows = VisibleRows();
            int shown = Math.Max(1, ClientSize.Height / RowHeight);
            m_scroll.Maximum = Math.Max(0, rows.Count - 1);
            m_scroll.LargeChange = shown;
            m_scroll.Visible = rows.Count > shown;
            if (!m_scroll.Visible)
                m_scroll.Value = 0;
            if (m_selected != null && !rows.Contains(m_selected))
                HideInPlaceControl();
            else
                PlaceInPlaceControl();
            Invalidate();
        }

        List<Property> VisibleRows()
        {
            List<Property> rows = new List<Property>();
            foreach (Property p in m_roots)
                p.AddDeep(rows, true);
            return rows;
        }
        #endregion

        #region Selection and in-place controls
        public Control InPlaceControl { get { return m_shownFeel == null ? null : m_shownFeel.InPlaceCtrl; } }

        public void SelectProperty(PropertyEnumerator propEnum)
        {
            Property p = propEnum == null ? null : propEnum.Property;
            if (p == m_selected)
                return;
            PropertyEnumerator previous = SelectedPropertyEnumerator;
            HideInPlaceControl();
            m_selected = p;
            if (p != null)
                OnPropertySelected(new PropertySelectedEventArgs(p.Siblings(), previous));
            PlaceInPlaceControl();
            Invalidate();
        }

        public void SelectAndFocusProperty(PropertyEnumerator propEnum, bool focusValue)
        {
            SelectProperty(propEnum);
            EnsureVisible(propEnum);
            if (focusValue && InPlaceControl != null)
                InPlaceControl.Focus();
            else
                Focus();
        }

        public void EnsureVisible(PropertyEnumerator propEnum)
        {
            int i = VisibleRows().IndexOf(propEnum.Property);
            if (i < 0)
                return;
            int shown = Math.Max(1, ClientSize.Height / RowHeight);
            if (i < m_scroll.Value)
                m_scroll.Value = i;
            else if (i >= m_scroll.Value + shown)
                m_scroll.Value = Math.Min(m_scroll.Maximum, i - shown + 1);
        }

        void HideInPlaceControl()
        {
            if (m_shownFeel != null)
            {
                Control c = m_shownFeel.InPlaceCtrl;
                if (c != null && c.Visible && c.ContainsFocus)
                    ((IInPlaceControl)c).CommitChanges(true);
                m_shownFeel.HideControl();
            }
            m_shownFeel = null;
        }

        /// <summary>Shows (or moves) the selected row's in-place control over its value cell.</summary>
        void PlaceInPlaceControl()
        {
            if (m_selected == null || m_selected.Value == null || m_updateCtr > 0)
                return;
            PropertyEnumerator e = m_selected.Siblings();
            Rectangle row = RowRect(m_selected);
            if (row.IsEmpty)
            {
                HideInPlaceControl();
                return;
            }
            Rectangle valueRect = ValueRect(row);
            PropertyFeel feel = m_selected.Feel;
            if (feel != m_shownFeel)
                HideInPlaceControl();
            if (feel == null || feel.DontShowInPlaceCtrl(e))
                return;
            m_shownFeel = feel;
            if (feel.InPlaceCtrl != null && feel.InPlaceCtrl.Visible)
            {
                ((IInPlaceControl)feel.InPlaceCtrl).OwnerPropertyEnumerator = e;
                feel.MoveControl(valueRect, e);
            }
            else
                feel.ShowControl(valueRect, e);
        }

        Rectangle RowRect(Property p)
        {
            int i = VisibleRows().IndexOf(p) - m_scroll.Value;
            int width = ClientSize.Width - (m_scroll.Visible ? m_scroll.Width : 0);
            return i < 0 ? Rectangle.Empty : new Rectangle(0, i * RowHeight * 1, width, RowHeight * Math.Max(1, p.HeightMultiplier));
        }

        Rectangle ValueRect(Rectangle row)
        {
            return new Rectangle(LabelColumnWidth + 1, row.Y, Math.Max(0, row.Width - LabelColumnWidth - 1), row.Height - 1);
        }

        public PropertyEnumerator PropertyItemFromPoint(Point point, out Rectangle itemRect)
        {
            List<Property> rows = VisibleRows();
            int y = 0;
            for (int i = m_scroll.Value; i < rows.Count; i++)
            {
                int h = RowHeight * Math.Max(1, rows[i].HeightMultiplier);
                if (point.Y >= y && point.Y < y + h)
                {
                    itemRect = new Rectangle(0, y, ClientSize.Width, h);
                    return rows[i].Siblings();
                }
                y += h;
            }
            itemRect = Rectangle.Empty;
            return null;
        }

        public HitTests HitTest(Point point)
        {
            Rectangle r;
            PropertyEnumerator e = PropertyItemFromPoint(point, out r);
            if (e == null)
                return HitTests.None;
            if (e.HasChildren && e.Property.GetSignRect(r, e).Contains(point))
                return HitTests.CollapsedImage;
            return point.X > LabelColumnWidth && !e.Property.IsCategory ? HitTests.htCells : HitTests.htName;
        }
        #endregion

        #region Commit and events
        /// <summary>
        /// Commits a value given in an in-place control (as shown text when isText): converts it, lets the
        /// validator decide, sets it, and raises BeginCommitChanges, ValueValidation, PropertyChanged and
        /// EndCommitChanges. A refused value shows the message in a tool tip.
        /// </summary>
        internal PropertyValue.ValueValidationResult CommitValue(PropertyEnumerator propEnum, PropertyValue pv, object value, bool isText)
        {
            PropertyValue.ValueValidationResult r = PropertyValue.ValueValidationResult.Valid;
            object newValue = value;
            NotifyBeginCommitChanges(new CommitChangesEventArgs(propEnum, value, isText));
            try
            {
                if (isText)
                {
                    if ((string)value == pv.DisplayString)
                        return r;
                    try { newValue = pv.ConvertDisplayedStringToValue((string)value); }
                    catch (Exception ex)
                    {
                        r = PropertyValue.ValueValidationResult.ValueStringNotValid;
                        NotifyValueValidation(new ValueValidationEventArgs(propEnum, propEnum, value, r, ex));
                        return r;
                    }
                }
                if (Equals(newValue, pv.GetValue()))
                    return r;
                pv.PreviousValue = pv.GetValue();
                PropertyEnumerator invalid;
                r = pv.SetValueFromInPlaceCtrl(newValue, out invalid, null);
                if (PropertyValue.IsErrorCode(r))
                    NotifyValueValidation(new ValueValidationEventArgs(propEnum, invalid, newValue, r, pv.LastExceptionByClient));
                else
                    NotifyPropertyChanged(new PropertyChangedEventArgs(propEnum));
                return r;
            }
            finally
            {
                NotifyEndCommitChanges(new CommitChangesEventArgs(propEnum, newValue, false));
                Invalidate();
            }
        }

        public void NotifyPropertyChanged(PropertyChangedEventArgs e) { OnPropertyChanged(e); }
        public void NotifyValueValidation(ValueValidationEventArgs e) { OnValueValidation(e); }
        public void NotifyBeginCommitChanges(CommitChangesEventArgs e) { OnBeginCommitChanges(e); }
        public void NotifyEndCommitChanges(CommitChangesEventArgs e) { OnEndCommitChanges(e); }
        internal void NotifyInPlaceCtrlVisible(InPlaceCtrlVisibleEventArgs e) { OnInPlaceCtrlVisible(e); }
        internal void NotifyInPlaceCtrlHidden(InPlaceCtrlVisibleEventArgs e) { OnInPlaceCtrlHidden(e); }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { Invalidate(); if (PropertyChanged != null) PropertyChanged(this, e); }
        protected virtual void OnPropertySelected(PropertySelectedEventArgs e) { if (PropertySelected != null) PropertySelected(this, e); }
        protected virtual void OnPropertyEnabled(PropertyEnabledEventArgs e) { if (PropertyEnabled != null) PropertyEnabled(this, e); }
        protected virtual void OnPropertyExpanded(PropertyExpandedEventArgs e) { if (PropertyExpanded != null) PropertyExpanded(this, e); }
        protected virtual void OnInPlaceCtrlVisible(InPlaceCtrlVisibleEventArgs e) { if (InPlaceCtrlVisible != null) InPlaceCtrlVisible(this, e); }
        protected virtual void OnInPlaceCtrlHidden(InPlaceCtrlVisibleEventArgs e) { if (InPlaceCtrlHidden != null) InPlaceCtrlHidden(this, e); }
        protected virtual void OnBeginCommitChanges(CommitChangesEventArgs e) { if (BeginCommitChanges != null) BeginCommitChanges(this, e); }
        protected virtual void OnEndCommitChanges(CommitChangesEventArgs e) { if (EndCommitChanges != null) EndCommitChanges(this, e); }

        protected virtual void OnValueValidation(ValueValidationEventArgs e)
        {
            Control c = InPlaceControl;
            if (c != null && c.Visible)
            {
                if (PropertyValue.IsErrorCode(e.ValueValidationResult) && !string.IsNullOrEmpty(e.Message))
                    m_toolTip.Show(e.Message, c, 0, c.Height, 3000);
                else
                    m_toolTip.Hide(c);
            }
            if (ValueValidation != null)
                ValueValidation(this, e);
        }
        #endregion

        #region Painting and mouse
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DrawManager.DrawGridBackground(g, ClientRectangle);
            List<Property> rows = VisibleRows();
            int y = 0;
            for (int i = m_scroll.Value; i < rows.Count && y < ClientSize.Height; i++)
            {
                Property p = rows[i];
                PropertyVisibleDeepEnumerator pe = new PropertyVisibleDeepEnumerator(this, rows, i);
                Rectangle item = RowRect(p);
                Rectangle label = new Rectangle(item.X, item.Y, p.IsCategory ? item.Width : LabelColumnWidth, item.Height);
                Color textColor = !p.Enabled ? DisabledForeColor : p == m_selected ? HighlightedTextColor : p.ForeColor;
                if (p.IsCategory)
                {
                    DrawManager.DrawCategoryLabelBackground(g, item, pe);
                    if (p.ParentProperty == null)
                        DrawManager.DrawCategoryLabelText(g, item, label, GridForeColor, pe);
                    else
                        DrawManager.DrawSubCategoryLabelText(g, item, label, GridForeColor, pe);
                }
                else
                {
                    DrawManager.DrawLeftColumnBackground(g, new Rectangle(0, item.Y, LabelIndent(pe.Depth), item.Height), pe);
                    DrawManager.DrawPropertyLabelBackground(g, new Rectangle(LabelIndent(pe.Depth), item.Y, LabelColumnWidth - LabelIndent(pe.Depth), item.Height), pe);
                    DrawManager.DrawPropertyLabelText(g, label, p.GetLabelTextRect(item, pe), textColor, pe);
                    Rectangle value = ValueRect(item);
                    DrawManager.DrawPropertyValueBackground(g, value, pe, PropertyValue.DrawValueIn.Grid);
                    DrawValue(g, p, pe, value, p.Value.Look);
                }
                if (p.m_children.Any(c => c.Visible))
                    DrawManager.DrawPlusMinusSign(g, this, item, pe);
                DrawManager.DrawSeparationLines(g, item, label, pe);
                y += item.Height;
            }
        }

        void DrawValue(Graphics g, Property p, PropertyEnumerator pe, Rectangle value, PropertyLook look)
        {
            if (p.Value.Look == null)
            {
                Rectangle r = p.Value.GetStringValueRect(g, value, Point.Empty);
                Win32Calls.DrawText(g, p.Value.DisplayString, ref r, p.Value.Font, p.Enabled ? p.ForeColor : DisabledForeColor,
                    (int)(Win32Calls.DRAW_TEXT.DT_SINGLELINE | Win32Calls.DRAW_TEXT.DT_VCENTER | Win32Calls.DRAW_TEXT.DT_NOPREFIX | Win32Calls.DRAW_TEXT.DT_END_ELLIPSIS));
            }
            else
                look.OnDraw(g, value, p.Enabled ? p.ForeColor : DisabledForeColor, pe, null, false, PropertyValue.DrawValueIn.Grid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Rectangle r;
            PropertyEnumerator pe = PropertyItemFromPoint(e.Location, out r);
            if (pe == null)
                return;
            if (HitTest(e.Location) == HitTests.CollapsedImage)
                ExpandProperty(pe, !pe.Property.Expanded);
            else
                SelectAndFocusProperty(pe, e.X > LabelColumnWidth);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (m_scroll.Visible)
                m_scroll.Value = Math.Max(0, Math.Min(m_scroll.Maximum - m_scroll.LargeChange + 1, m_scroll.Value - Math.Sign(e.Delta) * 3));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Changed();
        }
        #endregion
    }
}
