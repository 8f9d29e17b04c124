/*
 * Decides whether a target file must be regenerated from a source. This is true when the target is
 * missing or the source's UTC last-write time is strictly newer; equal times give false.
 */
using System;
using System.IO;

namespace Misc.File
{
  public static class FileInfo
  {
    static public bool isFileOutOfDate(string srcPath, string trgPath)
    {
      if (false == System.IO.File.Exists(trgPath))
      {
        return true;
      }

      DateTime srcDate = System.IO.File.GetLastWriteTimeUtc(srcPath);
      DateTime trgDate = System.IO.File.GetLastWriteTimeUtc(trgPath);

      bool bDateChanged = srcDate > trgDate;

      return bDateChanged;
    }
  }
}
