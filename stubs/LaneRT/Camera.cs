// Stand-in for the exposure of the lane's cameras (the cameras that these machines lack): a sensor's camera has the
// exposure the lane configured (its <Exposure>, on mux channel 2 its <ExposureMux2>, in the lane's Configuration.SC under
// $SELMERIX_BASEDRIVE/$SELMERIX_BASEDIRECTORY, as the lane's files are found) until the lane sets another
// (SetCameraExposure, on the channel that SetMuxCamera chose). GetCameraExposure answers it with the camera's range; a set
// outside that range is answered OutOfRange and not kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LaneRT
{
    static class Camera
    {
        const int MinExposure = 1, MaxExposure = 100000, DefaultExposure = 250;   // µs (the lane's MinimumCameraExposure, DefaultExposure)
        static readonly Dictionary<int, int> exposures = new Dictionary<int, int>();   // sensor * 3 + mux channel: the exposure last set
        static readonly int[] mux = new int[16];

        public static void SetMux(int sensor, int channel) { if (sensor >= 0 && sensor < mux.Length) mux[sensor] = channel; }

        /// <summary>SetCameraExposure: CameraIntFeatureInfo.ResultCode (0 OK, 2 OutOfRange).</summary>
        public static int SetExposure(int sensor, int exposure)
        {
            if (exposure < MinExposure || exposure > MaxExposure) return 2;
            exposures[Key(sensor)] = exposure;
            return 0;
        }

        /// <summary>GetCameraExposure: CameraIntFeatureInfo (Result, Value, Min, Max).</summary>
        public static int[] Exposure(int lane, int sensor)
        {
            int exposure;
            if (!exposures.TryGetValue(Key(sensor), out exposure)) exposure = Configured(lane, sensor);
            return new[] { 0, exposure, MinExposure, MaxExposure };
        }

        static int Key(int sensor) { return 3 * sensor + (sensor >= 0 && sensor < mux.Length && mux[sensor] == 2 ? 2 : 1); }

        static int Configured(int lane, int sensor)
        {
            string file = Parts.ConfigurationFile(lane);
            try
            {
                XElement config = XDocument.Load(file).Descendants("sensor").ElementAtOrDefault(sensor);
                XElement exposure = config == null ? null : config.Element(Key(sensor) % 3 == 2 ? "ExposureMux2" : "Exposure");
                return exposure == null ? DefaultExposure : int.Parse(exposure.Value);
            }
            catch (Exception x) when (x is IOException || x is UnauthorizedAccessException || x is System.Xml.XmlException || x is FormatException)
            {
                return DefaultExposure;
            }
        }
    }
}
