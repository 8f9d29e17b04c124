/*
 * Names how a displayed image is turned: quarter-turn rotations or rotation by an orientation
 * inspection (4), with NoRotation and ApplyOrientation as aliases.
 */
using System;

using Misc.Intellispec;
using Misc.Imaging;

using U8  = System.Byte;
using U16 = System.UInt16;
using U32 = System.UInt32;
using I32 = System.Int32;
using I64 = System.Int64;

namespace Misc.Intellispec
{
    public enum DisplayImageTransform { Unity = 0,
                                        /// <summary>
                                        /// For values 1 to 3 the angle in the name is the value
                                        /// times 90 degrees, e.g. Rotate270 = 3.
                                        /// </summary>
                                        Rotate90 = 1,
                                        Rotate180 = 2,
                                        Rotate270 = 3,
                                        RotateByOrientationInspection = 4,
                                        NoRotation = Unity, ApplyOrientation = RotateByOrientationInspection }  // names the callers use
}
