/*
 * Reads an ImageBuffer descriptor from the start of a shared memory map, where the image pixels
 * sit at a fixed 64-byte offset after it. The descriptor is copied out and accepted only when its
 * two session markers agree. Its data pointer is then pointed at this map's local data address.
 */
using System;

using Misc.Imaging;

namespace Misc.MemorySharing
{
    /// <summary>
    /// Extension of the MemoryMap specialized for sharing ImageBuffer
    /// and the backing image).
    /// </summary>
    public class ImageMemoryMap : MemoryMap
    {
        private const int alignment_bytes = 64;
        private const int dataoffset_bytes = 64;
        private const int chk1 = 1;
        private const int chk2 = 1;

        public ImageMemoryMap(string name, int maxSize_bytes, CreationFlags creationFlags)
            : base(name, (ulong)maxSize_bytes, creationFlags)
        {}

        private int GetDataOffset_bytes()
        {
                return dataoffset_bytes;
        }

        private unsafe void* RefImageData()
        {
            return (void*)((IntPtr)refr() + GetDataOffset_bytes());
        }

        private unsafe void* RefDescriptor()
        {
            return refr();
        }

        public unsafe ImageBuffer GetImageBuffer()
        {
            SharedImageBuffer* abuf = (SharedImageBuffer*) RefDescriptor();
            if (abuf != null)
            {
                SharedImageBuffer buf = *abuf;
                int count = 0;
                // Re-copies the descriptor while the markers differ, up to 50 more times (51 reads
                // in all); if they still differ, an empty ImageBuffer is returned.
                while (buf.SessionMarker0 != buf.SessionMarker1 && count++ < 50)
                {
                    buf = *abuf;
                }

                // A non-null stored data pointer is replaced with this map's local data address; a
                // null one is left null.
                if (buf.SessionMarker0 == buf.SessionMarker1)
                {
                    // Usually the data is at the end of the structure.
                    if (buf.Buffer.ImageData != null)
                        buf.Buffer.ImageData = RefImageData();
                    return buf.Buffer;
                }
            }
            return new ImageBuffer();
        }
    }
}
