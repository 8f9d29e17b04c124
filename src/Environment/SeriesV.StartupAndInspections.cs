/*
 * Builds a tree of singleton settings nodes under SeriesV, with groups for disable switches,
 * camera protection, startup, PSerialization, inspections and diagnostics. Each leaf is a BoolItem
 * or IntItem that holds its own static instance, registers itself under its group type, and
 * exposes static On/Off or Value accessors that read the instance's EffectiveValue. Each group
 * likewise builds a static instance under SeriesV.TheInstance, registers itself under
 * typeof(SeriesV) and then calls setParentOnSubNodes. The groups' protected fields read each
 * child's TheInstance, so building a group forces its children's type initializers to run. Because
 * groups and children read each other's static fields while initializing, which reference is still
 * null depends on which type is touched first.
 */
using System;
using System.Windows.Forms ;

namespace Environment
{
    using static global::Environment.Environment;
    public partial class SeriesV : System
    {
        public partial class AllowDisable : Group
        {
            public partial class DisablePartTrackerRejectStatistics : BoolItem
            {
                /// <summary>
                /// ShortName returns whatever Name returns, so the item shows the same label in
                /// both places.
                /// </summary>
                internal override string ShortName { get { return Name ; } }
                /// <summary>
                /// Reads EffectiveValue from the singleton on every call; nothing is cached here,
                /// so a changed value is seen on the next read.
                /// </summary>
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                /// <summary>
                /// Off is derived from On, so it can never disagree with On.
                /// </summary>
                public static bool Off { get { return ! On ; } }
                internal static DisablePartTrackerRejectStatistics TheInstance { get { return s_theInstance ; } }
                /// <summary>
                /// Public so the static constructor can create the singleton with the AllowDisable
                /// group as parent.
                /// </summary>
                public DisablePartTrackerRejectStatistics(AllowDisable parent) : base(parent) { }
                /// <summary>
                /// This static constructor runs on the first access to any static member, such as
                /// On, Off or TheInstance, so the item is created and registered lazily.
                /// </summary>
                static DisablePartTrackerRejectStatistics() {
                    // s_theInstance must be assigned before registerSubNode below, because
                    // TheInstance just returns the field; with the two lines swapped, null would
                    // be registered.
                    s_theInstance = new DisablePartTrackerRejectStatistics(AllowDisable.TheInstance) ;
                    registerSubNode(typeof(AllowDisable), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean switch in the AllowDisable group, read through the static On and Off
            /// properties.
            /// </summary>
            public class DisableReaderWriterLock : BoolItem
            {
                /// <summary>
                /// A static field initializer runs before the static constructor body, so
                /// TheInstance is already set when registerSubNode is called.
                /// </summary>
                static readonly DisableReaderWriterLock s_theInstance = new DisableReaderWriterLock(AllowDisable.TheInstance) ;
                internal override string Description { get { return "Allows disabling the reader/writer lock should we find it's causing problems" ; } }
                /// <summary>
                /// False by default, so the switch stays off until a value is set that makes
                /// EffectiveValue true.
                /// </summary>
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "DisableReaderWriterLock" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static DisableReaderWriterLock TheInstance { get { return s_theInstance ; } }
                public DisableReaderWriterLock(AllowDisable parent) : base(parent) { }
                /// <summary>
                /// Registers the singleton under the AllowDisable group type on first use of any
                /// static member.
                /// </summary>
                static DisableReaderWriterLock() {
                    registerSubNode(typeof(AllowDisable), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean switch in the AllowDisable group, built and registered the same way as
            /// DisableReaderWriterLock.
            /// </summary>
            public class DisableDisplayTimeStampsByHighPerformanceCounter : BoolItem
            {
                static readonly DisableDisplayTimeStampsByHighPerformanceCounter s_theInstance = new DisableDisplayTimeStampsByHighPerformanceCounter(AllowDisable.TheInstance) ;
                internal override string Description { get { return "Allows disabling the new way of displaying time stamps based on the HighPerformanceCounter should we find it's causing problems." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "DisableDisplayTimeStampsByHighPerformanceCounter" ; } }
                internal override string ShortName { get { return Name ; } }
                /// <summary>
                /// Reads the singleton's EffectiveValue on each access rather than a stored copy.
                /// </summary>
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static DisableDisplayTimeStampsByHighPerformanceCounter TheInstance { get { return s_theInstance ; } }
                public DisableDisplayTimeStampsByHighPerformanceCounter(AllowDisable parent) : base(parent) { }
                /// <summary>
                /// Runs after the s_theInstance initializer, so a non-null instance is registered.
                /// </summary>
                static DisableDisplayTimeStampsByHighPerformanceCounter()
                {
                    registerSubNode(typeof(AllowDisable), TheInstance) ;
                }
            }
        }
        /// <summary>
        /// Group directly under SeriesV that holds the single EnableCameraProtection item.
        /// </summary>
        public class TestCameraProtection : Group {
            /// <summary>
            /// Static fields initialize in textual order, so s_description is set before
            /// s_theInstance is constructed on the following lines.
            /// </summary>
            static readonly string s_description = "Test Camera Protection" ;
            internal override string Name { get { return "TestCameraProtection" ; } }
            internal override string ShortName { get { return Name ; } }
            internal override string Description { get { return s_description ; } }
            /// <summary>
            /// Building this instance runs the field initializer for EnableCameraProtectionInstance
            /// below, which triggers EnableCameraProtection's type initializer while this one is
            /// still running.
            /// </summary>
            static readonly TestCameraProtection s_theInstance = new TestCameraProtection(SeriesV.TheInstance) ;
            static internal TestCameraProtection TheInstance { get { return s_theInstance ; } }
            /// <summary>
            /// If this group is initialized first, the child's initializer reads
            /// TestCameraProtection.TheInstance while this field is still null and passes null as
            /// the parent. If the child is touched first, this field is the one that gets null,
            /// because the child's own initializer is then still in progress.
            /// </summary>
            protected EnableCameraProtection EnableCameraProtectionInstance = EnableCameraProtection.TheInstance ;
            
            /// <summary>
            /// Only the static initializer above creates an instance.
            /// </summary>
            TestCameraProtection(SeriesV parent) : base(parent) {
            }
            /// <summary>
            /// Any exception thrown here surfaces as a TypeInitializationException, and the type
            /// stays unusable for the rest of the process.
            /// </summary>
            static TestCameraProtection() {
                // The check runs before registration, so a throw leaves the group unregistered.
                if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance)) {
                    throw new InvalidOperationException("Parent is already set to a different instance") ;
                }
                // Registration and setParentOnSubNodes run only after s_theInstance is assigned,
                // so they see the real group object.
                registerSubNode(typeof(SeriesV), TheInstance) ;
                TheInstance.setParentOnSubNodes() ;
            }
            /// <summary>
            /// Boolean item whose On property can also be written, so code can switch it at run
            /// time.
            /// </summary>
            public class EnableCameraProtection : BoolItem
            {
                /// <summary>
                /// Receives null as parent when TestCameraProtection's initializer is still in
                /// progress at this point.
                /// </summary>
                static readonly EnableCameraProtection s_theInstance = new EnableCameraProtection(TestCameraProtection.TheInstance) ;
                internal override string Description { get { return "When true, check that Nano cameras are Selmerix branded." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "EnableCameraProtection" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool Off { get { return ! On ; } }
                /// <summary>
                /// The setter forwards to SetValue on the singleton, and the getter returns
                /// EffectiveValue; Off follows because it negates On on every read.
                /// </summary>
                public static bool On {
                    get { return TheInstance.EffectiveValue ; }
                    set { TheInstance.SetValue(value) ; }
                }
                internal static EnableCameraProtection TheInstance { get { return s_theInstance ; } }
                public EnableCameraProtection(TestCameraProtection parent) : base(parent) { }
                static EnableCameraProtection() {
                    registerSubNode(typeof(TestCameraProtection), TheInstance) ;
                }
            }
        }
        /// <summary>
        /// Group under SeriesV for startup items; it contains four items, and one of them,
        /// AutoLogIn, can be written.
        /// </summary>
        public class Startup : Group
        {
            static readonly string s_description = "Items applying to the startup process" ;
            internal override string Description { get { return s_description ; } }
            internal override string Name { get { return "Startup" ; } }
            internal override string ShortName { get { return Name ; } }
            /// <summary>
            /// Construction runs the four protected field initializers below in order, which
            /// triggers each item's type initializer in turn.
            /// </summary>
            static readonly Startup s_theInstance = new Startup(SeriesV.TheInstance) ;
            static internal Startup TheInstance { get { return s_theInstance ; } }
            /// <summary>
            /// The group keeps a reference to each child's singleton, and reading TheInstance here
            /// is what forces the child to be created and registered when the group is built.
            /// </summary>
            protected DisableJumboPacketsCheck DisableJumboPacketsCheckInstance = DisableJumboPacketsCheck.TheInstance ;
            protected NoLaneGUI NoLaneGUIInstance = NoLaneGUI.TheInstance ;
            protected TransparencyOverride TransparencyOverrideInstance = TransparencyOverride.TheInstance ;
            protected AutoLogIn AutoLogInInstance = AutoLogIn.TheInstance ;
            
            /// <summary>
            /// Takes the System base type rather than SeriesV; SeriesV.TheInstance is accepted
            /// because SeriesV derives from System.
            /// </summary>
            private Startup(System parent) : base(parent) {
            }
            /// <summary>
            /// Checks the parent, registers under SeriesV, then calls setParentOnSubNodes; the last
            /// two run only after all four children have been created by the field initializers.
            /// </summary>
            static Startup() {
                if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance)) {
                    throw new InvalidOperationException("Parent is already set to a different instance") ;
                }
                // Passes s_theInstance directly, which is the same object TheInstance returns.
                registerSubNode(typeof(SeriesV), s_theInstance) ;
                TheInstance.setParentOnSubNodes() ;
            }
            /// <summary>
            /// Switch that turns off the startup check for jumbo frames; false by default, so the
            /// check is on unless this is set.
            /// </summary>
            public class DisableJumboPacketsCheck : BoolItem
            {
                static readonly DisableJumboPacketsCheck s_theInstance = new DisableJumboPacketsCheck(Startup.TheInstance) ;
                internal override string Description { get { return "Allows disabling the startup check if jumbo frames are enabled, in case the check fails but turns out the be inappropriate for the setup" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "DisableJumboPacketsCheck" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static DisableJumboPacketsCheck TheInstance { get { return s_theInstance ; } }
                public DisableJumboPacketsCheck(Startup parent) : base(parent) { }
                static DisableJumboPacketsCheck() {
                    registerSubNode(typeof(Startup), TheInstance) ;
                }
            }
            /// <summary>
            /// Switch that stops the startup from launching the lane GUI processes when On.
            /// </summary>
            public class NoLaneGUI : BoolItem
            {
                static readonly NoLaneGUI s_theInstance = new NoLaneGUI(Startup.TheInstance) ;
                internal override string Description { get { return "Do not start any Lane_GUI processes" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "NoLaneGUI" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static NoLaneGUI TheInstance { get { return s_theInstance ; } }
                public NoLaneGUI(Startup parent) : base(parent) { }
                static NoLaneGUI() {
                    registerSubNode(typeof(Startup), TheInstance) ;
                }
            }
            /// <summary>
            /// Switch for the transparency override, read through On and Off.
            /// </summary>
            public class TransparencyOverride : BoolItem
            {
                static readonly TransparencyOverride s_theInstance = new TransparencyOverride(Startup.TheInstance) ;
                internal override string Description { get { return "Overrides transparency mode so the system displays correctly remotely" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "TransparencyOverride" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }                
                public static bool Off { get { return ! On ; } }
                internal static TransparencyOverride TheInstance { get { return s_theInstance ; } }
                public TransparencyOverride(Startup parent) : base(parent) { }
                static TransparencyOverride() {
                    registerSubNode(typeof(Startup), TheInstance) ;
                }
            }
            /// <summary>
            /// Startup item that can also be written through On; unlike its siblings, it opts out
            /// of WarnIfEffectiveNonDefault.
            /// </summary>
            public class AutoLogIn : BoolItem
            {
                /// <summary>
                /// Not readonly, so code inside the type could replace the singleton; TheInstance
                /// returns whatever the field currently holds.
                /// </summary>
                static AutoLogIn s_theInstance = new AutoLogIn(Startup.TheInstance) ;
                internal override string Description { get { return "Automatically log-in as Selmerix Technician during startup" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "AutoLogIn" ; } }
                internal override string  ShortName { get { return Name ;} }
                /// <summary>
                /// Writing On forwards to SetValue on the current singleton, and reading On returns
                /// EffectiveValue.
                /// </summary>
                public static bool On {
                    get { return TheInstance.EffectiveValue ; }
                    set { TheInstance.SetValue(value) ; }
                }
                public static bool Off { get { return ! On ; } }
                /// <summary>
                /// Returns false, so this item does not ask for the non-default warning that other
                /// items may raise.
                /// </summary>
                internal override bool  WarnIfEffectiveNonDefault { get { return false ; } }
                internal static AutoLogIn TheInstance { get { return s_theInstance ; } }
                public AutoLogIn(Startup parent) : base(parent) { }
                static AutoLogIn() {
                    registerSubNode(typeof(Startup), TheInstance) ;
                }
            }
        }
        /// <summary>
        /// Group under SeriesV holding the three PSerialization switches: Profiling, Tracing and
        /// ProfilingTracing.
        /// </summary>
        public class PSerialization : Group
        {
            static readonly string s_description = "Items applying to the Selmerix-Serialization (PSerialization)" ;
            internal override string Name { get { return "PSerialization" ; } }
            internal override string ShortName { get { return Name ; } }
            internal override string Description { get { return s_description ; } }
            /// <summary>
            /// Building the group initializes Profiling, Tracing and ProfilingTracing in that order
            /// through the protected fields below.
            /// </summary>
            static readonly PSerialization s_theInstance = new PSerialization(SeriesV.TheInstance) ;
            static internal PSerialization TheInstance { get { return s_theInstance ; } }
            /// <summary>
            /// Each field holds the child singleton that the child's type initializer created when
            /// the field was read.
            /// </summary>
            protected Profiling ProfilingInstance = Profiling.TheInstance ;
            protected Tracing TracingInstance = Tracing.TheInstance ;
            protected ProfilingTracing ProfilingTracingInstance = ProfilingTracing.TheInstance ;

            private PSerialization(SeriesV parent) : base(parent) {
            }
            /// <summary>
            /// Same sequence as the other groups: parent check, registration under SeriesV, then
            /// setParentOnSubNodes.
            /// </summary>
            static PSerialization() {
                if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance)) {
                    throw new InvalidOperationException("Parent is already set to a different instance") ;
                }
                registerSubNode(typeof(SeriesV), TheInstance) ;
                TheInstance.setParentOnSubNodes() ;
            }
            /// <summary>
            /// Profiling switch for PSerialization; false by default.
            /// </summary>
            public class Profiling : BoolItem
            {
                static readonly Profiling s_theInstance = new Profiling(PSerialization.TheInstance) ;
                internal override string Description { get { return "Enable profiling for PSerialization" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "Profiling" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static Profiling TheInstance { get { return s_theInstance ; } }
                public Profiling(PSerialization parent) : base(parent) { }
                static Profiling()
                {
                    registerSubNode(typeof(PSerialization), TheInstance) ;
                }
            }
            /// <summary>
            /// Tracing switch for PSerialization; false by default.
            /// </summary>
            public class Tracing : BoolItem
            {
                static readonly Tracing s_theInstance = new Tracing(PSerialization.TheInstance) ;
                internal override string Description { get { return "Enable tracing on code applying to PSerialization" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "Tracing" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static Tracing TheInstance { get { return s_theInstance ; } }
                public Tracing(PSerialization parent) : base(parent) { }
                static Tracing()
                {
                    registerSubNode(typeof(PSerialization), TheInstance) ;
                }
            }
            /// <summary>
            /// Separate switch from Profiling; each has its own EffectiveValue, and nothing here
            /// ties one to the other.
            /// </summary>
            public class ProfilingTracing : BoolItem
            {
                static readonly ProfilingTracing s_theInstance = new ProfilingTracing(PSerialization.TheInstance) ;
                internal override string Description { get { return "Enable profiling-tracing for PSerialization. This is slightly slower than profiling along but provides information on the instruction flow" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "ProfilingTracing" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static ProfilingTracing TheInstance { get { return s_theInstance ; } }
                public ProfilingTracing(PSerialization parent) : base(parent) { }
                static ProfilingTracing()
                {
                    registerSubNode(typeof(PSerialization), TheInstance) ;
                }
            }
        }
        /// <summary>
        /// Group under SeriesV for inspection settings: six boolean switches and one integer mode.
        /// </summary>
        public class Inspections : Group
        {
            static readonly string s_description = "Items applying to the inspections (in particular InspectionBase and derived from it)" ;
            internal override string Name { get { return "Inspections" ; } }
            internal override string ShortName { get { return Name ; } }
            internal override string Description { get { return s_description ; } }
            /// <summary>
            /// Constructing this group reads the TheInstance property of all seven children through
            /// the fields below, in textual order.
            /// </summary>
            static readonly Inspections s_theInstance = new Inspections(SeriesV.TheInstance) ;
            static internal Inspections TheInstance { get { return s_theInstance ; } }
            /// <summary>
            /// Reading TheInstance here runs the child's type initializer if it has not run yet,
            /// which creates the child and registers it under Inspections.
            /// </summary>
            protected WhileImplementingDistribution WhileImplementingDistributionInstance = WhileImplementingDistribution.TheInstance ;
            protected EnableLogicalOperations EnableLogicalOperationsInstance = EnableLogicalOperations.TheInstance ;
            protected DisplayNameWithID DisplayNameWithIDInstance = DisplayNameWithID.TheInstance ;
            protected UseLimitsFiles UseLimitsFilesInstance = UseLimitsFiles.TheInstance ;
            protected ImplementingSplitRegionExtraction ImplementingSplitRegionExtractionInstance = ImplementingSplitRegionExtraction.TheInstance ;
            protected WhileImplementingNotADefect WhileImplementingNotADefectInstance = WhileImplementingNotADefect.TheInstance ;
            protected AlternateNeckringTiltCalculation AlternateNeckringTiltCalculationInstance = AlternateNeckringTiltCalculation.TheInstance ;

            private Inspections(SeriesV parent) : base(parent) {
            }
            /// <summary>
            /// Throws before registering, so a failure leaves the group unregistered and the type
            /// permanently failed.
            /// </summary>
            static Inspections() {
                if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance)) {
                    throw new InvalidOperationException("Parent is already set to a different instance") ;
                }
                registerSubNode(typeof(SeriesV), TheInstance) ;
                TheInstance.setParentOnSubNodes() ;
            }
            /// <summary>
            /// Boolean item under Inspections, false by default; callers read it through On and
            /// Off.
            /// </summary>
            public class WhileImplementingDistribution : BoolItem
            {
                static readonly WhileImplementingDistribution s_theInstance = new WhileImplementingDistribution(Inspections.TheInstance) ;
                internal override string Description { get { return "Protects items that are under construction from user access. (Distribution inspection)" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "WhileImplementingDistribution" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static WhileImplementingDistribution TheInstance { get { return s_theInstance ; } }
                public WhileImplementingDistribution(Inspections parent) : base(parent) { }
                static WhileImplementingDistribution()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean item under Inspections, false by default.
            /// </summary>
            public class EnableLogicalOperations : BoolItem
            {
                static readonly EnableLogicalOperations s_theInstance = new EnableLogicalOperations(Inspections.TheInstance) ;
                internal override string Description { get { return "While implementing this feature" ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "EnableLogicalOperations" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static EnableLogicalOperations TheInstance { get { return s_theInstance ; } }
                public EnableLogicalOperations(Inspections parent) : base(parent) { }
                static EnableLogicalOperations()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean item; when On, the description says inspection names are shown together with
            /// their unique id.
            /// </summary>
            public class DisplayNameWithID : BoolItem
            {
                static readonly DisplayNameWithID s_theInstance = new DisplayNameWithID(Inspections.TheInstance) ;
                internal override string Description { get { return "Enable to display the inspection name to the user with the unique id." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "DisplayNameWithID" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static DisplayNameWithID TheInstance { get { return s_theInstance ; } }
                public DisplayNameWithID(Inspections parent) : base(parent) { }
                static DisplayNameWithID()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean item for using the parameter limits files; false by default, so the files
            /// are not used unless the item is set.
            /// </summary>
            public class UseLimitsFiles : BoolItem
            {
                static readonly UseLimitsFiles s_theInstance = new UseLimitsFiles(Inspections.TheInstance) ;
                internal override string Description { get { return "Use the parameter limits files, which can be used to widen the limits of a parameter without rebuild." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "UseLimitsFiles" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static UseLimitsFiles TheInstance { get { return s_theInstance ; } }
                public UseLimitsFiles(Inspections parent) : base(parent) { }
                static UseLimitsFiles()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean item, false by default, registered under Inspections like its siblings.
            /// </summary>
            public class ImplementingSplitRegionExtraction : BoolItem
            {
                static readonly ImplementingSplitRegionExtraction s_theInstance = new ImplementingSplitRegionExtraction(Inspections.TheInstance) ;
                internal override string Description { get { return "While implementing the new handling of region extraction, split into technique, direction and color mode." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "ImplementingSplitRegionExtraction" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static ImplementingSplitRegionExtraction TheInstance { get { return s_theInstance ; } }
                public ImplementingSplitRegionExtraction(Inspections parent) : base(parent) { }
                static ImplementingSplitRegionExtraction()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Boolean item, false by default, read through On and Off.
            /// </summary>
            public class WhileImplementingNotADefect : BoolItem
            {
                static readonly WhileImplementingNotADefect s_theInstance = new WhileImplementingNotADefect(Inspections.TheInstance) ;
                internal override string Description { get { return "Protects user from access while working on the NotADefectInspection feature." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "WhileImplementingNotADefect" ; } }
                internal override string ShortName { get { return Name ; } }
                public static bool On { get { return TheInstance.EffectiveValue ; } }
                public static bool Off { get { return ! On ; } }
                internal static WhileImplementingNotADefect TheInstance { get { return s_theInstance ; } }
                public WhileImplementingNotADefect(Inspections parent) : base(parent) { }
                static WhileImplementingNotADefect()
                {
                    registerSubNode(typeof(Inspections), TheInstance) ;
                }
            }
            /// <summary>
            /// Integer item under Inspections; unlike its siblings it exposes a Value property
            /// instead of On and Off.
            /// </summary>
            public class AlternateNeckringTiltCalculation : IntItem
            {
                static readonly AlternateNeckringTiltCalculation s_theInstance = new AlternateNeckringTiltCalculation(Inspections.TheInstance) ;
                /// <summary>
                /// The description lists the codes: 0 disabled, 1 corner connection normal, 2
                /// modified centerline.
                /// </summary>
                internal override string Description { get { return "Allows turing on experimental modes for fixing the neckring overtilt. This setting will be removed once the approprate fix is decided on. 0 = Disabled, 1 = Using corner connection normal, 2 = Using modified centerline" ; } }
                /// <summary>
                /// The default is 0, which the description calls disabled.
                /// </summary>
                internal override int DefaultValue { get { return 0 ; } }
                internal override string Name { get { return "AlternateNeckringTiltCalculation" ; } }
                internal override string ShortName { get { return Name ; } }
                /// <summary>
                /// The setter passes any int to SetValue unchanged. For example, writing 2 selects
                /// the modified-centerline mode listed in the description, and nothing in this
                /// property limits the value to 0 to 2.
                /// </summary>
                public static int Value {
                    get { return TheInstance.EffectiveValue; }
                    set { TheInstance.SetValue(value) ; }
                }
                internal static AlternateNeckringTiltCalculation TheInstance { get { return s_theInstance ; } }
                public AlternateNeckringTiltCalculation(Inspections parent) : base(parent) { }
                /// <summary>
                /// Registers the item under the Inspections type when any static member is first
                /// accessed.
                /// </summary>
                static AlternateNeckringTiltCalculation() {
                    registerSubNode(typeof(Inspections), TheInstance);
                }
            }
        }
        public partial class Diagnostics : Group {
            /// <summary>
            /// Set before s_theInstance because static fields initialize in textual order.
            /// </summary>
            static readonly string s_description = "Various diagnostic tools" ;
            internal override string Name { get { return "Diagnostics" ; } }
            internal override string ShortName { get { return Name ; } }
            internal override string Description { get { return s_description ; } }
            /// <summary>
            /// Building this instance reads ten child singletons through the protected fields
            /// below, which triggers each child's type initializer.
            /// </summary>
            static readonly Diagnostics s_theInstance = new Diagnostics(SeriesV.TheInstance) ;
            static internal Diagnostics TheInstance { get { return s_theInstance ; } }
            /// <summary>
            /// The group keeps these references, and reading them at construction is what forces
            /// each diagnostic item to be created and registered.
            /// </summary>
            protected ShowThumbnailTimeStampsWithPartID ShowThumbnailTimeStampsWithPartIDInstance = ShowThumbnailTimeStampsWithPartID.TheInstance ;
            protected DisallowTransparencyKey DisallowTransparencyKeyInstance = DisallowTransparencyKey.TheInstance ;
            protected PDNStormRecording PDNStormRecordingInstance = PDNStormRecording.TheInstance ;
            protected DelayAfterStartLaneProcess DelayAfterStartLaneProcessInstance = DelayAfterStartLaneProcess.TheInstance ;
            protected ShowTracingFlagsDialog ShowTracingFlagsDialogInstance = ShowTracingFlagsDialog.TheInstance ;
            protected RTTraceImageTiming RTTraceImageTimingInstance = RTTraceImageTiming.TheInstance ;
            protected OnPrintScreenDumpPartRateExtractState OnPrintScreenDumpPartRateExtractStateInstance = OnPrintScreenDumpPartRateExtractState.TheInstance ;
            protected ShowProfilingDialog ShowProfilingDialogInstance = ShowProfilingDialog.TheInstance ;
            protected ShowCorrelationLabelsWithBareIndex ShowCorrelationLabelsWithBareIndexInstance = ShowCorrelationLabelsWithBareIndex.TheInstance ;
            protected ExplicitGarbageCollectionTool ExplicitGarbageCollectionToolInstance = ExplicitGarbageCollectionTool.TheInstance ;

            private Diagnostics(SeriesV parent) : base(parent) {
            }
            /// <summary>
            /// Runs after all ten child fields are filled, so setParentOnSubNodes is called once
            /// every child has been created.
            /// </summary>
            static Diagnostics() {
                if (TheInstance.Parent != null && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance)) {
                    throw new InvalidOperationException("Parent is already set to a different instance") ;
                }
                registerSubNode(typeof(SeriesV), TheInstance) ;
                TheInstance.setParentOnSubNodes() ;
            }
            public partial class ShowThumbnailTimeStampsWithPartID : BoolItem
            {
                /// <summary>
                /// This is a static readonly field without an initializer, so only a static
                /// constructor of this type can assign it, and it stays null until one does.
                /// </summary>
                static readonly ShowThumbnailTimeStampsWithPartID s_theInstance ;
                internal override string Description { get { return "In addition to the time stamp also display the part id in for each defect thumbnail, allowing for easier identification." ; } }
                internal override bool DefaultValue { get { return false ; } }
                internal override string Name { get { return "ShowThumbnailTimeStampsWithPartID" ; } }
                internal override string ShortName { get { return Name ; } }
            }
        }
    }
}
