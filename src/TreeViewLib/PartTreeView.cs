/*
 * Binds an IntegralUI tree control to the inspection manager, user permissions, online state,
 * language settings and the auto-learn manager, and keeps the context-menu items and per-user view
 * settings for that tree. The constructor only sets defaults and loads the template set.
 * SetControl must be called next with the owning form and the tree: it styles the tree, builds the
 * menus, hooks the tree's mouse, drag-drop, selection and dispose events, and subscribes to the
 * listener objects. Handlers that can arrive on another thread re-post themselves to the tree's UI
 * thread with BeginInvoke. Auto-learn completions are gathered per inspection, and a completion
 * with an undefined inspection ID applies, logs and saves the whole batch. NotifyEditApplied
 * starts a re-learn for edited inspections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PopupDialogLib;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Style;



using PermissionsLib;

using Misc;
using Misc.Intellispec;
using Misc.Exceptions;
using Misc.EventHandling;
using Misc.Enumerations;

using static Misc.Text.Message;

using GUIElementsLib;

using Selmerix.Controls;
using Selmerix.Localization;

using InspectionManagerLib;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.Interfaces;

using RemoteClassLib;

using LaneConfigurationLib;

using ParameterChangeLogging;

using TemplateHandling;
using InspectionAutoLearn;

using ControlColor = System.Drawing.Color;
using TreeView = LidorSystems.IntegralUI.Lists.TreeView;

namespace TreeViewLib
{
	public partial class PartTreeView : IInspectionTreeView, IDisposable
	{
		/// <summary>
		/// Holds the registered mode drop-down buttons as weak references, so this list does not
		/// keep those controls from being garbage collected.
		/// </summary>
		private readonly List<WeakReference> m_registeredTreeViewModeDropDownButtonControls = new List<WeakReference>();
		private readonly WeakReferenceListeners m_registeredTreeViewModeDropDownButtonsListener = new WeakReferenceListeners();
		private readonly WeakReferenceListeners m_selectedInspectionChangedListeners = new WeakReferenceListeners();

		private bool m_CanCollapseNodes = true;

		private readonly StrDict m_text = new StrDict();

		private PopupDialogLib.PTransLabel m_lblStateInfo = new PopupDialogLib.PTransLabel();

		#region Windows Form Designer generated code

		private Container m_Components = new Container();
		/// <summary>
		/// Keyed by sensor, so each sensor keeps its own list of collapsed inspection IDs.
		/// </summary>
		private readonly Dictionary<SensorID, List<InspectionID>> m_lastCollapsedNodesBySensor = new Dictionary<SensorID, List<InspectionID>>();

		#endregion

		private ToolStripLabel m_toolStripLabelMainTitle = new ToolStripLabel();
		private ToolStripSeparator m_toolStripSeparatorMain = new ToolStripSeparator();
		private ToolStripMenuItem m_toolStripMenuItemMainOptions = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemCameraImageType = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemSensorType = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemMainDebugClick = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemMainRefreshEnvironment = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemViewChangeLog = new ToolStripMenuItem();
		private ToolStripLabel _tlblEndIf_Title = new ToolStripLabel();
		private ToolStripSeparator _tsepEndIf = new ToolStripSeparator();
		private ToolStripMenuItem _tsmiEndIf_Remove = new ToolStripMenuItem();
		private ToolStripMenuItem _tsmiEndIf_ConfigureIfBlock = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemOptionShowIcons = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemOptionShowSymbols = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemShowStandardNames = new ToolStripMenuItem();
		private ToolStripMenuItem m_toolStripMenuItemForceAddFromTemplate = new ToolStripMenuItem();
		private ToolStripLabel m_toolStripLabelInspectionTitle = new ToolStripLabel();
		private ToolStripSeparator m_toolStripSeparatorInspection = new ToolStripSeparator();
		private ToolStripMenuItem _inspectionInfo = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionEdit = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionEditTemplate = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionSettings = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionAutoLearn = new ToolStripMenuItem();
		private PToolStripMenuItem _inspectionEnabled = new PToolStripMenuItem();
		private PToolStripMenuItem _tsmiSamplingInspection = new PToolStripMenuItem();
		private PToolStripMenuItem _inspectionRejectEnabled = new PToolStripMenuItem();
		private ToolStripMenuItem _inspectionRejecterSelection = new ToolStripMenuItem();
		private ToolStripMenuItem _rejecterSelection1 = new ToolStripMenuItem();
		private ToolStripMenuItem _rejecterSelection2 = new ToolStripMenuItem();
		private ToolStripMenuItem _rejecterSelection3 = new ToolStripMenuItem();
		private ToolStripMenuItem _rejecterSelection4 = new ToolStripMenuItem();
		private PToolStripMenuItem _inspectionEmptyPocketEnabled = new PToolStripMenuItem();
		private PToolStripMenuItem _inspectionExcludeFromStatistics = new PToolStripMenuItem();
		private PToolStripMenuItem _inspectionIncludeInSPCReports = new PToolStripMenuItem();
		private ToolStripMenuItem _inspectionRename = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionDeleteInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionViewChangeLog = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowControl = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowEnableLaziness = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowMode = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowMode_Then = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowMode_Else = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowMode_Ignore = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowControl_EndIf = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowControl_ShowIfBlock = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionFlowControl_ConfigureIfBlock = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionExportAsTemplate = new ToolStripMenuItem();
		private ToolStripMenuItem _applicationTemplates = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionManageTemplates = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionCopyInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionCopyInspection_Single = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionCopyInspection_SubTree = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionPasteInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionCollapseAll = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionAddInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionReplaceInspection = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertRegion = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertEnhancement = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertRegistration = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertOrientation = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertAlgorithm = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertDimension = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertCorrelation = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertLogicalOperation = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertMass = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertMassEPI = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertNylon = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertLimitCheck = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertFHCPHF = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertFHCPXRay = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertCapCheck = new ToolStripMenuItem();
		private ToolStripMenuItem _inspectionInsertClassifyScalar = new ToolStripMenuItem();
		/// <summary>
		/// The capacity of 100 only preallocates storage; the list still grows past it if more
		/// insert items are added.
		/// </summary>
		private readonly List<ToolStripMenuItem> _inspectionInsertLists = new List<ToolStripMenuItem>( 100 );

		private SensorID m_CurrentSensorID = SensorID.Undefined;

		/// <summary>
		/// These listener objects are created with the instance so that SetControl can attach its
		/// handlers to their events.
		/// </summary>
		private readonly InspectionManager.RollbackListener m_rollbackListener = new InspectionManager.RollbackListener();
		private readonly PermissionsListener m_permissionsListener = new PermissionsListener();
		private readonly CurrentUserChangedListener m_currentUserChangedListener = new CurrentUserChangedListener();
		private readonly OnlineStateListener m_onlineListener = new OnlineStateListener();
		private readonly LanguageListener m_languageListener = new LanguageListener();
		private readonly AutoLearnManager.StateChangedListener m_autoLearnStateChangedListener = new AutoLearnManager.StateChangedListener();
		private readonly AutoLearnManager.AskStopCancelListener m_autoLearnAskStopCancelListener = new AutoLearnManager.AskStopCancelListener();

		/// <summary>
		/// Collects the inspections whose auto-learn reported Complete. Because it is a set,
		/// repeated completions for one ID are stored once. The set is consumed and cleared when a
		/// Complete arrives with an undefined ID.
		/// </summary>
		private HashSet<InspectionID> m_inspectionsCompletedAutoLearn = new HashSet<InspectionID>();

		private InspectionID _inspectionBeforeSelect = InspectionID.Undefined;
		private SensorID SensorIdOfCopiedInspection = SensorID.Undefined;

		/// <summary>
		/// Starts with undefined edit and dependency targets, the NoUser view mode, icons off and
		/// symbols on. It then loads the template set; the Recorder gathers messages during loading
		/// and writes them to the log afterwards. No tree is attached yet, so SetControl has to
		/// follow before any tree-related member is used.
		/// </summary>
		private PartTreeView()
		{
			SetText();

			m_DependentOnInspection = InspectionID.Undefined;
			m_DependentOnRegion = InspectionID.Undefined;

			_EditInspection = InspectionID.Undefined;
			m_EditSensor = SensorID.Undefined;

			_ViewMode = InspectionTreeViewMode.NoUser;

			m_ShowIcons = false;
			_ShowSymbols = true;

			Recorder recorder = new Recorder();
            m_templateSet = TemplateSet.LoadTemplateSet( recorder );
			recorder.writeToLog();
		}

		/// <summary>
		/// Sets the copy flag and refreshes both the copy and the paste menu items, so their state
		/// matches the flag at once.
		/// </summary>
		public void EnableCopyPaste()
		{
			m_CopyEnabled = true;
			UpdateCopyMenuItems();
			UpdatePasteMenuItems();
		}

		#region Public Event Handlers

		/// <summary>
		/// Only repaints the tree. The node data is not rebuilt here.
		/// </summary>
		private void Event_IM_TreeStateChanged( object sender, EventArgs e )
		{
			m_TreeControl.Invalidate();
		}

		/// <summary>
		/// When raised off the UI thread, re-posts itself to the tree control's thread and returns
		/// at once. The posted call then reads back the view mode stored for the new user.
		/// Exceptions go to DefaultExceptionHandler and are rethrown only when it returns true.
		/// </summary>
		private void Event_CurrentUserChanged( object sender, EventArgs e )
		{
			try
			{
				if( m_TreeControl.InvokeRequired )
				{
					m_TreeControl.BeginInvoke( (EventHandler)Event_CurrentUserChanged, new object[] { sender, e } );
					return;
				}
				// The posted call can run after the tree has been disposed, so it stops here in
				// that case.
				if( m_TreeControl.IsDisposed ) { return; }
				SaveOrRestoreViewModeForUser( ReadOrWrite.Read );
			}
			catch( Exception ex )
			{
				if( DefaultExceptionHandler.Handle( ex ) ) { throw; }
			}
		}

		/// <summary>
		/// Stops when the tree is already disposed; otherwise it recomputes the flags and refreshes
		/// the menus and the tree.
		/// </summary>
		private void Event_PermissionsChanged( object sender, EventArgs e )
		{
			if( m_TreeControl.IsDisposed ) { return; }
			UpdatePermissions();
		}

		/// <summary>
		/// Reads every permission flag inside one lock on Permissions.InstanceLock, so all flags
		/// come from the same permissions state. The menu and tree updates run after the lock is
		/// released.
		/// </summary>
		private void UpdatePermissions()
		{
			PermissionsLib.UserPermissions userPermissions;
			{
				lock( PermissionsLib.Permissions.InstanceLock )
				{
					// Builds the permission view for the user who is current at this moment, using
					// the shared Permissions instance.
					userPermissions = new PermissionsLib.UserPermissions( CurrentUser._User, PermissionsLib.Permissions.Instance() );
					m_CanEnableItems = userPermissions.HasPermission( Permission.DisableInspection );
					m_CanRollbackPartProgram = userPermissions.HasPermission( Permission.RollbackPartProgram );
					m_CanViewChangeLog = userPermissions.HasPermission( Permission.ViewPartProgramChangeHistory );
					m_CanOpenEditorReadOnly = userPermissions.HasPermission( Permission.OpenEditorReadOnly );
					m_CanEdit = userPermissions.HasPermission( Permission.OpenEditorEditMode );
					m_CanDesign = userPermissions.HasPermission( Permission.OpenEditorDesignMode );
					// PermissionFlags
					// grants concept
					m_userGrantedPermissions =
						userPermissions.GetGrantedPermissions(
							Permission.FollowOnInspections,
							Permission.TimingInformation,
							Permission.AccessMonitoringInformation
						);
				} // lock
			}
			// update form permissions
			UpdateMenuItems_BaseAccess();
			// update tree permissions
			UpdateTreeList();
		}

		// End of Public Event Handlers
		#endregion

		#region Public Getters and Setters

		/// <summary>
		/// After constructing this class,  
		/// application MUST pass window and TreeView control.
		/// </summary>
		public void SetControl( Form Parent, TreeView TreeControl )
		{
			// Cleanup runs only when a different tree control was attached before. Passing the
			// same control again skips it and reapplies the styling and the event subscriptions.
			if( m_TreeControl != null && !object.ReferenceEquals(m_TreeControl, TreeControl) )
			{
				Cleanup();
			}
			m_FormParent = Parent;
			m_TreeControl = TreeControl;
			// The tree's own ImageList is reused for icons, so it should be assigned on the
			// control before this call.
			m_ImageList = m_TreeControl.ImageList;
			// The same single-bit grid-fit text hint is applied to both the control's format style
			// and the node format style, so the control text and the node text render alike.
			var textRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			m_TreeControl.Font = ProjectFonts.SelmerixDefaultFont12;
			m_TreeControl.FormatStyle.TextRendering = textRenderingHint;
			m_TreeControl.NodeFormatStyle.Font = ProjectFonts.SelmerixDefaultFont12;
			m_TreeControl.NodeFormatStyle.TextRendering = textRenderingHint;
			// A transparent BackColor together with Transparency 100 and a transparent border lets
			// the parent form's background show through.
			m_TreeControl.BackColor = ControlColor.Transparent;
			m_TreeControl.ColorStyle.Transparency = 100;
			m_TreeControl.ColorStyle.BorderColor = ControlColor.Transparent;
			m_TreeControl.VisualStyle = VisualStyle.Visual2005;
			m_TreeControl.ShowLines = true;
			m_TreeControl.ShowPlusMinus = true;
			m_TreeControl.ColorStyle.LineColor = ControlColor.DarkGray;
			m_TreeControl.ScrollBarStyle.ButtonColor = ProjectColors.DarkGreenBackColor;
			m_TreeControl.ScrollBarStyle.ButtonFadeColor = ProjectColors.DarkGreenBackFadeColor;
			m_TreeControl.ScrollBarStyle.ButtonFillStyle = FillStyle.Gradient;
			m_TreeControl.ScrollBarStyle.ArrowColor = ControlColor.White;
			m_TreeControl.Indent = 0;
			m_TreeControl.SelectedNodeStyle.BackColor = ProjectColors.SelectedBackColor;
			m_TreeControl.SelectedNodeStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
			m_TreeControl.SelectedNodeStyle.FillStyle = FillStyle.Gradient;
			m_TreeControl.FocusedNodeStyle.BackColor = ProjectColors.SelectedBackColor;
			m_TreeControl.FocusedNodeStyle.BackFadeColor = ProjectColors.SelectedBackFadeColor;
			m_TreeControl.FocusedNodeStyle.FillStyle = FillStyle.Gradient;
			// The menus are built before the check marks are copied into their items below.
			CreateMenus();
			// register for tree view events
			m_TreeControl.MouseClick += new System.Windows.Forms.MouseEventHandler( Event_TreeControl_MouseClick );
			m_TreeControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( Event_TreeControl_MouseDoubleClick );
			// Turns on dragging and dropping in both directions; the four drag handlers are
			// attached on the following lines.
			m_TreeControl.AllowDrag = true;
			m_TreeControl.AllowDrop = true;
			m_TreeControl.DragDropMode = DragDropMode.Both;
			m_TreeControl.DragLeave += new System.EventHandler( Event_TreeControl_DragLeave );
			m_TreeControl.DragDrop += new DragEventHandler( Event_TreeControl_DragDrop );
			m_TreeControl.ItemDrag += new ItemDragEventHandler( Event_TreeControl_ItemDrag );
			m_TreeControl.DragOver += new DragEventHandler( Event_TreeControl_DragOver );
			m_TreeControl.VisibleChanged += new EventHandler( Event_TreeViewVisibleChanged );
			m_TreeControl.AfterSelect += new ObjectEventHandler( Event_TreeControl_AfterSelect );
			m_TreeControl.BeforeSelect += new ObjectCancelEventHandler( Event_TreeControl_BeforeSelect );

			// When the tree control is disposed, Cleanup runs through Event_TreeControl_Disposed.
			m_TreeControl.Disposed += new EventHandler( Event_TreeControl_Disposed );
			SetIcons();
			// Transfer some settings to the menus
			m_toolStripMenuItemOptionShowIcons.Checked = m_ShowIcons;
			m_toolStripMenuItemOptionShowSymbols.Checked = _ShowSymbols;
			InspectionManager manager = InspectionManager.Instance();
            // listen for events
			manager.TreeStateChanged += new System.EventHandler( this.Event_IM_TreeStateChanged );
			m_rollbackListener.Rollback += Event_Rollback;
			m_permissionsListener.PermissionsChanged += Event_PermissionsChanged;
			m_currentUserChangedListener.CurrentUserChanged += Event_CurrentUserChanged;
			m_onlineListener.OnLineStateChanged += Event_OnLineStateChanged;
			m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
			m_autoLearnStateChangedListener.StateChanged += Event_AutoLearnStateChanged;
			m_autoLearnAskStopCancelListener.AskStopCancel += Event_AutoLearn_AskStopCancel;

			// Runs after CreateMenus, so the menu items created there also receive their text.
			ReSetText();

			// Restores the view mode saved for the current user, the same step that runs when the
			// user changes.
			SaveOrRestoreViewModeForUser( ReadOrWrite.Read );

			// Attaches the root editor last, once the tree is styled, has its menus and is wired
			// to its events.
			InspectionBase.RootEditor.Attach( this, m_TreeControl );
		}

		#endregion

		/// <summary>
		/// Marshals to the UI thread like the user-changed handler does. The cast of e expects
		/// AutoLearnStateChangedEventArgs; any other argument type throws, and that exception goes
		/// to DefaultExceptionHandler.
		/// </summary>
		private void Event_AutoLearnStateChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_TreeControl.InvokeRequired)
				{
					m_TreeControl.BeginInvoke(new Action<object, EventArgs>(Event_AutoLearnStateChanged), sender, e);
					return;
				}

				AutoLearnStateChangedEventArgs autolearnEventArgs = (AutoLearnStateChangedEventArgs)e;

				//If autolearn is complete
				if (autolearnEventArgs.State == AutoLearnState.Complete)
				{
					// A defined ID marks one inspection as finished, and an undefined ID closes
					// the batch. For example, Complete for 5, Complete for 9, and then Complete
					// with an undefined ID applies the results for {5, 9}, saves once and empties
					// the set.
					InspectionID completedInspectionID = (InspectionID)autolearnEventArgs.IDInspection;

					if (completedInspectionID.isDefined())
					{
						m_inspectionsCompletedAutoLearn.Add((InspectionID)autolearnEventArgs.IDInspection);
					}
					else
					{
						// Without a current part program nothing is applied, but the set is still
						// cleared below, so those completions are dropped.
						InspectionPartProgram partProgram = InspectionManager.Instance()._CurrentPartProgram;
						if (partProgram != null)
						{
						    // The progress bar session is disposed when the using block ends,
						    // including when an exception is thrown.
						    using (var progress = OpenProgressBarSession(ProgressBarCaller.UpdateAutoLearnStatus))
						    {
						        var deferredEditInspections = partProgram.FindEach(m_inspectionsCompletedAutoLearn, true);
						        // The begin and end calls bracket the applying of results, so the
						        // changes are recorded in one context and then logged under the
						        // AutoLearn user.
						        ChangeLogger.Instance.BeginChangeLogContext(deferredEditInspections);

						        foreach (InspectionBase baseInspection in deferredEditInspections)
						        {
						            IAutoLearnableInspection autoLearnableInspection = baseInspection as IAutoLearnableInspection;
						            if (autoLearnableInspection != null)
						            {
						                autoLearnableInspection.ApplyAutoLearnedResults(partProgram._PartProgramID);
						            }
						        }

						        ChangeLogger.Instance.EndChangeLogContext(deferredEditInspections);
						        ChangeLogger.Instance.LogChanges(deferredEditInspections, User.AutoLearn);

						        // Saving comes before the loop below, so each inspection is told
						        // its results were saved only after SaveCurrentPart has returned.
						        InspectionManager.Instance().SaveCurrentPart();

						        foreach (InspectionBase baseInspection in deferredEditInspections)
						        {
						            IAutoLearnableInspection autoLearnableInspection = baseInspection as IAutoLearnableInspection;
						            if (autoLearnableInspection != null)
						            {
						                autoLearnableInspection.NotifyLearnedResultsSaved(partProgram._PartProgramID);
						            }
						        }
						    }
						}

						// Runs whether or not a part program was present, so the next batch starts
						// from an empty set.
						m_inspectionsCompletedAutoLearn.Clear();
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex)) { throw; }
			}
		}

		/// <summary>
		/// Resets Cancel and Stop to false. Cancel is set to true only when the current user has
		/// AbortManualAutoLearn; Stop is never set here. A user without the permission gets a
		/// message box unless the request is marked NoGUI. Handled is set in both cases.
		/// </summary>
		private void Event_AutoLearn_AskStopCancel( object sender, EventArgs e )
		{
			try
			{
				var args = (AutoLearnManager.AskStopCancelEventArgs)e;
				args.Cancel = false;
				args.Stop   = false;
				bool permission = PermissionsLib.Permissions.Instance().HasPermission( CurrentUser._User, Permission.AbortManualAutoLearn );
				if( !permission )
				{
					if( !args.NoGUI )
					{
						PMessageBox.Show( Msg.S( Str.You_don_t_have_permission_to_use_this_function_.Dflt ), Msg.F( Str.Permission_Required.Dflt ) );
					}
				}
				else
				{
					args.Cancel = true;
				}
				args.Handled = true;
			}
			catch( Exception ex )
			{
				if( DefaultExceptionHandler.Handle( ex ) ) { throw; }
	    }
		}

		/// <summary>
		/// Collects the changed inspections that may trigger learning and adds the auto-learnable
		/// inspections they affect. It then adds the edited inspections that have auto-learn
		/// enabled and drops those that suppress learning for the newest relevant change time. The
		/// remaining unique IDs are passed to the auto-learn manager as ReLearnOnModify for a
		/// parameter change.
		/// </summary>
		private void AutoLearn_ReLearnOnModified( InspectionSet inspectionsPreviouslyEdited )
		{
			// Mark the inspections in the edit set that have been applied
			List<InspectionBase> affected = new List<InspectionBase>( inspectionsPreviouslyEdited.Count );

			DateTime dtLastEditedWithInfluence = DateTime.MinValue;

			// For algorithms that were changed
			foreach( var inspection in inspectionsPreviouslyEdited.GetInspections() )
			{
				// Only inspections with logged changes count as modified; unchanged edited
				// inspections can still join later through _IsAutoLearnEnabled.
				if (inspection._HasLoggedChanges)
				{
					// Exclude the algorithm from starting autolearn on modify,
					// because some algorithms change on their own during an autolearn
					// update and would cause an infinite loop
					bool excludedFromAutoLearnOnModifyTrigger =
						inspection is InspectionManagerLib.Algorithms.AlgorithmsBase ||
						inspection is InspectionManagerLib.Algorithms.LightMeter;
					if (!excludedFromAutoLearnOnModifyTrigger)
					{
						affected.Add(inspection);
						// Keeps the latest modification time among inspections that changed after
						// their edit session started. For example, with a session start at t=10, a
						// change at t=15 raises the value to 15, while a change at t=8 still adds
						// the inspection but does not move the time. If nothing qualifies, the
						// value stays at DateTime.MinValue.
						if (inspection._LastModificationTime > inspection._LastEditSessionStartTime
								&& dtLastEditedWithInfluence < inspection._LastModificationTime)
						{
							dtLastEditedWithInfluence = inspection._LastModificationTime;
						}
					}
				}
			}
			// Collect list of inspections needing re-learn
			List<InspectionBase> affectedLearnable = GetAffectedAutoLearnableInspections( affected );

			// Re-learn all "learn-on-modify" affected inspections, that
			// were in the previousEditState
			foreach( var inspection in inspectionsPreviouslyEdited.GetInspections() )
			{
				// The Contains check keeps an inspection that is already listed as affected from
				// being added a second time.
				if( inspection._IsAutoLearnEnabled && !affectedLearnable.Contains( inspection ) )
				{
					affectedLearnable.Add( inspection );
				}
			}
			// Each candidate decides for itself whether to skip learning for the computed change
			// time. Skipped candidates are traced under the AutoLearn_Modified flag and removed
			// from the list.
			affectedLearnable.RemoveAll(
				affected_ =>
				{
					bool suppressAutoLearn = affected_.SuppressAutoLearnOnModified(dtLastEditedWithInfluence);
					if (suppressAutoLearn)
					{
						TraceLine(TracingFlags.AutoLearn_Modified, "Implied auto-learn on modify is suppressed for " + affected_._FullInspectionNameDisplay);
					}
					return suppressAutoLearn;
				}
				);
			// Converts the list to unique integer IDs and keeps the first-seen order; the Contains
			// check is a linear scan over the list.
			List<int> inspectionIDList = new List<int>( affectedLearnable.Count );
			foreach( InspectionBase baseInspection in affectedLearnable )
			{
				if( !inspectionIDList.Contains( baseInspection._UniqueID.ID ) )
				{
					inspectionIDList.Add( baseInspection._UniqueID.ID );
				}
			}
			var autoLearnManager = AutoLearnManager.Instance();
			autoLearnManager.StartAutoLearn(
				inspectionIDList,
				AutoLearnModeInternal.ReLearnOnModify,
				AutoLearnReason.ParameterChange
				);
		}

		/// <summary>
		/// Entry point for the editor once an edit is applied; it only forwards the set of edited
		/// inspections to the re-learn logic.
		/// </summary>
		internal void NotifyEditApplied( InspectionSet inspectionsPreviouslyEdited )
		{
			AutoLearn_ReLearnOnModified( inspectionsPreviouslyEdited );
		}

		/// <summary>
		/// Releases this view's resources when its tree control goes away.
		/// </summary>
		private void Event_TreeControl_Disposed( object sender, EventArgs e )
		{
			Cleanup();
		}
	} // class
}; // namespace
