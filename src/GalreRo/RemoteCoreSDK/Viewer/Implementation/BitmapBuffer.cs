/*
 * Holds one frame of pixels in a block of native memory from Module1.AllocateMemory, sized width
 * times height times whole bytes per pixel, with rows packed end to end and no padding.
 * WritePixels copies a packed rectangle in and grows a dirty rectangle. CopyPixels(IntPtr) copies
 * that dirty region into a caller buffer with the same layout and clears the changed flag, so a
 * reader gets only what changed since its last call. Both copy paths and the dirty state are
 * guarded by one lock object, which the release paths also enter briefly before freeing memory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using GalreRo.RemoteCoreSDK.Viewer.Api;

namespace GalreRo.RemoteCoreSDK.Viewer.Implementation
{
    public sealed class BitmapBuffer : IBitmapBuffer
    {
        /// <summary>
        /// Uses 32 bits, four bytes per pixel.
        /// </summary>
        public BitmapBuffer(int width, int height)
        {
            _lock = new object();
            Init(width, height);
        }

        public BitmapBuffer(int width, int height, int bitsPerPixel)
        {
            _lock = new object();
            Init(width, height, bitsPerPixel);
        }

        public BitmapBuffer(int width, int height, PixelFormat format)
        {
            _lock = new object();
            Init(width, height, format);
        }

        /// <summary>
        /// Leaves the buffer unallocated, so pixel calls throw InvalidOperationException from
        /// CheckSize until SetProperties allocates memory.
        /// </summary>
        public BitmapBuffer()
        {
            _lock = new object();
        }

        /// <summary>
        /// The finalizer path goes through FinalizeBuffer, which ends in the same ReleaseBuffer
        /// that an explicit Dispose reaches.
        /// </summary>
        ~BitmapBuffer()
        {
            Dispose(false);
        }

        private void ReleaseBuffer()
        {
            unsafe
            {
                // Setting the flag first makes later WritePixels and CopyPixels calls throw at
                // CheckDisposed. The empty lock then waits for a call already inside the lock to
                // leave before the memory is freed.
                _isDisposed = true;
                lock (_lock)
                {
                }
                sbyte* pointer = _pointer;
                if (pointer != null)
                {
                    Module1.FreeMemory(pointer);
                    // Clearing the pointer stops a second release from freeing the block again,
                    // and makes Buffer return IntPtr.Zero.
                    _pointer = null;
                }
            }
        }

        private void FinalizeBuffer()
        {
            Dispose();
        }

        public IntPtr Buffer
        {
            get
            {
                unsafe
                {
                    // The address stays valid only until SetProperties reallocates or the buffer
                    // is released.
                    IntPtr buffer = new IntPtr(_pointer);
                    return buffer;
                }
            }
        }

        public int Width
        {
            get { return _width; }
        }

        public int Lenght
        {
            // Counts the allocated bytes per pixel: 800 by 600 at four bytes gives 1,920,000.
            get { return _height * _width * _bytesPerPixel; }
        }

        public int Height
        {
            get { return _height; }
        }

        public bool IsChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _isChanged; }
        }

        public void SetProperties(int width, int height, int bitsPerPixel)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("BitmapBuffer");
            }

            unsafe
            {
                // Waits for any copy in progress before freeing. Init then allocates fresh memory
                // and resets the changed flag, so a pending dirty region is dropped.
                lock (_lock)
                {
                }
                sbyte* pointer = _pointer;
                if (pointer != null)
                {
                    Module1.FreeMemory(pointer);
                    _pointer = null;
                }
            }

            Init(width, height, bitsPerPixel);
        }

        public void SetProperties(int width, int height, PixelFormat format)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("BitmapBuffer");
            }

            unsafe
            {
                lock (_lock)
                {
                }
                sbyte* pointer = _pointer;
                if (pointer != null)
                {
                    Module1.FreeMemory(pointer);
                    _pointer = null;
                }
            }

            Init(width, height, format);
        }

        public void WritePixels(Rectangle rectangle, IntPtr sourceBuffer)
        {
            CheckDisposed();
            lock (_lock)
            {
                CheckSize(rectangle);
                unsafe
                {
                    // The source holds the rectangle's rows one after the other.
                    int rowBytes = rectangle.Width * _bytesPerPixel;
                    byte* source = (byte*)sourceBuffer.ToPointer();
                    for (int row = 0; row < rectangle.Height; row++)
                    {
                        // For example, with width 800, four bytes per pixel and a rectangle at
                        // (10, 5), row 0 starts at (5 * 800 + 10) * 4 = 16040.
                        byte* dest = (byte*)_pointer + ((rectangle.Y + row) * _width + rectangle.X) * _bytesPerPixel;
                        System.Buffer.MemoryCopy(source + row * rowBytes, dest, rowBytes, rowBytes);
                    }
                }
                // Dirty areas grow to their bounding box: (0,0,10,10) followed by (20,20,5,5)
                // gives (0,0,25,25).
                _changedRect = _isChanged ? Rectangle.Union(_changedRect, rectangle) : rectangle;
                _isChanged = true;
            }
        }

        /// <summary>
        /// The destination is laid out as the whole buffer; only the rectangle is copied into it.
        /// </summary>
        public void CopyPixels(Rectangle rectangle, IntPtr destBuffer)
        {
            CheckDisposed();
            lock (_lock)
            {
                CheckSize(rectangle);
                unsafe
                {
                    int rowBytes = rectangle.Width * _bytesPerPixel;
                    for (int row = 0; row < rectangle.Height; row++)
                    {
                        // Source and destination use the same offset, so destination bytes outside
                        // the rectangle are left untouched.
                        int offset = ((rectangle.Y + row) * _width + rectangle.X) * _bytesPerPixel;
                        System.Buffer.MemoryCopy((byte*)_pointer + offset, (byte*)destBuffer.ToPointer() + offset, rowBytes, rowBytes);
                    }
                }
            }
        }

        public Rectangle CopyPixels(IntPtr destBuffer)
        {
            lock (_lock)
            {
                // With nothing written since the last call, this returns Rectangle.Empty and
                // leaves destBuffer untouched.
                if (!_isChanged)
                {
                    return Rectangle.Empty;
                }
                // The nested CopyPixels enters the same lock again, which Monitor allows, and runs
                // the disposal and bounds checks.
                CopyPixels(_changedRect, destBuffer);
                // Clearing the flag makes the next WritePixels start a new dirty rectangle instead
                // of growing this one.
                _isChanged = false;
                return _changedRect;
            }
        }

        private void CheckDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("BitmapBuffer");
            }
        }

        /// <summary>
        /// Check size of rectangle
        /// </summary>
        private void CheckSize(Rectangle rectangle)
        {
            unsafe
            {
                if (_pointer == null)
                {
                    throw new InvalidOperationException("Bitmap buffer is not initialized");
                }

                // Right and Bottom are exclusive edges: in a width of 800, X = 790 with Width = 20
                // gives Right = 810, which throws.
                if (rectangle.Left < 0 || rectangle.Top < 0 ||
                    rectangle.Right > _width || rectangle.Bottom > _height)
                {
                    throw new InvalidOperationException("Bitmap buffer does not contain whole rectangle");
                }
            }
        }

        private void Init(int width, int height)
        {
            _width = width;
            _height = height;
            _isChanged = false;
            _bitsPerPixel = 32;
            _bytesPerPixel = 4;
            unsafe
            {
                _pointer = (sbyte*)Module1.AllocateMemory((ulong)(width * height * 4));
            }
        }

        private void Init(int width, int height, int bitsPerPixel)
        {
            _width = width;
            _height = height;
            _isChanged = false;
            _bitsPerPixel = bitsPerPixel;
            // Rounds up to whole bytes: 24 bits gives 3 bytes, and 15 bits gives (15 + 7) / 8 = 2.
            int bytesPerPixel = (bitsPerPixel + 7) / 8;
            _bytesPerPixel = bytesPerPixel;
            unsafe
            {
                _pointer = (sbyte*)Module1.AllocateMemory((ulong)(bytesPerPixel * width * height));
            }
        }

        private void Init(int width, int height, PixelFormat format)
        {
            _width = width;
            _height = height;
            _isChanged = false;
            // Format24bppRgb, for example, gives 24 bits and so three bytes per pixel.
            int bitsPerPixel = Image.GetPixelFormatSize(format);
            _bitsPerPixel = bitsPerPixel;
            int bytesPerPixel = (bitsPerPixel + 7) / 8;
            _bytesPerPixel = bytesPerPixel;
            unsafe
            {
                _pointer = (sbyte*)Module1.AllocateMemory((ulong)(_height * _width * bytesPerPixel));
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in ReleaseBuffer. The finalizer branch gets there through
            // Dispose(), which also calls GC.SuppressFinalize.
            if (disposing)
            {
                ReleaseBuffer();
            }
            else
            {
                FinalizeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe sbyte* _pointer;
        private bool _isDisposed;
        private object _lock;
        private int _bytesPerPixel;
        private int _bitsPerPixel;
        private int _width;
        private int _height;
        /// <summary>
        /// Set by WritePixels and cleared by CopyPixels(IntPtr) and by each Init. _changedRect has
        /// meaning only while this is true.
        /// </summary>
        private bool _isChanged;
        private Rectangle _changedRect;
    }
}
