/*
 * Declares a settings group and two string items, one for the upgrade error text and one for the
 * device firmware revisions. Each class keeps exactly one instance, built in its own static
 * constructor and registered under its parent's type: the group under SeriesV, the items under
 * RemoteUpgrade. Callers read and write through the items' static Value properties, which go to
 * that instance's EffectiveValue and SetValue. Each static constructor reads another class's
 * TheInstance, so the type initialisers nest.
 */
using System;

namespace Environment
{
    using static global::Environment.Environment;

    public partial class SeriesV
    {
        /// <summary>
        /// The firmware upgrade that Discovery runs: the error and the device revisions that the
        /// upgrade leaves, read and cleared by Discovery.
        /// </summary>
        public class RemoteUpgrade : Group
        {
            private static readonly string s_description = "Items applying to the remote firmware upgrade";

            public class Error : StringItem
            {
                internal override string Description { get { return "The error of the last remote firmware upgrade."; } }
                internal override string DefaultValue { get { return ""; } }
                internal override string Name { get { return "Error"; } }
                internal override string ShortName { get { return Name; } }
                /// <summary>
                /// Static, so callers need no instance; the first access runs the static
                /// constructor, so TheInstance is set before either accessor uses it.
                /// </summary>
                public static string Value
                {
                    get { return TheInstance.EffectiveValue; }
                    set { TheInstance.SetValue(value); }
                }
                private static readonly Error s_theInstance;
                internal static Error TheInstance { get { return s_theInstance; } }
                public Error(RemoteUpgrade parent) : base(parent) { }
                /// <summary>
                /// Runs once, on first access. Reading RemoteUpgrade.TheInstance here starts the
                /// group's own static constructor if it has not run yet.
                /// </summary>
                static Error()
                {
                    s_theInstance = new Error(RemoteUpgrade.TheInstance);
                    registerSubNode(typeof(RemoteUpgrade), TheInstance);
                }
            }

            public class DeviceUpgradeInfo : StringItem
            {
                internal override string Description { get { return "The firmware revisions of the devices upgraded by the last remote firmware upgrade."; } }
                internal override string DefaultValue { get { return ""; } }
                internal override string Name { get { return "DeviceUpgradeInfo"; } }
                internal override string ShortName { get { return Name; } }
                /// <summary>
                /// Same pattern as Error.Value; the empty default holds until something is set.
                /// </summary>
                public static string Value
                {
                    get { return TheInstance.EffectiveValue; }
                    set { TheInstance.SetValue(value); }
                }
                private static readonly DeviceUpgradeInfo s_theInstance;
                internal static DeviceUpgradeInfo TheInstance { get { return s_theInstance; } }
                public DeviceUpgradeInfo(RemoteUpgrade parent) : base(parent) { }
                static DeviceUpgradeInfo()
                {
                    s_theInstance = new DeviceUpgradeInfo(RemoteUpgrade.TheInstance);
                    registerSubNode(typeof(RemoteUpgrade), TheInstance);
                }
            }

            internal override string Name { get { return "RemoteUpgrade"; } }
            internal override string ShortName { get { return Name; } }
            internal override string Description { get { return s_description; } }

            /// <summary>
            /// When the group is initialised first, reading these runs each item's static
            /// constructor while the group's is still running, so the item sees
            /// RemoteUpgrade.TheInstance unassigned at that moment.
            /// </summary>
            protected Error ErrorInstance = Error.TheInstance;
            protected DeviceUpgradeInfo DeviceUpgradeInfoInstance = DeviceUpgradeInfo.TheInstance;

            private static readonly RemoteUpgrade s_theInstance;
            internal static RemoteUpgrade TheInstance { get { return s_theInstance; } }
            /// <summary>
            /// Private, so the static constructor's instance is the only one.
            /// </summary>
            private RemoteUpgrade(SeriesV parent) : base(parent) { }
            static RemoteUpgrade()
            {
                s_theInstance = new RemoteUpgrade(SeriesV.TheInstance);
                registerSubNode(typeof(SeriesV), TheInstance);
                // Called last, after s_theInstance is assigned and both item fields were set while
                // constructing it.
                TheInstance.setParentOnSubNodes();
            }
        }
    }
}
