/*
 * Reads a whole file into memory and decodes an image from a MemoryStream that stays alive as long
 * as the image. Access and format failures are reported through _Error instead of exceptions,
 * which leaves _Image null. Dispose releases both the stream and the image.
 */
using System;
using System.Drawing;
using System.IO;

namespace Misc.Imaging
{
    /// <summary>
    /// Helper class for loading images from file.
    /// </summary>
    public class FileLoadedImage : IDisposable
    {
        public enum ErrorT
        {
            NoError,
            FileAccess,
            ImageFormat,
        }

        private readonly MemoryStream m_imageStream;
        private readonly Image        m_image;

        public Image _Image
        {
            get { return m_image; }
        }

        public ErrorT _Error
        {
            get;
            private set;
        }

        public FileLoadedImage(string sFileName)
        {
            _Error = ErrorT.NoError;
            byte[] buffer = null;
            try
            {
                buffer = System.IO.File.ReadAllBytes(sFileName);
            }
            catch (Exception e)
            {
                // Bad-argument and path errors propagate. Any other read failure becomes
                // FileAccess, leaving stream and image null.
                if (e is ArgumentException || e is ArgumentNullException ||
                    e is NotSupportedException || e is PathTooLongException)
                    throw;
                _Error = ErrorT.FileAccess;
            }

            if (_Error == ErrorT.NoError)
            {
                m_imageStream = new MemoryStream(buffer);
                try
                {
                    // The stream is kept in a field rather than disposed, because a GDI+ Image
                    // needs its source stream open.
                    m_image = Image.FromStream(m_imageStream);
                }
                catch (ArgumentException)
                {
                    m_image = null;
                    // The stream stays allocated after a decode failure; Dispose still releases
                    // it.
                    _Error  = ErrorT.ImageFormat;
                }
            }
        }

        public void Dispose()
        {
            if (m_imageStream != null)
                m_imageStream.Dispose();
            if (m_image != null)
                m_image.Dispose();
        }

        /// <summary>
        /// Yields null when loading failed.
        /// </summary>
        public static implicit operator Image(FileLoadedImage img)
        {
            return img._Image;
        }
    }
}
