using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Misc.MemorySharing
{
    [Flags]
    public enum AccessMode
    {
        None = 0,
        Read = 1,
        Write = 2,
    }

    [Flags]
    public enum CreationFlags
    {
        None = 0,
        HasMutex = 1,
        AutoGrow = 2,
        MakeResidentEachTimeMemoryIsReferenced = 4,
    }

    /// <summary>
    /// A named block of memory shared between processes (the lane GUI and its real-time process).
    /// On Windows a named mapping; elsewhere a file of that name in the shared-memory folder
    /// (/dev/shm or the temp folder), mapped by each process.
    /// </summary>
    public class MemoryMap : IDisposable
    {
        private readonly string m_name;
        private readonly ulong m_size;
        private readonly CreationFlags m_flags;
        private MemoryMappedFile m_file;
        private MemoryMappedViewAccessor m_view;
        private unsafe byte* m_base;

        public MemoryMap(string name, ulong size_bytes, CreationFlags creationFlags)
        {
            m_name = name;
            m_size = size_bytes;
            m_flags = creationFlags;
        }

        public string Name { get { return m_name; } }
        public ulong Size { get { return m_size; } }

        /// <summary>The folder of the shared files where there are no named mappings.</summary>
        public static string SharedFolder
        {
            get
            {
                string sDir = Directory.Exists("/dev/shm") ? "/dev/shm" : Path.GetTempPath();
                return Path.Combine(sDir, "Intellispec");
            }
        }

        /// <summary>
        /// Creates the mapping, or opens it when another process made it. With
        /// verifyAlreadyInitialized the mapping must exist already.
        /// </summary>
        public void create(bool verifyAlreadyInitialized)
        {
            if (m_file != null) return;
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                m_file = verifyAlreadyInitialized
                    ? MemoryMappedFile.OpenExisting(m_name)
                    : MemoryMappedFile.CreateOrOpen(m_name, (long)m_size);
                return;
            }
            Directory.CreateDirectory(SharedFolder);
            string sPath = Path.Combine(SharedFolder, m_name.Replace('\\', '_').Replace('/', '_'));
            if (verifyAlreadyInitialized && !System.IO.File.Exists(sPath))
                throw new FileNotFoundException("Shared memory '" + m_name + "' does not exist", sPath);
            using (var fs = new FileStream(sPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                if ((ulong)fs.Length < m_size) fs.SetLength((long)m_size);
            }
            m_file = MemoryMappedFile.CreateFromFile(sPath, FileMode.Open, null, (long)m_size, MemoryMappedFileAccess.ReadWrite);
        }

        /// <summary>Maps the memory into this process.</summary>
        public unsafe void open(AccessMode access)
        {
            if (m_view != null) return;
            var mode = (access & AccessMode.Write) != 0 ? MemoryMappedFileAccess.ReadWrite : MemoryMappedFileAccess.Read;
            m_view = m_file.CreateViewAccessor(0, (long)m_size, mode);
            byte* p = null;
            m_view.SafeMemoryMappedViewHandle.AcquirePointer(ref p);
            m_base = p + m_view.PointerOffset;
        }

        public unsafe void close()
        {
            if (m_view == null) return;
            m_view.SafeMemoryMappedViewHandle.ReleasePointer();
            m_view.Dispose();
            m_view = null;
            m_base = null;
        }

        private Mutex m_mutex;

        /// <summary>The named mutex that guards the memory (null without CreationFlags.HasMutex).</summary>
        public Mutex getMutex()
        {
            if ((m_flags & CreationFlags.HasMutex) == 0) return null;
            if (m_mutex == null) m_mutex = new Mutex(false, m_name.Replace('\\', '_') + ".mutex");
            return m_mutex;
        }

        public void Dispose()
        {
            close();
            if (m_mutex != null) { m_mutex.Dispose(); m_mutex = null; }
            if (m_file != null) { m_file.Dispose(); m_file = null; }
        }

        /// <summary>False: the whole block is mapped when opened, not as it is referenced.</summary>
        public bool CommitHere()
        {
            return false;
        }

        /// <summary>The start of the memory (null while closed).</summary>
        public unsafe void* refr()
        {
            return m_base;
        }

        /// <summary>The start of the memory, when it holds the bytes needed (else null).</summary>
        public unsafe void* refr(ulong sizeNeeded_bytes)
        {
            return sizeNeeded_bytes <= m_size ? m_base : null;
        }
    }
}
