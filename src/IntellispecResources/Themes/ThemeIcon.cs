/*
 * Icon resource that starts as its embedded default and loads a file from disk on demand. When
 * FullPath is set and IsThemeStale is true, the next Icon read loads that file and clears both the
 * cached bitmap and the flag. Bitmap converts the current icon once and keeps the result until one
 * of those resets.
 */
using System.Drawing;
using Misc.Exceptions;

namespace IntellispecResources.Themes
{
    class ThemeIcon : ThemeResource
    {
        private Icon m_Icon;
        private Bitmap m_Bitmap;

        public Icon Icon
        {
            get { return GetIcon(); }
            private set { m_Icon = value; }
        }

        public Bitmap Bitmap
        {
            get { return GetBitmap(); }
        }

        public ThemeIcon(string sResourceName, string sFileName, Icon defaultIcon)
            : base(sResourceName, sFileName)
        {
            Icon = defaultIcon;
        }

        public void ResetToDefault(Icon defaultIcon)
        {
            Icon = defaultIcon;
            m_Bitmap = null;
            IsThemeStale = false;
        }

        Icon GetIcon()
        {
            if (FullPath != null && IsThemeStale)
            {
                try
                {
                    var icon = new Icon(FullPath);
                    m_Icon = icon;
                    m_Bitmap = null;
                    IsThemeStale = false;
                }
                catch (System.Exception ex)
                {
                    // If the handler does not rethrow, the previous icon and the stale flag both
                    // remain, so the next read tries the file again.
                    if (DefaultExceptionHandler.Handle(ex))
                        throw;
                }
            }

            return m_Icon;
        }

        Bitmap GetBitmap()
        {
            // The cache is cleared when a themed icon loads and when ResetToDefault is called, so
            // the bitmap is rebuilt from the current icon.
            if (m_Bitmap == null)
            {
                Icon icon = GetIcon();
                m_Bitmap = icon.ToBitmap();
            }

            return m_Bitmap;
        }
    }
}
