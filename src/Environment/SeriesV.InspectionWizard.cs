/*
 * Declares the InspectionWizard switch group under SeriesV together with its three boolean
 * switches, each held as one shared instance made in its type's static constructor. The first read
 * of a switch's static On or Off runs that constructor, which builds the instance with
 * InspectionWizard.TheInstance as parent and registers it under the InspectionWizard type. The
 * group's static constructor builds the group, whose field initializers touch every switch's
 * TheInstance, then checks the group's parent, registers it under SeriesV and pushes itself down
 * as parent of its switches. Whether a switch or the group is read first, all three switches end
 * up created.
 */
using Environment;
using System;
using System.Windows.Forms;

namespace Environment
{
    using static global::Environment.Environment;
    public partial class SeriesV
    {
        /// <summary>
        /// Group for inspection wizard switches. It is built and registered like the other groups
        /// under SeriesV.
        /// </summary>
        public class InspectionWizard : Group
        {
            /// <summary>
            /// Controls whether the wizard appears in the tree view. It is hidden by default.
            /// </summary>
            public class ShowWizard : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Show the wizard in the tree view. For now, by default, don't show it.";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "ShowWizard";
                    }
                }

                internal override string ShortName
                {
                    get
                    {
                        return Name;
                    }
                }

                /// <summary>
                /// Callers read the switch through this static property; it returns the shared
                /// instance's EffectiveValue, and the first call runs the static constructor that
                /// creates and registers that instance.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        return TheInstance.EffectiveValue;
                    }
                }

                /// <summary>
                /// Built on On rather than on EffectiveValue directly, so Off is the negation of
                /// whatever On reports.
                /// </summary>
                public static bool Off
                {
                    get
                    {
                        return !On;
                    }
                }

                /// <summary>
                /// Readonly and assigned once in the static constructor, so every reader gets the
                /// same object once construction has finished.
                /// </summary>
                private static readonly ShowWizard s_theInstance;

                /// <summary>
                /// Public, unlike the group's constructor; only the object stored in s_theInstance
                /// is registered by the code here.
                /// </summary>
                public ShowWizard(InspectionWizard parent) : base(parent)
                {
                }

                static ShowWizard()
                {
                    // When this runs from inside InspectionWizard's own static constructor on the
                    // same thread, InspectionWizard.TheInstance is still null here, and the
                    // group's later setParentOnSubNodes call supplies the parent.
                    s_theInstance = new ShowWizard(InspectionWizard.TheInstance);
                    // Registration takes the group's type rather than the group object, so it does
                    // not depend on the parent reference passed above being non-null.
                    Node<ItemBase, System>.registerSubNode(typeof(InspectionWizard), TheInstance);
                }

                /// <summary>
                /// Returns null only while the static constructor is still running on the current
                /// thread; afterwards it returns the one instance built there.
                /// </summary>
                internal static ShowWizard TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Adds timed trace output to profiling. This costs speed but shows up immediately in
            /// the debug window. It is separate from the Profiling switch.
            /// </summary>
            public class ProfilingTracing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Writes out trace statement during profiling including timing information. This slows down execution but can be seen more immediately in the debug window.";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "ProfilingTracing";
                    }
                }

                internal override string ShortName
                {
                    get
                    {
                        return Name;
                    }
                }

                /// <summary>
                /// Reads only this switch's own value; Profiling.On is not consulted, so tracing
                /// can read true while profiling reads false.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        return TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        return !On;
                    }
                }

                private static readonly ProfilingTracing s_theInstance;

                public ProfilingTracing(InspectionWizard parent) : base(parent)
                {
                }

                static ProfilingTracing()
                {
                    // Same construction as ShowWizard: the parent comes from
                    // InspectionWizard.TheInstance, which may still be null at this point.
                    s_theInstance = new ProfilingTracing(InspectionWizard.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(InspectionWizard), TheInstance);
                }

                internal static ProfilingTracing TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// This Profiling is nested in InspectionWizard. Unqualified uses of Profiling inside
            /// this group resolve to it.
            /// </summary>
            public class Profiling : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Enable or disable profiling on the inspection wizard";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "Profiling";
                    }
                }

                internal override string ShortName
                {
                    get
                    {
                        return Name;
                    }
                }

                public static bool On
                {
                    get
                    {
                        // The first read here creates and registers this Profiling under the
                        // InspectionWizard type, separately from any other type named Profiling.
                        return TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        return !On;
                    }
                }

                private static readonly Profiling s_theInstance;

                public Profiling(InspectionWizard parent) : base(parent)
                {
                }

                static Profiling()
                {
                    s_theInstance = new Profiling(InspectionWizard.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(InspectionWizard), TheInstance);
                }

                internal static Profiling TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Name and ShortName both return this text, the label this group is known by under
            /// SeriesV.
            /// </summary>
            internal override string Name
            {
                get
                {
                     return "InspectionWizard";
                }
            }

            internal override string ShortName
            {
                get
                {
                    return Name;
                }
            }

            internal override string Description
            {
                get
                {
                    return s_description;
                }
            }
 
            /// <summary>
            /// Assigned before the group instance exists, so Description is already set if
            /// something reads it while the group is being constructed or registered.
            /// </summary>
            private static readonly string s_description;
            private static readonly InspectionWizard s_theInstance;

            private InspectionWizard(SeriesV parent) : base(parent)
            {
            }

            /// <summary>
            /// The same ordering applies here: create the instance, register it under SeriesV, then
            /// assign this group as parent to the items.
            /// </summary>
            static InspectionWizard()
            {
                s_description = "Items applying to the inspection wizard";
                // Constructing the instance runs the field initializers, which may start the item
                // static constructors before s_theInstance is set.
                s_theInstance = new InspectionWizard(SeriesV.TheInstance);

                // The constructor was given SeriesV.TheInstance, so this passes when the parent is
                // null or that same object, and throws only for a different non-null parent.
                if(TheInstance.Parent != null && !Object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
                {
                    throw new InvalidOperationException("Parent is already set to a different instance");
                }

                // Registered as a Group under the SeriesV type, one level below Root, before the
                // switches get this group as their parent.
                Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
                // If this is a group, arrange so that subnodes can find us
                // as their parents.
                TheInstance.setParentOnSubNodes();
            }

            internal static InspectionWizard TheInstance
            {
                get
                {
                    return s_theInstance;
                }
            }

            /// <summary>
            /// These initializers force each wizard item to register under this group before the
            /// group is used.
            /// </summary>
            protected ShowWizard ShowWizardInstance = ShowWizard.TheInstance;
            /// <summary>
            /// Field initializers run in declaration order, so when none of the three switches has
            /// been touched yet they are created ShowWizard first, then ProfilingTracing, then
            /// Profiling.
            /// </summary>
            protected ProfilingTracing ProfilingTracingInstance = ProfilingTracing.TheInstance;
            protected Profiling ProfilingInstance = Profiling.TheInstance;
        }
    }
}
