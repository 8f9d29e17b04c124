using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;

namespace Misc.Win32
{
    /// <summary>
    /// This is a reimplementation of the symlink code at http://www.codeproject.com/useritems/symboliclink.asp?df=100&forumid=493&exp=0&select=1566088&fr=361.
    /// There is no logical source/destination difference except that we want only one link, and we don't know if 
    /// the destination directory is where we want the link, or the destination it used by an existing program
    /// or we're creating for future reference.
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Writes a Windows .lnk shortcut at sShortcutPath pointing to sTargetPath. COM failures
        /// are rethrown as IOException with both paths in the message.
        /// </summary>
        public static void CreateShortcut(string sShortcutPath, string sTargetPath)
        {
            ///
            /// We must create a .lnk extension to get persisted as a real, honest to god file.
            /// It doesn't matter if the file names aren't the same.
            ///
            try
            {
                // The extension check is case-sensitive, so a name ending in ".LNK" still gets
                // ".lnk" appended. A null sShortcutPath throws NullReferenceException here, which
                // is not wrapped.
                if (!sShortcutPath.EndsWith(".lnk"))
                {
                    sShortcutPath += ".lnk";
                }

                IWshRuntimeLibrary.WshShell shellObj = new IWshRuntimeLibrary.WshShellClass();
                // WshShell.CreateShortcut only builds the object in memory. Nothing is written to
                // disk until Save is called.
                IWshRuntimeLibrary.IWshShortcut shortcut = shellObj.CreateShortcut(sShortcutPath) as IWshRuntimeLibrary.IWshShortcut;

                shortcut.TargetPath = sTargetPath;
                // Save writes the file, overwriting any existing shortcut at that path. COM errors
                // from creating, configuring or saving the shortcut surface here as COMException.
                shortcut.Save();
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                ///
                /// Rethrown as IOException, which is more inline with what we expected (the behavior of this
                /// function that is).
                ///
                throw new IOException("CreateSymbolicLink failed  for '" + sShortcutPath + "' to '" + sTargetPath + "'.", comEx);
            }
        }
    }
}
