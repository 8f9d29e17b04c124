/*
 * Maps eight image formats to file extensions and GDI+ ImageFormat objects, and uses that map to
 * write the images embedded in the executing assembly's resource sets into a themes directory.
 * ExtractResourcesToThemesDirectory walks the manifest resources, opens each one as a ResourceSet,
 * and passes each string-keyed Image entry to ExtractImageToThemesDirectory. That method picks the
 * file type from the image's raw format GUID, falls back to Png, and writes only files that are
 * not already there. A named event handle lets only the caller that first creates it run the
 * extraction.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace IntellispecResources
{
  enum ImageFormatEnum { Bitmap = 0, Gif = 1, Icon = 2, Jpeg = 3, Png = 4, Tiff = 5, Wmf = 6, Emf = 7 }
  static class ImageFormatEnumHelper
  {
    /// <summary>
    /// Pairs an extension, stored without a leading dot, with the matching ImageFormat.
    /// </summary>
    public class IMFInfo
    {
      public readonly string Extension; public readonly ImageFormat ImageFormat;
      public IMFInfo(string extension, ImageFormat imageFormat) { Extension = extension; ImageFormat = imageFormat; }
    }
   
    /// <summary>
    /// Filled once by the static constructor with one entry per enum value; the indexer lookups
    /// below throw KeyNotFoundException for any value outside these eight.
    /// </summary>
    private static readonly Dictionary<ImageFormatEnum, IMFInfo> s_mapImageFormatToExtension;
    static ImageFormatEnumHelper()
    {
      s_mapImageFormatToExtension = new Dictionary<ImageFormatEnum, IMFInfo>();
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Bitmap, new IMFInfo("bmp", ImageFormat.Bmp));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Emf, new IMFInfo("emf", ImageFormat.Emf));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Gif, new IMFInfo("gif", ImageFormat.Gif));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Icon, new IMFInfo("ico", ImageFormat.Icon));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Jpeg, new IMFInfo("jpg", ImageFormat.Jpeg));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Png, new IMFInfo("png", ImageFormat.Png));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Tiff, new IMFInfo("tiff", ImageFormat.Tiff));
      s_mapImageFormatToExtension.Add(ImageFormatEnum.Wmf, new IMFInfo("wmf", ImageFormat.Wmf));
    }

    public static string GetExtension(ImageFormatEnum imfe) { return s_mapImageFormatToExtension[imfe].Extension; }
    public static ImageFormat GetImageFormat(ImageFormatEnum imfe) { return s_mapImageFormatToExtension[imfe].ImageFormat; }
    public static IMFInfo GetInfo(ImageFormatEnum imfe)
    { return s_mapImageFormatToExtension[imfe]; }

    /// <summary>
    /// Compares by GUID rather than by object and returns null for any GUID that matches none of
    /// the eight mapped formats.
    /// </summary>
    public static ImageFormat GetFormat(Guid guid)
    {
      foreach (KeyValuePair<ImageFormatEnum, IMFInfo> kvp in s_mapImageFormatToExtension) {
        IMFInfo imfi = kvp.Value;
        if (imfi.ImageFormat.Guid == guid) {
          return imfi.ImageFormat;
        }
      }
      return null;
    }
    public static ImageFormat GetFormat(Image img)
    {
      return GetFormat(img.RawFormat.Guid);
    }
    /// <summary>
    /// Resolves the ImageFormat first, then searches again for the enum key whose format has the
    /// same GUID; null means the image's raw format is not mapped.
    /// </summary>
    public static ImageFormatEnum? GetFormatEnum_(Image img)
    {
      System.Drawing.Imaging.ImageFormat imf = GetFormat(img);
      if (imf == null) {
        return null;
      }
      foreach (KeyValuePair<ImageFormatEnum, IMFInfo> kvp in s_mapImageFormatToExtension) {
        if (kvp.Value.ImageFormat.Guid == imf.Guid) {
          return kvp.Key;
        }
      }
      return null;
    }
  }
  /// <summary>
  /// The static Instance property shares one object, although the public constructor allows others.
  /// </summary>
  public class ThemesManager
  {
    public static ThemesManager Instance { get { return s_theInstance; } }
    static readonly ThemesManager s_theInstance = new ThemesManager();

    /// <summary>
    /// Keeps the created handle open; while it stays open, later calls see createdNew as false and
    /// skip extraction.
    /// </summary>
    private System.Threading.EventWaitHandle m_wh_extractedOnce;

    public ThemesManager() { }
    private void ExtractImageToThemesDirectory(string name, Image image)
    {
      string pth = GUIElementsLib.ProjectFileLocations.BuildThemesPath();
      if (!Directory.Exists(pth)) { Directory.CreateDirectory(pth); }
      // An unmapped raw format is saved as Png, so a resource named "logo" of unknown format
      // becomes "logo.png".
      ImageFormatEnum fmt = ImageFormatEnumHelper.GetFormatEnum_(image) ?? ImageFormatEnum.Png;
      ImageFormatEnumHelper.IMFInfo imfi = ImageFormatEnumHelper.GetInfo(fmt);
      string imgFilepath = Path.Combine(pth, name + "." + imfi.Extension);
      // Files already present are never overwritten, so a rerun only adds missing images.
      if (!File.Exists(imgFilepath)) { image.Save(imgFilepath, imfi.ImageFormat); }
    }
    
    public void ExtractResourcesToThemesDirectory()
    {
      bool createdNew;
      // createdNew is true only when no open handle with this name exists yet.
      System.Threading.EventWaitHandle ewh = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.AutoReset, "SelmerixThemes_InitializedOnce", out createdNew);
      // A caller that did not create the event closes its own handle and does nothing.
      if (!createdNew) { ewh.Close(); return; }
      m_wh_extractedOnce = ewh;
      Assembly asm = Assembly.GetExecutingAssembly();
      string[] names = asm.GetManifestResourceNames();
      for (int i = 0; i < names.Length; i++) {
        // Resources whose names end in ".cur" are skipped before any parsing.
        if (!names[i].EndsWith(".cur")) {
          ManifestResourceInfo mri = asm.GetManifestResourceInfo(names[i]);
          using (Stream s = asm.GetManifestResourceStream(names[i])) {
            ResourceSet rs = null;
            // A stream that throws ArgumentException when read as a resource set leaves rs null
            // and is skipped.
            try { rs = new ResourceSet(s); }
            catch (ArgumentException) { }
            if (rs == null) { continue; }
            foreach (System.Collections.DictionaryEntry entry in rs) {
              // Only string keys are used, and the key becomes the file name before the extension
              // is added.
              if (entry.Key is String) {
                String key = (string)entry.Key;
                Image img = entry.Value as System.Drawing.Image;
                if (img != null) {
                  // Entries whose values are not images are ignored.
                  ExtractImageToThemesDirectory(key, img);
                }
              }
            }
          }

        }
      }
    }
  }
}
