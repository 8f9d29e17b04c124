// Stand-in for VisualHint Smart PropertyGrid.NET (not served): the built-in in-place controls (text box,
// drop-down list, check box, radio buttons, trackbar). Each commits through PropertyGrid.CommitValue, which
// converts, validates, sets and raises the grid's events.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropInPlaceTextbox : TextBox, IInPlaceControl
    {
        PropertyEnumerator m_owner;

        public PropInPlaceTextbox(bool editable)
        {
            BorderStyle = BorderStyle.None;
            ReadOnly = !editable;
        }

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return m_owner; }
            set
            {
                m_owner = (PropertyEnumerator)value.Clone();
                string s = m_owner.Property.Value.DisplayString;
                if (Text != s)
                    Text = s;
                ReadOnly = m_owner.Property.Value.IsReadOnly(m_owner);
            }
        }

        public bool RealtimeChange { get; set; }
        public TextBox TextBox { get { return this; } }
        public void OnF4() { }
        public bool OnParentKeyDown(KeyEventArgs e) { return false; }
        public void RepositionChildren() { }
        public bool GoToNextPropertyOnTab(bool forward) { return true; }
        public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source) { return false; }
        public Control GetDropDownContainer() { return null; }

        public virtual PropertyValue.ValueValidationResult CommitChanges(bool final)
        {
            if (ReadOnly || m_owner == null)
                return PropertyValue.ValueValidationResult.Valid;
            PropertyValue.ValueValidationResult r = m_owner.Property.ParentGrid.CommitValue(m_owner, m_owner.Property.Value, Text, true);
            if (r == PropertyValue.ValueValidationResult.ValueChanged || !PropertyValue.IsErrorCode(r) ||
                m_owner.Property.ParentGrid.ValueNotValidBehaviorMode == PropertyGrid.ValueNotValidBehaviorModes.IgnoreAndRestore)
                Text = m_owner.Property.Value.DisplayString;
            return r;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                CommitChanges(true);
                SelectAll();
                return true;
            }
            if (keyData == Keys.Escape && m_owner != null)
            {
                Text = m_owner.Property.Value.DisplayString;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (Visible)
                CommitChanges(true);
        }
    }

    /// <summary>A list: a read-only text box with the value; a click or F4 drops down the standard values (by their display strings) and the one picked is set.</summary>
    public class PropInPlaceList : Control, IInPlaceControl
    {
        PropertyEnumerator m_owner;
        bool m_filling;
        readonly TextBox m_textBox = new TextBox { ReadOnly = true, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        readonly ListBox m_listBox = new ListBox { Visible = false, IntegralHeight = true };

        public PropInPlaceList()
        {
            m_textBox.Parent = this;
            m_textBox.Click += delegate { OnF4(); };
            m_textBox.MouseUp += (s, e) => OnMouseUp(e);
            m_listBox.SelectedIndexChanged += delegate { if (!m_filling) { m_listBox.Visible = false; CommitChanges(true); } };
        }

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return m_owner; }
            set
            {
                m_owner = (PropertyEnumerator)value.Clone();
                m_filling = true;
                m_listBox.Items.Clear();
                PropertyValue pv = m_owner.Property.Value;
                ICollection values = pv.GetStandardValues();
                if (values != null)
                    foreach (object v in values)
                        m_listBox.Items.Add(pv.GetDisplayString(v));
                m_listBox.SelectedItem = m_textBox.Text = pv.DisplayString;
                Enabled = !pv.IsReadOnly(m_owner);
                m_filling = false;
            }
        }

        public bool RealtimeChange { get; set; }
        /// <summary>The text box that shows the value.</summary>
        public TextBox TextBox { get { return m_textBox; } }

        /// <summary>Drops the values down under the value cell (or folds them up).</summary>
        public void OnF4()
        {
            if (m_listBox.Visible || Parent == null)
            {
                m_listBox.Visible = false;
                return;
            }
            m_listBox.Parent = Parent;
            m_listBox.Bounds = new Rectangle(Left, Bottom, Width, m_listBox.ItemHeight * Math.Min(8, Math.Max(1, m_listBox.Items.Count)) + 4);
            m_listBox.Visible = true;
            m_listBox.BringToFront();
            m_listBox.Focus();
        }

        public bool OnParentKeyDown(KeyEventArgs e) { return false; }
        public void RepositionChildren() { }
        public bool GoToNextPropertyOnTab(bool forward) { return true; }
        /// <summary>True: a double click on the row does not step to the next item.</summary>
        public bool ForbidScrollValueOnDoubleClick { get; set; }

        public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source)
        {
            int n = m_listBox.Items.Count;
            if (n == 0 || ForbidScrollValueOnDoubleClick)
                return false;
            m_listBox.SelectedIndex = (m_listBox.SelectedIndex + (forward ? 1 : n - 1)) % n;
            return true;
        }

        /// <summary>The list of values that drops down.</summary>
        public Control GetDropDownContainer() { return m_listBox; }

        public PropertyValue.ValueValidationResult CommitChanges(bool final)
        {
            if (m_owner == null || m_listBox.SelectedItem == null)
                return PropertyValue.ValueValidationResult.Valid;
            PropertyValue.ValueValidationResult r = m_owner.Property.ParentGrid.CommitValue(m_owner, m_owner.Property.Value, (string)m_listBox.SelectedItem, true);
            m_textBox.Text = m_owner.Property.Value.DisplayString;
            return r;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                m_listBox.Visible = false;
        }
    }

    /// <summary>A check box that sets a bool value on each click.</summary>
    public class PropInPlaceCheckbox : CheckBox, IInPlaceControl
    {
        PropertyEnumerator m_owner;
        bool m_filling;

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return m_owner; }
            set
            {
                m_owner = (PropertyEnumerator)value.Clone();
                m_filling = true;
                Checked = Equals(m_owner.Property.Value.GetValue(), true);
                Text = m_owner.Property.Value.DisplayString;
                Enabled = !m_owner.Property.Value.IsReadOnly(m_owner);
                m_filling = false;
            }
        }

        public bool RealtimeChange { get; set; }
        public TextBox TextBox { get { return null; } }
        public void OnF4() { }
        public bool OnParentKeyDown(KeyEventArgs e) { return false; }
        public void RepositionChildren() { }
        public bool GoToNextPropertyOnTab(bool forward) { return true; }
        public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source) { Checked = !Checked; return true; }
        public Control GetDropDownContainer() { return null; }

        public PropertyValue.ValueValidationResult CommitChanges(bool final)
        {
            if (m_owner == null)
                return PropertyValue.ValueValidationResult.Valid;
            return m_owner.Property.ParentGrid.CommitValue(m_owner, m_owner.Property.Value, Checked, false);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (!m_filling)
            {
                CommitChanges(true);
                Text = m_owner.Property.Value.DisplayString;
            }
        }
    }

    /// <summary>One radio button per standard value of the value.</summary>
    public class PropInPlaceRadioButton : FlowLayoutPanel, IInPlaceControl
    {
        PropertyEnumerator m_owner;
        bool m_filling;

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return m_owner; }
            set
            {
                m_owner = (PropertyEnumerator)value.Clone();
                m_filling = true;
                Controls.Clear();
                PropertyValue pv = m_owner.Property.Value;
                ICollection values = pv.GetStandardValues();
                if (values != null)
                    foreach (object v in values)
                    {
                        RadioButton rb = new RadioButton { Text = pv.GetDisplayString(v), Tag = v, AutoSize = true, Checked = Equals(v, pv.GetValue()) };
                        rb.CheckedChanged += delegate { if (!m_filling && rb.Checked) m_owner.Property.ParentGrid.CommitValue(m_owner, pv, rb.Tag, false); };
                        Controls.Add(rb);
                    }
                Enabled = !pv.IsReadOnly(m_owner);
                m_filling = false;
            }
        }

        public bool RealtimeChange { get; set; }
        public TextBox TextBox { get { return null; } }
        public void OnF4() { }
        public bool OnParentKeyDown(KeyEventArgs e) { return false; }
        public void RepositionChildren() { }
        public bool GoToNextPropertyOnTab(bool forward) { return true; }
        public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source) { return false; }
        public Control GetDropDownContainer() { return null; }
        public PropertyValue.ValueValidationResult CommitChanges(bool final) { return PropertyValue.ValueValidationResult.Valid; }
    }

    /// <summary>A trackbar between the validator's Min and Max, with a text box for the value when editable.</summary>
    public class PropInPlaceTrackbar : Control, IInPlaceControl
    {
        PropertyEnumerator m_owner;
        readonly TrackBar m_trackBar = new TrackBar { TickStyle = TickStyle.None, AutoSize = false };
        readonly PropInPlaceTextbox m_textBox;
        double m_min, m_step = 1;
        bool m_filling;

        public PropInPlaceTrackbar(bool editable)
        {
            m_trackBar.Parent = this;
            m_trackBar.ValueChanged += delegate
            {
                if (!m_filling && m_owner != null)
                    m_owner.Property.ParentGrid.CommitValue(m_owner, m_owner.Property.Value,
                        Convert.ChangeType(m_min + m_trackBar.Value * m_step, m_owner.Property.Value.UnderlyingType), false);
                if (m_textBox != null && m_owner != null)
                    m_textBox.Text = m_owner.Property.Value.DisplayString;
            };
            if (editable)
                m_textBox = new PropInPlaceTextbox(true) { Parent = this };
        }

        public TrackBar TrackBar { get { return m_trackBar; } }
        public TextBox TextBox { get { return m_textBox; } }

        public PropertyEnumerator OwnerPropertyEnumerator
        {
            get { return m_owner; }
            set
            {
                m_owner = (PropertyEnumerator)value.Clone();
                PropertyValue pv = m_owner.Property.Value;
                PropertyValidatorMinMax mm = pv.Validator as PropertyValidatorMinMax;
                TrackBarSettingsAttribute ts = (TrackBarSettingsAttribute)pv.GetAttribute(typeof(TrackBarSettingsAttribute));
                m_min = mm == null ? 0 : Convert.ToDouble(mm.Min);
                double max = mm == null ? 100 : Convert.ToDouble(mm.Max);
                m_step = ts != null && ts.Resolution > 0 ? ts.Resolution : 1;
                m_filling = true;
                m_trackBar.Minimum = 0;
                m_trackBar.Maximum = (int)Math.Round((max - m_min) / m_step);
                m_trackBar.Value = Math.Max(0, Math.Min(m_trackBar.Maximum, (int)Math.Round((Convert.ToDouble(pv.GetValue()) - m_min) / m_step)));
                m_filling = false;
                if (m_textBox != null)
                    m_textBox.OwnerPropertyEnumerator = m_owner;
                RepositionChildren();
            }
        }

        public bool RealtimeChange { get; set; }
        public void OnF4() { }
        public bool OnParentKeyDown(KeyEventArgs e) { return false; }
        public void RepositionChildren()
        {
            int textWidth = m_textBox == null ? 0 : Math.Min(Width / 3, 60);
            if (m_textBox != null)
                m_textBox.Bounds = new Rectangle(0, 0, textWidth, Height);
            m_trackBar.Bounds = new Rectangle(textWidth, 0, Width - textWidth, Height);
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); RepositionChildren(); }
        public bool GoToNextPropertyOnTab(bool forward) { return true; }
        public bool ScrollValueOnDoubleClick(bool forward, ScrollValueOnDoubleClickSource source) { return false; }
        public Control GetDropDownContainer() { return null; }
        public PropertyValue.ValueValidationResult CommitChanges(bool final)
        {
            return m_textBox != null ? m_textBox.CommitChanges(final) : PropertyValue.ValueValidationResult.Valid;
        }
    }

    /// <summary>The built-in feels other than the text box: each makes its control once and reuses it.</summary>
    internal class PropertyBuiltInFeel : PropertyFeel
    {
        readonly Func<Control> m_create;
        public PropertyBuiltInFeel(PropertyGrid grid, Func<Control> create) : base(grid) { m_create = create; }

        public override Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {
            if (mInPlaceCtrl == null)
            {
                mInPlaceCtrl = m_create();
                mInPlaceCtrl.Visible = false;
                mInPlaceCtrl.Parent = mParentWnd;
            }
            NotifyInPlaceControlCreated(propEnum);
            ((IInPlaceControl)mInPlaceCtrl).OwnerPropertyEnumerator = propEnum;
            mInPlaceCtrl.Font = propEnum.Property.Value.Font;
            return base.ShowControl(valueRect, propEnum);
        }
    }
}
