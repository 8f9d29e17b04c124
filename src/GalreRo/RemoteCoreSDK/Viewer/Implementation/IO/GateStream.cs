/*
 * Wraps the core's connection stream so that Stop can shut it from another thread without the
 * reading thread seeing a failure. Dispose sets the flag before it closes the inner stream. A Read
 * blocked in the inner stream that throws because of that close then finds the flag set and
 * returns 0. Writes after closing throw ObjectDisposedException, while Flush passes straight
 * through. Seeking, length and position are not supported.
 */
using System;
using System.IO;

namespace GalreRo.RemoteCoreSDK.Viewer.Implementation.IO
{
    /// <summary>
    /// The stream the core talks through. Once closed (ViewerCore.Stop) the gate is shut: a read
    /// that was waiting, or any later one, ends as the end of the stream rather than an error.
    /// </summary>
    public sealed class GateStream : Stream
    {
        private readonly Stream m_inner;
        /// <summary>
        /// This is volatile so the reading thread sees the flag that the disposing thread sets.
        /// </summary>
        private volatile bool m_closed;

        public GateStream(Stream inner)
        {
            m_inner = inner;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                return m_closed ? 0 : m_inner.Read(buffer, offset, count);
            }
            catch (Exception)
            {
                // An exception while the gate is still open is a real failure and is rethrown
                // unchanged.
                if (m_closed)
                {
                    return 0;
                }
                throw;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (m_closed)
            {
                throw new ObjectDisposedException("GateStream");
            }
            m_inner.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            m_inner.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose leave the inner stream alone.
            if (disposing && !m_closed)
            {
                // The flag must be set before Close, because the read that Close wakes has to see
                // it already set.
                m_closed = true;
                m_inner.Close();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return !m_closed; } }
        public override bool CanWrite { get { return !m_closed; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
