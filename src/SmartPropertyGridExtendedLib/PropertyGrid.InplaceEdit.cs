/*
 * Provides a grid laid over a master PropertyGrid that mirrors it and passes user actions back to
 * it. The constructor copies the master's size and location and keeps them in step through the
 * master's SizeChanged and LocationChanged events; Dispose removes those handlers and the
 * draw-info registration. Slave and master properties are matched by Id: selection, value changes,
 * commits and image indexes flow between the two grids this way, and a changed value is copied
 * through the property's XPG_SlaveTag. Padding rows with negative ids fill space and are shown or
 * hidden on request. Event overrides catch exceptions and pass them to DefaultExceptionHandler,
 * rethrowing only when it returns true.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using PropertyChangedEventArgs = VisualHint.SmartPropertyGrid.PropertyChangedEventArgs;
using static SmartPropertyGridExtendedLib.PropertyTree;
using SmartPropertyGridExtendedLib.Utilities;


namespace SmartPropertyGridExtendedLib
{
    public class XPG_SlaveGrid : VisualHint.SmartPropertyGrid.PropertyGrid, IHasInplaceControls
    {
        /// <summary>
        /// Raised from OnMouseDown for hits on the cells area.
        /// </summary>
        public event Action<PropertyEnumerator> _PropertyDescriptionClicked;
        /// <summary>
        /// Raised from OnMouseDown for cell, icon, toggle-button, button and name hits.
        /// </summary>
        public event Action<PropertyEnumerator, VisualHint.SmartPropertyGrid.PropertyGrid.HitTests, System.Windows.Forms.MouseEventArgs>
            _PropertyClicked;

        private readonly PropertyGrid m_masterGrid;
        public PropertyGrid _MasterGrid { get { return m_masterGrid; } }

        private readonly SmartPropertyGridExtendedLib.Drawing.CustomDrawInfo m_drawInfo;
        private readonly XPG_EnablePropertyHandler m_enablePropertyHandler;
        private readonly InplaceControlHandler m_inplaceControlHandler;
        
        internal int _HiddenTopLevels { get; set; }

        /// <summary>
        /// Each instance takes the next value of a shared counter that starts at -1, so the first
        /// grid is #0; Interlocked keeps ids distinct across threads.
        /// </summary>
        private readonly int m_instanceID = nextID();
        private static int prevID = -1;

        /// <summary>
        /// The size and location copied here align the slave at creation; later changes arrive
        /// through the handlers added in RegisterHandlers.
        /// </summary>
        internal XPG_SlaveGrid(PropertyGrid masterGrid, SmartPropertyGridExtendedLib.Drawing.CustomDrawInfo drawInfo)
        {
            m_masterGrid = masterGrid;
            m_drawInfo = drawInfo;
            m_enablePropertyHandler = new XPG_EnablePropertyHandler(this);
            m_inplaceControlHandler = new InplaceControlHandler(this);

            Size = _MasterGrid.Size;
            Location = _MasterGrid.Location;
            RegisterHandlers();
        }

        private void RegisterHandlers()
        {
            // Undone in Dispose together with the two event subscriptions.
            m_drawInfo.RegisterSlave(this);
            _MasterGrid.SizeChanged += new EventHandler(Event_MasterGrid_SizeChanged);
            _MasterGrid.LocationChanged += new EventHandler(Event_MasterGrid_LocationChanged);
        }

        void Event_MasterGrid_LocationChanged(object sender, System.EventArgs e)
        {
            Location = _MasterGrid.Location;
        }

        void Event_MasterGrid_SizeChanged(object sender, EventArgs e)
        {
            Size = _MasterGrid.Size;
        }

        private InplaceControlHandler _InplaceControlHandler { get { return m_inplaceControlHandler; } }
        /// <summary>
        /// Text box notices are passed straight to the master.
        /// </summary>
        void IHasInplaceControls.NotifyTextBoxDisplayed(TextBox textBox, PropertyEnumerator propE, bool isRightValue)
        {
            ((IHasInplaceControls)_MasterGrid).NotifyTextBoxDisplayed(textBox, propE, isRightValue);
        }
        void IHasInplaceControls.NotifyTextBoxHidden(TextBox textBox, PropertyEnumerator propE, bool isRightValue)
        {
            ((IHasInplaceControls)_MasterGrid).NotifyTextBoxHidden(textBox, propE, isRightValue);
        }

        PropertyGrid IHasInplaceControls._MasterGrid
        {
            get { return _MasterGrid; }
        }

        public override string ToString()
        {
            return string.Format("SlaveGrid #{0}", m_instanceID);
        }

        /// <summary>
        /// Walks the visible properties, nested ones included, and counts those that have a value
        /// or can be disabled manually; rows with neither are not counted.
        /// </summary>
        public int CountDisplayedProperties()
        {
            var ret = 0;
            for (PropertyEnumerator propE = FirstProperty.GetVisibleDeepEnumerator();
                propE != propE.RightBound; propE.MoveNext())
            {
                var prop = propE.Property;
                if (prop.Value != null) { ++ret; continue; }
                if (prop.CanBeDisabledManually)
                { ++ret; continue; }
            }
            return ret;
        }

        protected override void OnPropertySelected(PropertySelectedEventArgs e)
        {
            try
            {
                // Selection is mirrored on the master by Id; the previous toggle button is updated
                // and the grid repainted only when that call returns true.
                bool selectionStatus = _MasterGrid.SelectPropertyVirtually(e.PropertyEnum.Property.Id);
                PropertyGrid.UpdateForeColors(e);
                if (selectionStatus)
                {
                    PropertyGrid.UpdateToggleButton(e.PreviousSelectedPropertyEnum);
                    this.Refresh();
                }
                base.OnPropertySelected(e);
            }
            catch (Exception ex)
            {
                // A true result rethrows; otherwise the exception is swallowed and the base call
                // after the failing step does not run.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            try
            {
                // Display positions are recomputed before the base scroll handling.
                Helpers.FindPropertyDisplayPositions(this);
                base.OnScroll(se);
            }
            catch (Exception e)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                Rectangle rect;
                // The row under the pointer is selected first, so both click events see it as
                // selected.
                PropertyEnumerator propE = PropertyItemFromPoint(e.Location, out rect);
                if (null != propE)
                    SelectProperty(propE);

                var hitTest = HitTest(e.Location);
                if (hitTest == HitTests.htCells && null != this._PropertyDescriptionClicked
                    && null != propE)
                    _PropertyDescriptionClicked(propE);

                // Both events need a property under the pointer; base handling runs after them.
                if (hitTest == HitTests.htCells || hitTest == HitTests.htIcon ||
                    hitTest == HitTests.htToggleButton || hitTest == HitTests.htButton ||
                    hitTest == HitTests.htName)
                {
                    if (this._PropertyClicked != null
                        && null != propE)
                        _PropertyClicked(propE, hitTest, e);
                }

                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void SetUnselectedForeColors()
        {
            // Colours are reset for each property the enumerator visits, and for its value when
            // one exists, inside one BeginUpdate/EndUpdate pair.
            BeginUpdate();
            for (PropertyEnumerator propE = FirstProperty; propE != propE.RightBound; propE.MoveNext())
            {
                var prop = propE.Property;
                if (null != prop)
                {
                    prop.ForeColor = GridForeColor;
                    var propV = prop.Value;
                    if (null != propV)
                        propV.ForeColor = GridForeColor;
                }
            }
            EndUpdate();
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    // On becoming visible, selection is cleared on both grids through id -1 and
                    // the fore colours are reset.
                    BeginUpdate();
                    _MasterGrid.SelectPropertyVirtually(-1);
                    SelectProperty(FindProperty(-1));
                    SetUnselectedForeColors();
                    EndUpdate();
                }
                base.OnVisibleChanged(e);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Nesting counter: while above zero, OnPropertyChanged returns at once and nothing reaches
        /// the master. Suspend and Resume calls must be paired.
        /// </summary>
        private int m_suspendNotifyMasterCtr = 0;
        internal void SuspendNotifyMaster() { ++m_suspendNotifyMasterCtr; }
        internal void ResumeNotifyMaster() { --m_suspendNotifyMasterCtr; }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                if (m_suspendNotifyMasterCtr > 0) return;

                var propSlave = e.PropertyEnum.Property;
                if (null == propSlave) return;

                var xpg_tag = propSlave.Tag as XPG_SlaveTag;
                var slaveValue = propSlave.Value.GetValue();

                // The master property is reached through the slave's tag; with no tag or no master
                // value, only the notification below runs.
                var masterValue = null != xpg_tag ? xpg_tag._MasterProperty.Value : null;
                if (null != masterValue)
                    xpg_tag._MasterProperty.Value.SetValue(slaveValue);

                var masterPropE = _MasterGrid.FindProperty(propSlave.Id);
                // The master's updates are suspended around the notification and resumed right
                // after it.
                _MasterGrid.SuspendUpdate();
                _MasterGrid.Notify_PropertyChanged(new PropertyChangedEventArgs(masterPropE));
                _MasterGrid.ResumeUpdate();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnEndCommitChanges(CommitChangesEventArgs e)
        {
            try
            {
                var propSlave = e.PropertyEnum.Property;
                // The commit is forwarded only when the master has a property with the same Id;
                // the slave's base handling runs either way.
                var masterPropE = ((null != propSlave) ? (_MasterGrid.FindProperty(propSlave.Id)) : null);
                if (masterPropE != null)
                    _MasterGrid.Process_EndCommitChanges(new CommitChangesEventArgs(masterPropE, e.Value, e.ValueIsText));

                base.OnEndCommitChanges(e);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        protected override void OnPropertyEnabled(PropertyEnabledEventArgs e)
        {
            try
            {
                var propSlave = e.PropertyEnum.Property;
                // Requires a master property with the same Id; otherwise the resulting exception
                // goes to the default handler. The slave takes its image index from it.
                var masterPropE = _MasterGrid.FindProperty(propSlave.Id);
                propSlave.ImageIndex = masterPropE.Property.ImageIndex;
                base.OnPropertyEnabled(e);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Padding properties are used to prevent a bug that can manifest
        /// if there exists top-level properties that have no displayed
        /// descendants on the master grid. In this situation on the slave
        /// grid must place placeholder properties that will fill the space.
        /// </summary>
        /// <param name="n">Number of padding properties to append</param>
        public void AppendPaddingProperties(int n)
        {
            PropertyEnumerator propE = FirstProperty;
            // Each padding row is read-only with an empty name and the string type, gets id
            // -(100000 + i) (the third is -100002), and starts hidden.
            var attributes = new Attribute[] { new ReadOnlyAttribute(true) };
            for (int i = 0; i < n; ++i)
            {
                var newPropE = AppendManagedProperty(
                    propE, -(100000 + i), "", typeof(string), "", "",
                    attributes);
                // A tag with no master and _IsPadding set marks the row as padding.
                var xpg_tag = new XPG_SlaveTag(null, false);
                xpg_tag._IsPadding = true;
                newPropE.Property.Tag = xpg_tag;
                this.ShowProperty(newPropE, false);
            }
            // DisplayPaddingProperties caps its request at this count.
            m_numberPaddingProperties = n;
        }

        private int m_numberPaddingProperties = 0, m_displayedPaddingProperties = 0;
        /// <summary>
        /// Shows the first n padding rows and hides the rest, with n capped at the number appended.
        /// Example: 5 appended and n = 2 shows ids -100000 and -100001 and hides -100002 to
        /// -100004. A request equal to the current count returns early.
        /// </summary>
        public void DisplayPaddingProperties(int n)
        {
            if (n == m_displayedPaddingProperties)
                return;

            if (n > m_numberPaddingProperties)
                n = m_numberPaddingProperties;

            {
                // One counter runs through both loops, so the hidden rows continue right after the
                // shown ones.
                int paddingIdGenerator = 0;
                for (int i = 0; i < n; ++i)
                {
                    PropertyEnumerator newPropE = FindProperty(-(100000 + paddingIdGenerator++));
                    ShowProperty(newPropE, true);
                }

                int numberToConceal = m_numberPaddingProperties - n;
                for (int i = 0; i < numberToConceal; ++i)
                {
                    PropertyEnumerator newPropE = FindProperty(-(100000 + paddingIdGenerator++));
                    this.ShowProperty(newPropE, false);
                }
            }

            m_displayedPaddingProperties = n;
        }


        /// <summary>
        /// A property whose grid is a PropertyGrid is returned as is; otherwise its tag must be an
        /// XPG_SlaveTag, and its master property is returned, which is null for padding rows.
        /// </summary>
        public static VisualHint.SmartPropertyGrid.Property GetMasterProperty(
            PropertyEnumerator propE)
        {
            bool isSlave = (propE.Property.ParentGrid is PropertyGrid);
            if (isSlave)
                return propE.Property;

            var tag = (XPG_SlaveTag)propE.Property.Tag;
            return tag._MasterProperty;
        }
        public int InstanceID { get { return m_instanceID; } }
        private static int nextID()
        {
            return System.Threading.Interlocked.Increment(ref prevID);
        }
        /// <summary>
        /// Makes unregistering and unsubscribing happen once even if Dispose runs again;
        /// base.Dispose is called every time. The new delegates remove the earlier ones because
        /// delegates with the same target and method compare equal.
        /// </summary>
        private bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    m_drawInfo.UnregisterSlave(this);
                    _MasterGrid.SizeChanged -= new EventHandler(Event_MasterGrid_SizeChanged);
                    _MasterGrid.LocationChanged -= new EventHandler(Event_MasterGrid_LocationChanged);
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These three overrides route the update counter and visibility hooks to the base class's
        /// underscore-suffixed versions.
        /// </summary>
        protected override void BeginUpdate(ref int beginCtr)
        {
            base.BeginUpdate_(ref beginCtr);
        }

        protected override void EndUpdate(ref int beginCtr)
        {
            base.EndUpdate_(ref beginCtr);
        }

        protected override void OnVisibleChanged(ref bool isRedrawSuspended, int beginCtr)
        {
            base.OnVisibleChanged_(ref isRedrawSuspended, beginCtr);
        }
    }
}
