/*
 * Handles the discovery overview form's tree-view mouse and drag events, its own background
 * painting, its toolbar buttons and menu items, and checks on the lanes' correlation-forwarding
 * settings. Each event handler that has a trailing-underscore twin is a thin wrapper: it calls the
 * twin and passes any exception to DefaultExceptionHandler.Handle, rethrowing when that returns
 * true and otherwise showing the internal-error message. The double-click and drag handlers share
 * selection state with the rest of the form through the m_ndxSelected* index fields and the
 * m_DragNode and m_DropNode fields. Item-drag sets m_DragNode before the drag-over and drop
 * handlers read it. FindCorrelationMastersAndSlaves builds the two-list array that
 * CheckCorrelationForwardingConsistency expects, and the alignment setter writes one value into
 * the slave lane's configuration.
 */
namespace DiscoveryLib
{
    using Environment;
    using ErrorReporting = Misc.ErrorReporting;
    using GUIElementsLib;
    using ImageLib;
    using IntellispecResources;
    using LaneConfigurationLib;
    using Misc;
    using Misc.Exceptions;
    using Misc.Intellispec;
    using Misc.RemoteSupportHelper;
    using OverviewControlsLib;
    using Selmerix;
    using Selmerix.Localization;
    using PopupDialogLib;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System_Overview;
    using LidorSystems.IntegralUI.Lists;
    using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;

    public partial class FormDiscoveryOverview : Form, IBackground
    {

        void Event_treeViewSystem_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            try { Event_treeViewSystem_MouseDoubleClick_( sender, e ); }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
                ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            };
        }

        void Event_treeViewSystem_MouseDoubleClick_( object sender, MouseEventArgs e )
        {
            try
            {
                DiscoveryTreeNode node = null;
                // GetNodeAt takes client coordinates, which MouseEventArgs already supplies. The
                // cast assumes that every node in treeViewSystem is a DiscoveryTreeNode and throws
                // InvalidCastException otherwise.
                if ( treeViewSystem.GetNodeAt( e.X, e.Y ) != null )
                    node = (DiscoveryTreeNode)treeViewSystem.GetNodeAt( e.X, e.Y );

                if ( null != node )
                {
                    // If any of the three indices is -1, the method returns before the tree is
                    // expanded or any selection field changes. So even a lane node needs a module
                    // and a device index other than -1 to react to a double-click.
                    if ( node.LaneIndex == -1 ||
                         node.ModuleIndex == -1 ||
                         node.DeviceIndex == -1 )
                    {
                        return;
                    }
                    // Expands the whole subtree of treeViewSystem.SelectedNode and repaints it
                    // before any editor dialog opens.
                    treeViewSystem.SelectedNode.ExpandAll();
                    treeViewSystem.Refresh();

                    // Each case copies the indices its menu handler needs into the m_ndxSelected*
                    // fields, then calls that handler directly, so a double-click acts like
                    // choosing the node's context-menu item. Fields that a case doesn't set keep
                    // their previous values.
                    switch ( node.Type )
                    {
                        case NodeType.T4kInterfaceNode:
                            break;
                        case NodeType.LaneNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            Event_toolStripMenuItemEditLane_Click( this, new EventArgs() );
                            break;
                        case NodeType.PartTrackerNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            // A LaneIndex of -1 was already rejected above, so this only keeps
                            // other negative lane values away from the part-tracker handler.
                            if ( m_ndxSelectedLane < 0 )
                                break;
                            Event_toolStripMenuItemSelectPartTracker_Click( this, new EventArgs() );
                            break;
                        case NodeType.RabbitIONode:
                            m_ndxSelectedLane = node.LaneIndex;
                            Event_toolStripMenuItemSelectPDNIO_Click( this, new EventArgs() );
                            break;
                        case NodeType.InspectionModuleNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            Event_toolStripMenuItemEditInspectionModule_Click( this, new EventArgs() );
                            break;
                        case NodeType.CameraNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedSensor = node.DeviceIndex;
                            Event_toolStripMenuItemEditCamera_Click( this, new EventArgs() );
                            break;
                        case NodeType.LightingControllerBoardNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedLCB = node.DeviceIndex;
                            Event_toolStripMenuItemSelectLCB_Click( this, new EventArgs() );
                            break;
                        case NodeType.GatewayNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedSensor = node.DeviceIndex;
                            Event_toolStripMenuItemSelectGateway_Click( this, new EventArgs() );
                            break;
                        case NodeType.BrinoRelControllerNode:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedSensor = node.DeviceIndex;
                            Event_toolStripMenuItemEditBrinoRelController_Click( this, new EventArgs() );
                            break;
                        case NodeType.DTLC:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedSensor = node.DeviceIndex;
                            MessageBox.Show( "Need to add event handler for configuring DTLC", "UNFINISHED" );
                            break;
                        case NodeType.SIM:
                            m_ndxSelectedLane = node.LaneIndex;
                            m_ndxSelectedModule = node.ModuleIndex;
                            m_ndxSelectedSensor = node.DeviceIndex;
                            MessageBox.Show( "Need to add event handler for configuring SIM", "UNFINISHED" );
                            break;
                        default:
                            break;
                    }
                }
            }
            catch ( Exception exc )
            {
                // Exceptions are handled here the same way as in the wrapper. An exception
                // rethrown here reaches the outer wrapper, which passes the same exception to
                // Handle a second time.
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
                ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            }
        }

        /// <summary>
        /// Resets the cursor when a drag leaves the tree, matching the reset the drop handler does.
        /// </summary>
        void Event_treeViewSystem_DragLeave( object sender, EventArgs e )
        {
            treeViewSystem.Cursor = Cursors.Arrow;
        }

        void Event_treeViewSystem_DragDrop( object sender, DragEventArgs e )
        {
            try { Event_treeViewSystem_DragDrop_( sender, e ); }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
                ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            };
        }


        #region Drag and drop event handlers
        /// <summary>
        /// DragEventArgs carries screen coordinates, so they are converted to client coordinates
        /// before the hit test. The target is stored in m_DropNode only when it differs from
        /// m_DragNode, so dropping a node on itself leaves m_DropNode unchanged, and a drop on
        /// empty space stores null. This handler moves no node itself.
        /// </summary>
        void Event_treeViewSystem_DragDrop_( object sender, DragEventArgs e )
        {
            Point DropPoint = treeViewSystem.PointToClient( new Point( e.X, e.Y ) );
            TreeNode DropNode = treeViewSystem.GetNodeAt( DropPoint );

            if ( m_DragNode != DropNode )
            {
                m_DropNode = (DiscoveryTreeNode)DropNode;
            }
            treeViewSystem.Cursor = Cursors.Arrow;
        }
        #endregion



        #region Drag and drop event handlers
        void Event_treeViewSystem_ItemDrag( object sender, ItemDragEventArgs e )
        {
            try { Event_treeViewSystem_ItemDrag_( sender, e ); }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
                ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            };
        }


        /// <summary>
        /// Starts a move-drag only for lane, part-tracker, camera, lighting-controller-board,
        /// gateway, BrinoRelController, SIM and DTLC nodes; inspection modules and every other type
        /// are not dragged. m_DragNode is set before DoDragDrop because the drag-over and drop
        /// handlers compare against it while the drag runs. DoDragDrop returns only when the drag
        /// ends.
        /// </summary>
        void Event_treeViewSystem_ItemDrag_( object sender, ItemDragEventArgs e )
        {
            DiscoveryTreeNode dragNode = (DiscoveryTreeNode)e.Item;
            bool AllowDragging = false;

            switch ( dragNode.Type )
            {
                case NodeType.LaneNode:
                case NodeType.PartTrackerNode:
                case NodeType.CameraNode:
                case NodeType.LightingControllerBoardNode:
                case NodeType.GatewayNode:
                case NodeType.BrinoRelControllerNode:
                case NodeType.SIM:
                case NodeType.DTLC:
                    AllowDragging = true;
                    break;
                case NodeType.InspectionModuleNode:
                    break;
            }
            if ( AllowDragging )
            {
                m_DragNode = dragNode;
                // Selecting the dragged node first keeps it highlighted when the drag starts.
                // Drag-over later moves the selection to the node under the pointer.
                treeViewSystem.SelectedNode = m_DragNode;
                treeViewSystem.DoDragDrop( m_DragNode, DragDropEffects.Move );
            }
        }
        #endregion

        void Event_treeViewSystem_DragOver( object sender, DragEventArgs e )
        {
            try { Event_treeViewSystem_DragOver_( sender, e ); }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
                ErrorReporting.CommonErrorReports.showInternalErrorMessage();
            };
        }


        /// <summary>
        /// Sets the drag effect on each pointer move. Over empty space the effect is None.
        /// Otherwise the tree scrolls when the pointer is near an edge, IsDroppable is consulted,
        /// and any target inside the dragged node's own subtree is refused.
        /// </summary>
        void Event_treeViewSystem_DragOver_( object sender, DragEventArgs e )
        {
            Point DropPoint = treeViewSystem.PointToClient( new Point( e.X, e.Y ) );
            TreeNode DropNode = treeViewSystem.GetNodeAt( treeViewSystem.PointToClient( new Point( e.X, e.Y ) ) );

            if ( DropNode == null )
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            DiscoveryTreeNode DropDiscoveryTreeNode = (DiscoveryTreeNode)DropNode;
            // Check whether Node is at the top of the current Pane
            if ( DropPoint.Y < 30 )
            {
                // Within 30 pixels of the top edge, the tree scrolls up one node by bringing the
                // previous visible node into view. For example, a pointer at client Y = 12 reveals
                // the node above.
                if ( DropNode.PrevVisibleNode != null )
                {
                    DropNode.PrevVisibleNode.EnsureVisible();
                    treeViewSystem.Refresh();
                }
            }
            else if ( DropPoint.Y > treeViewSystem.Height - 30 )
            {
                // The bottom edge works the same way. With a 400-pixel-high tree, any Y above 370
                // brings the next visible node into view. The Refresh call in each branch repaints
                // the scrolled tree during the drag.
                if ( DropNode.NextVisibleNode != null )
                {
                    DropNode.NextVisibleNode.EnsureVisible();
                    treeViewSystem.Refresh();
                }
            }

            // IsDroppable is the gate for Move. When it returns false, the effect stays None and
            // the selection does not follow the pointer.
            if ( !IsDroppable( DropDiscoveryTreeNode ) )
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;
            treeViewSystem.SelectedNode = DropNode;

            // Walks from the target up to the root. If the dragged node is any ancestor of the
            // target, the effect is reset to None, so a node can't be moved into its own subtree.
            TreeNode ParentNode = DropNode;
            while ( ParentNode.Parent != null )
            {
                if ( ParentNode.Parent == m_DragNode )
                    e.Effect = DragDropEffects.None;
                ParentNode = ParentNode.Parent;
            }
        }


        /// <summary>
        /// Validates whether the current node is Droppable 
        /// in the place the user wants to drop it.
        /// </summary>
        bool IsDroppable( DiscoveryTreeNode Node )
        {
            return false;
        }


        /// <summary>
        /// Paints the form by copying the shared Bitmaps.hUniversal_Background bitmap with GDI. A
        /// memory DC compatible with the form's DC takes the bitmap, and BitBlt copies Width ×
        /// Height pixels from its origin. The old bitmap is selected back before DeleteDC, so the
        /// shared bitmap isn't left selected into a deleted DC. ReleaseHdc must follow GetHdc
        /// before the Graphics object can be used again.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            IntPtr hDC = e.Graphics.GetHdc();
            IntPtr hMemDC = Misc.GUI.GDI.CreateCompatibleDC( hDC );

            IntPtr hOldBmp = Misc.GUI.GDI.SelectObject( hMemDC, Bitmaps.hUniversal_Background );
            Misc.GUI.GDI.BitBlt( hDC, 0, 0, this.Width, this.Height, hMemDC, 0, 0, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY );

            Misc.GUI.GDI.SelectObject( hMemDC, hOldBmp );
            Misc.GUI.GDI.DeleteDC( hMemDC );
            e.Graphics.ReleaseHdc();
        }


        /// <summary>
        /// With this left empty, WinForms doesn't fill the background before OnPaint, which covers
        /// the form with the bitmap anyway, so the form isn't cleared and then redrawn in two
        /// steps.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
            // intentionally not doing anything here
        }


        /// <summary>
        /// The menu opens at the button's horizontal centre on its bottom edge, in button
        /// coordinates; for an 80 × 30 button that is point (40, 30). A button with no
        /// ContextMenuStrip does nothing.
        /// </summary>
        void Event_pushButtonHelp_ButtonPressed( object sender, EventArgs e )
        {
            // Show the context menu below the help pushbutton
            PushButton pb = (PushButton)sender;
            if ( pb.ContextMenuStrip != null )
                pb.ContextMenuStrip.Show( pb, new Point( pb.Size.Width / 2, pb.Size.Height ) );
        }
        /// <summary>
        /// Starts Explorer with a fixed folder argument. Exceptions go to DefaultExceptionHandler,
        /// and, unlike the wrapped tree handlers, nothing is shown to the user when it does not ask
        /// for a rethrow.
        /// </summary>
        void Event_tsmiLaunchWindowsExplorer_Click( object sender, EventArgs e )
        {
            try
            {
                Process.Start( new ProcessStartInfo( "Explorer.exe" )
                {
                    Arguments = " /e,/root,/select,c:\\Selmerix",
                } );
            }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
            }
        }

        void Event_tsmiReadSupportPackage_Click( object sender, EventArgs e )
        {
            try
            {
                // fileName starts with a backslash, so the concatenation yields
                // <base>\Bin\LaneGUI\RestoreSupportPackage.exe (C:\Selmerix on the station). If the file is absent, nothing
                // happens and no message is shown.
                var folderPath = ProjectFileLocations.BaseDrive + "\\" + ProjectFileLocations.BaseDirectory + @"\Bin\LaneGUI";
                var fileName = @"\RestoreSupportPackage.exe";
                var filePath = folderPath + fileName;
                // File.Exists returns false instead of throwing for a missing file or a path it
                // cannot check, so a bad base location also ends in the silent no-op.
                var exists = File.Exists( filePath );

                if ( exists )
                {
                    // Only the restore launch is traced, through the Discovery tracing flag.
                    TraceLine( $"Launching {filePath}" );
                    // With UseShellExecute false, the executable is started directly, and
                    // WorkingDirectory becomes its current directory.
                    // The paths with this system's separators: a program started by another path finds no assemblies beside it.
                    Process.Start( new ProcessStartInfo( filePath.Replace( '\\', System.IO.Path.DirectorySeparatorChar ) )
                    {
                        WorkingDirectory = folderPath.Replace( '\\', System.IO.Path.DirectorySeparatorChar ),
                        UseShellExecute = false,
                    } );
                }
            }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
            }
        }

        /// <summary>
        /// Of the trace helpers, this overload writes under TracingFlags.Discovery and
        /// TraceLine_Forced under TracingFlags.Forced. Both pass on to the overload that takes
        /// flags.
        /// </summary>
        private static void TraceLine( string fmt, params object[] args )
        {
            TraceLine( TracingFlags.Discovery, fmt, args );
        }

        private static void TraceLine_Forced( string fmt, params object[] args )
        {
            TraceLine( TracingFlags.Forced, fmt, args );
        }

        /// <summary>
        /// Writes fmt and args to DebugOut under the "Discovery" tag when Tracing.FlagsSet accepts
        /// the flags. It also writes when the flags value cast to long equals long.MaxValue,
        /// whatever Tracing.FlagsSet returns.
        /// </summary>
        private static void TraceLine( TracingFlags flags, string fmt, params object[] args )
        {
            if ( Tracing.FlagsSet( flags ) || (long)flags == long.MaxValue )
            {
                DebugOut.TraceLine( "Discovery", fmt, args );
            }
        }

        void Event_tsmiCreateSupportPackage_Click( object sender, EventArgs e )
        {
            try
            {
                // Uses the same folder as the restore tool; only the file name differs, and this
                // launch writes no trace line.
                var folderPath = ProjectFileLocations.BaseDrive + "\\" + ProjectFileLocations.BaseDirectory + @"\Bin\LaneGUI";
                var fileName = @"\SupportPackaging.exe";
                var filePath = folderPath + fileName;
                var exists = File.Exists( filePath );

                if ( exists )
                {
                    // Same launch rules as the restore tool: the tool starts only if the file
                    // exists, with its own folder as working directory.
                    // The paths with this system's separators: a program started by another path finds no assemblies beside it.
                    Process.Start( new ProcessStartInfo( filePath.Replace( '\\', System.IO.Path.DirectorySeparatorChar ) )
                    {
                        WorkingDirectory = folderPath.Replace( '\\', System.IO.Path.DirectorySeparatorChar ),
                        UseShellExecute = false,
                    } );
                }
            }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
            }
        }

        /// <summary>
        /// Asks which remote-support application to use, starts it and reports any failure. If the
        /// dialog is cancelled, the selection stays null; that falls to the switch's default and
        /// fails the final check, so nothing else happens.
        /// </summary>
        void Event_tsmiRemoteSupport_Click( object sender, EventArgs e )
        {
            try
            {
                RecursiveMsgList textOfFailureReason = null;
                RemoteSupportApplication? selectedRemoteSupportApplication = null;
                using ( var dlg =
                        new FormSelectionDialog(
                            Str.Remote_Support.Dflt.Msg().ToTranslatedString(),
                            Str.Please_select_the_remote_minus_support_application_that_you_want_to_use_.Dflt
                               .Msg().ToTranslatedString(),
                            new object[] {
                                RemoteSupportApplication.GoToMeeting,
                                RemoteSupportApplication.Itivity,
                            } ) )
                {
                    // _AllowCancel lets the user close the dialog without choosing. Only OK or Yes
                    // takes the selected item, which is cast straight to RemoteSupportApplication.
                    dlg._AllowCancel = true;
                    var result = dlg.ShowDialog();
                    if ( result == DialogResult.OK || result == DialogResult.Yes )
                    {
                        selectedRemoteSupportApplication = (RemoteSupportApplication)dlg._SelectedItem;
                    }
                }

                bool success = false;
                // StartGotoMeeting and StartItivity return null on success and a message with the
                // reason on failure; that message is kept for the error box.
                switch ( selectedRemoteSupportApplication )
                {
                    case RemoteSupportApplication.GoToMeeting:
                        textOfFailureReason = RemoteSupport.StartGotoMeeting();
                        if ( textOfFailureReason == null )
                            success = true;
                        break;
                    case RemoteSupportApplication.Itivity:
                        textOfFailureReason = RemoteSupport.StartItivity();
                        if ( textOfFailureReason == null )
                            success = true;
                        break;
                    default:
                        break;
                }

                // An error box appears only when an application was chosen and its start did not
                // return null. The generic failure line comes first, then a blank line and the
                // returned reason when there is one.
                if ( selectedRemoteSupportApplication != null &&
                     !success )
                {
                    var errorMsg = new RecursiveMsgList();
                    errorMsg.Add( Str.Failed_to_start_the_remote_support_session_.Msg() );
                    if ( textOfFailureReason != null )
                    {
                        errorMsg.Add( SpacingMsg.NewLine );
                        errorMsg.Add( SpacingMsg.NewLine );
                        errorMsg.Add( textOfFailureReason );
                    }
                    PMessageBox.Show(
                        errorMsg,
                        Str.Error.Dflt.MsgF(),
                        MessageBoxIcon.Error );
                }
            }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
            }
        }

        /// <summary>
        /// Opens the language dialog filled with the current UI settings. Only on OK or Yes are
        /// both the UI and report settings replaced from the dialog and the system configuration
        /// saved; any other result leaves them as they were.
        /// </summary>
        void Event_pushButtonLanguage_ButtonPressed( object sender, EventArgs e )
        {
            try
            {
                var currentUILanguageSettings = CurrentLanguageSettings._LanguageSettings;
                var currentReportLanguageSettings = CurrentLanguageSettings._ReportLanguageSettings;
                using ( FormLanguageSettings dlg = new FormLanguageSettings( currentUILanguageSettings ) )
                {
                    var result = dlg.ShowDialog();
                    if ( result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes )
                    {
                        // Both assignments happen under CurrentLanguageSettings._Lock and between
                        // SuspendNotify and ResumeNotify, so the UI and report settings change as
                        // one step with respect to that lock and those calls. Save runs after the
                        // lock is released.
                        lock ( CurrentLanguageSettings._Lock )
                        {
                            CurrentLanguageSettings.SuspendNotify();
                            CurrentLanguageSettings._LanguageSettings = dlg._Settings;
                            CurrentLanguageSettings._ReportLanguageSettings = dlg._SettingsForReports;
                            CurrentLanguageSettings.ResumeNotify();
                        }
                        SystemConfiguration.Instance().Save();
                    }
                }
            }
            catch ( Exception exc )
            {
                if ( DefaultExceptionHandler.Handle( exc ) )
                    throw;
            }
        }

        /// <summary>
        /// Placed the same way as the help button's menu: centred just below the button.
        /// </summary>
        void Event_pushButtonWizard_ButtonPressed( object sender, EventArgs e )
        {
            // Show the context menu below the Wizard pushbutton
            PushButton pb = (PushButton)sender;
            if ( pb.ContextMenuStrip != null )
                pb.ContextMenuStrip.Show( pb, new Point( pb.Size.Width / 2, pb.Size.Height ) );
        }

        /// <summary>
        /// Placed the same way again; nothing opens when the button has no ContextMenuStrip.
        /// </summary>
        void Event_pushButtonConfiguration_ButtonPressed( object sender, EventArgs e )
        {
            // Show the context menu below the Menu pushbutton
            PushButton pb = (PushButton)sender;
            if ( pb.ContextMenuStrip != null )
                pb.ContextMenuStrip.Show( pb, new Point( pb.Size.Width / 2, pb.Size.Height ) );
        }

        /// <summary>
        /// Scans every configured lane and sorts those with correlation forwarding enabled into
        /// masters (EnableCorrelationForwardingMaster set) and slaves (not set); lanes without
        /// forwarding are ignored. Both lists hold 0-based lane indices in ascending order. The
        /// result is {masters, slaves}, or null when both lists are empty. Example: with four
        /// lanes, lane 1 as slave and lane 3 as master, the result is {[3], [1]}.
        /// </summary>
        List<int>[] FindCorrelationMastersAndSlaves()
        {
            var numLanes = DiscoveryConfiguration.NumberOfLanes;

            var iMasters = new List<int>( 1 );
            var iSlaves = new List<int>( 1 );
            for ( int i = 0; i < numLanes; i++ )
            {
                var laneConfiguration = DiscoveryConfiguration.LaneConfiguration[i];
                {
                    if ( laneConfiguration.EnableCorrelationForwarding )
                    {
                        if ( laneConfiguration.EnableCorrelationForwardingMaster )
                        {
                            iMasters.Add( i );
                        }
                        else
                        {
                            iSlaves.Add( i );
                        }
                    }
                }
            }
            if ( iMasters.Count > 0 || iSlaves.Count > 0 )
                return new[] { iMasters, iSlaves };
            else
                return null; // no masters and no slaves found
        }
        /// <summary>
        /// Expects the two-list array from FindCorrelationMastersAndSlaves (index 0 masters, index
        /// 1 slaves) and indexes it directly, so a null argument throws. Returns one message
        /// covering every problem found, or null when the setup is consistent.
        /// </summary>
        RecursiveMsgList CheckCorrelationForwardingConsistency( List<int>[] correlationMastersAndSlaves )
        {
            var failureMsg = new RecursiveMsgList();

            var numLanes = DiscoveryConfiguration.NumberOfLanes;
            var iMasters = correlationMastersAndSlaves[0];
            var iSlaves = correlationMastersAndSlaves[1];

            // Unequal counts are reported with both lane lists, slaves first. Each lane shows a
            // 1-based number and its name, so index 2 appears as lane 3. This branch and the next
            // differ only in their heading.
            if ( iMasters.Count > iSlaves.Count )
            {
                failureMsg.Add( Str.Found_more_correlation_forwarding_masters_than_slaves_.Dflt.Msg() );
                failureMsg.Add( SpacingMsg.Spaces( 2 ) );
                failureMsg.Add( Str.Please_check_your_configuration_.Dflt.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                failureMsg.Add( Str.Slave_lanes_found_.Correlation.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                for ( int i = 0; i < iSlaves.Count; i++ )
                {
                    failureMsg.Add( Str.Lane_R0_R1_.Dflt.MsgF( iSlaves[i] + 1, (Name)DiscoveryConfiguration.LaneConfiguration[iSlaves[i]].Name ) );
                    failureMsg.Add( SpacingMsg.NewLine );
                }
                failureMsg.Add( SpacingMsg.NewLine );
                failureMsg.Add( Str.Master_lanes_found_.Correlation.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                for ( int i = 0; i < iMasters.Count; i++ )
                {
                    failureMsg.Add( Str.Lane_R0_R1_.Dflt.MsgF( iMasters[i] + 1, (Name)DiscoveryConfiguration.LaneConfiguration[iMasters[i]].Name ) );
                    failureMsg.Add( SpacingMsg.NewLine );
                }
            }
            else if ( iMasters.Count < iSlaves.Count )
            {
                failureMsg.Add( Str.Found_more_correlation_forwarding_slaves_than_masters_.Dflt.Msg() );
                failureMsg.Add( SpacingMsg.Spaces( 2 ) );
                failureMsg.Add( Str.Please_check_your_configuration_.Dflt.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                failureMsg.Add( Str.Slave_lanes_found_.Correlation.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                for ( int i = 0; i < iSlaves.Count; i++ )
                {
                    failureMsg.Add( Str.Lane_R0_R1_.Dflt.MsgF( iSlaves[i] + 1, (Name)DiscoveryConfiguration.LaneConfiguration[iSlaves[i]].Name ) );
                    failureMsg.Add( SpacingMsg.NewLine );
                }
                failureMsg.Add( SpacingMsg.NewLine );
                failureMsg.Add( Str.Master_lanes_found_.Correlation.Msg() );
                failureMsg.Add( SpacingMsg.NewLine );
                for ( int i = 0; i < iMasters.Count; i++ )
                {
                    failureMsg.Add( Str.Lane_R0_R1_.Dflt.MsgF( iMasters[i] + 1, (Name)DiscoveryConfiguration.LaneConfiguration[iMasters[i]].Name ) );
                    failureMsg.Add( SpacingMsg.NewLine );
                }
            }

            // With equal counts, masters and slaves are paired by position in their ascending
            // lists, and a pair is reported when the master's index is lower than the slave's.
            // Example: masters [0, 4] and slaves [1, 3] pair 0 with 1, which is reported since 0 <
            // 1, and 4 with 3, which passes. With no masters and no slaves, the loop doesn't run.
            if ( iMasters.Count == iSlaves.Count )
            {
                for ( int i = 0; i < iMasters.Count; i++ )
                {
                    if ( iMasters[i] < iSlaves[i] )
                    {
                        var ndxLaneSlave = iSlaves[i];
                        var ndxLaneMaster = iMasters[i];
                        Name nameSlave = (Name)DiscoveryConfiguration.LaneConfiguration[ndxLaneSlave].Name;
                        Name nameMaster = (Name)DiscoveryConfiguration.LaneConfiguration[ndxLaneMaster].Name;

                        // Each bad pair becomes a table: the capitalised heading and the rule as
                        // rows, a spacer row, then a nested two-row table that lists the master
                        // lane and the slave lane with their roles.
                        var table = new TableMsg();
                        table.AddRow( Str.Invalid_Ordering.Dflt.MsgF_Caps() );
                        table.AddRow( Str.The_correlation_forwarding_master_must_follow_the_slave_.Dflt.Msg() );
                        table.AddRowSpacer(1);

                        var tableOrdering = new TableMsg();
                        tableOrdering.Add( Str.Lane_R0_R1_.Dflt.MsgF( ndxLaneMaster, nameMaster ) );
                        tableOrdering.AddColumnSpacer(1);
                        tableOrdering.Add( Str.Master.Correlation.MsgF() );
                        tableOrdering.NextRow();
                        tableOrdering.Add( Str.Lane_R0_R1_.Dflt.MsgF( ndxLaneSlave, nameSlave ) );
                        // Skip fills the position where the first row has a column spacer, so both
                        // role labels are added as the third cell.
                        tableOrdering.Skip();
                        tableOrdering.Add( Str.Slave.Correlation.MsgF() );

                        tableOrdering.Complete();
                        table.Add( tableOrdering );
                        table.Complete();

                        failureMsg.Add( table );
                        failureMsg.Add( SpacingMsg.NewLine );
                        failureMsg.Add( SpacingMsg.NewLine );
                    }
                }
            }

            // An empty message is turned into null, which callers can test to mean that no problem
            // was found.
            if ( !failureMsg.IsEmpty )
                return failureMsg;
            else
                return null;
        }

        /// <summary>
        /// Sets only the slave lane's CorrelationForwardingMachinePartAlignment, from the
        /// part-tracker types of the two lanes; the master's configuration is read but never
        /// written.
        /// </summary>
        void SetCorrelationForwardingMachinePartAlignment( int ndxLaneMaster, int ndxLaneSlave )
        {
            var laneConfigMaster = DiscoveryConfiguration.LaneConfiguration[ndxLaneMaster];
            var laneConfigSlave = DiscoveryConfiguration.LaneConfiguration[ndxLaneSlave];

            // Each lane maps to 2 when its part tracker is HighSpeedInductive and to 8 otherwise.
            var machinePartAlignmentMaster = (laneConfigMaster.PartTrackerType == LaneConfiguration.PartTracker_t.HighSpeedInductive) ? 2 : 8;
            var machinePartAlignmentSlave = (laneConfigSlave.PartTrackerType == LaneConfiguration.PartTracker_t.HighSpeedInductive) ? 2 : 8;
            // Equal values give 0. A HighSpeedInductive slave with any other master gives 1. The
            // remaining case, a HighSpeedInductive master with a slave of another type, gives 2.
            // Example: master 2 and slave 8 reach the last branch and store 2.
            if ( machinePartAlignmentMaster == machinePartAlignmentSlave )
            {
                // they are the same, nothing to do here
                laneConfigSlave.CorrelationForwardingMachinePartAlignment = 0;
            }
            else if ( machinePartAlignmentSlave == 2 )
            {
                laneConfigSlave.CorrelationForwardingMachinePartAlignment = 1;
            }
            else
            {
                laneConfigSlave.CorrelationForwardingMachinePartAlignment = 2;
            }
        }
    
    } // class FormDiscoveryOverview

}
