/*
 * Declares switches of the PropertyGrid group under SeriesV: one integer switch that caps how many
 * enumeration values get buttons, and eleven boolean switches for display, tracing, profiling,
 * undo testing, demo icons and debug output in the property grid. Each switch is one shared
 * instance built by its static constructor, which passes PropertyGrid.TheInstance as parent and
 * registers the instance under the PropertyGrid type. Callers read the static Value, On or Off
 * members, all of which go through TheInstance.EffectiveValue, so the first read of a switch
 * creates and registers it. UseAlternatingGridColors and TestUndo default to true, and TestUndo's
 * On reports the negation of its effective value.
 */
using Environment;
using System;
using System.Windows.Forms;

namespace Environment
{
    using static global::Environment.Environment;
    public partial class SeriesV
    {
        public partial class PropertyGrid : Group
        {
            /// <summary>
            /// Integer switch capping how many enumeration values are shown as checkboxes or radio
            /// buttons before a combo box is used instead.
            /// </summary>
            public class MaxButtons : IntItem
            {
                /// <summary>
                /// Text shown for the switch; nothing in this type compares the number with an
                /// enumeration's size.
                /// </summary>
                internal override string Description
                {
                    get
                    {
                        return "Specified the max. number of items in an enumeration that will be presented as a list of checkboxes or radio buttons. If the enumeration is larger than this, a combo box is shown instead.";
                    }
                }

                /// <summary>
                /// A default of 0 is below the size of any non-empty enumeration, so out of the box
                /// every enumeration with values falls past this limit.
                /// </summary>
                internal override int DefaultValue
                {
                    get
                    {
                        return 0;
                    }
                }

                /// <summary>
                /// The name is the key this switch is known by within its group, so renaming it
                /// separates it from any value already stored under the old name.
                /// </summary>
                internal override string Name
                {
                    get
                    {
                        return "MaxButtons";
                    }
                }

                internal override string ShortName
                {
                    get
                    {
                        // As in the other switches, ShortName repeats Name.
                        return Name;
                    }
                }

                /// <summary>
                /// Static entry point for callers. The first read runs the static constructor,
                /// which creates and registers the shared instance.
                /// </summary>
                public static int Value
                {
                    get
                    {
                        // Passes EffectiveValue through unchanged, with no clamping; by the
                        // Description's rule, a value of 3 lets an enumeration of 3 values appear
                        // as buttons and sends one of 4 values to a combo box.
                        return TheInstance.EffectiveValue;
                    }
                }

                /// <summary>
                /// Readonly and set only by the static constructor, so once that constructor
                /// finishes every call to Value reads the same instance.
                /// </summary>
                private static readonly MaxButtons s_theInstance;

                /// <summary>
                /// Public, so other code could create more MaxButtons objects; only the one in
                /// s_theInstance is registered.
                /// </summary>
                public MaxButtons(PropertyGrid parent) : base(parent)
                {
                }

                /// <summary>
                /// Runs once per AppDomain on first use of this type. Registration must follow the
                /// assignment, because it reads TheInstance and would otherwise register null.
                /// </summary>
                static MaxButtons()
                {
                    // Reading PropertyGrid.TheInstance here can start the group's own static
                    // constructor first, so the group may exist before any of its items.
                    s_theInstance = new MaxButtons(PropertyGrid.TheInstance);
                    // Registration is keyed by the parent group's type, so each item shows up only
                    // under the group it names here.
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static MaxButtons TheInstance
                {
                    get
                    {
                        // Returns null only while the static constructor is still running on the
                        // current thread.
                        return s_theInstance;
                    }
                }
            }

            public partial class TemplateEditEnumItems : BoolItem
            {
                /// <summary>
                /// TheInstance and its backing field are not declared in this part of the class, so
                /// they must be supplied by another part of the partial class for this to compile.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        // Reads the shared instance's EffectiveValue; the first read runs the
                        // static constructor below, which creates and registers it.
                        return TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        // Negation of On, so it follows On whatever the effective value is.
                        return !On;
                    }
                }

                /// <summary>
                /// Takes the PropertyGrid group as parent; the static constructor below calls it
                /// once.
                /// </summary>
                public TemplateEditEnumItems(PropertyGrid parent) : base(parent)
                {
                }

                /// <summary>
                /// Same create-then-register order as the other items: the instance must be
                /// assigned before TheInstance is passed to registerSubNode.
                /// </summary>
                static TemplateEditEnumItems()
                {
                    // If PropertyGrid's static constructor is what triggered this one,
                    // PropertyGrid.TheInstance can still be null at this point, so the instance
                    // may be created without a parent.
                    s_theInstance = new TemplateEditEnumItems(PropertyGrid.TheInstance);
                    // Registered under the PropertyGrid type, right after the instance is stored.
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static TemplateEditEnumItems TheInstance
                {
                    get
                    {
                        // The same instance every time once the static constructor has completed.
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Boolean switch for alternating background colours on the property grid rows. Its
            /// default is true.
            /// </summary>
            public class UseAlternatingGridColors : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Display the grid line background in alternating colors";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // True, unlike most switches in this group, so alternating row colours are
                        // shown unless the switch is turned off.
                        return true;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "UseAlternatingGridColors";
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
                /// This getter returns the effective value, like most switches here, so On and the
                /// stored value read the same way.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        return TheInstance.EffectiveValue;
                    }
                }

                /// <summary>
                /// Off is always defined as !On.
                /// </summary>
                public static bool Off
                {
                    get
                    {
                        // With an effective value of true, On reads true and Off reads false;
                        // turning the switch off flips both.
                        return !On;
                    }
                }

                private static readonly UseAlternatingGridColors s_theInstance;

                public UseAlternatingGridColors(PropertyGrid parent) : base(parent)
                {
                }

                static UseAlternatingGridColors()
                {
                    // Creation and registration follow the same order as MaxButtons: store the
                    // instance, then register it under PropertyGrid.
                    s_theInstance = new UseAlternatingGridColors(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static UseAlternatingGridColors TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// When set, the slave grid is left at its origin so categories that are normally
            /// scrolled out of view stay visible.
            /// </summary>
            public class DontShiftSlaveGridOrigin : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Don't shift the slave grid to move parts of it out of sight. This allows us to see issues with the otherwise hidden categories.";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // False, so by default the slave grid is shifted as usual and the
                        // categories moved out of sight stay hidden.
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "DontShiftSlaveGridOrigin";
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
                        // The first read runs the static constructor; later reads only fetch
                        // EffectiveValue from the stored instance.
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

                private static readonly DontShiftSlaveGridOrigin s_theInstance;

                /// <summary>
                /// Public constructor taking the group; the static constructor uses it once.
                /// </summary>
                public DontShiftSlaveGridOrigin(PropertyGrid parent) : base(parent)
                {
                }

                static DontShiftSlaveGridOrigin()
                {
                    // Registration happens only here, so a DontShiftSlaveGridOrigin built
                    // elsewhere with this constructor is not listed under PropertyGrid.
                    s_theInstance = new DontShiftSlaveGridOrigin(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static DontShiftSlaveGridOrigin TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Shares the name "Tracing" only within this group. Other groups may reuse a name
            /// because registration is keyed by the parent type.
            /// </summary>
            public class Tracing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Enable tracing for code related to the property grid";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // False, so property grid tracing stays off unless enabled.
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "Tracing";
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
                        // Reads only this switch; the profiling switches in this group do not turn
                        // it on.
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

                private static readonly Tracing s_theInstance;

                public Tracing(PropertyGrid parent) : base(parent)
                {
                }

                static Tracing()
                {
                    // Same create-then-register order; TheInstance would be null if registration
                    // came before the assignment.
                    s_theInstance = new Tracing(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static Tracing TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Profiling of property grid editing; its companion ProfilingTracing_Editing adds
            /// trace output on top. The _Editing suffix keeps both distinct from the Profiling and
            /// ProfilingTracing switches of InspectionWizard.
            /// </summary>
            public class Profiling_Editing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Enable profiling of editing the property grid";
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
                        return "Profiling_Editing";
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
                        // Returns this switch's effective value alone, with no link to the Tracing
                        // switch of this group.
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

                private static readonly Profiling_Editing s_theInstance;

                public Profiling_Editing(PropertyGrid parent) : base(parent)
                {
                }

                static Profiling_Editing()
                {
                    // Registered under PropertyGrid, so it is listed next to the other grid
                    // switches.
                    s_theInstance = new Profiling_Editing(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static Profiling_Editing TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Only meaningful together with Profiling_Editing. The two switches are independent
            /// here and nothing in this code enforces that pairing.
            /// </summary>
            public class ProfilingTracing_Editing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Enable tracing when profiling of editing the property grid is enabled (Tracing slows down execution but is immediately visible in the debug output window)";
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
                        return "ProfilingTracing_Editing";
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
                        // Trace: with Profiling_Editing off and this switch on, On reads true here
                        // and false there, because each getter reads only its own instance.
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

                private static readonly ProfilingTracing_Editing s_theInstance;

                public ProfilingTracing_Editing(PropertyGrid parent) : base(parent)
                {
                }

                static ProfilingTracing_Editing()
                {
                    // The parent is taken from PropertyGrid.TheInstance, as for the other grid
                    // switches, and may be null if the group is still under construction.
                    s_theInstance = new ProfilingTracing_Editing(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static ProfilingTracing_Editing TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// When on, the master grid is shown as its own tab. By default only the slave grid is
            /// shown.
            /// </summary>
            public class ShowMasterGrid : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Show the master grid as a separate tab - normally the master won't be shown at all";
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
                        return "ShowMasterGrid";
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
                        // The first use runs the static constructor; the value comes from
                        // EffectiveValue on the shared instance.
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

                private static readonly ShowMasterGrid s_theInstance;

                public ShowMasterGrid(PropertyGrid parent) : base(parent)
                {
                }

                static ShowMasterGrid()
                {
                    s_theInstance = new ShowMasterGrid(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static ShowMasterGrid TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Its default is true, but On returns the negated effective value, so with the default
            /// On reads false.
            /// </summary>
            public class TestUndo : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "(temporary) while developing undo functionality";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        return true;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "TestUndo";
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
                /// This getter returns the negated effective value, so flipping the stored value
                /// flips On the other way.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        return !TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        // Trace: effective value true gives On = !true = false and Off = !false =
                        // true; effective value false gives On true and Off false, so Off equals
                        // the effective value.
                        return !On;
                    }
                }

                private static readonly TestUndo s_theInstance;

                public TestUndo(PropertyGrid parent) : base(parent)
                {
                }

                static TestUndo()
                {
                    // Same construction order as the other grid switches; the negation lives only
                    // in On, so the stored value and registration are not affected by it.
                    s_theInstance = new TestUndo(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static TestUndo TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Demo-only switch that shows icons on the left (description) side of the grid. Its
            /// counterpart for the right side is ShowDemoIcons_Value.
            /// </summary>
            public class ShowDemoIcons_Description : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Displays icons on the description (left) side of the property grid. (Demo only)";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // False, so no icons appear on the description side by default.
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "ShowDemoIcons_Description";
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
                        // Independent of ShowDemoIcons_Value.On; each side reads its own switch.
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

                private static readonly ShowDemoIcons_Description s_theInstance;

                public ShowDemoIcons_Description(PropertyGrid parent) : base(parent)
                {
                }

                static ShowDemoIcons_Description()
                {
                    s_theInstance = new ShowDemoIcons_Description(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static ShowDemoIcons_Description TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Right-side counterpart of ShowDemoIcons_Description; the two switches are read
            /// separately, so icons can be on for one side only.
            /// </summary>
            public class ShowDemoIcons_Value : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Displays icons on the value (right) side of the property grid. (Demo only)";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // False, like the description-side switch, so both sides start with no
                        // demo icons.
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "ShowDemoIcons_Value";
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

                private static readonly ShowDemoIcons_Value s_theInstance;

                public ShowDemoIcons_Value(PropertyGrid parent) : base(parent)
                {
                }

                static ShowDemoIcons_Value()
                {
                    // Registered under PropertyGrid right after creation, with
                    // PropertyGrid.TheInstance as the parent argument.
                    s_theInstance = new ShowDemoIcons_Value(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static ShowDemoIcons_Value TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Reuses the grid's comments area for debug output, such as which attributes are
            /// applied to the selected member. Normal comment text is not shown there while this is
            /// on.
            /// </summary>
            public class ShowDebugInfoInCommentsArea : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Use the comments area of the property grid to display debug-info, such as which attributes are applied to the selected member.";
                    }
                }

                internal override bool DefaultValue
                {
                    get
                    {
                        // False, so the comments area shows its normal text unless this is
                        // switched on.
                        return false;
                    }
                }

                internal override string Name
                {
                    get
                    {
                        return "ShowDebugInfoInCommentsArea";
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
                        // The first read runs the static constructor; later reads return the
                        // shared instance's EffectiveValue.
                        return TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        // Negation of On: with an effective value of false, Off reads true.
                        return !On;
                    }
                }

                private static readonly ShowDebugInfoInCommentsArea s_theInstance;

                public ShowDebugInfoInCommentsArea(PropertyGrid parent) : base(parent)
                {
                }

                static ShowDebugInfoInCommentsArea()
                {
                    // The parent comes from PropertyGrid.TheInstance, which can still be null here
                    // if the group's own static constructor started this one.
                    s_theInstance = new ShowDebugInfoInCommentsArea(PropertyGrid.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(PropertyGrid), TheInstance);
                }

                internal static ShowDebugInfoInCommentsArea TheInstance
                {
                    get
                    {
                        // Returns the instance created above, or null while that constructor is
                        // still running on this thread.
                        return s_theInstance;
                    }
                }
            }
        }
    }
}
