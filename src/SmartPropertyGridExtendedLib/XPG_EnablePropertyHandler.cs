/*
 * Handles clicks on a property's collapsed-image area, in a master grid or in a slave grid that
 * forwards clicks for its master. It finds the GridTag, either on the clicked property or on the
 * master property behind a slave one, and flags it as processing a manual enable. It writes the
 * clicked property's Enabled value into the linked enable property and applies that state to the
 * master property. The master grid is then refreshed in one suspended update, the flag is cleared,
 * and only then is the manual-enable notification sent.
 */
using VisualHint.SmartPropertyGrid;
using Misc.StateManagement;
using Misc.Copying;
using Misc.Collections.Generic;

namespace SmartPropertyGridExtendedLib
{
    class XPG_EnablePropertyHandler
    {
        readonly PropertyGrid m_xpg;
        PropertyGrid _Master { get { return m_xpg; } }

        /// <summary>
        /// For a slave grid, the handler works on the slave's master grid but listens to the
        /// slave's click event.
        /// </summary>
        public XPG_EnablePropertyHandler(XPG_SlaveGrid grid)
        {
            m_xpg = grid._MasterGrid;
            grid._PropertyClicked += Event_PropertyClicked;
        }
        public XPG_EnablePropertyHandler(PropertyGrid grid)
        {
            m_xpg = grid;
            grid.PropertyClicked += Event_PropertyClicked;
        }

        /// <summary>
        /// A property in the master grid carries the GridTag itself, while a slave property reaches
        /// it through its master property. Untagged properties and view roots give null.
        /// </summary>
        private Property GetEnableProperty(PropertyEnumerator propE)
        {
            bool isMasterGrid = propE.Property.ParentGrid is PropertyGrid;
            PropertyGrid.GridTag pg_tag;
            if (isMasterGrid)
            {
                pg_tag = propE.Property.Tag as PropertyGrid.GridTag;
                if (pg_tag == null)
                    return null;
                return pg_tag.EnabledProperty;
            }
            var tag = propE.Property.Tag as XPG_SlaveTag;
            if (tag == null)
                return null;
            if (tag.IsViewRoot)
                return null;
            PropertyGrid.GridTag pgTag = tag._MasterProperty.Tag as PropertyGrid.GridTag;
            if (pgTag == null)
                return null;
            return pgTag.EnabledProperty;
        }

        /// <summary>
        /// Only the collapsed-image hit test is handled. Other hits, and clicks without a property,
        /// do nothing.
        /// </summary>
        private void Event_PropertyClicked(PropertyEnumerator propE, VisualHint.SmartPropertyGrid.PropertyGrid.HitTests ht, System.Windows.Forms.MouseEventArgs mouseE)
        {
            var xpg_prop = propE.Property;
            if (xpg_prop == null)
                return;
            switch (ht)
            {
                case VisualHint.SmartPropertyGrid.PropertyGrid.HitTests.CollapsedImage:
                    var spg_prop = propE.Property;
                    var pg_tag = spg_prop.Tag as PropertyGrid.GridTag;
                    if (pg_tag == null)
                    {
                        var tag = spg_prop.Tag as XPG_SlaveTag;
                        if (tag != null && !tag.IsViewRoot)
                            pg_tag = tag._MasterProperty.Tag as PropertyGrid.GridTag;
                    }
                    // The flag stays set while the enable property and master grid are updated,
                    // and is cleared before Notify_PropertyManuallyEnabled.
                    if (pg_tag != null)
                    {
                        pg_tag.IsEnabled = false;
                        pg_tag.ProcessingManualEnable = true;
                    }
                    var prop_enableOrDisable = GetEnableProperty(propE);
                    PropertyEnumerator pe1 = null;
                    if (prop_enableOrDisable != null)
                    {
                        // Copies whatever Enabled reads on the clicked property at this point into
                        // the enable property, and applies the same state to the master property
                        // in its own grid.
                        prop_enableOrDisable.Value.SetValue(spg_prop.Enabled);
                        var xpg_propMaster = XPG_SlaveGrid.GetMasterProperty(propE);
                        var propEMaster = xpg_propMaster.ParentGrid.FindProperty(xpg_propMaster.Id);
                        xpg_propMaster.ParentGrid.EnableProperty(propEMaster, spg_prop.Enabled);
                        pe1 = prop_enableOrDisable.ParentGrid.FindProperty(prop_enableOrDisable.Id);
                    }
                    // The three refreshes run between SuspendUpdate and ResumeUpdate, so the
                    // master grid updates once after all of them.
                    _Master.SuspendUpdate();
                    _Master.refreshVisibilities();
                    _Master.refreshEnabledStates();
                    _Master.refreshModifiedAppearance();
                    _Master.ResumeUpdate();
                    if (pg_tag != null)
                        pg_tag.ProcessingManualEnable = false;
                    if (null != pe1)
                        _Master.Notify_PropertyManuallyEnabled(pe1);
                    // Repaints the clicked property's own grid, which may be a slave rather than
                    // the master.
                    spg_prop.ParentGrid.Refresh();
                    break;
            }
        }
    }
}
