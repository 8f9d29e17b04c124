using System;
using System.Collections.Generic;
using System.IO.Packaging;

using Misc.Intellispec;
using Ionic.Zip;

namespace SupportPackaging
{
    /// <summary>
    /// abstract class, inheriting classes will perform the file packaging
    /// </summary>
    public abstract class ZipPackager
    {
        /// <summary>
        /// Default backend for the public overloads, which take no kind.
        /// </summary>
        private const Kind c_defaultKind = Kind.NETZipLib;

        internal enum Kind
        {
            NETZipLib,
            MSPackage
        }

        #region public members
        /// <summary>
        /// Any downstream process can set this to true to cancel the packaging process.
        /// </summary>
        internal static bool _Cancelled { get; set; }

        /// <summary>
        /// Raised once after each entry is written. The static PackageFiles adds the caller's
        /// handler only for that one call.
        /// </summary>
        public event Action _SaveProgress;
        /// <summary>
        /// Raised once per archive entry during CheckPackagedFiles. The static CheckPackagedFiles
        /// adds the caller's handler only for that one call.
        /// </summary>
        public event Action _ReadProgress;

        /// <summary>
        /// Compresses (zips) the input data into an output file.
        /// </summary>
        /// <param name="outputFullPath">Valid path for the output file. Can be the same directory as the
        /// input data.</param>
        /// <param name="inputFiles">The list of input files to include in the zip file.</param>
        /// <param name="reportProgress">Actioned used to report progress. May be null.</param>
        public static void PackageFiles(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles,
            Action reportProgress)
        {
            PackageFiles(outputFullPath, rootInputPath, inputFiles, c_defaultKind, reportProgress);
        }

        /// <summary>
        /// Compares the zip file created with PackageFiles.
        /// </summary>
        /// <param name="outputFullPath">Valid path for the output file. Can be the same directory as the
        /// input data.</param>
        /// <param name="inputFiles">The list of input files to include in the zip file.</param>
        /// <param name="reportProgress">Actioned used to report progress. May be null.</param>
        public static bool CheckPackagedFiles(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles,
            IEnumerable<FilePackageInfo> skipCompare,
            Action reportProgress)
        {
            return CheckPackagedFiles(outputFullPath, rootInputPath, inputFiles, skipCompare, c_defaultKind, reportProgress);
        }

        private static IEnumerable<FilePackageInfo> GetSkippedFiles(
            IEnumerable<FilePackageInfo> inputFiles,
            Kind kind)
        {
            // Packagers are cached per kind, so this reads the skip list left on that instance by
            // the last PackageFiles run of the same kind. Call it after packaging and before
            // packaging again.
            return GetPackager(kind).GetSkippedFiles_(inputFiles);
        }

        public static IEnumerable<FilePackageInfo> GetSkippedFiles(
            IEnumerable<FilePackageInfo> inputFiles)
        {
            return GetSkippedFiles(inputFiles, c_defaultKind);
        }

        #endregion public members

        #region cloud-callable members

        /// <summary>
        /// Core implentation of PackageFiles that forwards to the zipPacker selected by the 'kind' parameter.
        /// </summary>
        /// <param name="outputFullPath"></param>
        /// <param name="rootInputPath"></param>
        /// <param name="inputFiles"></param>
        /// <param name="kind"></param>
        /// <param name="reportProgress"></param>
        internal static void PackageFiles(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles,
            Kind kind,
            Action reportProgress)
        {
            ZipPackager packager = GetPackager(kind);
            // Adding a null handler leaves the event unchanged, so reportProgress may be null.
            packager._SaveProgress += reportProgress;
            try
            {
                packager.PackageFiles_(outputFullPath, rootInputPath, inputFiles);
            }
            finally
            {
                // The instance is shared by every later call of this kind. Removing the handler keeps
                // later runs from reporting to this caller.
                packager._SaveProgress -= reportProgress;
            }
        }

        /// <summary>
        /// Core implementation of CheckPackageFiles that forwards to the zipPacker selected by the 'kind' parameter.
        /// </summary>
        /// <returns></returns>
        internal static bool CheckPackagedFiles(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles,
            IEnumerable<FilePackageInfo> skipCompare,
            Kind kind,
            Action reportProgress)
        {
            ZipPackager packager = GetPackager(kind);
            // Same pattern as PackageFiles: the handler is attached only while this one check
            // runs.
            packager._ReadProgress += reportProgress;
            try
            {
                return packager.CheckPackagedFiles_(outputFullPath, rootInputPath, inputFiles, skipCompare);
            }
            finally
            {
                packager._ReadProgress -= reportProgress;
            }
        }
        #endregion cloud-callable members

        #region protected members
        protected ZipPackager()
        {
        }
        #endregion protected members
        #region zippacker instance model members

        /// <summary>
        /// One instance per kind, created on first use and kept for the process lifetime. State
        /// stored on an instance carries over between calls.
        /// </summary>
        private static readonly Dictionary<Kind, ZipPackager> s_zipPackagerByKind = new Dictionary<Kind, ZipPackager>();
        /// <summary>
        /// returns the instanced packager specified.
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        private static ZipPackager GetPackager(Kind kind)
        {
            if (s_zipPackagerByKind.ContainsKey(kind))
            {
                return s_zipPackagerByKind[kind];
            }

            ZipPackager packager = null;
            // Any unrecognised kind also gets the NETZip packager, cached under its own key.
            switch (kind)
            {
                case Kind.MSPackage:
                    packager = new MSPackagePackager();
                    break;
                case Kind.NETZipLib:
                default:
                    packager = new NETZipPackager();
                    break;
            }
            s_zipPackagerByKind.Add(kind, packager);
            return packager;
        }
        /// <summary>
        /// Does the actual file or structured directory packaging into a
        /// zip file and stores it in the output directory.
        /// </summary>
        protected abstract void PackageFiles_(
            string outputFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> inputFiles);

        /// <summary>
        /// Compares the zip file to the file system -- useful when a file will not be compressed
        /// during packaging because it was locked during the creation. If these files are
        /// returned by GetSkippedFiles_ they should be fed into this method and future methods should
        /// use "skipCompare" to avoid checking them later.
        /// </summary>
        /// <param name="inputFiles"></param>
        /// <param name="skipCompare"></param>
        protected abstract bool CheckPackagedFiles_(
            string zipFullPath,
            string rootInputPath,
            IEnumerable<FilePackageInfo> expectedFiles,
            IEnumerable<FilePackageInfo> skipCompare);

        protected abstract IEnumerable<FilePackageInfo> GetSkippedFiles_(IEnumerable<FilePackageInfo> inputFiles);

        #endregion zippacker instance model members

        #region utility functions

        protected virtual void OnSaveProgress()
        {
            // The event is null when nobody subscribed.
            if (_SaveProgress != null)
            {
                _SaveProgress();
            }
        }

        protected virtual void OnReadProgress()
        {
            if (_ReadProgress != null)
            {
                _ReadProgress();
            }
        }

        /// <summary>
        /// value types to save progress
        /// </summary>
        public struct ZipSaveEventArgs
        {
            private readonly string m_fileName;
            private readonly int m_total;
            private readonly int m_current;
            public string _FileName { get { return m_fileName; } }
            public int _Total { get { return m_total; } }
            public int _Current { get { return m_current; } }

            /// <summary>
            /// Argument order is (name, current, total), not the order the fields are declared in.
            /// </summary>
            public ZipSaveEventArgs(string fileName, int nCurrent, int nTotal)
            {
                m_fileName = fileName;
                m_total = nTotal;
                m_current = nCurrent;
            }
        }

        protected static bool CompareBuffers(
            byte[] buf1,
            long nCompare1,
            byte[] buf2,
            long nCompare2)
        {
            // A length difference means the contents differ, so this returns before the size
            // checks.
            if (nCompare1 != nCompare2)
            {
                return false;
            }

            // nCompare counts bytes from the start of each buffer and may not exceed its length.
            if (buf1.Length < nCompare1)
            {
                throw new ArgumentException("Number of bytes to compare are more than the buffer size.");
            }
            if (buf2.Length < nCompare2)
            {
                throw new ArgumentException("Number of bytes to compare are more than the buffer size.");
            }

            // Only the first nCompare1 bytes count. For example, two 10-byte buffers with nCompare
            // 4 are equal when bytes 0 to 3 match, whatever follows.
            for (int i = 0; i < nCompare1; i++)
            {   // compare byte by byte
                if (buf1[i] != buf2[i])
                {   // No match
                    return false;
                }
            }

            return true;
        }
        #endregion utility functions
    }
}
