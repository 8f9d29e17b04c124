/*
 * Keeps a list of slave property grids that mirror one master PropertyGrid: it creates them with
 * the master's look copied over, then pushes the master properties' display names, comments,
 * visibility, enabled state and fonts onto the matching slave properties. The per-slave passes
 * walk each slave tree and expect every slave property's Tag to be an XPG_SlaveTag, whose
 * _MasterProperty links it back to the master. Each public Apply method records a pending flag and
 * does nothing else while SuspendSlaveUpdates has raised the counter above zero.
 * ResumeSlaveUpdates replays the pending passes in a fixed order once the counter returns to zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Misc;
using VisualHint.SmartPropertyGrid;
using System.Drawing.Printing;
using SmartPropertyGridExtendedLib.CustomLookAndFeels;
using PropertyDescriptionCompanion;

using SmartPropertyGridExtendedLib.Drawing;
using SmartPropertyGridExtendedLib.Utilities;
using Misc.Intellispec;

namespace SmartPropertyGridExtendedLib
{
	public class XPG_Slaves : IEnumerable<XPG_SlaveGrid>
	{
		/// <summary>
		/// List order is the slaves' order for enumeration and indexing; OrderSlaves rearranges it
		/// in place.
		/// </summary>
		private readonly List<XPG_SlaveGrid> m_slaves = new List<XPG_SlaveGrid>();
		readonly PropertyGrid m_pgMaster;
		readonly CustomDrawInfo m_drawInfo;
		/// <summary>
		/// Raised by NewSlave after the slave is configured and already in the list.
		/// </summary>
		public event Action<XPG_SlaveGrid> _SlaveAdded;
		/// <summary>
		/// Raised after an unsuspended visibility pass, once every slave has had empty categories
		/// hidden.
		/// </summary>
		public event Action _SlaveVisibilitiesRefreshed;

		public int Count { get { return m_slaves.Count; } }
		public XPG_SlaveGrid this[int ndx]
		{
			get
			{
				return m_slaves[ndx];
			}
		}

        #region *** Backdoor Hooks ***

        		private List<XPG_SlaveGrid> _Slaves { get { return m_slaves; } }
		private PropertyGrid _Master { get { return m_pgMaster; } }
		private CustomDrawInfo _DrawInfo { get { return m_drawInfo; } }

        #endregion

		internal XPG_Slaves(PropertyGrid pgMaster, CustomDrawInfo drawInfo)
		{
			m_pgMaster = pgMaster;
			m_drawInfo = drawInfo;
		}

		IEnumerator<XPG_SlaveGrid> IEnumerable<XPG_SlaveGrid>.GetEnumerator()
		{
			return _Slaves.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<XPG_SlaveGrid>)this).GetEnumerator();
		}

		/// <summary>
		/// Each entry of newIndex is the old position of the slave that ends up at that position.
		/// For example, [A,B,C] with newIndex [2,0,1] becomes [C,A,B]. The new order is built in a
		/// separate list first, because reading from _Slaves while clearing it would lose entries.
		/// A shorter index list drops the unlisted slaves, and an out-of-range index throws before
		/// anything is cleared.
		/// </summary>
		public void OrderSlaves(List<int> newIndex)
		{
			var dummy = new List<XPG_SlaveGrid>();
			for (int loop = 0; loop < newIndex.Count; loop++)
			{
				dummy.Add(_Slaves[newIndex[loop]]);
			}
			_Slaves.Clear();
			_Slaves.AddRange(dummy);
		}

		public void Refresh()
		{
			foreach (var v in this)
			{
				v.Refresh();
			}
		}

		/// <summary>
		/// Bounds and Padding are copied too, so the slave takes the master's rectangle. NewSlave
		/// overrides DrawingManager afterwards.
		/// </summary>
		public void ApplySlaveGridAppearance(XPG_SlaveGrid slave)
		{
			// AutoCompletion Start
			slave.AutoCompletionTimerDuration = _Master.AutoCompletionTimerDuration;
			// AutoCompletion End
			slave.BackColor = _Master.BackColor;
			slave.ForeColor = _Master.ForeColor;
			slave.Font = _Master.Font;
			slave.BackgroundImage = _Master.BackgroundImage;
			slave.BorderStyle = _Master.BorderStyle;
			slave.ColumnsLock = _Master.ColumnsLock;
			slave.CommentsBackColor = _Master.CommentsBackColor;
			slave.CommentsForeColor = _Master.CommentsForeColor;
			slave.CommentsHeight = _Master.CommentsHeight;
			slave.CommentsLock = _Master.CommentsLock;
			slave.CommentsVisibility = _Master.CommentsVisibility;
			slave.ContextMenuStrip = _Master.ContextMenuStrip;
			slave.DisabledForeColor = _Master.DisabledForeColor;
			slave.DisableMode = _Master.DisableMode;
			slave.DisableModeGrayedOut = _Master.DisableModeGrayedOut;
			slave.DisplayMode = _Master.DisplayMode;
			slave.DrawingManager = (VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers)_Master.DrawingManager;
			slave.EllipsisMode = _Master.EllipsisMode;
			slave.Enabled = _Master.Enabled;
			slave.ExpandAllMaxLevels = _Master.ExpandAllMaxLevels;
			slave.GridBackColor = _Master.GridBackColor;
			slave.GridColor = _Master.GridColor;
			slave.GridForeColor = _Master.GridForeColor;
			slave.HideRemainingCategory = _Master.HideRemainingCategory;
			slave.HighlightedTextColor = _Master.HighlightedTextColor;
			slave.ImageList = _Master.ImageList;
			slave.LabelColumnWidthRatio = _Master.LabelColumnWidthRatio;
			slave.NavigationKeyMode = _Master.NavigationKeyMode;
			slave.PropertyLabelBackColor = _Master.PropertyLabelBackColor;
			slave.PropertyValueBackColor = _Master.PropertyValueBackColor;
			slave.PropertyVerticalMargin = _Master.PropertyVerticalMargin;
			slave.ReadOnlyForeColor = _Master.ReadOnlyForeColor;
			slave.ReadOnlyVisual = _Master.ReadOnlyVisual;
			slave.SelectedBackColor = _Master.SelectedBackColor;
			slave.SelectedNotFocusedBackColor = _Master.SelectedNotFocusedBackColor;
			slave.ShowAdditionalIndentation = _Master.ShowAdditionalIndentation;
			slave.ShowDefaultValues = _Master.ShowDefaultValues;
			slave.RightToLeft = _Master.RightToLeft;
			slave.Bounds = _Master.Bounds;
			slave.Padding = _Master.Padding;
		}

		/// <summary>
		/// Walks every slave property, not just the top level. Properties whose link has no master
		/// property keep their own name.
		/// </summary>
		void ApplySlavePropertiesDisplayName(XPG_SlaveGrid slave)
		{
			slave.BeginUpdate();
			for (var p = slave.FirstProperty.GetDeepEnumerator(); p != p.RightBound; p.MoveNext())
			{
				XPG_SlaveTag tag = p.Property.Tag as XPG_SlaveTag;
				if(tag._MasterProperty!=null)
				{
					p.Property.DisplayName = tag._MasterProperty.DisplayName;
				}
			}
			slave.EndUpdate();
		}

		void ApplySlavePropertiesDescription(XPG_SlaveGrid slave)
		{
			slave.BeginUpdate();
			for (var p = slave.FirstProperty.GetDeepEnumerator(); p != p.RightBound; p.MoveNext())
			{
				XPG_SlaveTag tag = p.Property.Tag as XPG_SlaveTag;
				if(tag._MasterProperty!=null)
				{
					p.Property.Comment = tag._MasterProperty.Comment;
				}
			}
			slave.EndUpdate();
		}

		/// <summary>
		/// Runs two passes over the same deep enumerator. The first pass gives each linked property
		/// the master's Visible flag, but forces it hidden when the master's TagInfo marks an
		/// enable-parent property. The first pass also notes whether any master node has a
		/// companion asking to hide when no child is visible. Only then does the second pass rewind
		/// and hide still-visible properties with such a companion that have no visible direct
		/// child.
		/// </summary>
		void ApplySlavePropertiesVisibility(XPG_SlaveGrid slave)
		{
			slave.BeginUpdate();
			bool hasCompanion = false;
			var p = slave.FirstProperty.GetDeepEnumerator();
			for (; p != p.RightBound; p.MoveNext())
			{
				XPG_SlaveTag tag = p.Property.Tag as XPG_SlaveTag;
				if (tag._MasterProperty != null)
				{
                    bool visible = tag._MasterProperty.Visible;
					// CF no 20160415-1 Start
					PropertyGrid.TagInfo ti = tag._MasterProperty.Tag as PropertyGrid.TagInfo;
					if (ti != null)
					{
						// The companion lookup stops once one such companion has been found,
						// because the flag only needs to be true once.
						if (!hasCompanion)
						{
							PropertyTree.Node node = ti.Node;
							// A replaced node stands in for the original when its companion is
							// looked up.
							if (node.ReplacedNode_ != null)
							{
								node = node.ReplacedNode_;
							}
							var ci = node._Companion;
							if (ci != null)
							{
								if (ci.HideIfNoChildVisible())
								{
									hasCompanion = true;
								}
							}
						}
						if (ti.IsEnableParentProperty)
						{
							visible = false;
						}
					}
					// CF no 20160415-1 End
                    slave.ShowProperty(p, visible);
				}
			}
			// CF no 20160413-3 Start
			if (hasCompanion)
			{
				for (p.MoveFirst(); p != p.RightBound; p.MoveNext())
				{
					Property prop = p.Property;
					if (prop.Visible)
					{
						bool show = true;
						XPG_SlaveTag tag = p.Property.Tag as XPG_SlaveTag;
						if (tag._MasterProperty != null)
						{
							PropertyGrid.TagInfo ti = tag._MasterProperty.Tag as PropertyGrid.TagInfo;
							if (ti != null)
							{
								PropertyTree.Node node = ti.Node;
								if (node.ReplacedNode_ != null)
								{
									node = node.ReplacedNode_;
								}
								var ci = node._Companion;
								if (ci != null)
								{
									if (ci.HideIfNoChildVisible())
									{
										uint numberChildVisible = 0;
										// Only direct children are counted, not grandchildren. A
										// property with no children counts zero and is hidden.
										for (var child = p.Children; child != child.RightBound; child.MoveNext())
										{
											if (child.Property.Visible)
												numberChildVisible++;
										}
										if (numberChildVisible == 0)
										{
											show = false;
										}
									}
								}
							}
						}
						if (!show)
						{
							slave.ShowProperty(p, false);
						}
					}
				}
			}
			// CF no 20160413-3 End
			slave.EndUpdate();
		}

		/// <summary>
		/// The local named enabled actually means "should be disabled"; the final EnableProperty
		/// call passes its negation. It starts as the inverse of the master's Enabled flag and can
		/// be cleared or overridden below.
		/// </summary>
		void ApplySlavePropertiesEnabledState(XPG_SlaveGrid slave)
		{
			slave.BeginUpdate();

			PropertyEnumerator fistProperty = slave.FirstProperty.GetDeepEnumerator();			
			while (fistProperty != fistProperty.RightBound)
			{
				XPG_SlaveTag tag = fistProperty.Property.Tag as XPG_SlaveTag;
				if (tag._MasterProperty != null)
				{
					bool enabled = !tag._MasterProperty.Enabled;
					
					bool PropertyValueNullOrEdit = false;
                    bool OnlyParentPropertyCanBeEdited = true;
					
					// Climbs from this property toward the root, stopping at the first level that
					// has a value or can be disabled manually. The root-level ancestor itself is
					// never tested, because the loop ends when there is no parent. A top-level
					// category therefore skips the loop and stays enabled.
					PropertyEnumerator parants = fistProperty.GetDeepEnumerator();

					while (parants.HasParent)
					{
                        var parantValue = parants.Property.Value;
						
						if (parantValue != null || parants.Property.CanBeDisabledManually)
						{
                            OnlyParentPropertyCanBeEdited = false;
							break;
						}
						else
						{
							parants.MoveParent();
						}
						
					}
					
					// When every level climbed is a plain category, with a null value and no
					// manual disabling, the property is enabled regardless of the master.
					if (OnlyParentPropertyCanBeEdited)
					{
						PropertyValueNullOrEdit = true;
                    }

					if (PropertyValueNullOrEdit)
					{
						enabled = false;
					}
					else
					{
						//do not change ReadOnly 
						if (enabled)
						{
							PropertyValue pv = tag._MasterProperty.Value;
							if (pv != null && fistProperty.Property.Value != null) //categories
							{
                                // A master value that is read-only but counts as editable through
                                // the helper keeps the slave property enabled.
                                if (pv.ReadOnly && Helpers.IsPropertyReadOnlyButEditable(fistProperty))
								{
									enabled = false;
								}
								
								PropertyGrid.GridTag gridTag = tag._MasterProperty.Tag as PropertyGrid.GridTag;
								if (gridTag != null)
								{
									// When present, the linked enabled-property's boolean decides
									// the state. True enables the slave property and false
									// disables it, replacing the earlier result.
									if (gridTag.EnabledProperty != null)
									{
										enabled = !(bool)gridTag.EnabledProperty.Value.GetValue();
									}
								}
							} //categories
						}
					} //check prohibit
					// Enabling goes through the grid that owns the property rather than through
					// the slave argument.
					fistProperty.Property.ParentGrid.EnableProperty(fistProperty, !enabled);
				}
				fistProperty.MoveNext();
			}
			slave.EndUpdate();
		}

		/// <summary>
		/// Scans only top-level properties. Entries with a null value that cannot be disabled
		/// manually are treated as categories, and are shown only if at least one direct child is
		/// visible. It must run after the visibility pass so the children's flags are already
		/// final.
		/// </summary>
		void HideSlaveEmptyCategories(XPG_SlaveGrid slave)
		{
			slave.BeginUpdate();
			for (var p = slave.FirstProperty; p != p.RightBound; p.MoveNext())
			{
				Property prop = p.Property;
				if (prop.Value == null && !prop.CanBeDisabledManually) //only categories
				{
					var c = p.Children;
					bool visibleChild = false;
					for (; c != c.RightBound; c.MoveNext())
					{
						if (c.Property.Visible)
						{
							visibleChild = true;
							break;
						}
					}
					slave.ShowProperty(p, visibleChild);
				}
			}
			slave.EndUpdate();
		}

		/// <summary>
		/// The pending flags are also set when a pass runs immediately, and are cleared only when
		/// ResumeSlaveUpdates reaches zero. The next full resume therefore reruns every pass called
		/// since the last one.
		/// </summary>
		bool m_hitApplySlavePropertiesDescription;
		bool m_hitApplySlavePropertiesAppearances;
		bool m_hitApplySlavePropertiesDisplayName;
		bool m_hitApplySlavePropertiesEnabledState;
		bool m_hitApplySlavePropertiesVisibility;
		public void ApplySlavePropertiesVisibility()
		{
			m_hitApplySlavePropertiesVisibility = true;
			if (m_suspendCtr_SlaveUpdates > 0)
				return;
			foreach (var v in _Slaves)
			{
				ApplySlavePropertiesVisibility(v);
				HideSlaveEmptyCategories(v);
			}
			// CF no 20160414-2 Start
			if (_SlaveVisibilitiesRefreshed != null)
				_SlaveVisibilitiesRefreshed();
			// CF no 20160414-2 End
		}
		public void ApplySlavePropertiesEnabledState()
		{
			m_hitApplySlavePropertiesEnabledState = true;
			if (m_suspendCtr_SlaveUpdates > 0)
				return;
			foreach (var v in _Slaves)
			{
				ApplySlavePropertiesEnabledState(v);
			}
		}
		public void ApplySlavePropertiesDisplayName()
		{
			m_hitApplySlavePropertiesDisplayName = true;
			if (m_suspendCtr_SlaveUpdates > 0)
				return;
			foreach (var v in _Slaves)
			{
				ApplySlavePropertiesDisplayName(v);
			}
		}
		public void ApplySlavePropertiesDescription()
		{
			m_hitApplySlavePropertiesDescription = true;
			if (m_suspendCtr_SlaveUpdates > 0)
				return;
			foreach (var v in _Slaves)
			{
				ApplySlavePropertiesDescription(v);
			}
		}

		/// <summary>
		/// Nesting depth of SuspendSlaveUpdates; every suspend must be matched by one resume. While
		/// it is above zero, each Apply call only records its flag.
		/// </summary>
		int m_suspendCtr_SlaveUpdates;
		public void SuspendSlaveUpdates()
		{
			m_suspendCtr_SlaveUpdates++;
			foreach (var p in _Slaves)
			{
				p.BeginUpdate();
			}
		}

		public void ResumeSlaveUpdates()
		{
			// When the count hits zero, the recorded passes replay in order: visibility, enabled
			// state, description, display name, appearances. Each slave's EndUpdate runs after the
			// replay, matching the BeginUpdate from the suspend, so the replayed changes still
			// happen inside that update bracket.
			m_suspendCtr_SlaveUpdates--;
			if (m_suspendCtr_SlaveUpdates == 0)
			{
				if (m_hitApplySlavePropertiesVisibility)
					ApplySlavePropertiesVisibility();
				if (m_hitApplySlavePropertiesEnabledState)
					ApplySlavePropertiesEnabledState();
				if (m_hitApplySlavePropertiesDescription)
					ApplySlavePropertiesDescription();
				if (m_hitApplySlavePropertiesDisplayName)
					ApplySlavePropertiesDisplayName();
				if (m_hitApplySlavePropertiesAppearances)
					ApplySlavePropertiesAppearances();
				m_hitApplySlavePropertiesDescription = false;
				m_hitApplySlavePropertiesAppearances = false;
				m_hitApplySlavePropertiesDisplayName = false;
				m_hitApplySlavePropertiesEnabledState = false;
				m_hitApplySlavePropertiesVisibility = false;
			}
			foreach (var p in _Slaves)
			{
				p.EndUpdate();
			}
		}

		public void BeginUpdate()
		{
			foreach (var p in _Slaves)
			{
				p.BeginUpdate();
			}
		}
		public void EndUpdate()
		{
			foreach (var p in _Slaves)
			{
				p.EndUpdate();
			}
		}

		/// <summary>
		/// Walks the master tree rather than the slaves. For each master property with a GridTag,
		/// it copies the font and image index to every linked slave property, and the value font
		/// where the slave has a value. Profiler tracing and timing wrap the walk only when
		/// enabled.
		/// </summary>
		public void ApplySlavePropertiesAppearances()
		{
			m_hitApplySlavePropertiesAppearances = true;
			if (m_suspendCtr_SlaveUpdates > 0)
				return;
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG_Slaves]ApplySlavePropertiesAppearances");
			if (ISpecProfiler.IsTiming) ISpecProfiler.enterRegion(ProfRegion.Erc_SmpCloned);

			this.BeginUpdate();

			for (var p = _Master.FirstProperty.GetDeepEnumerator(); p != p.RightBound; p.MoveNext())
			{
				Property master = p.Property;
				PropertyGrid.GridTag gridTag = master.Tag as PropertyGrid.GridTag;
				if (gridTag != null)
				{
					var slaveProperties = gridTag.GetSlaveProperties();
					foreach (var sp in slaveProperties)
					{
						sp.Font = master.Font;
						sp.ImageIndex = master.ImageIndex;

						var slaveValue = sp.Value;
						if (slaveValue != null)
						{
							var masterValue = master.Value;
							slaveValue.Font = master.Value.Font;
						}
					}
				}
			}

			this.EndUpdate();
			if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.Erc_SmpCloned);
			if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG_Slaves]ApplySlavePropertiesAppearances");
		}

		public XPG_SlaveGrid NewSlave()
		{
			// The slave receives the master and draw info before its appearance is copied.
			XPG_SlaveGrid slave = new XPG_SlaveGrid(_Master, _DrawInfo);
			ApplySlaveGridAppearance(slave);
			// Runs after ApplySlaveGridAppearance so the master's draw manager instance is shared,
			// and the copied DrawingManager value is replaced with the custom one.
			slave.DrawManager = m_pgMaster.DrawManager;
			slave.DrawingManager = VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.CustomDrawManager;
			LookAndFeelHelper.RegisterFeels<XPG_SlaveGrid>(slave);
			// The slave is added before the event fires, so handlers already see it in the
			// collection.
			_Slaves.Add(slave);
			if (_SlaveAdded != null)
				_SlaveAdded(slave);
			return slave;
		}

		public void RemoveSlave(XPG_SlaveGrid slave)
		{
			// The slave is disposed before it is removed from the list, even if it was never a
			// member.
			slave.Dispose();
			m_slaves.Remove(slave);
		}

		public void Clear()
		{
			// Iterates over a copy because RemoveSlave changes _Slaves, and changing a List during
			// foreach throws.
			List<XPG_SlaveGrid> temp = new List<XPG_SlaveGrid>(_Slaves);
			foreach (var s in temp)
			{
				RemoveSlave(s);
			}
		}
	}
}
