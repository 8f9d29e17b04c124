/*
 * Classifies SensorDataType values: eGrayscale and eColorBayer count as bitmap images, split into
 * grayscale and color, and every other value is neither.
 */
using Selmerix.Localization;
using Misc.Enumerations;

namespace Misc.Intellispec
{
    public static class SensorDataTypeUtils
    {
        public static bool IsBitmapImage(SensorDataType sdt)
        {
            return (sdt == SensorDataType.eGrayscale) || (sdt == SensorDataType.eColorBayer);
        }
        public static bool IsGrayscaleImage(SensorDataType sdt)
        {
            return (sdt == SensorDataType.eGrayscale);
        }
        public static bool IsColorImage(SensorDataType sdt)
        {
            return (sdt == SensorDataType.eColorBayer);
        }
    }
}
