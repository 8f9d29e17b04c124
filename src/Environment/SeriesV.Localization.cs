/*
 * Declares the Localization switch group under SeriesV and three boolean switches, all defaulting
 * to false: a development switch, marking of untranslated strings and logging of resource
 * warnings. Each switch is a single shared instance created by its static constructor, with
 * Localization.TheInstance as parent, and registered under the Localization type. The group's
 * static constructor sets its description, builds the one group instance, whose field initializers
 * touch each switch, checks the parent, registers the group under SeriesV and then hands itself to
 * the switches as parent. Callers read the switches through static On and Off, and
 * MarkUntranslated's On also accepts writes.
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
        /// Group for localization switches. It is built and wired the same way as Permissions.
        /// </summary>
        public class Localization : Group
        {
            /// <summary>
            /// Within Localization an unqualified WhileImplementing names this nested type; code
            /// outside has to write Localization.WhileImplementing, since Permissions has a nested
            /// type of the same name.
            /// </summary>
            public class WhileImplementing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Enable this while implementing this feature.";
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
                        return "WhileImplementing";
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
                        // Reads the shared instance's EffectiveValue; the first read runs the
                        // static constructor, which builds and registers the instance.
                        return TheInstance.EffectiveValue;
                    }
                }

                public static bool Off
                {
                    get
                    {
                        // Negates On, so with an effective value of false Off reads true.
                        return !On;
                    }
                }

                /// <summary>
                /// Set once by the static constructor and, being readonly, never reassigned.
                /// </summary>
                private static readonly WhileImplementing s_theInstance;

                public WhileImplementing(Localization parent) : base(parent)
                {
                }

                static WhileImplementing()
                {
                    // Localization.TheInstance is null here if this runs from within
                    // Localization's static constructor; setParentOnSubNodes supplies the parent
                    // afterwards.
                    s_theInstance = new WhileImplementing(Localization.TheInstance);
                    // Keyed by typeof(Localization), so this switch is listed under Localization
                    // and not under Permissions, even though both groups have a switch named
                    // WhileImplementing.
                    Node<ItemBase, System>.registerSubNode(typeof(Localization), TheInstance);
                }

                internal static WhileImplementing TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }
            /// <summary>
            /// Nothing in this type acts on the value; it only stores it through the base class and
            /// reports it through On and Off.
            /// </summary>
            public class MarkUntranslated : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Marks untranslated strings";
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
                        return "MarkUntranslated";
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
                /// Off is declared before On here, which has no effect. It reads through On,
                /// including On's setter-backed value.
                /// </summary>
                public static bool Off
                {
                    get
                    {
                        // Because it calls On, Off reflects a write made through On's setter as
                        // soon as On does.
                        return !On;
                    }
                }

                /// <summary>
                /// This is the only switch shown with a setter. It changes the one shared instance,
                /// so every reader of On or Off sees the new value at once.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        // The first get or set of On runs the static constructor, so the instance
                        // exists before either accessor touches it.
                        return TheInstance.EffectiveValue;
                    }
                    set
                    {
                        // Hands the value to the base class's SetValue instead of storing a field
                        // here; what the getter returns afterwards is whatever EffectiveValue
                        // derives from it.
                        TheInstance.SetValue(value);
                    }
                }

                private static readonly MarkUntranslated s_theInstance;

                public MarkUntranslated(Localization parent) : base(parent)
                {
                }

                static MarkUntranslated()
                {
                    // Same construction pattern as WhileImplementing, with
                    // Localization.TheInstance as the parent argument.
                    s_theInstance = new MarkUntranslated(Localization.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(Localization), TheInstance);
                }

                internal static MarkUntranslated TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }
            /// <summary>
            /// Meant only for validating a language returned from translation. It is off by default
            /// so normal runs do not log these warnings.
            /// </summary>
            public class LogResourceWarnings : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "When enabled, logs resource warnings. This should only be done to validate a language that was returned from the translator.";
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
                        return "LogResourceWarnings";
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
                        // Reads this switch only; it does not depend on WhileImplementing or
                        // MarkUntranslated.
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

                private static readonly LogResourceWarnings s_theInstance;

                public LogResourceWarnings(Localization parent) : base(parent)
                {
                }

                static LogResourceWarnings()
                {
                    s_theInstance = new LogResourceWarnings(Localization.TheInstance);
                    // Registered under Localization right after creation, like the other two
                    // switches.
                    Node<ItemBase, System>.registerSubNode(typeof(Localization), TheInstance);
                }

                internal static LogResourceWarnings TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }
            internal override string Name
            {
                get
                {
                    // The name this group is known by under SeriesV; ShortName returns the same
                    // string.
                    return "Localization";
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
            /// Readonly and set in the static constructor before the group instance exists, so
            /// Description is valid even while the group is being constructed.
            /// </summary>
            private static readonly string s_description;
            private static readonly Localization s_theInstance;

            /// <summary>
            /// Private, so the static constructor creates the only instance.
            /// </summary>
            private Localization(SeriesV parent) : base(parent)
            {
            }

            /// <summary>
            /// This follows the same sequence as Permissions. setParentOnSubNodes must come after
            /// s_theInstance is assigned, for the same reentrancy reason.
            /// </summary>
            static Localization()
            {
                // Has to come before the instance is created: if it came after, Description would
                // return null while the constructor and field initializers run.
                s_description = "Items applying to localization";
                // The field initializers run during this construction and can start the item
                // static constructors, which at that point read a null Localization.TheInstance.
                s_theInstance = new Localization(SeriesV.TheInstance);

                // Passes when the parent is null or is the SeriesV.TheInstance given to the
                // constructor; only another non-null parent causes the throw.
                if(TheInstance.Parent != null && !Object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
                {
                    throw new InvalidOperationException("Parent is already set to a different instance");
                }

                // Adds the group under the SeriesV type as a Group below Root; its switches get
                // this group as parent only on the next call.
                Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
                // If this is a group, arrange so that subnodes can find us
                // as their parents.
                TheInstance.setParentOnSubNodes();
            }

            internal static Localization TheInstance
            {
                get
                {
                    // Null only until the static constructor has assigned the field; callers
                    // outside that constructor see the one group instance.
                    return s_theInstance;
                }
            }

            /// <summary>
            /// Touching each item here forces its registration under Localization before the group
            /// is used.
            /// </summary>
            protected WhileImplementing WhileImplementingInstance = WhileImplementing.TheInstance;
            /// <summary>
            /// Initializers run in the order written, so when no switch has been touched yet
            /// WhileImplementing is created first, then MarkUntranslated, then LogResourceWarnings.
            /// </summary>
            protected MarkUntranslated MarkUntranslatedInstance = MarkUntranslated.TheInstance;
            protected LogResourceWarnings LogResourceWarningsInstance = LogResourceWarnings.TheInstance;
        }
    }
}
