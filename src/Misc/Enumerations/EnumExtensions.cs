using System;

namespace Misc.Enumerations
{
    /// <summary>The extension form of EnumGUITools' item helpers.</summary>
    public static class EnumExtensions
    {
        public static string EnumGetItemDisplayName(this Enum value)
        {
            return EnumGUITools.EnumGetItemDisplayName(value);
        }

        public static T EnumGetItemAttribute<T>(this Enum value) where T : class
        {
            return EnumGUITools.EnumGetItemAttribute<T>(value);
        }
    }
}

namespace Misc.Enumerations
{
    /// <summary>
    /// Shows an enum item only while its setting is on (EnumGUITools.IsDisplayable).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnabledViaEnvironmentAttribute : Attribute
    {
        public EnabledViaEnvironmentAttribute(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }

    /// <summary>
    /// The description of an enum item is made by DescriptionGenerator (the item it describes).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescribedItemAttribute : Attribute
    {
        public readonly Misc.Intellispec.AvailableDescriptions _WhichItemToDescribe;

        public DescribedItemAttribute(Misc.Intellispec.AvailableDescriptions whichItemToDescribe)
        {
            _WhichItemToDescribe = whichItemToDescribe;
        }
    }
}
