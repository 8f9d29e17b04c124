using ChromaPulseLib;
using Selmerix.Localization;
using RemoteClassLib;
using System;

namespace InspectionManagerLib
{
    /// <summary>
    /// Manages lighting control information for the MASS camera.
    /// </summary>
    public class MassLighting
    {
        /// <summary>
        /// Intensities are percentages scaled onto this range, so 100% maps to 512.
        /// </summary>
        private const double FULL_SCALE_DAC = 512; // full scale DAC value

        public const int ALARM_LEVEL = 3; // this is the high current level

        /// <summary>
        /// This determines which DACs control which channels of the sillights
        /// </summary>
        public enum whichDAC
        {
            /// <summary>
            /// These values are used as column indexes into LightingIntensities and must stay 0..2.
            /// </summary>
            enInner = 0,
            enMiddle = 1,
            enOuter = 2,
        };

        public const int INTENSITY_VAL = 0;
        public const int ENABLE_VAL = 1;
        
        /// <summary>
        /// Sends the new DAC and enable states to MASS via messages
        /// </summary>
        /// <param name="sensorIndex"></param>
        /// <param name="lightingData"></param>
        public void SendValuesToBrinorelController(int sensorIndex, LightingIntensities lightingData)
        {
            // enables is a bit encoded value, 1=inner, 2=middle, 4=outer enabled
            var fpgaData = new RemoteCommands.MassEMitterData();
            fpgaData.SensorIndex = sensorIndex;
            // Any nonzero enable flag counts as on. For example, inner and outer on gives 1 + 4 =
            // 5.
            fpgaData.Enables = 0;
            fpgaData.Enables += lightingData[ENABLE_VAL, (int)whichDAC.enInner] != 0 ? 1 : 0;
            fpgaData.Enables += lightingData[ENABLE_VAL, (int)whichDAC.enMiddle] != 0 ? 2 : 0;
            fpgaData.Enables += lightingData[ENABLE_VAL, (int)whichDAC.enOuter] != 0 ? 4 : 0;
            // Convert.ToInt32 rounds half to even. For example, 50% gives 256 and 0.1% gives
            // 0.512, which rounds to 1.
            fpgaData.DAC1 = Convert.ToInt32((lightingData[INTENSITY_VAL, (int)whichDAC.enInner] / 100.0) * FULL_SCALE_DAC);
            fpgaData.DAC2 = Convert.ToInt32((lightingData[INTENSITY_VAL, (int)whichDAC.enMiddle] / 100.0) * FULL_SCALE_DAC);
            fpgaData.DAC3 = Convert.ToInt32((lightingData[INTENSITY_VAL, (int)whichDAC.enOuter] / 100.0) * FULL_SCALE_DAC);
            fpgaData.DAC4 = Convert.ToInt32((double)lightingData[INTENSITY_VAL, 3]);

            RemoteCommands.Instance().SetMassEmitterParameters(sensorIndex, fpgaData);
        }
    }
}
