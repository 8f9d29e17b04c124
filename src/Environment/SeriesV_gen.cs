/*
 * Defines a fixed tree of named boolean switches under SeriesV. Each nested Group subclass is a
 * category, and each BoolItem subclass inside it is one switch, built as a singleton in a static
 * constructor. Callers read a switch through its static On or Off property, which reads the single
 * instance's EffectiveValue; a few switches also have a setter that forwards to SetValue. The
 * runtime's type initialization fixes the order of construction: touching a group runs its static
 * constructor, and that group's instance field initializers then force each nested item's static
 * constructor to run. Each node registers with registerSubNode under its parent's Type, and each
 * group calls setParentOnSubNodes only after its own registration.
 */
using System;
using System.Linq;

namespace Environment {
using static global::Environment.Environment;
public partial class SeriesV : System {
    #region Group
    public partial class ControlDesign : Group {
        /// <summary>
        /// Read-only switch with DefaultValue false; callers test On or Off, and no setter is
        /// exposed.
        /// </summary>
        public class ShowDiagnosticsColors : BoolItem {
            internal override string Description { get { return "Allows us to determine the bounds of a control if that is not easily accessible during design. (Protecting this via the environment ensures that we don't accidentally use diagnostics colors if we forgot the remove them after debugging)"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ShowDiagnosticsColors";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Reads EffectiveValue of the one shared instance; the first read from anywhere runs
            /// the static constructor below, so the instance always exists by the time this
            /// property returns.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            /// <summary>
            /// Plain negation of On with no storage of its own, so On and Off can never both be
            /// true.
            /// </summary>
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Assigned once, in the static constructor; readonly keeps any later code from
            /// replacing the registered instance.
            /// </summary>
            private static readonly ShowDiagnosticsColors s_theInstance;
            internal static ShowDiagnosticsColors TheInstance {get{return s_theInstance;}}
            /// <summary>
            /// Public, unlike the group constructors, but only the instance built in the static
            /// constructor is stored in s_theInstance and registered.
            /// </summary>
            public ShowDiagnosticsColors(ControlDesign parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Reads ControlDesign.TheInstance, which runs ControlDesign's static constructor first
            /// if it has not run yet; if that constructor is already running on this thread, the
            /// runtime does not run it again, and the argument passed here is whatever
            /// s_theInstance holds at that moment, which can be null.
            /// </summary>
            static ShowDiagnosticsColors() {
                s_theInstance = new ShowDiagnosticsColors(ControlDesign.TheInstance);
                // Runs after s_theInstance is assigned, so the node passed to registerSubNode is
                // the stored singleton and never null; the parent is named by Type, not by
                // instance.
                registerSubNode(typeof(ControlDesign), TheInstance);    // ControlDesign is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        #region Singleton Implementation
        #region Singleton Instantiation
        /// <summary>
        /// Runs once per application domain, when ControlDesign or a nested item first touches
        /// ControlDesign.TheInstance.
        /// </summary>
        static ControlDesign() {
            // Assigned before the instance is created, so the description is already in place by
            // the time the node is registered below.
            s_description = "Items that apply to design-time of controls (including Forms)";
            // Reading SeriesV.TheInstance here makes the SeriesV type initialize before any group
            // is registered under it.
            s_theInstance = new ControlDesign(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            // Registration comes after the parent check above, so if that check throws, the group
            // is never registered and the type initialization fails.
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            // Called last, after this group is stored in s_theInstance and registered under
            // SeriesV, so the method sees a complete, registered group.
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category holding the two profiling switches for the part program wizard; both default to
    /// false and are read-only.
    /// </summary>
    public class PartProgramWizard : Group {
        /// <summary>
        /// A static field initializer runs before the static constructor body, so this text is set
        /// before the group instance is created and registered.
        /// </summary>
        private static readonly string s_description = "Items applying to the wizard creating the part programs";
        /// <summary>
        /// Read-only switch whose On value comes from EffectiveValue; it is independent of
        /// Profiling, since nothing in this code ties one switch to the other.
        /// </summary>
        public class ProfilingTracing : BoolItem {
            internal override string Description { get { return "Enables tracing when profiling on the part program wizard"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ProfilingTracing";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// First access runs the static constructor, which may in turn run PartProgramWizard's
            /// static constructor if that has not run yet.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            /// <summary>
            /// Negation of On; reading it also triggers the same one-time initialization.
            /// </summary>
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Set once by the static constructor and exposed through TheInstance.
            /// </summary>
            private static readonly ProfilingTracing s_theInstance;
            internal static ProfilingTracing TheInstance {get{return s_theInstance;}}
            /// <summary>
            /// The parent argument can be null when the group's static constructor is still
            /// running, because the group's field initializers are what caused this constructor to
            /// run.
            /// </summary>
            public ProfilingTracing(PartProgramWizard parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Creates and registers the singleton under PartProgramWizard's Type; registering by
            /// Type keeps the registration free of any need for a non-null group instance.
            /// </summary>
            static ProfilingTracing() {
                s_theInstance = new ProfilingTracing(PartProgramWizard.TheInstance);
                registerSubNode(typeof(PartProgramWizard), TheInstance);    // PartProgramWizard is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Second read-only switch of this group, with DefaultValue false; it is built the same way
        /// as ProfilingTracing.
        /// </summary>
        public class Profiling : BoolItem {
            internal override string Description { get { return "Enables profiling on the part program wizard"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "Profiling";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Returns the shared instance's EffectiveValue; the first call runs the static
            /// constructor below.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Holds the single instance that On, Off and the group's ProfilingInstance field all
            /// point to once initialization has finished.
            /// </summary>
            private static readonly Profiling s_theInstance;
            internal static Profiling TheInstance {get{return s_theInstance;}}
            public Profiling(PartProgramWizard parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Same sequence as ProfilingTracing: store first, then register under the group's
            /// Type, so registerSubNode never receives null.
            /// </summary>
            static Profiling() {
                s_theInstance = new Profiling(PartProgramWizard.TheInstance);
                registerSubNode(typeof(PartProgramWizard), TheInstance);    // PartProgramWizard is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Fixed node name; ShortName returns the same string.
        /// </summary>
        internal override string Name { get { return "PartProgramWizard";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Instance field initializers run inside the private constructor call in the static
        /// constructor. Trace: reading PartProgramWizard.TheInstance runs the group's static
        /// constructor, then new PartProgramWizard, then this initializer, then ProfilingTracing's
        /// static constructor, which reads PartProgramWizard.TheInstance while it is still null. If
        /// ProfilingTracing is touched first instead, its static constructor is already running, so
        /// this field gets null.
        /// </summary>
        protected ProfilingTracing ProfilingTracingInstance = ProfilingTracing.TheInstance;
        /// <summary>
        /// Runs after the previous initializer, in declaration order, so ProfilingTracing registers
        /// under this group before Profiling does when the group is initialized first.
        /// </summary>
        protected Profiling ProfilingInstance = Profiling.TheInstance;
        #region Singleton Implementation
        /// <summary>
        /// Assigned only in the static constructor; the private constructor prevents any other
        /// instance from being created outside this class.
        /// </summary>
        private static readonly PartProgramWizard s_theInstance;
        internal static PartProgramWizard TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private, so the only way to obtain the group is TheInstance.
        /// </summary>
        private PartProgramWizard(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// By the time the assignment below completes, the field initializers have already run, and
        /// so has each nested item's static constructor, unless that constructor was already
        /// running on this thread.
        /// </summary>
        static PartProgramWizard() {
            s_theInstance = new PartProgramWizard(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            // Registers the group under SeriesV after both items have had a chance to register
            // under this group's Type.
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            // Called only after the group is stored and registered, which is also after its field
            // initializers have run.
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for the OPC switches. Both switches here can be set at runtime as well as read.
    /// </summary>
    public class OPC : Group {
        /// <summary>
        /// Initialized before the static constructor body runs, as with every s_description field
        /// in this file.
        /// </summary>
        private static readonly string s_description = "Items applying to the OPC feature";
        /// <summary>
        /// Writable switch with DefaultValue false; Off is declared before On, but the order has no
        /// effect because Off just calls On.
        /// </summary>
        public class ShowOPCTestsDialog : BoolItem {
            internal override string Description { get { return "Display the OPC Tests menu under the lane's wrench icon."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ShowOPCTestsDialog";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Negation of On; there is no setter, so changes go through On.
            /// </summary>
            public static bool Off { get {
                return !On;
            }}
            /// <summary>
            /// The getter and setter use the same singleton, so a value written here and
            /// EffectiveValue read back both act on one node. What the getter returns after a set
            /// depends on how EffectiveValue combines the stored value with DefaultValue.
            /// </summary>
            public static bool On { get {
                    return TheInstance.EffectiveValue;
                } set {
                    // Forwards to SetValue on the singleton; the first set, like the first get,
                    // runs the static constructor before SetValue is called.
                    TheInstance.SetValue(value);
                }
            }
            #region Singleton Implementation
            /// <summary>
            /// Single instance, shared by On, Off and the group's ShowOPCTestsDialogInstance field.
            /// </summary>
            private static readonly ShowOPCTestsDialog s_theInstance;
            internal static ShowOPCTestsDialog TheInstance {get{return s_theInstance;}}
            public ShowOPCTestsDialog(OPC parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Reading OPC.TheInstance can start OPC's static constructor, which in turn touches
            /// both OPC items through its field initializers.
            /// </summary>
            static ShowOPCTestsDialog() {
                s_theInstance = new ShowOPCTestsDialog(OPC.TheInstance);
                registerSubNode(typeof(OPC), TheInstance);    // OPC is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Writable switch with DefaultValue false, built the same way as ShowOPCTestsDialog.
        /// </summary>
        public class EnableDispatchedRequests : BoolItem {
            internal override string Description { get { return "Allow putting requests on one or more separate threads to allow instrumenting the threads handling theses requests. (The incoming requests are on threads foreign to the system)."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "EnableDispatchedRequests";}}
            internal override string ShortName { get { return Name; } }
            public static bool Off { get {
                return !On;
            }}
            /// <summary>
            /// Getter reads EffectiveValue and setter calls SetValue, both on the same registered
            /// singleton.
            /// </summary>
            public static bool On { get {
                    return TheInstance.EffectiveValue;
                } set {
                    TheInstance.SetValue(value);
                }
            }
            #region Singleton Implementation
            /// <summary>
            /// Assigned once in the static constructor.
            /// </summary>
            private static readonly EnableDispatchedRequests s_theInstance;
            internal static EnableDispatchedRequests TheInstance {get{return s_theInstance;}}
            public EnableDispatchedRequests(OPC parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Stores the instance first, then registers it under OPC's Type.
            /// </summary>
            static EnableDispatchedRequests() {
                s_theInstance = new EnableDispatchedRequests(OPC.TheInstance);
                registerSubNode(typeof(OPC), TheInstance);    // OPC is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "OPC";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Forces ShowOPCTestsDialog's static constructor to run while this group is being
        /// constructed, if it has not run already.
        /// </summary>
        protected ShowOPCTestsDialog ShowOPCTestsDialogInstance = ShowOPCTestsDialog.TheInstance;
        /// <summary>
        /// Runs second, so EnableDispatchedRequests registers after ShowOPCTestsDialog when OPC is
        /// the first type touched.
        /// </summary>
        protected EnableDispatchedRequests EnableDispatchedRequestsInstance = EnableDispatchedRequests.TheInstance;
        #region Singleton Implementation
        private static readonly OPC s_theInstance;
        internal static OPC TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; instances come only from the static constructor.
        /// </summary>
        private OPC(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Same order as the other groups: create, check the parent, register under SeriesV, then
        /// set parents on subnodes.
        /// </summary>
        static OPC() {
            s_theInstance = new OPC(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Group that declares no switches and no instance fields; creating it still runs the full
    /// create, check, register and setParentOnSubNodes sequence, so it appears as a node under
    /// SeriesV.
    /// </summary>
    public class UserManagement : Group {
        /// <summary>
        /// Text returned by Description for this node.
        /// </summary>
        private static readonly string s_description = "Applying to user management";
        internal override string Name { get { return "UserManagement";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        #region Singleton Implementation
        /// <summary>
        /// Assigned once in the static constructor, like every group's singleton.
        /// </summary>
        private static readonly UserManagement s_theInstance;
        internal static UserManagement TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; with no field initializers, constructing this group triggers no item
        /// constructors.
        /// </summary>
        private UserManagement(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Runs on first access to UserManagement.TheInstance or any other static member of this
        /// type.
        /// </summary>
        static UserManagement() {
            s_theInstance = new UserManagement(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            // Called even though no item in this class registers under UserManagement's Type.
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for report switches, with one read-only item.
    /// </summary>
    public class Reports : Group {
        private static readonly string s_description = "Items applying to reports and scheduled reports.";
        /// <summary>
        /// Read-only switch with DefaultValue false; when On, report scheduling code that checks it
        /// treats the hours value as minutes.
        /// </summary>
        public class ScheduleInMinutes : BoolItem {
            internal override string Description { get { return "Interpret the 'hours' field as 'minutes' to allow more frequent scheduled reports (primarily for testing purposes)"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ScheduleInMinutes";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// First read runs the static constructor, which may also initialize Reports.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Single instance, set once.
            /// </summary>
            private static readonly ScheduleInMinutes s_theInstance;
            internal static ScheduleInMinutes TheInstance {get{return s_theInstance;}}
            public ScheduleInMinutes(Reports parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Creates the instance with Reports.TheInstance as its parent, which can be null
            /// during the group's own static constructor, then registers under Reports' Type.
            /// </summary>
            static ScheduleInMinutes() {
                s_theInstance = new ScheduleInMinutes(Reports.TheInstance);
                registerSubNode(typeof(Reports), TheInstance);    // Reports is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "Reports";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Triggers ScheduleInMinutes' static constructor while Reports is being constructed, so
        /// the item is registered before Reports registers itself under SeriesV.
        /// </summary>
        protected ScheduleInMinutes ScheduleInMinutesInstance = ScheduleInMinutes.TheInstance;
        #region Singleton Implementation
        private static readonly Reports s_theInstance;
        internal static Reports TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private constructor; its field initializer above runs as part of this call.
        /// </summary>
        private Reports(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Runs once per application domain; if the parent check throws, the type stays
        /// uninitialized and later accesses throw TypeInitializationException.
        /// </summary>
        static Reports() {
            s_theInstance = new Reports(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            // Last step, after the group is stored and registered.
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for support switches: one writable and one read-only.
    /// </summary>
    public class Support : Group {
        private static readonly string s_description = "Items pertaining to support";
        /// <summary>
        /// Writable switch with DefaultValue false; when On, code that checks it treats part
        /// programs loaded from the default lane folders as local rather than imported.
        /// </summary>
        public class AssumeNoImportForPartProgramInDefaultLocation : BoolItem {
            internal override string Description { get { return "To avoid modifying part programs from external sources (support packages), pretend part programs originate on this system when loaded from C:\\Selmerix\\Lane 1\\Part Programs (etc for Lane 2)."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "AssumeNoImportForPartProgramInDefaultLocation";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Negation of On; declared first, but it only delegates.
            /// </summary>
            public static bool Off { get {
                return !On;
            }}
            /// <summary>
            /// Getter and setter both go through the singleton, so code elsewhere can set this flag
            /// at runtime.
            /// </summary>
            public static bool On { get {
                    return TheInstance.EffectiveValue;
                } set {
                    // Forwards to SetValue; nothing in this class validates the value, and both
                    // true and false are passed through.
                    TheInstance.SetValue(value);
                }
            }
            #region Singleton Implementation
            /// <summary>
            /// Single instance, shared by On, Off and the group's field.
            /// </summary>
            private static readonly AssumeNoImportForPartProgramInDefaultLocation s_theInstance;
            internal static AssumeNoImportForPartProgramInDefaultLocation TheInstance {get{return s_theInstance;}}
            public AssumeNoImportForPartProgramInDefaultLocation(Support parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Stores, then registers under Support's Type, in that order, so registration never
            /// sees null.
            /// </summary>
            static AssumeNoImportForPartProgramInDefaultLocation() {
                s_theInstance = new AssumeNoImportForPartProgramInDefaultLocation(Support.TheInstance);
                registerSubNode(typeof(Support), TheInstance);    // Support is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Read-only switch with DefaultValue false; this class gives no setter, so code that reads
        /// On sees only EffectiveValue.
        /// </summary>
        public class ShowConfigureHangDump : BoolItem {
            internal override string Description { get { return "This item may be enabled by a separate tool to show, if needed, the Configure Hang Dump menu item under the Help (question mark) button."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ShowConfigureHangDump";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// The first read of either property runs the static constructor.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Set once, in the static constructor.
            /// </summary>
            private static readonly ShowConfigureHangDump s_theInstance;
            internal static ShowConfigureHangDump TheInstance {get{return s_theInstance;}}
            public ShowConfigureHangDump(Support parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Same sequence as the other items: build with Support.TheInstance as parent, store,
            /// then register.
            /// </summary>
            static ShowConfigureHangDump() {
                s_theInstance = new ShowConfigureHangDump(Support.TheInstance);
                registerSubNode(typeof(Support), TheInstance);    // Support is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "Support";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Declared first, so AssumeNoImportForPartProgramInDefaultLocation initializes before
        /// ShowConfigureHangDump when Support is constructed first.
        /// </summary>
        protected AssumeNoImportForPartProgramInDefaultLocation AssumeNoImportForPartProgramInDefaultLocationInstance = AssumeNoImportForPartProgramInDefaultLocation.TheInstance;
        /// <summary>
        /// Forces ShowConfigureHangDump's static constructor during Support's construction, unless
        /// it is the type whose initialization started the chain.
        /// </summary>
        protected ShowConfigureHangDump ShowConfigureHangDumpInstance = ShowConfigureHangDump.TheInstance;
        #region Singleton Implementation
        private static readonly Support s_theInstance;
        internal static Support TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; the static constructor is the only caller.
        /// </summary>
        private Support(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Group initialization: create (which runs both field initializers), check the parent,
        /// register under SeriesV, then set parents.
        /// </summary>
        static Support() {
            s_theInstance = new Support(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for inspection template switches, with one read-only item.
    /// </summary>
    public class InspectionTemplateHandling : Group {
        private static readonly string s_description = "Items applying to inspection template handling";
        /// <summary>
        /// Read-only switch with DefaultValue false; code guarded by On runs only when
        /// EffectiveValue is true.
        /// </summary>
        public class ImplementationScaffolding : BoolItem {
            internal override string Description { get { return "Enable to access scaffolding code during implementation"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ImplementationScaffolding";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Reads the singleton's EffectiveValue; the first read runs the static constructor.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Single stored instance.
            /// </summary>
            private static readonly ImplementationScaffolding s_theInstance;
            internal static ImplementationScaffolding TheInstance {get{return s_theInstance;}}
            public ImplementationScaffolding(InspectionTemplateHandling parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Passes InspectionTemplateHandling.TheInstance, which may still be null if that
            /// group's static constructor is what triggered this one.
            /// </summary>
            static ImplementationScaffolding() {
                s_theInstance = new ImplementationScaffolding(InspectionTemplateHandling.TheInstance);
                registerSubNode(typeof(InspectionTemplateHandling), TheInstance);    // InspectionTemplateHandling is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "InspectionTemplateHandling";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Forces the item's static constructor as part of constructing the group.
        /// </summary>
        protected ImplementationScaffolding ImplementationScaffoldingInstance = ImplementationScaffolding.TheInstance;
        #region Singleton Implementation
        private static readonly InspectionTemplateHandling s_theInstance;
        internal static InspectionTemplateHandling TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; the only caller is the static constructor below.
        /// </summary>
        private InspectionTemplateHandling(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Runs once; ends with setParentOnSubNodes after registration under SeriesV.
        /// </summary>
        static InspectionTemplateHandling() {
            s_theInstance = new InspectionTemplateHandling(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for firmware update switches, with one read-only item.
    /// </summary>
    public class FirmwareUpdate : Group {
        private static readonly string s_description = "Enable firmware programming function";
        /// <summary>
        /// Read-only switch with DefaultValue false. The name states a disable, so On means
        /// automatic updates are turned off.
        /// </summary>
        public class DisableAutoFirmwareUpdates : BoolItem {
            internal override string Description { get { return "Disables the auto firmware update function."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "DisableAutoFirmwareUpdates";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Returns EffectiveValue; with nothing overriding the default it stays at DefaultValue
            /// false, and automatic updates are not disabled.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            /// <summary>
            /// True when the disable switch is not in effect.
            /// </summary>
            public static bool Off { get {
                return !On;
            }}
            /// <summary>
            /// Only switch in this set that overrides WarnIfEffectiveNonDefault; it returns false,
            /// so the base class's non-default warning logic treats this item differently from the
            /// others.
            /// </summary>
            internal override bool WarnIfEffectiveNonDefault { get { return false; } }
            #region Singleton Implementation
            /// <summary>
            /// Assigned once in the static constructor.
            /// </summary>
            private static readonly DisableAutoFirmwareUpdates s_theInstance;
            internal static DisableAutoFirmwareUpdates TheInstance {get{return s_theInstance;}}
            public DisableAutoFirmwareUpdates(FirmwareUpdate parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Stores the instance, then registers it under FirmwareUpdate's Type.
            /// </summary>
            static DisableAutoFirmwareUpdates() {
                s_theInstance = new DisableAutoFirmwareUpdates(FirmwareUpdate.TheInstance);
                registerSubNode(typeof(FirmwareUpdate), TheInstance);    // FirmwareUpdate is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "FirmwareUpdate";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Triggers DisableAutoFirmwareUpdates' static constructor while the group is being built.
        /// </summary>
        protected DisableAutoFirmwareUpdates DisableAutoFirmwareUpdatesInstance = DisableAutoFirmwareUpdates.TheInstance;
        #region Singleton Implementation
        private static readonly FirmwareUpdate s_theInstance;
        internal static FirmwareUpdate TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; instances come only from the static constructor.
        /// </summary>
        private FirmwareUpdate(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Same sequence as every group here: create, check the parent, register under SeriesV, set
        /// parents.
        /// </summary>
        static FirmwareUpdate() {
            s_theInstance = new FirmwareUpdate(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for the part program change log switch, with one read-only item.
    /// </summary>
    public class PartProgramChangeLog : Group {
        private static readonly string s_description = "Items applying to the part program change log";
        /// <summary>
        /// Read-only switch with DefaultValue false; when On, the change log view shows its mark-up
        /// column.
        /// </summary>
        public class ShowMarkupColumn : BoolItem {
            internal override string Description { get { return "During debugging, show the mark-up column"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ShowMarkupColumn";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// First read runs the static constructor below.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Single instance, shared with the group's ShowMarkupColumnInstance field.
            /// </summary>
            private static readonly ShowMarkupColumn s_theInstance;
            internal static ShowMarkupColumn TheInstance {get{return s_theInstance;}}
            public ShowMarkupColumn(PartProgramChangeLog parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Registers under PartProgramChangeLog's Type right after storing the instance.
            /// </summary>
            static ShowMarkupColumn() {
                s_theInstance = new ShowMarkupColumn(PartProgramChangeLog.TheInstance);
                registerSubNode(typeof(PartProgramChangeLog), TheInstance);    // PartProgramChangeLog is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "PartProgramChangeLog";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Forces the item's static constructor as part of constructing the group.
        /// </summary>
        protected ShowMarkupColumn ShowMarkupColumnInstance = ShowMarkupColumn.TheInstance;
        #region Singleton Implementation
        private static readonly PartProgramChangeLog s_theInstance;
        internal static PartProgramChangeLog TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private constructor, called only by the static constructor.
        /// </summary>
        private PartProgramChangeLog(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Runs on first access to any static member of PartProgramChangeLog.
        /// </summary>
        static PartProgramChangeLog() {
            s_theInstance = new PartProgramChangeLog(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for system alert switches, with two read-only items.
    /// </summary>
    public class SystemAlerts : Group {
        private static readonly string s_description = "Items applying to generic system alerts";
        /// <summary>
        /// Read-only switch with DefaultValue false; code that simulates conditions can test On
        /// before acting.
        /// </summary>
        public class SimulateCondition : BoolItem {
            internal override string Description { get { return "Allows to place into code locations where a condition can be simulated"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "SimulateCondition";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Reads the singleton's EffectiveValue; the first read runs the static constructor.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Set once by the static constructor.
            /// </summary>
            private static readonly SimulateCondition s_theInstance;
            internal static SimulateCondition TheInstance {get{return s_theInstance;}}
            public SimulateCondition(SystemAlerts parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Builds the instance with SystemAlerts.TheInstance as parent, stores it, then
            /// registers it under that Type.
            /// </summary>
            static SimulateCondition() {
                s_theInstance = new SimulateCondition(SystemAlerts.TheInstance);
                registerSubNode(typeof(SystemAlerts), TheInstance);    // SystemAlerts is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Read-only switch with DefaultValue false, built like SimulateCondition and independent
        /// of it.
        /// </summary>
        public class ShowAlertControls : BoolItem {
            internal override string Description { get { return "Display controls applying to alerts"; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "ShowAlertControls";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// Same one-time initialization on first read as every other switch here.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Single stored instance.
            /// </summary>
            private static readonly ShowAlertControls s_theInstance;
            internal static ShowAlertControls TheInstance {get{return s_theInstance;}}
            public ShowAlertControls(SystemAlerts parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Stores, then registers under SystemAlerts' Type.
            /// </summary>
            static ShowAlertControls() {
                s_theInstance = new ShowAlertControls(SystemAlerts.TheInstance);
                registerSubNode(typeof(SystemAlerts), TheInstance);    // SystemAlerts is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "SystemAlerts";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// First field initializer, so SimulateCondition registers before ShowAlertControls when
        /// SystemAlerts is touched first.
        /// </summary>
        protected SimulateCondition SimulateConditionInstance = SimulateCondition.TheInstance;
        /// <summary>
        /// Second initializer; whichever item started the chain gets null in the matching field,
        /// because its static constructor is already running.
        /// </summary>
        protected ShowAlertControls ShowAlertControlsInstance = ShowAlertControls.TheInstance;
        #region Singleton Implementation
        private static readonly SystemAlerts s_theInstance;
        internal static SystemAlerts TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; the field initializers above run inside this call.
        /// </summary>
        private SystemAlerts(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Create, check the parent, register under SeriesV, then set parents on subnodes, in that
        /// order.
        /// </summary>
        static SystemAlerts() {
            s_theInstance = new SystemAlerts(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
    #region Group
    /// <summary>
    /// Category for switches that interfere with normal production operation.
    /// </summary>
    public class Interferences : Group {
        private static readonly string s_description = "Items that are interfering with normal operation in a production system but may be desired or required to use on an Intellitrainer or development system.";
        /// <summary>
        /// Read-only switch with DefaultValue false; when On, code that checks it may play sound.
        /// </summary>
        public class AllowSound : BoolItem {
            internal override string Description { get { return "Allow playing sound, which causes Missed Acquisition and / or Missed Results."; } }
            internal override bool DefaultValue { get { return false; } }
            internal override string Name { get { return  "AllowSound";}}
            internal override string ShortName { get { return Name; } }
            /// <summary>
            /// First read runs the static constructor, which may initialize Interferences first.
            /// </summary>
            public static bool On { get {
                return TheInstance.EffectiveValue;
            }}
            public static bool Off { get {
                return !On;
            }}
            #region Singleton Implementation
            /// <summary>
            /// Assigned once in the static constructor.
            /// </summary>
            private static readonly AllowSound s_theInstance;
            internal static AllowSound TheInstance {get{return s_theInstance;}}
            public AllowSound(Interferences parent) : base(parent){}
            #region Singleton Instantiation
            /// <summary>
            /// Stores the instance, then registers it under Interferences' Type.
            /// </summary>
            static AllowSound() {
                s_theInstance = new AllowSound(Interferences.TheInstance);
                registerSubNode(typeof(Interferences), TheInstance);    // Interferences is the parent, 'this' is the child
            }
            #endregion
            #endregion
        }
        internal override string Name { get { return "Interferences";}}
        internal override string ShortName { get { return Name; } }
        internal override string Description { get { return s_description; }}
        /// <summary>
        /// Forces AllowSound's static constructor while the group is being constructed.
        /// </summary>
        protected AllowSound AllowSoundInstance = AllowSound.TheInstance;
        #region Singleton Implementation
        private static readonly Interferences s_theInstance;
        internal static Interferences TheInstance {
            get { return s_theInstance; }
        }
        /// <summary>
        /// Private; only the static constructor creates the group.
        /// </summary>
        private Interferences(SeriesV parent) : base(parent) {  }
        #region Singleton Instantiation
        /// <summary>
        /// Last group in the file; it follows the same create, check, register and set-parents
        /// sequence as the others.
        /// </summary>
        static Interferences() {
            s_theInstance = new Interferences(SeriesV.TheInstance);
            if((TheInstance.Parent != null) && object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance) ) {
                throw new InvalidOperationException("Parent is already set to a different instance");
            }
            registerSubNode(typeof(SeriesV), TheInstance);    // SeriesV is the parent, 'this' is the child
            TheInstance.setParentOnSubNodes();
        }
        #endregion
        #endregion
    }
    #endregion
}
}
