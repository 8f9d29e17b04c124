/*
 * Enumerates four categorization choices: orientation only, registration only, both, or off, each
 * carrying a display-name attribute.
 */
using Misc.Attributes;

namespace RemoteClassLib
{
    public enum BMIDCategorizationMethod {
        [Misc.Attributes.EnumItemDisplayNameAttribute("`Orientation Only")]
        BCM_OrientationOnly = 0,

        [Misc.Attributes.EnumItemDisplayNameAttribute("`Registration Only")]
        BCM_RegistrationOnly = 1,

        [Misc.Attributes.EnumItemDisplayNameAttribute("`Orientation and Registration")]
        BCM_OrientationAndRegistration = 2,

        /// <summary>
        /// Off takes 3 explicitly, so reordering members leaves every numeric value unchanged.
        /// </summary>
        [Misc.Attributes.EnumItemDisplayNameAttribute("`Off")]
        Off = 3,
    }
}
