/*
 * Lists the states of a background operation, from running, paused and cancel-requested to
 * cancelled, error or successful completion and removal; six members carry a display-name
 * attribute.
 */
namespace BackgroundProgressHandling
//=================================
{
	public enum BackgroundProgressState
	//==================================
	{
		/// <summary>
		/// Being first, this member is the enum's default value (0), and like eBPSInstanceRemoved
		/// it has no display-name attribute.
		/// </summary>
		eBPSUndefined       ,   //_U_
		[Misc.Attributes.EnumItemDisplayName(3972,1,"@Running")]    //__Running_
		eBPSRunning         ,   //_R_
		[Misc.Attributes.EnumItemDisplayName(3974,1,"@Paused")]  //__Paused
		eBPSPaused          ,   //_P_
		/// <summary>
		/// This is the state between a cancel request and the actual stop.
		/// </summary>
		[Misc.Attributes.EnumItemDisplayName(1602,0,"@Cancelling...")]   //___Cancelling...
		eBPSCancelRequested ,   //_CR_
		[Misc.Attributes.EnumItemDisplayName(1603,0,"@Cancelled")]   //____Cancelled
		eBPSStoppedCancelled,   //_CS_
		[Misc.Attributes.EnumItemDisplayName(1161,0,"@Error")]    //_Error
		eBPSStoppedError    ,   //_ES_
		[Misc.Attributes.EnumItemDisplayName(1711,0,"@Finished")]   //__Finished
		eBPSCompleted       ,   //_DS_   - completed succesfully
		eBPSInstanceRemoved     //----
	}
}
