
namespace Misc.Imaging
{
    /* Format of file images (stored on hard drive) */
    public enum ImageFormatEnum { Bitmap,
                                  /// <summary>
                                  /// Values count up from Bitmap = 0, so Gif is 1; inserting a
                                  /// member shifts every later value.
                                  /// </summary>
                                  Gif,
                                  Icon,
                                  Jpeg,
                                  Png,
                                  Tiff,
                                  Wmf,
                                  Emf }

}
