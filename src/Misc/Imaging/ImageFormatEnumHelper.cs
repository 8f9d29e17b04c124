/*
 * Maps ImageFormatEnum values to a file extension and a GDI+ ImageFormat, and maps an image's raw
 * format back to those values. A static constructor fills one dictionary with eight entries. The
 * lookups by enum value index that dictionary directly, while the reverse lookups scan it and
 * compare format GUIDs. GetExtension(Image) chains these reverse lookups and falls back to PNG for
 * formats the table does not contain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Misc.Imaging
{
    public static class ImageFormatEnumHelper
    {
        /// <summary>
        /// Pairs an extension, written without a leading dot, with its GDI+ format object.
        /// </summary>
        public class IMFInfo
        {
            public readonly string Extension;
            public readonly ImageFormat ImageFormat;
            public IMFInfo(string extension, ImageFormat imageFormat)
            {
                Extension = extension;
                ImageFormat = imageFormat;
            }
        }

        /// <summary>
        /// Keyed by enum value; any value missing from this table makes the indexer lookups below
        /// throw KeyNotFoundException.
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

        public static string GetExtension(ImageFormatEnum imfe)
        {
            return s_mapImageFormatToExtension[imfe].Extension;
        }

        public static ImageFormat GetImageFormat(ImageFormatEnum imfe)
        {
            return s_mapImageFormatToExtension[imfe].ImageFormat;
        }

        public static IMFInfo GetInfo(ImageFormatEnum imfe)
        {
            return s_mapImageFormatToExtension[imfe];
        }

        /// <summary>
        /// Compares by GUID rather than by reference, so a format object read from a loaded image
        /// still matches. Returns null when the GUID is not in the table.
        /// </summary>
        public static ImageFormat GetFormat(Guid guid)
        {
            foreach (KeyValuePair<ImageFormatEnum, IMFInfo> kvp in s_mapImageFormatToExtension)
            {
                IMFInfo info = kvp.Value;
                if (info.ImageFormat.Guid == guid)
                {
                    return info.ImageFormat;
                }
            }

            return null;
        }

        public static ImageFormat GetFormat(System.Drawing.Image img)
        {
            return GetFormat(img.RawFormat.Guid);
        }

        /// <summary>
        /// Returns null when the image's raw format is not in the table, so the caller can pick a
        /// default.
        /// </summary>
        public static ImageFormatEnum? GetFormatEnum_(System.Drawing.Image img)
        {
            ImageFormat imgFmt = GetFormat(img);
            if (imgFmt == null)
            {
                return null;
            }

            foreach (KeyValuePair<ImageFormatEnum, IMFInfo> kvp in s_mapImageFormatToExtension)
            {
                if (kvp.Value.ImageFormat.Guid == imgFmt.Guid)
                {
                    return kvp.Key;
                }
            }

            return null;
        }

        public static string GetExtension(System.Drawing.Image image)
        {
            // For a raw format outside the table, for example an in-memory bitmap, the extension
            // defaults to "png".
            ImageFormatEnum imageFormat = GetFormatEnum_(image) ?? ImageFormatEnum.Png;
            IMFInfo info = GetInfo(imageFormat);
            return info.Extension;
        }
    }

}
