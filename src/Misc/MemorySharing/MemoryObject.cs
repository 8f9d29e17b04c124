/*
 * Wraps a named shared-memory map, keeping its name, size, access mode and creation flags, and
 * hands out raw pointers into it only after checking that the access mode allows the kind of use
 * asked for. The constructors only record these settings. A derived class must call Init() from
 * its own constructor: Init builds a MemoryMap from the stored settings, calls create on it, then
 * opens it. Open and Close flip m_isOpen, so calling either one twice in a row does nothing the
 * second time.
 */
using System;
using System.Threading;
using Misc.Exceptions;

namespace Misc.MemorySharing
{
    public class MemoryObject
    {
        private readonly string name;
        /// <summary>
        /// This object will be MaxSize_bytes long.
        /// </summary>
        private int maxSize_bytes;
        /// <summary>
        /// Read/Write/None
        /// </summary>
        private readonly AccessMode access;
        /// <summary>
        /// Null until one of the init overloads runs, so getMutex and every refMemory_* call need
        /// init to have run first.
        /// </summary>
        private MemoryMap mmap;
        /// <summary>
        /// Set only after mmap.open and the pointer check both pass, so a failed Open leaves it
        /// false and a later Open tries again.
        /// </summary>
        private bool m_isOpen;

        /// <summary>
        /// Store the creationflags so that when we close and open later, we know the initial conditions.
        /// </summary>
        private readonly CreationFlags m_creationFlags;

        public string Name => name;

        public int MaxSize_bytes => maxSize_bytes;

        public AccessMode Access => access;

        protected MemoryMap refMap() { return mmap; }
        public Mutex getMutex() { return mmap.getMutex(); }
        public bool _IsOpen => m_isOpen;

        public CreationFlags GetCreationFlags()
        {
            return m_creationFlags;
        }

        /// <summary>
        /// Flags start at zero and each true argument ORs in one bit; for example (true, false,
        /// true) gives HasMutex | MakeResidentEachTimeMemoryIsReferenced.
        /// </summary>
        public static CreationFlags MakeCreationFlags( bool hasMutex, bool autoGrow, bool commitOnRT )
        {
            var retval = (CreationFlags) 0;
            if( hasMutex )
            {
                retval |= CreationFlags.HasMutex;
            }
            if( autoGrow )
            {
                retval |= CreationFlags.AutoGrow;
            }
            if( commitOnRT )
            {
                retval |= CreationFlags.MakeResidentEachTimeMemoryIsReferenced;
            }
            return retval;
        }

        public MemoryMap CreateMemoryMap()
        {
            return new MemoryMap( Name, (ulong)MaxSize_bytes, GetCreationFlags() );
        }

        /// <summary>
        /// The bool becomes either HasMutex or no flags at all, so AutoGrow and the resident flag
        /// can only be set through the other constructor.
        /// </summary>
        public MemoryObject( string name, int maxSize_bytes, bool hasMutex, AccessMode access )
            : this( name, maxSize_bytes, access, hasMutex ? CreationFlags.HasMutex : 0 )
        {
        }

        public MemoryObject( string name, int maxSize_bytes, AccessMode access, CreationFlags creationFlags )
        {
            this.name = name;
            this.maxSize_bytes = maxSize_bytes;
            this.access = access;
            m_creationFlags = creationFlags;
        }

        /// <summary>
        /// In the derived class constructor, call this to run init().
        /// 
        /// We can't call that from the constructor for this class because the
        /// derived class isn't setup yet.
        /// </summary>
        protected void Init()
        {
            // Uses the size given to the constructor, does not ask to verify an existing
            // initialization, and opens the map right away.
            init( CreateMemoryMap(), MaxSize_bytes, false, true );
        }

        protected void init( MemoryMap mMap, bool verifyAlreadyInitialized )
        {
            init( mMap, maxSize_bytes, verifyAlreadyInitialized, true );
        }

        protected void init( MemoryMap mMap, int nSize_bytes, bool verifyAlreadyInitialized )
        {
            init( mMap, nSize_bytes, verifyAlreadyInitialized, true );
        }

        protected void init( MemoryMap mMap, int nSize_bytes, bool verifyAlreadyInitialized, bool initiallyOpen )
        {
            mmap = mMap;
            // The size passed here replaces the constructor's value, so MaxSize_bytes then reports
            // the size that was actually mapped.
            maxSize_bytes = nSize_bytes;
            // create always runs before Open, and Open is what calls mmap.open.
            mmap.create( verifyAlreadyInitialized );
            if( initiallyOpen )
            {
                Open();
            }
        }


        /// <summary>
        /// Open means we can access mem*()
        /// </summary>
        protected unsafe void Open()
        {
            if( !m_isOpen )
            {
                mmap.open( access ); /* just opens */
                // The pointer is checked only when CommitHere returns false; if CommitHere returns
                // true, the object counts as open without any pointer check.
                if( !mmap.CommitHere() && null == mmap.refr() )
                {
                    throw new PostConditionFailed( "Failed to create memory map" );
                }
                m_isOpen = true;
            }
        }

        /// <summary>
        /// Close means we can no longer access mem*()
        /// </summary>
        protected void Close()
        {
            if( m_isOpen )
            {
                // mmap is kept after closing, so a later Open reopens the same map with the same
                // stored flags.
                mmap.close();
                m_isOpen = false;
            }
        }

        public bool isRead()
        {
            return ( access & AccessMode.Read ) == AccessMode.Read;
        }

        public bool isWrite()
        {
            return ( access & AccessMode.Write ) == AccessMode.Write;
        }

        public bool isReadWrite()
        {
            // Both bits must be set: an object with Read alone gives true from isRead but false
            // here.
            return ( access & ( AccessMode.Read | AccessMode.Write ) ) == ( AccessMode.Read | AccessMode.Write );
        }

        protected void chkAccess_rd()
        {
            if( ( access & AccessMode.Read ) == AccessMode.Read )
                return;
            throw new AccessViolationException( string.Format( "Object '{0}' has no read access", name ) );
        }

        protected void chkAccess_wr()
        {
            if( ( access & AccessMode.Write ) == AccessMode.Write )
                return;
            throw new AccessViolationException( string.Format( "Object '{0}' has no write access", name ) );
        }

        protected void chkAccess_rdwr()
        {
            if( ( access & ( AccessMode.Read | AccessMode.Write ) ) == ( AccessMode.Read | AccessMode.Write ) )
                return;
            throw new AccessViolationException( string.Format( "Object '{0}' has no read/write access", name ) );
        }

        /// <summary>
        /// The access check throws AccessViolationException before the map is touched; after it
        /// passes, the map is asked for a reference of the requested size.
        /// </summary>
        public unsafe void* refMemory_rd( ulong sizeNeeded_bytes )
        {
            chkAccess_rd();
            return mmap.refr( sizeNeeded_bytes );
        }

        public unsafe void* refMemory_wr( ulong sizeNeeded_bytes )
        {
            chkAccess_wr();
            return mmap.refr( sizeNeeded_bytes );
        }

        public unsafe void* refMemory_rdwr( ulong sizeNeeded_bytes )
        {
            chkAccess_rdwr();
            return mmap.refr( sizeNeeded_bytes );
        }

        /// <summary>
        /// These overloads take the map's reference without giving a size.
        /// </summary>
        public unsafe void* refMemory_rd()
        {
            chkAccess_rd();
            return mmap.refr();
        }

        public unsafe void* refMemory_wr()
        {
            chkAccess_wr();
            return mmap.refr();
        }

        public unsafe void* refMemory_rdwr()
        {
            chkAccess_rdwr();
            return mmap.refr();
        }

        public override string ToString()
        {
            return $"MemoryObject : '{name}'";
        }
    }
}
