/*
 * Writes input files into an Open Packaging Conventions zip package, one part per file, and later
 * checks such a package against the files on disk. Both directions share one path convention:
 * backslashes become '/', each part URI comes from the file's relative path, and a part URI maps
 * back to a disk path by unescaping it and joining it to the root without its leading '/'. The
 * check first compares the content of each part not listed in skipCompare. It then requires every
 * expected file to be among the parts. No skip list is kept, so GetSkippedFiles_ returns nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;

namespace SupportPackaging { 
public class MSPackagePackager : ZipPackager
{
    protected override void PackageFiles_(
        string outputFullPath,
        string rootInputPath,
        IEnumerable<FilePackageInfo> inputFiles)
    {
        // Part URIs need '/' separators, and surrounding whitespace is trimmed.
        rootInputPath = ToUriPath(rootInputPath);
        // One 4 MiB buffer is reused for every file in the loop.
        const int c_uiBufferSize = 4 * 1024 * 1024;
        byte[] buf = new byte[c_uiBufferSize];
        // FileMode.Create replaces any existing file at outputFullPath, so parts are never added
        // to an old package.
        using (ZipPackage package = (ZipPackage)Package.Open(outputFullPath, FileMode.Create))
        {
            foreach (FilePackageInfo packageInfo in inputFiles)
            {
                string fileRelativePath = ToUriPath(packageInfo._ArchiveRelativePath);
                string filePath = Path.Combine(rootInputPath, fileRelativePath);
                // StoreAlways entries are stored uncompressed; all others get maximum compression.
                CompressionOption compression = (packageInfo._Storage == FilePackageInfo.Storage.Stored) ? 
                    CompressionOption.NotCompressed : CompressionOption.Maximum;
                Uri partUri = RelativeFilePathToURI(fileRelativePath);
                // Every part gets the zip media type, whatever the file holds.
                ZipPackagePart part = (ZipPackagePart)package.CreatePart(partUri, System.Net.Mime.MediaTypeNames.Application.Zip, compression);
                Stream stream = part.GetStream();
                using (FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int nRead;
                    do
                    {
                        // A read shorter than the buffer is taken as the end of the file. A 5 MiB
                        // file is copied as 4 MiB plus 1 MiB, and an empty file gives an empty
                        // part.
                        nRead = f.Read(buf, 0, c_uiBufferSize);
                        stream.Write(buf, 0, nRead);
                    } while (nRead == c_uiBufferSize);
                }
            }
        }
    }

    protected override IEnumerable<FilePackageInfo> GetSkippedFiles_(IEnumerable<FilePackageInfo> inputFiles)
    {
        // Nothing is tracked here, so this is always empty.
        return new List<FilePackageInfo>();
    }
    protected override bool CheckPackagedFiles_(string zipFullPath, string rootInputPath, IEnumerable<FilePackageInfo> expectedFiles, IEnumerable<FilePackageInfo> skipCompare)
    {
        rootInputPath = ToUriPath(rootInputPath);
        const int c_uiBufferSize = 4 * 1024 * 1024;
        byte[] buf1 = new byte[c_uiBufferSize];
        byte[] buf2 = new byte[c_uiBufferSize];
        List<string> foundFilePaths = new List<string>();
        List<string> skipped = new List<string>();
        // Skip paths are built like the paths from URIToAbsoluteFilePath so that Contains, an
        // exact case-sensitive string match, can find them.
        foreach (FilePackageInfo fpi in skipCompare)
        {
            skipped.Add(ToUriPath(Path.Combine(rootInputPath, fpi._ArchiveRelativePath)));
        }

        using (ZipPackage package = (ZipPackage)Package.Open(zipFullPath, FileMode.Open))
        {
            foreach (PackagePart pp in package.GetParts())
            {
                string path = URIToAbsoluteFilePath(rootInputPath, pp.Uri);
                // The path is recorded before the skip test, so skipped parts still count as
                // present in the missing-file pass.
                foundFilePaths.Add(path);
                if (!skipped.Contains(path))
                {
                    using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (Stream s = pp.GetStream(FileMode.Open))
                    {
                        // Only the first read of up to 4 MiB from each side is compared.
                        int n1 = ReadFull(s, buf1, c_uiBufferSize);
                        // ReadFull fills both buffers as far as each stream allows, so a short
                        // single Read cannot make equal files look different. A 100-byte file
                        // against a 120-byte part still fails, because the counts differ.
                        int n2 = ReadFull(f, buf2, c_uiBufferSize);
                        if (!ZipPackager.CompareBuffers(buf1, n1, buf2, n2))
                        {
                            // The first content mismatch ends the whole check.
                            return false;
                        }
                    }
                }
            }
        }
        foreach (FilePackageInfo packageInfo in expectedFiles)
        {
            string path = ToUriPath(Path.Combine(rootInputPath, packageInfo._ArchiveRelativePath));
            if (!foundFilePaths.Contains(path))
            {
                /// an expected file is missing from the package
                return false;
            }
        }
        
        return true;
    }

    /// <summary>
    /// For example, "C:\data\ " becomes "C:/data".
    /// </summary>
    private static string ToUriPath(string path)
    {
        return path.Trim().Replace('\\', '/');
    }

    /// <summary>
    /// Stops when count bytes are read or Read returns 0. For a 6 MiB stream and a 4 MiB count, it
    /// returns 4 MiB.
    /// </summary>
    private static int ReadFull(Stream stream, byte[] buffer, int count)
    {
        int total = 0;
        int n;
        while (total < count && (n = stream.Read(buffer, total, count - total)) > 0)
        {
            total += n;
        }
        return total;
    }

    private Uri RelativeFilePathToURI(string relativePath)
    {
        Uri uri = new Uri(relativePath, UriKind.Relative);
        // Converts the relative path into a package part URI rooted at "/".
        return PackUriHelper.CreatePartUri(uri);
    }

    private static string URIToAbsoluteFilePath(string rootPath, Uri uri)
    {
        // rootPath must not be empty, or the index lookup throws.
        if (rootPath[rootPath.Length - 1] != '/')
        {
            rootPath += "/";
        }
        // Part URIs are percent-escaped. Unescaping restores names such as ones with spaces so
        // they match the disk path.
        string relativePath = Uri.UnescapeDataString(uri.OriginalString);
        // Path.Combine would drop rootPath if the second argument were rooted, so the leading '/'
        // is removed. For example, root "C:/data" and "/logs/a%20b.txt" give "C:/data/logs/a
        // b.txt".
        if (relativePath.StartsWith("/"))
        {
            relativePath = relativePath.Substring(1);
        }
        return Path.Combine(rootPath, relativePath);
    }
}
}
