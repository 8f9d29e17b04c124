namespace Environment
{
	using static global::Environment.Environment;
	
	/// <summary>
	/// The configuration checking tool itself has a configuration of settings.
	/// These settings are interesting to become tagged
	/// </summary>
	public partial class SeriesV: Environment.System
	{
		#region Diagnostics
		/// <summary>
		/// Items specific to diagnostic modes, for example diagnosing problems in the field with downloaded code.
		/// <para>These items are rather volatile</para>
		/// <para>These items are generally not to be used for feature control</para>
		/// <para>Hardcoded safe values (not in configuration file) and generally to be defaulted when implemented.</para>
		/// </summary>
		public partial class Diagnostics:Environment.Group
		{
			#region ShowThumbnailTimeStampsWithPartID
			
			/// <summary>
			/// Displays a time stamp on the thumbnails of snapshot and deluxe samples
			/// </summary>
			public partial class ShowThumbnailTimeStampsWithPartID:Environment.BoolItem
			{
				/// <summary>
				/// Public so that the static constructor below can pass the group instance. Every
				/// setting is still meant to be reached through the static On/Off members rather
				/// than a new instance.
				/// </summary>
				public ShowThumbnailTimeStampsWithPartID(Diagnostics parent):base(parent){}
				
				/// <summary>
				/// Runs once per AppDomain, on the first touch of On, Off or TheInstance. It builds
				/// the single instance and registers it under the Diagnostics type key.
				/// </summary>
				static ShowThumbnailTimeStampsWithPartID()
				{
					// the instance has to be declared explicitly because arguments are required for the constructor, ...TheInstance cannot be used
					s_theInstance = new ShowThumbnailTimeStampsWithPartID(Diagnostics.TheInstance);
					// Registration is keyed by the group's type, not its instance, so it works
					// even if the group's instance is still being built.
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				
				#region non-static access properties
				/// <summary>
				/// Off is always the negation of On, so both follow the same effective value.
				/// </summary>
				public static bool Off{get{return !On;}}
				/// <summary>
				/// Use me throughout your code as a flag
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				
				#region non-static access to self reference
				/// <summary>
				/// Shared by On, Off and the group; the field behind it is assigned only in the
				/// static constructor.
				/// </summary>
				internal static ShowThumbnailTimeStampsWithPartID TheInstance{get{return s_theInstance;}}
				#endregion				
			}
			#endregion
			#region DisallowTransparencyKey
			/// <summary>
			/// Items with a transparency key set to any other value than Color.Empty cause a Fatal 
			/// error to be thrown during startup.<para>This feature was designed to help find problems related 
			/// to transparency keys.</para>
			/// </summary>
			public class DisallowTransparencyKey:Environment.BoolItem
			{
				#region non-static access properties
				/// <summary>
				/// Description, Name and ShortName are the only text this item exposes;
				/// DescriptionText is a compile-time constant.
				/// </summary>
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"All transparency keys must be set to Color.Empty. Used for diagnosing problems related to transparency.";
				/// <summary>
				/// Used when no other value applies; false means transparency keys are not checked.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				/// <summary>
				/// Matches the class name as a literal, so renaming the class does not change this
				/// name.
				/// </summary>
				internal override string Name {get{return "DisallowTransparencyKey";}}
				/// <summary>
				/// ShortName and Name are the same string for every item in this file.
				/// </summary>
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>All transparency keys must be set to Color.Empty. Used for diagnosing problems related to transparency.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				/// <summary>
				/// Read-only pair: unlike items with a setter on On, this value cannot be changed
				/// from code through this class.
				/// </summary>
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static DisallowTransparencyKey TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public DisallowTransparencyKey(Diagnostics parent):base(parent){}
				static DisallowTransparencyKey()
				{
					s_theInstance = new DisallowTransparencyKey(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				/// <summary>
				/// Assigned once in the static constructor and never replaced, so every caller sees
				/// the same instance.
				/// </summary>
				private static readonly DisallowTransparencyKey s_theInstance;
				#endregion 
			}
			#endregion
			#region PDNStormRecording
			/// <summary>
			/// Sets the mode for PDN Storm recording: dump when a fault was found, dump always, or recording disabled.
			/// </summary>
			public class PDNStormRecording:Environment.IntItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// The text lists the three modes as 0, 1 and 2; 0 is also the default.
				/// </summary>
				private const string DescriptionText= @"Set the mode for PDN Storm recording: 0 = dump when a fault was found, 1 = dump always, 2 = recording disabled.";
				/// <summary>
				/// 0 selects dumping only when a fault was found.
				/// </summary>
				internal override int DefaultValue{get{return 0;}}
				internal override string Name {get{return "PDNStormRecording";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>0 = dump when a fault was found, 1 = always dump, 2 = dump disabled</para>
				/// </summary>
				public static int Value{get{return TheInstance.EffectiveValue;}}
				#endregion				

				#region non-static access to self reference
				internal static PDNStormRecording TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public PDNStormRecording(Diagnostics parent):base(parent){}
				static PDNStormRecording()
				{
					s_theInstance = new PDNStormRecording(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly PDNStormRecording s_theInstance;
				#endregion 
			}
			#endregion
			#region DelayAfterStartLaneProcess
			/// <summary>
			/// A delay to be applied after starting a lane process. This makes it easier to determine effects
			/// of problems in coreco keypad init code. In such a problem it is connected to coreco keypads, but not in all situations. Adding a delay after starting the lane process enables to verify that it is a timing issue; and if it can not be avoided by this item to determine any additional problems.
			/// </summary>
			public class DelayAfterStartLaneProcess:Environment.IntItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// The description names no unit for the delay.
				/// </summary>
				private const string DescriptionText= @"A delay added after starting a lane process to diagnose a problem with Coreco initialization";
				/// <summary>
				/// 0 means no delay, so the default leaves lane start timing unchanged.
				/// </summary>
				internal override int DefaultValue{get{return 0;}}
				internal override string Name {get{return "DelayAfterStartLaneProcess";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>The delay added after starting a lane process (0 = no delay)</para>
				/// </summary>
				public static int Value{get{return TheInstance.EffectiveValue;}}
				#endregion				

				#region non-static access to self reference
				internal static DelayAfterStartLaneProcess TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public DelayAfterStartLaneProcess(Diagnostics parent):base(parent){}
				static DelayAfterStartLaneProcess()
				{
					s_theInstance = new DelayAfterStartLaneProcess(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly DelayAfterStartLaneProcess s_theInstance;
				#endregion 
			}
			#endregion
			#region ShowTracingFlagsDialog
			/// <summary>
			/// Makes the Auxiliary Trace flags dialog visible in the configuration wrench.
			/// </summary>
			public class ShowTracingFlagsDialog:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Although the text says "Disable", a true value is what makes the dialog
				/// available, per the On member below.
				/// </summary>
				private const string DescriptionText= @"Disable a dialog to set the tracing flags, allowing to enable/disable items to be traced.";
				/// <summary>
				/// Hidden by default; the dialog appears only when this is turned on.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ShowTracingFlagsDialog";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enables (when <c>True</c>) a dialog that allows to enable tracing of frequently occurring events, that thus clutter up the trace log normally.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static ShowTracingFlagsDialog TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public ShowTracingFlagsDialog(Diagnostics parent):base(parent){}
				static ShowTracingFlagsDialog()
				{
					s_theInstance = new ShowTracingFlagsDialog(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly ShowTracingFlagsDialog s_theInstance;
				#endregion 
			}
			#endregion
			#region RTTraceImageTiming
			/// <summary>
			/// Enable to see the timing output for displaying images on the RT (such a oriented images)
			/// </summary>
			public class RTTraceImageTiming:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Turning this on only adds timing output; the default false keeps it silent.
				/// </summary>
				private const string DescriptionText= @"Enable to see the timing output for displaying images on the RT (such as displaying oriented images)";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "RTTraceImageTiming";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enables (when <c>True</c>) timing statements to see how much time it takes to build on oriented images that are displayed on the RT window</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static RTTraceImageTiming TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public RTTraceImageTiming(Diagnostics parent):base(parent){}
				static RTTraceImageTiming()
				{
					s_theInstance = new RTTraceImageTiming(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly RTTraceImageTiming s_theInstance;
				#endregion 
			}
			#endregion
			#region OnPrintScreenDumpPartRateExtractState
			/// <summary>
			/// Allows to diagnose problems with the part rate extraction in the field. When enabled, pressing print screen (with the form active that exhibits the problem) causes a dump of the part rate state to a file.
			/// </summary>
			public class OnPrintScreenDumpPartRateExtractState:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// The dump happens on print screen only while this is on; the default is off.
				/// </summary>
				private const string DescriptionText= @"Allows to diagnose problems with the part rate extraction in the field. When enabled, pressing print screen (with the form active that exhibits the problem) causes a dump of the part rate state to a file.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "OnPrintScreenDumpPartRateExtractState";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enables (when <c>True</c>) dumping the part rate extraction state when print screen is pressed</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static OnPrintScreenDumpPartRateExtractState TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public OnPrintScreenDumpPartRateExtractState(Diagnostics parent):base(parent){}
				static OnPrintScreenDumpPartRateExtractState()
				{
					s_theInstance = new OnPrintScreenDumpPartRateExtractState(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly OnPrintScreenDumpPartRateExtractState s_theInstance;
				#endregion 
			}
			#endregion
			#region ShowProfilingDialog
			/// <summary>
			/// Shows the (lane) profiling dialog under the wrench
			/// </summary>
			public class ShowProfilingDialog:Environment.BoolItem
			{
				/// <summary>
				/// Public constructor; the single instance is built by the static constructor
				/// below.
				/// </summary>
				public ShowProfilingDialog(Diagnostics parent):base(parent){}
				
				/// <summary>
				/// Here the static constructor is placed before the properties. It does the same as
				/// in the other items: build once, then register under Diagnostics.
				/// </summary>
				static ShowProfilingDialog()
				{
					// the instance has to be declared explicitly because arguments are required for the constructor, ...TheInstance cannot be used
					s_theInstance = new ShowProfilingDialog(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Shows the (lane) profiling dialog under the wrench
				/// </summary>
				private const string DescriptionText= @"Allows access to the (lane) profiling dialog, which will be added under the wrench.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ShowProfilingDialog";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When true (default=False) it shows the profiling (lane) dialog. This gives access to the current lane profile, and an option to reset the profile.</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				/// <summary>
				/// Settable at run time through SetValue, so On can differ from DefaultValue after
				/// a write.
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static ShowProfilingDialog TheInstance{get{return s_theInstance;}}
				#endregion				
				#region static data
				private static readonly ShowProfilingDialog s_theInstance; 
				#endregion
			}
			#endregion
			#region ShowCorrelationLabelsWithBareIndex
			/// <summary>
			/// Displays the recipe correlation index alongside the mapped correlation label 
			/// </summary>
			public class ShowCorrelationLabelsWithBareIndex:Environment.BoolItem
			{

				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// When on, the bare correlation value is shown next to the mapped label, not
				/// instead of it.
				/// </summary>
				private const string DescriptionText= @"In addition to the mapped label also show the bare correlation value where displayed.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ShowCorrelationLabelsWithBareIndex";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Returns true if the correlation index should be displayed alongside the mapped label</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static ShowCorrelationLabelsWithBareIndex TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public ShowCorrelationLabelsWithBareIndex(Diagnostics parent):base(parent){}
				static ShowCorrelationLabelsWithBareIndex()
				{
					s_theInstance = new ShowCorrelationLabelsWithBareIndex(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly ShowCorrelationLabelsWithBareIndex s_theInstance;
				#endregion 
			}
			#endregion
			#region ExplicitGarbageCollectionTool
			/// <summary>
			/// Adds a GUI element to allow explicit garbage collection
			/// </summary>
			public class ExplicitGarbageCollectionTool:Environment.BoolItem
			{

				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// The GUI element only appears while this is on; the default is off.
				/// </summary>
				private const string DescriptionText= @"Adds a GUI element to allow explicit garbage collection";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ExplicitGarbageCollectionTool";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Returns true if the user interface should have a way to manually perfom garbage collection.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static ExplicitGarbageCollectionTool TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public ExplicitGarbageCollectionTool(Diagnostics parent):base(parent){}
				static ExplicitGarbageCollectionTool()
				{
					s_theInstance = new ExplicitGarbageCollectionTool(Diagnostics.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Diagnostics),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly ExplicitGarbageCollectionTool s_theInstance;
				#endregion 
			}
			#endregion
		}
		#endregion
		#region Debugging
		/// <summary>
		/// Settings that are used for debugging.
		/// <para>Unlike items in the Diagnostics category these items are not generally short lived. They will remain, unless the software is so stable that they become redundant.</para>
		/// <para>Many of them will be enabled by configuration tool switch labels</para>
		/// </summary>
		public class Debugging:Environment.Group
		{
			/// <summary>
			/// Private, so the static constructor creates the only Debugging instance.
			/// </summary>
			private Debugging(SeriesV parent):base(parent){}
			#region Static constructor + Instance
			/// <summary>
			/// Ordering matters here. Creating the instance runs the field initializers below,
			/// which touch each item's TheInstance. Each item's static constructor then reads
			/// Debugging.TheInstance while this static constructor is still running on the same
			/// thread, so it gets null. Those items are built with a null parent, and
			/// setParentOnSubNodes runs only after this group is assigned and registered.
			/// </summary>
			static Debugging()
			{
				s_theInstance = new Debugging(SeriesV.TheInstance);
				
				// Diagnostics items reach their group through Diagnostics.TheInstance. Reading it
				// runs the Diagnostics static constructor first, so the group instance exists
				// before the item that refers to it.
				if(TheInstance.Parent != null && TheInstance.Parent != SeriesV.TheInstance)
				{
					// this situation should normally not occur
					throw new global::System.InvalidOperationException("Parent is already set to a different instance");
				}
				else
				{
					// Registered under the SeriesV type key at the Group/Root level, whereas items
					// register at the ItemBase/System level.
					Node<Group,Root>.registerSubNode(typeof(SeriesV),TheInstance);
					// Must follow the assignment and registration above, so that the sub nodes can
					// be given the finished group instance.
					TheInstance.setParentOnSubNodes();
				}
			}			
			
			internal override string Name{get{return "Debugging";}}
			internal override string ShortName {get{return Name;}}
			/// <summary>
			/// Group-level description, separate from the descriptions of its items.
			/// </summary>
			static readonly string s_description="Items applying to debugging";
			internal override string Description{get{return s_description;}}	
			
			internal static Debugging TheInstance
			{
				get{return s_theInstance;}
			}
			/// <summary>
			/// Assigned once in the static constructor; null only while that constructor is
			/// running.
			/// </summary>
			private static readonly Debugging s_theInstance;
			#endregion
			/// <summary>
			/// These initializers exist to force each item's static constructor to run, and so
			/// register the item, when the group is created. An item that is left out here is
			/// registered only on its first use.
			/// </summary>
			protected ForcePartSimulation  ForcePartSimulationInstance=ForcePartSimulation.TheInstance; 
			protected AllowForceInspectionFailure  AllowForceInspectionFailureInstance=AllowForceInspectionFailure.TheInstance; 
			protected ShowPartTrackerTestingDialog  ShowPartTrackerTestingDialogInstance=ShowPartTrackerTestingDialog.TheInstance; 
			protected AllowSimulateRTCrash  AllowSimulateRTCrashInstance=AllowSimulateRTCrash.TheInstance; 
			protected PartTrackerMocking  PartTrackerMockingInstance=PartTrackerMocking.TheInstance; 
			protected PaintDebugging  PaintDebuggingInstance=PaintDebugging.TheInstance; 
			protected DebugMultiZonePartTracking  DebugMultiZonePartTrackingInstance=DebugMultiZonePartTracking.TheInstance; 

			#region ForcePartSimulation
			/// <summary>
			/// For integration testing (or when it is not possible to configure in a normal way for another reason), this item can be enabled to enforce the system to run with parts. In production use, parts simulation is usually configured in the TELLETIA_PartOptions.xml. Otherwise the processes were started, reasons: software crashed during simulating and wasn't restarted, certain ConfigServer settings(database dependent) or NA flag in Adjust System Setup <para> </para>
			/// </summary>
			public class ForcePartSimulation:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// When on, it overrides the configuration files: parts are simulated whatever
				/// those files say.
				/// </summary>
				private const string DescriptionText= @"When on the parts are always simulated, independent of the content of the configuration files.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ForcePartSimulation";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> parts are always simulated, independent of the settings.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static ForcePartSimulation TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public ForcePartSimulation(Debugging parent):base(parent){}
				static ForcePartSimulation()
				{
					s_theInstance = new ForcePartSimulation(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly ForcePartSimulation s_theInstance;
				#endregion 
			}
			#endregion
			#region AllowForceInspectionFailure
			///<summary> When enabled, provides access to the ForceInspectionFailure form through the RetroSpec popup menu.
			/// </summary>
			public class AllowForceInspectionFailure:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// The failures are simulated; off by default so production inspections are
				/// unaffected.
				/// </summary>
				private const string DescriptionText= @"When enabled, allows access to the dialog that can force inspections to fail (simulated); used for testing.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "AllowForceInspectionFailure";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> ForceInspectionFailure is allowed. </para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static AllowForceInspectionFailure TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public AllowForceInspectionFailure(Debugging parent):base(parent){}
				static AllowForceInspectionFailure()
				{
					s_theInstance = new AllowForceInspectionFailure(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly AllowForceInspectionFailure s_theInstance;
				#endregion 
			}
			#endregion
			#region ShowPartTrackerTestingDialog
			/// <summary>
			/// Allow access to Part Tracker testing mode
			/// </summary>
			public class ShowPartTrackerTestingDialog:Environment.BoolItem
			{
				/// <summary>
				/// Public constructor; the single instance comes from the static constructor below.
				/// </summary>
				public ShowPartTrackerTestingDialog(Debugging parent):base(parent){}
				
				static ShowPartTrackerTestingDialog()
				{
					// the instance has to be declared explicitly because arguments are required for the constructor, ...TheInstance cannot be used
					s_theInstance = new ShowPartTrackerTestingDialog(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Allow access to Part Tracker testing mode
				/// </summary>
				private const string DescriptionText= @"When enabled allows access to the Part Tracker Testing dialog.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ShowPartTrackerTestingDialog";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When True allow access to Part Tracker testing mode</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				/// <summary>
				/// Settable at run time, so code can open or close access to the testing dialog
				/// without a configuration change.
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static ShowPartTrackerTestingDialog TheInstance{get{return s_theInstance;}}
				#endregion				
				#region static data
				private static readonly ShowPartTrackerTestingDialog s_theInstance; 
				#endregion
			}
			#endregion
			#region AllowSimulateRTCrash
				/// <summary>
			///Allow access to Simulate RT Crash
			/// </summary>
			public class AllowSimulateRTCrash:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Off by default, so the crash menu item is absent unless enabled.
				/// </summary>
				private const string DescriptionText= @"Enable a menu item under the wrench, which allows to force an RT crash for testing.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "AllowSimulateRTCrash";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enable a menu item under the wrench to force an RT crash for testing.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static AllowSimulateRTCrash TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public AllowSimulateRTCrash(Debugging parent):base(parent){}
				static AllowSimulateRTCrash()
				{
					s_theInstance = new AllowSimulateRTCrash(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly AllowSimulateRTCrash s_theInstance;
				#endregion 
			}
			#endregion
			#region PartTrackerMocking
			/// <summary>
			/// Enable part tracker mocking for the part tracker testing mode
			/// </summary>
			public class PartTrackerMocking:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// When on, the part tracker interface also accepts requests from a mock
				/// application.
				/// </summary>
				private const string DescriptionText= @"When enabled, the part tracker interface can receive requests from a mock part tracker application.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "PartTrackerMocking";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enable Part Tracker mocking in case of Part Tracker testing mode</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static PartTrackerMocking TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public PartTrackerMocking(Debugging parent):base(parent){}
				static PartTrackerMocking()
				{
					s_theInstance = new PartTrackerMocking(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly PartTrackerMocking s_theInstance;
				#endregion 
			}
			#endregion
			#region PaintDebugging
			public class PaintDebugging:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Paint handler exceptions are logged only while this is on, keeping the log free
				/// of frequent repaint errors by default.
				/// </summary>
				private const string DescriptionText= @"When enabled, logs exception caused in paint handlers (normally these may be suppressed because they would occur frequently and may obscure more important logged items)";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "PaintDebugging";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Allows drawing exceptions to be logged (drawing exceptions are errors that are normally suppressed to avoid the log being cluttered)</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static PaintDebugging TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public PaintDebugging(Debugging parent):base(parent){}
				static PaintDebugging()
				{
					s_theInstance = new PaintDebugging(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly PaintDebugging s_theInstance;
				#endregion 
			}
			#endregion
			#region DebugMultiZonePartTracking
			/// <summary>
			/// Enable this to access special (unsupported) buttons for a sequential zone scanner part tracker. This allows for viewing and manipulating 
			/// the ZoneState directly
			/// </summary>
			public class DebugMultiZonePartTracking:Environment.BoolItem
			{
				/// <summary>
				/// Public constructor; the single instance comes from the static constructor below.
				/// </summary>
				public DebugMultiZonePartTracking(Debugging parent):base(parent){}
				
				static DebugMultiZonePartTracking()
				{
					// the instance has to be declared explicitly because arguments are required for the constructor, ...TheInstance cannot be used
					s_theInstance = new DebugMultiZonePartTracking(Debugging.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(Debugging),TheInstance);
				}
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"Enable to allow access to additional user interface elements for debugging and testing Multi-Zone Part Tracking.";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "DebugMultiZonePartTracking";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>Enables(<c>True</c>) special buttons for a sequential zone scanner part tracker. This allows for viewing and manipulating the ZoneState directly</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				/// <summary>
				/// Settable at run time through SetValue.
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static DebugMultiZonePartTracking TheInstance{get{return s_theInstance;}}
				#endregion				
				#region static data
				private static readonly DebugMultiZonePartTracking s_theInstance; 
				#endregion
			}
			#endregion

		}
		#endregion
	
		#region WhileImplementing
		/// <summary>
		/// <para>Items that provide control during implementation (reduced developer access). These do not directly apply to configurations, but help 
		/// identifying training and pilot applications whch will be updated later and which should be suspended as much 
		/// as regular functionality until not yet scheduled development is actually completed and implemented.
		/// Active areas are inhibited from calling them because they pollute the shared configuration.</para>
		/// </summary>
		public partial class WhileImplementing:Environment.Group
		{
			/// <summary>
			/// Private, so the static constructor creates the only WhileImplementing instance.
			/// </summary>
			private WhileImplementing(SeriesV parent):base(parent){}
			#region Static constructor + Instance
			/// <summary>
			/// Items touched by the field initializers below see WhileImplementing.TheInstance as
			/// null, because this static constructor has not finished. Parents are set afterwards
			/// by setParentOnSubNodes.
			/// </summary>
			static WhileImplementing()
			{
				s_theInstance = new WhileImplementing(SeriesV.TheInstance);
				
				if(TheInstance.Parent != null && TheInstance.Parent != SeriesV.TheInstance)
				{
					// this situation should normally not occur
					throw new global::System.InvalidOperationException("Parent is already set to a different instance");
				}
				else
				{
					// Registration must come before setParentOnSubNodes, as in Debugging.
					Node<Group,Root>.registerSubNode(typeof(SeriesV),TheInstance);					
					TheInstance.setParentOnSubNodes();
				}
			}			
			
			internal override string Name{get{return "WhileImplementing";}}
			internal override string ShortName {get{return Name;}}
			/// <summary>
			/// Group-level description, separate from the descriptions of its items.
			/// </summary>
			static readonly string s_description="Items that allow protecting against access of code that is under construction (new or updated features), especially if these items don't merit their own group otherwise.";
			internal override string Description{get{return s_description;}}	
			internal static WhileImplementing TheInstance
			{
				get{return s_theInstance;}
			}
			private static readonly WhileImplementing s_theInstance;
			#endregion
			/// <summary>
			/// Each initializer forces the item's static constructor to run during group creation.
			/// Some referenced types are declared in another part of this partial class.
			/// </summary>
			protected ReducedRetroSpec ReducedRetroSpecInstance=ReducedRetroSpec.TheInstance; 
			protected MultiZonePartTracking MultiZonePartTrackingInstance=MultiZonePartTracking.TheInstance; 
			protected PDX  PDXInstance=PDX.TheInstance;			
			protected Alarms  AlarmsInstance=Alarms.TheInstance; 
			protected SnapshotSampling SnapshotSamplingInstance=SnapshotSampling.TheInstance;			
			protected Reports  ReportsInstance=Reports.TheInstance; 
			protected FallenBottles  FallenBottlesInstance=FallenBottles.TheInstance;		
			protected SPCReports  SPCReportsInstance=SPCReports.TheInstance; 
			protected AggregateCorrelation  AggregateCorrelationInstance=AggregateCorrelation.TheInstance;			
			#region ReducedRetroSpec
			/// <summary>
			/// GQ 736: Add settings to allow partial RetroSpec to not have node data size caused by too many frames shorter than 20 frames, it adds time for analyzing and too large node size in retrospec.
			/// </summary>
			public class ReducedRetroSpec:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"Enable while implementing or working on the Reduced RetroSpec data size feature.";
				/// <summary>
				/// Off by default, so the reduced data size behaviour is inactive unless enabled.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "ReducedRetroSpec";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When enabled allows reduction of the data size by excluding records which are too short </para>
				/// </summary>
				public static bool Off{get{return !On;}}
				/// <summary>
				/// Settable at run time; On and Off follow the effective value after a write.
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static ReducedRetroSpec TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public ReducedRetroSpec(WhileImplementing parent):base(parent){}
				static ReducedRetroSpec()
				{
					s_theInstance = new ReducedRetroSpec(WhileImplementing.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(WhileImplementing),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly ReducedRetroSpec s_theInstance;
				#endregion 
			}
			#endregion
			#region MultiZonePartTracking
			/// <summary>
			/// Protects against access to the Multi-Zone (asynchronous + encoder-tracked zones) part tracking feature while it is under development.
			/// </summary>
			public class MultiZonePartTracking:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				/// <summary>
				/// Off by default, so the feature stays guarded until this is turned on.
				/// </summary>
				private const string DescriptionText= @"Enable this while implementing or woring on the Multi-Zone  (asyncronous + encoder-tracked zones)  part tracking feature";
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "MultiZonePartTracking";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> development of the Multi-Zone part tracking feature is ongoing.</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static MultiZonePartTracking TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public MultiZonePartTracking(WhileImplementing parent):base(parent){}
				static MultiZonePartTracking()
				{
					s_theInstance = new MultiZonePartTracking(WhileImplementing.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(WhileImplementing),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly MultiZonePartTracking s_theInstance;
				#endregion 
			}
			#endregion
			#region PDX
			/// <summary>
			/// Indicates that development is ongoing on the PDX feature and access to some area's (such as patternHandling, sampling, omitting part names from DM , should be inhibited.
			/// </summary>
			public class PDX:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"Enable while working on PDX features to protect against access.";
				/// <summary>
				/// Off by default; the inhibition applies only while this is on.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "PDX";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> development of the PDX feature is ongoing and inhibiting capabilities which should not be used.</para>
				/// </summary>
				public static bool On{get{return TheInstance.EffectiveValue;}}
				public static bool Off{get{return !On;}}
				#endregion				

				#region non-static access to self reference
				internal static PDX TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public PDX(WhileImplementing parent):base(parent){}
				static PDX()
				{
					s_theInstance = new PDX(WhileImplementing.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(WhileImplementing),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly PDX s_theInstance;
				#endregion 
			}
			#endregion
			#region Alarms
			/// <summary>
			/// Controls the visibility of the Alarms feature
			/// </summary>
			public class Alarms:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"Enable while working on the Alarms feature, protecting others for accidentally using those parts of the feature that are under development.";
				/// <summary>
				/// Off by default; the guarded parts of the Alarms feature are reduced or
				/// suppressed only while this is on.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "Alarms";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> development of the Alarms feature is ongoing and capabilities which should not be used are reduced or suppressed.</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static Alarms TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				public Alarms(WhileImplementing parent):base(parent){}
				static Alarms()
				{
					s_theInstance = new Alarms(WhileImplementing.TheInstance);
					Node<ItemBase,System>.registerSubNode(typeof(WhileImplementing),TheInstance);
				}
				#endregion				
				#region Data
				private static readonly Alarms s_theInstance;
				#endregion 
			}
			#endregion
			#region SnapshotSampling
			/// <summary>
			/// Protects against access to the Snapshot Sampling feature while it is under development.
			/// </summary>
			public partial class SnapshotSampling:Environment.BoolItem
			{
				#region non-static access properties
				internal override string Description{get{return DescriptionText;}}
				private const string DescriptionText= @"Enable while working on Snapshot Sampling to protect against inadvertent access.";
				/// <summary>
				/// Off by default; the guard is active only while this is on.
				/// </summary>
				internal override bool DefaultValue{get{return false;}}
				internal override string Name {get{return "SnapshotSampling";}}
				internal override string ShortName {get{return Name;}}
				///<Summary>Return the value applicable for current product version</Summary>
				/// <summary>
				/// <para>When <c>True</c> development of the Snapshot Sampling is ongoing and some capabilities should be suppressed,</para>
				/// </summary>
				public static bool Off{get{return !On;}}
				public static bool On{get{return TheInstance.EffectiveValue;} set { TheInstance.SetValue(value);}}
				#endregion				

				#region non-static access to self reference
				internal static SnapshotSampling TheInstance{get{return s_theInstance;}}
				#endregion				
				#region constructors (public static and nonpublic dynamic)			
				
				/// <summary>
				/// Public constructor taking the WhileImplementing group as parent, as with the
				/// other items.
				/// </summary>
				public SnapshotSampling(WhileImplementing parent):base(parent){}
				#endregion				
				#region Data
				private static readonly SnapshotSampling s_theInstance;
				#endregion 
			}
			#endregion
		}
		#endregion
	}
}
