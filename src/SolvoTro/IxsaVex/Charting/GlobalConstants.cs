/*
 * Supplies fixed strings for the evaluation watermark, a registry key path, and default
 * design-time and runtime image directories. It also computes the rectangle where the watermark is
 * painted.
 */
using System;

namespace SolvoTro.IxsaVex.Charting
{

    internal class GlobalConstants
    {
        internal static string EvaluationWatermarkMessage
        {
            get
            {
                string evaluationWatermarkMessage = "SolvoTro .NET Version 3.0 免费试用";
                return evaluationWatermarkMessage;
            }
        }

        internal static string RegistryHKLMProductName
        {
            get
            {
                // This is a relative key path ending in a backslash, so callers can append subkey
                // names directly.
                string returnValue = "Software\\SolvoTro Technologies\\IxsaVex\\";
                return returnValue;
            }
        }

        internal static string DefaultDesignTimeWebDirectory
        {
            get
            {
                string designDirColor = "c:\\IxsaVexDsgTimeImages";
                return designDirColor;
            }
        }

        internal static string DefaultRunTimeWebDirectory
        {
            get
            {
                string runDirColor = "IxsaVexImages";
                return runDirColor;
            }
        }


        internal static System.Drawing.Rectangle ExpressPaintRect(System.Drawing.Size size)
        {
            // For example, a 400×300 chart gives (240, 284, 160, 16). A chart narrower than 160
            // gives a negative X.
            return new System.Drawing.Rectangle((size.Width - 160), (size.Height - 16), 160, 16); // fixed size in the lower right corner of the chart
        }

    }

}
