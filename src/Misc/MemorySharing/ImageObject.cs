/*
 * Gives a shared-memory object an image memory map and hands that map out through read, write and
 * read-write accessors, each of which first runs the matching access check from the base class.
 * init must be called after construction to create the map and register it with the base; Dispose
 * then releases the map.
 */
using System;

namespace Misc.MemorySharing
{
    public class ImageObject : MemoryObject, IDisposable
    {
        #region Fields

        private ImageMemoryMap imMap;

        #endregion
        #region Initialization

        public void init(string full_name, bool verifyAlreadyInitialized)
        {
            // The map is built before base.init so that the base and the accessors work on the
            // same instance.
            imMap = new ImageMemoryMap(full_name, MaxSize_bytes, GetCreationFlags());
            base.init(imMap, verifyAlreadyInitialized);
        }

        public ImageObject(string name, int maxSize_bytes, AccessMode access, CreationFlags creationFlags)
            : base(name, maxSize_bytes, access, creationFlags) { }

        #endregion

        #region Main Functions
        /// <summary>
        /// Returns the map held by this object, not a copy; this object's Dispose disposes it.
        /// </summary>
        public ImageMemoryMap refMap_rd()
        {
            chkAccess_rd();
            return imMap;
        }

        public ImageMemoryMap refMap_wr()
        {
            chkAccess_wr();
            return imMap;
        }

        public ImageMemoryMap refMap_rdwr()
        {
            chkAccess_rdwr();
            return imMap;
        }
        #endregion
        #region Dispose Collateral

                // Flag: Has Dispose already been called?
                private bool disposed = false;

        // Public implementation of Dispose pattern callable by consumers.
                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }

                // Protected implementation of Dispose pattern.
                protected virtual void Dispose(bool disposing)
                {
                    // The flag turns repeated Dispose calls into no-ops.
                    if (!disposed)
                    {
                        // On the finalizer path, where disposing is false, the map is left alone
                        // because other managed objects may already have been finalized.
                        if (disposing)
                        {
                            if (imMap != null)
		                    {
                                imMap.Dispose();
		                    }
                        }

                        disposed = true;
                    }
                }

                // Use C# destructor syntax for finalization code.
                ~ImageObject() {
                    // Simply call Dispose(false).
                    Dispose(false);
                }
        #endregion
    }
}
