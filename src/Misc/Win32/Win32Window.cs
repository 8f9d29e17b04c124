using System.Windows.Forms;

namespace Misc.Win32
{
  /// <summary>
  /// Wrapper for a win32 window handle, which can be used as a parent in the Win32 ShowDialog methods.
  /// </summary>
  public class Win32Window : IWin32Window
  {
    private readonly System.IntPtr m_handle;

    /// <summary>
    /// The handle is stored as given and is not checked or owned, so the window must outlive any
    /// dialog that uses it.
    /// </summary>
    public Win32Window(System.IntPtr hWnd)
    {
      m_handle = hWnd;
    }

    public System.IntPtr Handle
    {
      get
      {
        return m_handle;
      }
    }
  }
}
