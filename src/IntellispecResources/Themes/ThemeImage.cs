/*
 * Image counterpart of ThemeIcon, without a bitmap cache. The embedded default image is returned
 * until FullPath is set and IsThemeStale is true; the next Image read then replaces it with the
 * file at FullPath and clears the flag.
 */
using System.Drawing;
using Misc.Exceptions;

namespace IntellispecResources.Themes
{
    class ThemeImage : ThemeResource
    {
        private Image m_Image;

        public Image Image
        {
            get { return GetImage(); }
            private set { m_Image = value; }
        }

        public ThemeImage(string sResourceName, string sFileName, Image defaultImage)
            : base(sResourceName, sFileName)
        {
            Image = defaultImage;
        }

        public void ResetToDefault(Image defaultImage)
        {
            Image = defaultImage;
            IsThemeStale = false;
        }

        Image GetImage()
        {
            if (FullPath != null && IsThemeStale)
            {
                try
                {
                    // Read through a stream: a path that GDI+ opens itself is not mapped under Mono.
                    var img = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(FullPath)));
                    m_Image = img;
                    IsThemeStale = false;
                }
                catch (System.Exception ex)
                {
                    // If the handler does not rethrow, the old image and the stale flag remain, so
                    // the load is retried on the next read.
                    if (DefaultExceptionHandler.Handle(ex))
                        throw;
                }
            }

            return m_Image;
        }
    }
}
