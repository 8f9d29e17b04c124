
/*
 * Numbers four descriptions from 0 to 3: two metric kinds and two sampling modes.
 */
namespace Misc.Intellispec
{
    public enum AvailableDescriptions
    {
        E_CI_METRIC_eTotalArea      = 0,
        E_CI_METRIC_eTotalWidth     = 1,
        E_CI_SAMPLING_MODE_eConcavitySampling = 2,
        E_CI_SAMPLING_MODE_eIntegrationSampling = 3
    }
}
