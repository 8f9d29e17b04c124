// Stand-in for the Windows Script Host object model (COM interop assembly
// Interop.IWshRuntimeLibrary), which only Windows has. It offers what Misc.Win32.Shell32 calls:
// a shell that makes a shortcut object, whose Save writes a Windows shortcut (.lnk) file: the
// Shell Link header and the target as the link's path (MS-SHLLINK, RELATIVE_PATH string).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        void Save();
    }

    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        readonly string m_path;

        public WshShortcut(string path) { m_path = path; }

        public string FullName { get { return m_path; } }
        public string TargetPath { get; set; }

        static readonly byte[] s_linkClsid = new Guid("00021401-0000-0000-C000-000000000046").ToByteArray();
        const uint HasRelativePath = 0x08, IsUnicode = 0x80;

        public void Save()
        {
            string target = TargetPath ?? "";
            using (var w = new BinaryWriter(File.Create(m_path)))
            {
                w.Write(0x4C);                          // HeaderSize
                w.Write(s_linkClsid);                   // LinkCLSID
                w.Write(HasRelativePath | IsUnicode);   // LinkFlags
                bool isDir = Directory.Exists(target);
                w.Write(isDir ? 0x10 : 0x20);           // FileAttributes: directory or archive
                w.Write(0L); w.Write(0L); w.Write(0L);  // creation, access, write times
                w.Write(0);                             // FileSize
                w.Write(0);                             // IconIndex
                w.Write(1);                             // ShowCommand: SW_SHOWNORMAL
                w.Write((ushort)0);                     // HotKey
                w.Write((ushort)0); w.Write(0); w.Write(0); // reserved
                w.Write((ushort)target.Length);         // RELATIVE_PATH: count, then UTF-16
                w.Write(Encoding.Unicode.GetBytes(target));
                w.Write(0);                             // terminal block
            }
        }
    }
}
