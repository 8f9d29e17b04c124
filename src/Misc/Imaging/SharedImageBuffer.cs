/*
 * Holds an ImageBuffer between two volatile int session markers, which are read and written with
 * acquire and release ordering.
 */
using System;

using Misc.Intellispec;

using I32 = System.Int32;

namespace Misc.Imaging
{
    public unsafe struct SharedImageBuffer
    {
        public volatile int SessionMarker0;
        public ImageBuffer Buffer;
        public volatile int SessionMarker1;
    }
}
