/*
 * Declares the Permissions group under SeriesV together with three nested boolean items that all
 * follow one singleton pattern. Each item and the group create their single instance in a static
 * constructor and register it. Items register through Node<ItemBase, System>.registerSubNode under
 * typeof(Permissions), and the group through Node<Group, Root>.registerSubNode under
 * typeof(SeriesV). Callers read an item through its static On or Off property, which goes to the
 * singleton's EffectiveValue. The group's instance fields hold the three item singletons, so
 * initializing the group and initializing its items are tied together.
 */
using Environment;
using System;
using System.Windows.Forms;

namespace Environment
{
    using static global::Environment.Environment;
    public partial class SeriesV
    {
        public class Permissions : Group
        {
            /// <summary>
            /// Boolean item, false by default. Its description ties it to choosing between a list
            /// view of all user roles and a single-role combo box.
            /// </summary>
            public class ShowManagerUserMultipleRoles : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Show the list view that manages the full set of user roles rather than the combox that selects a single role.";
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
                        return "ShowManagerUserMultipleRoles";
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
                /// Static shortcut, so callers need not reach TheInstance. It reads EffectiveValue
                /// on every access rather than caching it, so it follows whatever that property
                /// returns at the time.
                /// </summary>
                public static bool On
                {
                    get
                    {
                        return TheInstance.EffectiveValue;
                    }
                }

                /// <summary>
                /// Defined as the negation of On, so exactly one of the two is true.
                /// </summary>
                public static bool Off
                {
                    get
                    {
                        return !On;
                    }
                }

                private static readonly ShowManagerUserMultipleRoles s_theInstance;

                public ShowManagerUserMultipleRoles(Permissions parent) : base(parent)
                {
                }

                /// <summary>
                /// This can run while the Permissions static constructor is already in progress on
                /// the same thread, reached through the group's field initializers. In that case
                /// Permissions.TheInstance still returns null here, because the group's field is
                /// assigned only after its constructor returns, and the item is created with a null
                /// parent.
                /// </summary>
                static ShowManagerUserMultipleRoles()
                {
                    s_theInstance = new ShowManagerUserMultipleRoles(Permissions.TheInstance);
                    // The instance is assigned before this call, so registration receives the
                    // object rather than null.
                    Node<ItemBase, System>.registerSubNode(typeof(Permissions), TheInstance);
                }

                internal static ShowManagerUserMultipleRoles TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Boolean item, false by default, whose description ties it to permissions marked with
            /// the [NotImplemented] attribute.
            /// </summary>
            public class EnableNotImplementedPermissions : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "Allows access to permissions marked with the [NotImplemented] attribute.";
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
                        return "EnableNotImplementedPermissions";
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
                /// Same pattern as the first item: a live read of the singleton's EffectiveValue,
                /// with Off as its negation.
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

                private static readonly EnableNotImplementedPermissions s_theInstance;

                public EnableNotImplementedPermissions(Permissions parent) : base(parent)
                {
                }

                /// <summary>
                /// Same creation and registration order as the other items. The same null-parent
                /// case applies when this runs from the group's field initializers.
                /// </summary>
                static EnableNotImplementedPermissions()
                {
                    s_theInstance = new EnableNotImplementedPermissions(Permissions.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(Permissions), TheInstance);
                }

                internal static EnableNotImplementedPermissions TheInstance
                {
                    get
                    {
                        return s_theInstance;
                    }
                }
            }

            /// <summary>
            /// Boolean item, false by default, carrying the generic description "While implementing
            /// this feature". It registers under Permissions like its siblings.
            /// </summary>
            public class WhileImplementing : BoolItem
            {
                internal override string Description
                {
                    get
                    {
                        return "While implementing this feature";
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

                private static readonly WhileImplementing s_theInstance;

                public WhileImplementing(Permissions parent) : base(parent)
                {
                }

                static WhileImplementing()
                {
                    s_theInstance = new WhileImplementing(Permissions.TheInstance);
                    Node<ItemBase, System>.registerSubNode(typeof(Permissions), TheInstance);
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
            /// Name and ShortName both yield "Permissions", because ShortName forwards to Name.
            /// </summary>
            internal override string Name
            {
                get
                {
                    return "Permissions";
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
            /// Assigned in the static constructor, right before the instance is created.
            /// </summary>
            private static readonly string s_description;
            private static readonly Permissions s_theInstance;

            /// <summary>
            /// Private, so the only Permissions object is the one the static constructor creates.
            /// </summary>
            private Permissions(SeriesV parent) : base(parent)
            {
            }

            /// <summary>
            /// Runs once, on first use of Permissions. The description and instance are set before
            /// registering, so registerSubNode and setParentOnSubNodes both see a non-null
            /// TheInstance.
            /// </summary>
            static Permissions()
            {
                s_description = "Items that apply to the permissions framework";
                s_theInstance = new Permissions(SeriesV.TheInstance);

                if(TheInstance.Parent != null && Object.ReferenceEquals(TheInstance.Parent, SeriesV.TheInstance))
                {
                    throw new InvalidOperationException("Parent is already set to a different instance");
                }

                Node<Group, Root>.registerSubNode(typeof(SeriesV), TheInstance);
                // If this is a group, arrange so that subnodes can find us
                // as their parents.
                TheInstance.setParentOnSubNodes();
            }

            internal static Permissions TheInstance
            {
                get
                {
                    return s_theInstance;
                }
            }

            /// <summary>
            /// These initializers run during the constructor call at the start of the static
            /// constructor. If Permissions is initialized first, each read triggers that item's
            /// static constructor. If an item type was touched first, its own static constructor is
            /// still running, so its TheInstance reads as null here.
            /// </summary>
            protected ShowManagerUserMultipleRoles ShowManagerUserMultipleRolesInstance = ShowManagerUserMultipleRoles.TheInstance;
            protected EnableNotImplementedPermissions EnableNotImplementedPermissionsInstance = EnableNotImplementedPermissions.TheInstance;
            protected WhileImplementing WhileImplementingInstance = WhileImplementing.TheInstance;
        }
    }
}
