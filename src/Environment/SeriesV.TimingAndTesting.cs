/*
 * Defines the series V environment options for thread timing, timeline and testing/debug switches,
 * plus the property grid group, as a tree of singleton groups and items. Each group and item class
 * keeps one static instance, built by its static initializer with the parent group's instance. Its
 * static constructor then registers it under the parent's type through Node.registerSubNode.
 * Callers read an option through static On/Off or Value properties, which pass through to the
 * singleton's EffectiveValue; a few options also accept writes through SetValue. The first read of
 * any such property runs the type's static initialization, so options register themselves lazily
 * rather than from one central list.
 */
using System;

namespace Environment
{
    using static global::Environment.Environment;
	/// <summary>Environment options used in the series V family.</summary>
	public partial class SeriesV : System
	{
		public partial class TimeLine : Group
		{
			public partial class Enable : BoolItem
			{
				/// <summary>
				/// ShortName passes through to Name, so this item's short and full names always
				/// match.
				/// </summary>
				internal override string ShortName { get { return Name; } }
				/// <summary>
				/// Reading On runs this type's static constructor on first use, so the instance
				/// exists and is registered before EffectiveValue is read.
				/// </summary>
				public static bool On			{ get { return TheInstance.EffectiveValue; } }
				public static bool Off			{ get { return !On; } }
				
				/// <summary>
				/// Assigned only in the static constructor below, not by a field initializer, so
				/// the instance is created right before its registration.
				/// </summary>
				private static readonly Enable s_theInstance;
				internal static Enable TheInstance { get { return s_theInstance; } }
				/// <summary>
				/// Public so the static constructor can pass the timeline group; everywhere else
				/// the shared instance from TheInstance is used.
				/// </summary>
				public Enable(TimeLine parent) : base(parent)
				{ }
				static Enable()
				{
					// The instance must be created before registerSubNode runs, because the
					// registration receives TheInstance; swapping these two lines would register
					// null.
					s_theInstance = new Enable(TimeLine.TheInstance);
					// The key is the owning group's type, typeof(TimeLine), not the item's own
					// type; every item in this file follows the same pattern.
					Node<ItemBase, System>.registerSubNode(typeof(TimeLine), TheInstance);
				}
			}
		}

		public partial class ThreadTiming : Group
		{
			/// <summary>
			/// Name passes through to ShortName, so the group's name and short name are both
			/// "ThreadTiming".
			/// </summary>
			internal override string Name 			{ get { return ShortName; } }
			internal override string ShortName		{ get { return "ThreadTiming"; } }
			/// <summary>
			/// s_description is declared above s_theInstance, and static field initializers run in
			/// text order, so Description is already set while the singleton is being constructed.
			/// </summary>
			internal override string Description	{ get { return s_description; } }
			
			/// <summary>Allows disabling the "Thread Timing" code instrumentation feature</summary>
			public partial class Disable : BoolItem
			{
				/// <summary>
				/// Name and ShortName are both "Disable"; renaming one without the other has no
				/// effect because Name reads ShortName.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName		{ get { return "Disable"; } }
				/// <summary>
				/// Defaults to false, so unless it is configured otherwise the thread timing
				/// feature stays active.
				/// </summary>
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description	{ get { return "Allows disabling the thread timing feature should problems arise where it interferes with normal operation of the system."; } }
				/// <summary>
				/// On is a negative switch: true means thread timing is turned off, so code that
				/// wants "feature active" tests Off.
				/// </summary>
				public static bool On			{ get { return TheInstance.EffectiveValue; } }
				public static bool Off			{ get { return !On; } }
				
				/// <summary>
				/// The field initializer runs before the static constructor body, so TheInstance is
				/// non-null when the item registers below.
				/// </summary>
				private static readonly Disable s_theInstance = new Disable(ThreadTiming.TheInstance);
				internal static Disable TheInstance { get { return s_theInstance; } }
				public Disable(ThreadTiming parent) : base(parent)
				{  }
				static Disable()
				{
					// Registers this item under the ThreadTiming group's type so the group can
					// find it among its sub-nodes.
					Node<ItemBase, System>.registerSubNode(typeof(ThreadTiming), TheInstance);
				}
			}
			
			public partial class WhileImplementing : BoolItem
			{
				/// <summary>
				/// Off by default; turning it on marks thread timing work in progress that stays
				/// hidden from end users.
				/// </summary>
				internal override string Name			{ get { return ShortName; } }
				internal override string ShortName		{ get { return "WhileImplementing"; } }
				internal override bool DefaultValue		{ get { return false; } }
				internal override string Description	{ get { return "Enable while working on this feature to prevent exposure of items under construction to the end user."; } }
				/// <summary>
				/// Read-only through the static API; no setter is offered, unlike some Testing
				/// items.
				/// </summary>
				public static bool On				{ get { return TheInstance.EffectiveValue; } }
				public static bool Off			{ get { return !On; } }
				
				private static readonly WhileImplementing s_theInstance = new WhileImplementing(ThreadTiming.TheInstance);
				internal static WhileImplementing TheInstance { get { return s_theInstance; } }
				public WhileImplementing(ThreadTiming parent) : base(parent)
				{ }
				static WhileImplementing()
				{
					// Same registration as Disable, under the ThreadTiming type key.
					Node<ItemBase, System>.registerSubNode(typeof(ThreadTiming), TheInstance);
				}
			}

			public partial class ShowUI : BoolItem
			{
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName		{ get { return "ShowUI"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				/// <summary>
				/// Defaults to false, so the thread timing UI stays hidden unless this item is
				/// enabled.
				/// </summary>
				internal override string Description	{ get { return "Allows access to the thread timing UI"; } }
				/// <summary>
				/// On gates access to the thread timing UI; Off is its negation.
				/// </summary>
				public static bool On			{ get { return TheInstance.EffectiveValue; } }
				public static bool Off			{ get { return !On; } }
				
				private static readonly ShowUI s_theInstance = new ShowUI(ThreadTiming.TheInstance);
				internal static ShowUI TheInstance { get { return s_theInstance; } }
				public ShowUI(ThreadTiming parent) : base(parent)
				{ }
				static ShowUI()
				{
					// Registered under ThreadTiming, like the group's other two items.
					Node<ItemBase, System>.registerSubNode(typeof(ThreadTiming), TheInstance);
				}
			}

			/// <summary>
			/// Must stay above s_theInstance so Description is set before the group instance is
			/// built.
			/// </summary>
			private static readonly string s_description = "Items applying to features relating to thread timing";
			/// <summary>
			/// The single ThreadTiming group, created with the SeriesV singleton as its parent.
			/// </summary>
			private static readonly ThreadTiming s_theInstance = new ThreadTiming(SeriesV.TheInstance); internal static ThreadTiming TheInstance { get { return s_theInstance; } }
			
			/// <summary>
			/// These instance field initializers run inside the group's constructor; reading each
			/// item's TheInstance there pulls in that item's type initialization while the group is
			/// being built.
			/// </summary>
			protected Disable 			DisableInstance 			= Disable.TheInstance;
			protected WhileImplementing WhileImplementingInstance 	= WhileImplementing.TheInstance;
			protected ShowUI 			ShowUIInstance 				= ShowUI.TheInstance;
			
			/// <summary>
			/// Private, so s_theInstance is the only ThreadTiming ever created.
			/// </summary>
			private ThreadTiming(SeriesV parent) : base(parent)
			{ }
			static ThreadTiming()
			{
				// Throws only when a parent is set and it is some object other than the SeriesV
				// singleton; a null parent or the same SeriesV instance passes.
				if (TheInstance.Parent != null && !object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
				{
					throw new global::System.InvalidOperationException("Parent is already set to a different instance");
				}
				// Registers this group under its parent's type, SeriesV, in the Group/Root node
				// tree.
				Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
				// Runs after registration, once every item field has been filled during
				// construction.
				TheInstance.setParentOnSubNodes();
			}
		}

		/// <summary>Environment options to be used while testing or to document test environments</summary>
		public partial class Testing : Group
		{
			/// <summary>
			/// Name passes through to ShortName, so the group is named "Testing".
			/// </summary>
			internal override string Name 			{ get { return ShortName; } }
			internal override string ShortName		{ get { return "Testing"; } }
			internal override string Description	{ get { return s_description; } }
			
			/// <summary>Indicate that the application verifier is being used</summary>
			public partial class UsingApplicationVerifier : BoolItem
			{
				/// <summary>
				/// The name string is shared by Name and ShortName through this pass-through.
				/// </summary>
				internal override string Name 	{ get { return ShortName; } }
				internal override string ShortName { get { return "UsingApplicationVerifier"; } }
				/// <summary>
				/// Off by default; it is meant to be turned on only while the application verifier
				/// tool is attached.
				/// </summary>
				internal override bool DefaultValue { get { return false; } }
				/// <summary>
				/// Per the description, enabling it keeps code paths that would trip the verifier
				/// from running.
				/// </summary>
				internal override string Description { get { return "Enable this to indicate you are using the Application Verifier  (Microsoft Debugging Tools for Windows). This will prevent certain parts of the code from being run that would trip the Application Verifier."; } }
				public static bool Off			{ get { return !On; } }
				/// <summary>
				/// Unlike read-only items, On can be written at run time; the setter passes the
				/// value to SetValue on the singleton.
				/// </summary>
				public static bool On			{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }
				
				private static readonly UsingApplicationVerifier s_theInstance = new UsingApplicationVerifier(Testing.TheInstance);
				internal static UsingApplicationVerifier TheInstance { get { return s_theInstance; } }
				public UsingApplicationVerifier(Testing parent) : base(parent)
				{ }
				static UsingApplicationVerifier()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			/// <summary>Overrides the check whether the part tracker is fully simulated</summary>
			public partial class PretendNotFullySimulated : BoolItem
			{
				/// <summary>
				/// Per the description, this overrides the IsFullySimulated check, which looks at a
				/// zero part tracker IP address or at all enabled sensors being simulated.
				/// </summary>
				internal override string Description 	{ get { return "Overrides the check for IsFullySimulated - part tracker IP address zero or all enabled sensors in simulated mode."; } }
				internal override bool DefaultValue 	{ get { return false; } }
				/// <summary>
				/// Name and ShortName are separate literals here rather than one passing through to
				/// the other, so a rename must change both.
				/// </summary>
				internal override string Name 			{ get { return "PretendNotFullySimulated"; } }
				internal override string ShortName		{ get { return "PretendNotFullySimulated"; } }
				public static bool Off					{ get { return !On; } }
				/// <summary>
				/// Writable at run time through SetValue, so tests can switch it without
				/// restarting.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }
				
				private static readonly PretendNotFullySimulated s_theInstance = new PretendNotFullySimulated(Testing.TheInstance); internal static PretendNotFullySimulated TheInstance { get { return s_theInstance; } }
				public PretendNotFullySimulated(Testing parent) : base(parent)
				{ }
				static PretendNotFullySimulated()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			/// <summary>Divides the interval of the Part Interval Trigger for testing</summary>
			public partial class AutoLearnScalePartInterval : IntItem
			{
				/// <summary>
				/// The divisor applies only when the value is non-zero; per the description, 4
				/// would turn a 20 second interval into 5 seconds.
				/// </summary>
				internal override string Description	{ get { return "When set to non-zero, divides the Part Interval Trigger's interval by this number."; } }
				/// <summary>
				/// Default 0 leaves the interval unscaled.
				/// </summary>
				internal override int DefaultValue 		{ get { return 0; } }
				internal override string Name 			{ get { return "AutoLearnScalePartInterval"; } }
				/// <summary>
				/// Both names are literals and must be kept equal by hand.
				/// </summary>
				internal override string ShortName		{ get { return "AutoLearnScalePartInterval"; } }
				
				/// <summary>
				/// Int counterpart of On/Off: reads EffectiveValue and writes through SetValue.
				/// </summary>
				public static int Value					{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }
				
				private static readonly AutoLearnScalePartInterval s_theInstance = new AutoLearnScalePartInterval(Testing.TheInstance); internal static AutoLearnScalePartInterval TheInstance { get { return s_theInstance; } }
				public AutoLearnScalePartInterval(Testing parent) : base(parent)
				{ }
				static AutoLearnScalePartInterval()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			/// <summary>Allow manipulation of the UI such that some UI elements hang</summary>
			public partial class AllowForceUIHang : BoolItem
			{
				/// <summary>
				/// Per the description, the menu item it adds makes the display timer take a long
				/// time to return rather than stopping the UI thread outright.
				/// </summary>
				internal override string Description	{ get { return "Inserts a menu item to force the UI to hang (actually, the display timer to not return for a long time)."; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Name 			{ get { return "AllowForceUIHang"; } }
				internal override string ShortName 		{ get { return "AllowForceUIHang"; } }
				
				/// <summary>
				/// Read-only; the menu item exists only while this is on.
				/// </summary>
				public static bool On 					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off 					{ get { return !On; } }
				
				private static readonly AllowForceUIHang s_theInstance = new AllowForceUIHang(Testing.TheInstance); internal static AllowForceUIHang TheInstance { get { return s_theInstance; } }
				public AllowForceUIHang(Testing parent) : base(parent)
				{ }
				static AllowForceUIHang()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			/// <summary>Allows simulation access to the diverter user interface</summary>
			public partial class SimulateDiverterUI : BoolItem
			{
				/// <summary>
				/// Off by default; when on, the diverter UI opens under simulation.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "SimulateDiverterUI"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "Allow simulation access to the diverter user interface."; } }
				/// <summary>
				/// Read-only switch; Off is simply the negation.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return ! On; } }
				
				private static readonly SimulateDiverterUI s_theInstance = new SimulateDiverterUI(Testing.TheInstance); internal static SimulateDiverterUI TheInstance { get { return s_theInstance; } }
				public SimulateDiverterUI(Testing parent) : base(parent)
				{ }
				static SimulateDiverterUI()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			/// <summary>Allows additional diagnostics for the time stamp display</summary>
			public partial class TestTimeStampDisplay : BoolItem
			{
				/// <summary>
				/// Off by default; enables extra time stamp diagnostics such as marking where
				/// UnixTime and HighPerformanceCounter stamps differ.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "TestTimeStampDisplay"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "Allows access to additional diagnostics for time stamp display - such as marking the differences if any between UnixTime and HighPerformanceCounter  time stamp generation."; } }
				/// <summary>
				/// Callers gate the extra diagnostics on On.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return ! On; } }
				
				private static readonly TestTimeStampDisplay s_theInstance = new TestTimeStampDisplay(Testing.TheInstance); internal static TestTimeStampDisplay TheInstance { get { return s_theInstance; } }
				public TestTimeStampDisplay(Testing parent) : base(parent)
				{ }
				static TestTimeStampDisplay()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			/// <summary>Allows using the external (dynamic) simulator</summary>
			public partial class AllowDynamicSimulator : BoolItem
			{
				/// <summary>
				/// Off by default; per the description, enabling it also sets up resources for
				/// talking to the external simulator.
				/// </summary>
				internal override string Name			{ get { return ShortName; } }
				internal override string ShortName		{ get { return "AllowDynamicSimulator"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description	{ get { return "Allows using the external (dynamic) simulator. Enabling this will initialize resources to interact with the external simulator."; } }
				public static bool Off					{ get { return !On; } }
				/// <summary>
				/// Settable at run time, so the simulator can be switched on after startup through
				/// SetValue.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }
				
				private static readonly AllowDynamicSimulator s_theInstance = new AllowDynamicSimulator(Testing.TheInstance); internal static AllowDynamicSimulator TheInstance { get { return s_theInstance; } }
				public AllowDynamicSimulator(Testing parent) : base(parent)
				{ }
				static AllowDynamicSimulator()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			/// <summary>Used for forcing on the presence of a touch screen for testing when a touch screen is not installed</summary>
			public partial class PretendTouchScreenPresent : BoolItem
			{
				/// <summary>
				/// Off by default; when on, touch-screen-only GUI elements show even with no touch
				/// screen fitted.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "PretendTouchScreenPresent"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "If you don't have a touch screen allows enabling GUI elements that require a touch screen to be present, such as the Touch Screen Cleaning tool."; } }
				/// <summary>
				/// Read-only switch.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return ! On; } }
				
				private static readonly PretendTouchScreenPresent s_theInstance = new PretendTouchScreenPresent(Testing.TheInstance); internal static PretendTouchScreenPresent TheInstance { get { return s_theInstance; } }
				public PretendTouchScreenPresent(Testing parent) : base(parent)
				{ }
				static PretendTouchScreenPresent()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			public partial class AutoLearnMinutesInSeconds : BoolItem
			{
				/// <summary>
				/// Off by default; when on, auto-learn minute values are read as seconds, so a 5
				/// minute No Parts Seen trigger fires after 5 seconds.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "AutoLearnMinutesInSeconds"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "Interpret a time of minutes in Auto-Learn (such as the No Parts Seen trigger) in seconds, allowing to test this feature without having to wait for a long time."; } }
				/// <summary>
				/// Read-only switch consulted where auto-learn converts minutes.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return ! On; } }
				
				private static readonly AutoLearnMinutesInSeconds s_theInstance = new AutoLearnMinutesInSeconds(Testing.TheInstance); internal static AutoLearnMinutesInSeconds TheInstance { get { return s_theInstance; } }
				public AutoLearnMinutesInSeconds(Testing parent) : base(parent)
				{ }
				static AutoLearnMinutesInSeconds()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			public partial class AllowAddSimulatedDevices : BoolItem
			{
				/// <summary>
				/// Off by default; when on, the simulated-device entry always shows in discovery.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "AllowAddSimulatedDevices"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "Always show 'Add Simulated Devices for Testing' in Discovery. (This setting is not needed on Intellitrainer or if ForcePartSimulation is enabled.)"; } }
				public static bool Off					{ get { return ! On; } }
				/// <summary>
				/// Writable through SetValue, so tests can turn the discovery entry on at run time.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }
				
				private static readonly AllowAddSimulatedDevices s_theInstance = new AllowAddSimulatedDevices(Testing.TheInstance); internal static AllowAddSimulatedDevices TheInstance { get { return s_theInstance; } }
				public AllowAddSimulatedDevices(Testing parent) : base(parent)
				{ }
				static AllowAddSimulatedDevices()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			public partial class SimulateExtendedIOBoard : BoolItem
			{
				/// <summary>
				/// Off by default; on hardware-less systems it makes UI elements that need an
				/// extended I/O board visible.
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "SimulateExtendedIOBoard"; } }
				internal override bool DefaultValue 	{ get { return false; } }
				internal override string Description 	{ get { return "On systems without hardware simulate the presence of an extended i/o board, allowing certain UI elements to show that only show when a board is present."; } }
				/// <summary>
				/// Read-only switch.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return ! On; } }
				
				private static readonly SimulateExtendedIOBoard s_theInstance = new SimulateExtendedIOBoard(Testing.TheInstance); internal static SimulateExtendedIOBoard TheInstance { get { return s_theInstance; } }
				public SimulateExtendedIOBoard(Testing parent) : base(parent)
				{ }
				static SimulateExtendedIOBoard()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}

			/// <summary>Pretends the system has a part tracker and what revision it thinks it has</summary>
			public partial class PretendPartTrackerRev : IntItem
			{
				/// <summary>
				/// Name passes through to ShortName, giving "PretendPartTrackerRev".
				/// </summary>
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "PretendPartTrackerRev"; } }
				/// <summary>
				/// 0 is the default; per the description, a non-zero value is taken as the part
				/// tracker revision when testing without hardware.
				/// </summary>
				internal override int DefaultValue 		{ get { return 0; } }
				internal override string Description 	{ get { return "Specifies a number that the system will assume is the part tracker revision (to be used when testing without hardware)."; } }
				/// <summary>
				/// Read-only Value; this item has no setter, unlike PretendPartTrackerReset.
				/// </summary>
				public static int Value					{ get { return TheInstance.EffectiveValue; } }
				
				private static readonly PretendPartTrackerRev s_theInstance = new PretendPartTrackerRev(Testing.TheInstance);internal static PretendPartTrackerRev TheInstance { get { return s_theInstance; } }
				public PretendPartTrackerRev(Testing parent) : base(parent)
				{ }
				static PretendPartTrackerRev()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			/// <summary>Simulates the outcome of the part tracker reset check when no part tracker is present</summary>
			public partial class PretendPartTrackerReset : IntItem
			{
				internal override string Name 			{ get { return ShortName; } }
				internal override string ShortName 		{ get { return "PretendPartTrackerReset"; } }
				/// <summary>
				/// Default 0 leaves the simulated check disabled.
				/// </summary>
				internal override int DefaultValue 		{ get { return 0; } }
				/// <summary>
				/// The description sets the codes: 0 disabled, 1 the virtual tracker was reset, 2
				/// it was not.
				/// </summary>
				internal override string Description 	{ get { return "Used for testing the check for a part tracker reset when no actual part tracker is present: 0 = disabled, 1 = virtual part tracker was reset, 2 = virtual part tracker was not reset."; } }
				/// <summary>
				/// Writable, so a test can set 1 or 2 before running the reset check and 0
				/// afterwards.
				/// </summary>
				public static int Value					{ get { return TheInstance.EffectiveValue; } set { TheInstance.SetValue(value); } }

				private static readonly PretendPartTrackerReset s_theInstance = new PretendPartTrackerReset(Testing.TheInstance); internal static PretendPartTrackerReset TheInstance { get { return s_theInstance; } }
				public PretendPartTrackerReset(Testing parent) : base(parent)
				{ }
				static PretendPartTrackerReset()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			public partial class SimulateRemotePartProgramSwitching : BoolItem
			{
				/// <summary>
				/// Off by default; when on, the remote part program switching UI shows for testing.
				/// </summary>
				internal override string Description 	{ get { return "Allows access to remote part program switching user interface elements for testing purposes."; } }
				internal override bool DefaultValue 	{ get { return false; } }
				/// <summary>
				/// Name and ShortName are separate literals and must be renamed together.
				/// </summary>
				internal override string Name 			{ get { return "SimulateRemotePartProgramSwitching"; } }
				internal override string ShortName		{ get { return "SimulateRemotePartProgramSwitching"; } }
				
				/// <summary>
				/// Read-only switch.
				/// </summary>
				public static bool On					{ get { return TheInstance.EffectiveValue; } }
				public static bool Off					{ get { return !On; } }
				
				private static readonly SimulateRemotePartProgramSwitching s_theInstance = new SimulateRemotePartProgramSwitching(Testing.TheInstance); internal static SimulateRemotePartProgramSwitching TheInstance { get { return s_theInstance; } }
				public SimulateRemotePartProgramSwitching(Testing parent) : base(parent)
				{ }
				static SimulateRemotePartProgramSwitching()
				{
					Node<ItemBase, System>.registerSubNode(typeof(Testing), TheInstance);
				}
			}
			
			/// <summary>
			/// Declared ahead of s_theInstance so Description is set before the Testing group is
			/// built.
			/// </summary>
			private static readonly string s_description = "Items for testing / documenting features";
			/// <summary>
			/// The single Testing group, parented to the SeriesV singleton.
			/// </summary>
			private static readonly Testing s_theInstance = new Testing(SeriesV.TheInstance); internal static Testing TheInstance { get { return s_theInstance; } }

			/// <summary>
			/// Each field holds an item's singleton; filling them during group construction runs
			/// every item's type initializer and so registers it.
			/// </summary>
			protected UsingApplicationVerifier 				UsingApplicationVerifierInstance 				= UsingApplicationVerifier.TheInstance;
			protected PretendNotFullySimulated 				PretendNotFullySimulatedInstance 				= PretendNotFullySimulated.TheInstance;
			protected AutoLearnScalePartInterval				AutoLearnScalePartIntervalInstance 				= AutoLearnScalePartInterval.TheInstance;
			protected AllowForceUIHang 						AllowForceUIHangInstance 						= AllowForceUIHang.TheInstance;
			protected SimulateDiverterUI 					SimulateDiverterUIInstance 						= SimulateDiverterUI.TheInstance;
			protected TestTimeStampDisplay 					TestTimeStampDisplayInstance 					= TestTimeStampDisplay.TheInstance;
			protected AllowDynamicSimulator 				AllowDynamicSimulatorInstance 					= AllowDynamicSimulator.TheInstance;
			protected PretendTouchScreenPresent				PretendTouchScreenPresentInstance				= PretendTouchScreenPresent.TheInstance;
			protected AutoLearnMinutesInSeconds				AutoLearnMinutesInSecondsInstance				= AutoLearnMinutesInSeconds.TheInstance;
			protected AllowAddSimulatedDevices				AllowAddSimulatedDevicesInstance				= AllowAddSimulatedDevices.TheInstance;
			protected SimulateExtendedIOBoard				SimulateExtendedIOBoardInstance					= SimulateExtendedIOBoard.TheInstance;
			protected PretendPartTrackerRev					PretendPartTrackerRevInstance					= PretendPartTrackerRev.TheInstance;
			protected PretendPartTrackerReset				PretendPartTrackerResetInstance					= PretendPartTrackerReset.TheInstance;
			protected SimulateRemotePartProgramSwitching	SimulateRemotePartProgramSwitchingInstance		= SimulateRemotePartProgramSwitching.TheInstance;
			
			/// <summary>
			/// Private, so only the static field above creates a Testing group.
			/// </summary>
			private Testing(SeriesV parent) : base(parent)
			{ }
			static Testing()
			{
				if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
				{
					throw new global::System.InvalidOperationException("Parent is already set to a different instance");
				}
				// Registers the Testing group under SeriesV, then sets parents on its sub-nodes,
				// in that order.
				Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
				TheInstance.setParentOnSubNodes();
			}
		}

		/// <summary>Environment options applying to the smart property grid / inspection editor.</summary>
		public partial class PropertyGrid : Group
		{
			/// <summary>
			/// Name passes through to ShortName, so the group is "PropertyGrid".
			/// </summary>
			internal override string Name 			{ get { return ShortName; } }
			internal override string ShortName 		{ get { return "PropertyGrid"; } }
			internal override string Description 	{ get { return s_description; } }
			
			/// <summary>Controls whether undo contexts are displayed when performing Undo, Redo or an undoable action.</summary>
			public partial class UndoContextTracing : BoolItem
			{
				/// <summary>
				/// Off by default; when on, the undo contexts involved are displayed during Undo,
				/// Redo and undoable actions.
				/// </summary>
				internal override string Description { get { return "Display undo contexts when performing Undo or Redo or and undoable action."; } }
				internal override bool DefaultValue { get { return false; } }
				internal override string Name 		{ get { return "UndoContextTracing"; } }
				internal override string ShortName 	{ get { return "UndoContextTracing"; } }
				/// <summary>
				/// Read-only switch.
				/// </summary>
				public static bool On			{ get { return TheInstance.EffectiveValue; } }
				public static bool Off			{ get { return !On; } }
				
				private static readonly UndoContextTracing s_theInstance = new UndoContextTracing(PropertyGrid.TheInstance); internal static UndoContextTracing TheInstance { get { return s_theInstance; } }
				public UndoContextTracing(PropertyGrid parent) : base(parent)
				{ }
				static UndoContextTracing()
				{
					// Registered under the PropertyGrid type key.
					Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
				}
			}
			
			public partial class TemplateEditEnumItems : BoolItem
			{
				private static readonly TemplateEditEnumItems s_theInstance;
				/// <summary>
				/// Off by default; when on, enum item display names and descriptions become
				/// editable in the template editor.
				/// </summary>
				internal override string Description { get { return "Display enum item display names and description to edit in the template editor"; } }
				internal override bool DefaultValue { get { return false; } }
				internal override string Name 		{ get { return "TemplateEditEnumItems"; } }
				internal override string ShortName 	{ get { return "TemplateEditEnumItems"; } }
			}
			
			/// <summary>
			/// Placed before s_theInstance so Description is ready during construction.
			/// </summary>
			private static readonly string s_description = "Items applying to the smart property grid / inspection editor";
			/// <summary>
			/// The single PropertyGrid group, parented to the SeriesV singleton.
			/// </summary>
			private static readonly PropertyGrid s_theInstance = new PropertyGrid(SeriesV.TheInstance); internal static PropertyGrid TheInstance { get { return s_theInstance; } }

			/// <summary>
			/// Constructing the group reads each listed item's TheInstance, which runs those items'
			/// type initializers.
			/// </summary>
			protected UndoContextTracing 			UndoContextTracingInstance				= UndoContextTracing.TheInstance;
			protected TemplateEditEnumItems			TemplateEditEnumItemsInstance			= TemplateEditEnumItems.TheInstance;
			protected ShowDebugInfoInCommentsArea 	ShowDebugInfoInCommentsAreaInstance 	= ShowDebugInfoInCommentsArea.TheInstance;
			protected ProfilingTracing_Editing 		ProfilingTracing_EditingInstance 		= ProfilingTracing_Editing.TheInstance;
			protected DontShiftSlaveGridOrigin 		DontShiftSlaveGridOriginInstance 		= DontShiftSlaveGridOrigin.TheInstance;
			protected ShowMasterGrid 				ShowMasterGridInstance 					= ShowMasterGrid.TheInstance;
			protected Tracing 						TracingInstance 						= Tracing.TheInstance;
			protected ShowDemoIcons_Value 			ShowDemoIcons_ValueInstance 			= ShowDemoIcons_Value.TheInstance;
			protected UseAlternatingGridColors 		UseAlternatingGridColorsInstance 		= UseAlternatingGridColors.TheInstance;
			protected Profiling_Editing 			Profiling_EditingInstance 				= Profiling_Editing.TheInstance;
			protected MaxButtons 					MaxButtonsInstance 						= MaxButtons.TheInstance;
			protected TestUndo 						TestUndoInstance 						= TestUndo.TheInstance;
			protected ShowDemoIcons_Description 	ShowDemoIcons_DescriptionInstance 		= ShowDemoIcons_Description.TheInstance;
			
			/// <summary>
			/// Private constructor; s_theInstance is the only instance.
			/// </summary>
			private PropertyGrid(SeriesV parent) : base(parent)
			{ }
			static PropertyGrid()
			{
				if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
				{
					throw new global::System.InvalidOperationException("Parent is already set to a different instance");
				}
				// Registers the group under SeriesV, then sets parents on its sub-nodes, in the
				// same order as the other two groups.
				Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
				TheInstance.setParentOnSubNodes();
			}
		}
	}
}
