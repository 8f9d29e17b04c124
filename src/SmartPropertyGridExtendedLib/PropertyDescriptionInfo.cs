/*
 * Holds the default localized display name, description, category name and icon for a property,
 * each as a plain get/set pair.
 */
using Selmerix.Localization;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// As a struct it is copied on assignment, so setting a property on a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct PropertyDescriptionInfo
    {
        MsgF defaultDisplayName;
        MsgS defaultDescription;
        MsgF defaultCategoryName;
        IntellispecResources.PoolIcon defaultIcon;

        public MsgF DefaultDisplayName
        {
            get { return defaultDisplayName ; }
            set { defaultDisplayName = value; }
        }

        public MsgS DefaultDescription
        {
            get { return defaultDescription; }
            set { defaultDescription = value; }
        }

        public MsgF DefaultCategoryName
        {
            get { return defaultCategoryName; }
            set { defaultCategoryName = value; }
        }

        public IntellispecResources.PoolIcon DefaultIcon
        {
            get { return defaultIcon; }
            set { defaultIcon = value; }
        }
    }
}
