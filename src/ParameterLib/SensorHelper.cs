/*
 * Static helpers over camera pixel sizes: the shorter and longer side, the size an inspection
 * reports (640x480 when there is no inspection), and a file name tagged with the resolution.
 */
using Misc.File;
using System;
using System.Drawing;
using System.Linq;
using InspectionManagerLib;

namespace ParameterLib {
    static class SensorHelper {
        public static int MinDim (Size cameraDimensions_pix) {
            return Math.Min (cameraDimensions_pix.Width, cameraDimensions_pix.Height);
        }
        public static int MaxDim (Size cameraDimensions_pix) {
            return Math.Max (cameraDimensions_pix.Width, cameraDimensions_pix.Height);
        }

        public static Size Size (InspectionBase owner) {
            if (owner == null)
                return new Size (640, 480);
            return owner._CameraDimensions_pix;
        }
        public static FileName MakeFileName (FileName fname, Size cameraDimensions_pix) {
            // Appends "_WIDTHxHEIGHT", so "ref" with a 1280x1024 camera becomes "ref_1280x1024".
            return (FileName)((string)fname + "_" + cameraDimensions_pix.Width + "x" + cameraDimensions_pix.Height);
        }
    }
}
