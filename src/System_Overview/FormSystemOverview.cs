using System.Windows.Forms;
using System.Security ;
using System.Security.Permissions ;

using LidorSystems.IntegralUI;
using Lane_GUI ;
using LaneConfigurationLib;
using PopupDialogLib;
using Misc;
using Misc.Intellispec ;
using GUIElementsLib ;
using WelsaRia ;
using UserManagementLib ;

namespace System_Overview
{	
	public partial class FormSystemOverview : System.Windows.Forms.Form, IBackground, ISharedCaller, UserManagementLib.IBiometricClient, ILoginClient
	{
		/// <summary>
		/// Does no bounds or null check; callers that cannot be sure the lane exists should go
		/// through CanAccessLane first.
		/// </summary>
		internal LaneRemote GetLaneRemote( int index ) 
		{
			
			return m_LaneRemoteObject[index];
		}

		private bool _ForeignLaneDialogOpen
		{
			get 
			{ 
				return m_foreignLaneDialogOpen ;
			}
			// Only a real change of state is stored and traced, so setting the same value twice
			// writes no log line.
			set 
			{
				if ( value != this._ForeignLaneDialogOpen )
				{
					m_foreignLaneDialogOpen  = value ;

					TraceLine( TracingFlags.SYSTEM_SHARED_LANE , "Foreign Lane Dialog is now " + (this._ForeignLaneDialogOpen ? "OPEN":"NOT open") ) ;
				}

			}
		}

		internal bool IsLaneBusy( int ndx )
		{
			// A lane counts as busy while at least one remote update has begun and not yet ended.
			bool busy = ( m_ctrBeginRemoteUpdate[ndx] > 0 ) ;

			// Whenever the GUI needs to check on a lane's busy status, it gets set here:
			// The objective: We only look at this when we're updating the lane status display, which is done
			// every MonitorControl tick.  Since we set it here during a MonitorControl tick, GUI responsiveness might in fact suffer
			// a little bit, but oh well.
			m_updateHitWhileBusy[ndx] |= busy ;
			return busy ;
		}

		internal bool CanAccessLane( int ndxLane )
		{
			// Range and null checks come before the indexing so that a bad index or an
			// uninitialised array yields false instead of throwing.
			if ( ( ndxLane >= 0 ) && 
				( ndxLane < this.m_NumberOfLanes ) && 
				( this.m_LaneIsRunning != null ) && 
				( this.m_LaneRemoteObject != null ) && 
				( ndxLane < this.m_LaneIsRunning.Length ) && 
				( ndxLane < this.m_LaneRemoteObject.Length ) && 
				( this.m_LaneIsRunning[ndxLane] ) && 
				( this.m_LaneRemoteObject[ndxLane] != null ) )
			{
				return true ;
			}
			
			return false ;
		}

		private GoOnlineVetoReason CanGoOnline( int ndxLane )
		{
			if ( this.CanAccessLane( ndxLane ) )
			{
				return m_LaneRemoteObject[ndxLane].CanGoOnline() ;
			}
			// An unreachable lane is reported as a communications failure rather than asking its
			// remote object.
			return GoOnlineVetoReason.CommunicationsFailure ;
		}
	}
}
