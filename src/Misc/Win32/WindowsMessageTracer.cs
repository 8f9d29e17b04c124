/*
 * Writes one trace line per Windows message passed in, tagged with a Stopwatch timestamp, the
 * tracer's own window handle and the message's target handle. An instance is built with a source
 * tag and handle, then TraceWindowsMessage is called for each message. Window-position and
 * IME-context messages get decoded details, a fixed set of frequent messages is dropped, and the
 * rest use Message.ToString. Any exception during formatting is logged once and switches the
 * instance off for good.
 */
using System;
using System.Windows.Forms;
using Misc.Intellispec;

namespace Misc.Win32
{
    public class WindowsMessageTracer
    {
        private string m_srcTrace;
        private IntPtr m_hWnd;
        /// <summary>
        /// Cleared after the first exception in TraceWindowsMessage and never set again.
        /// </summary>
        private bool m_enabled = true;

        public WindowsMessageTracer(string srcTrace, IntPtr hWnd)
        {
            // The tag gets a leading space, both for normal lines and for the exception report.
            m_srcTrace = " " + srcTrace;
            m_hWnd = hWnd;
        }

        public void TraceWindowsMessage(ref Message m)
        {
            if (!m_enabled)
                return;
            try
            {
                // True means the message is skipped. Only messages that leave it
                // false are written.
                bool skipMessage = false;
                // This message number is dropped even though the switch below still formats it.
                if (m.Msg == 49749)
                    skipMessage = true;
                var wm = (WindowsMessage)m.Msg;
                var textRaw = "";

                // get time in 'ticks'
                var ts = System.Diagnostics.Stopwatch.GetTimestamp();

                switch (wm)
                {
                    case WindowsMessage.WM_WINDOWPOSCHANGING:
                    case WindowsMessage.WM_WINDOWPOSCHANGED:
                        {
                            // For these two messages lParam points to a WINDOWPOS, which is read
                            // into a managed struct.
                            var wp = (WINDOWPOS)m.GetLParam(typeof(WINDOWPOS));
                            textRaw = wm + " who=0x" + wp.hwnd.ToString("X") + " (Flags= " + wp.flags + "(0x" + wp.flags.ToString("X") + "))";
                            // Only the four special insert-after values are printed by name; any
                            // other value is shown as a hexadecimal handle.
                            var p = (SpecialWindowPos)(int)wp.hwndInsertAfter.ToInt64();
                            switch (p)
                            {
                                case SpecialWindowPos.HWND_TOP:
                                case SpecialWindowPos.HWND_BOTTOM:
                                case SpecialWindowPos.HWND_TOPMOST:
                                case SpecialWindowPos.HWND_NOTOPMOST:
                                    textRaw += "After: " + p;
                                    break;
                                default:
                                    textRaw += "After: hWnd=0x" + wp.hwndInsertAfter.ToString("X");
                                    break;
                            }
                            textRaw += $" ({wp.x},{wp.y}; {wp.cx},{wp.cy})";
                        }
                        break;
                    case WindowsMessage.WM_IME_SETCONTEXT:
                        {
                            // lParam carries the ISC flag bits, printed through the IME_ISC enum.
                            var iss = (IME_ISC)(uint)m.LParam.ToInt64();
                            textRaw = m + " (" + iss + ")";
                        }
                        break;
                    // Every message in this group sets skipMessage, so none of these high-frequency
                    // messages is logged.
                    case WindowsMessage.WM_NCHITTEST: // dont trace this
                    case WindowsMessage.WM_SETCURSOR: // dont trace this
                    case WindowsMessage.WM_CTLCOLORSTATIC: // dont trace this
                    case WindowsMessage.WM_TIMER: // dont trace this
                    case WindowsMessage.WM_INPUT:
                    case WindowsMessage.WM_MOUSEMOVE:
                    case WindowsMessage.WM_DRAWITEM: // dont trace this
                    case WindowsMessage.WM_MOUSEHOVER:
                    case WindowsMessage.WM_MOUSELEAVE:
                        skipMessage = true;
                        break;
                    default:
                        textRaw = m.ToString();
                        break;
                }
                if (!skipMessage)
                {
                    // The timestamp is zero-padded to 16 digits, e.g. 12345 becomes
                    // 0000000000012345, so lines stay aligned.
                    var text = "[" + ts.ToString().PadLeft(16, '0') + "] Me=0x" + m_hWnd.ToString("X") + ", hWnd=0x" + m.HWnd.ToString("X") + " " + textRaw;
                    TraceLine(text);
                }
            }
            catch (Exception ex)
            {
                // The exception is written under the tag and tracing stops for this instance, so a
                // bad message cannot fail on every later call.
                DebugOut.TraceLine(m_srcTrace, ex.ToString());
                m_enabled = false;
            }
        }

        /// <summary>
        /// Every trace line goes out under this instance's tag.
        /// </summary>
        private void TraceLine(string sFmt, params object[] args)
        {
            DebugOut.TraceLine(m_srcTrace, sFmt, args);
        }
    }
}
