/*
 * Names themed icons by resource: AllThemedIcons gives each icon a ResourceName, and DeviceIcon
 * points each device kind at one AllThemedIcons value through IconResource, so device icons reuse
 * those resource names.
 */
using Misc;
using Misc.Exceptions;
using Misc.Text;
using Misc.Enumerations;
using Misc.Attributes;
using Misc.Intellispec;
using Logging;

namespace IntellispecResources
{
    // themed icons

    // Add new themed icons to the end, so as not to break existing skins
    public enum AllThemedIcons
    {
        /// <summary>
        /// IconNotFound is value 0 and uses the same ColorCamera resource name as ColorCamera
        /// itself.
        /// </summary>
        [ResourceName("ColorCamera")]IconNotFound = 0,
        [ResourceName("MonoCamera")] MonoCamera,
        [ResourceName("ColorCamera")]ColorCamera,
        [ResourceName("LightingController")] LightingController,
        [ResourceName("FocusAndAperture")] FocusAndAperture,
        [ResourceName("PartTracker")] PartTracker,
        [ResourceName("PDNIO")] PDNIO,
    }
    public enum DeviceIcon
    {
        [IconResource(AllThemedIcons.MonoCamera)]
        MonoCamera,
        [IconResource(AllThemedIcons.ColorCamera)]
        ColorCamera,
        [IconResource(AllThemedIcons.LightingController)]
        LightingController,
        [IconResource(AllThemedIcons.FocusAndAperture)]
        FocusAndAperture,
        [IconResource(AllThemedIcons.PartTracker)]
        PartTracker,
        [IconResource(AllThemedIcons.PDNIO)]
        PDNIO
    }
}
