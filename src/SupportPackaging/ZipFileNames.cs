/*
 * Derives an output zip path from an existing one by adding a tag to the file name while keeping
 * its folder.
 */
using System.IO;

namespace SupportPackaging {

  public class ZipFileNames {

    public static string CreateOutputZipName(string zipName, string tagName) {
      var folderName = Path.GetDirectoryName(zipName);
      var fileName = Path.GetFileName(zipName);
      // For example, dir\AppSupport.zip with tag T gives dir\AppSupport.T.zip, while data.zip
      // gives dir\T.data.zip.
      var fileIndex = fileName.IndexOf("Support.");
      if (fileIndex >= 0) {
        fileName = fileName.Substring(0, fileIndex + "Support.".Length) + tagName + "." + fileName.Substring(fileIndex + "Support.".Length);
      }
      else {
        fileName = tagName + "." + fileName;
      }

      return Path.Combine(folderName,fileName);
    }
  }
}
