/*
 * Searches visible top-level windows for a title containing a given substring. A callback stores
 * the result in instance fields, which the public methods reset and then read back.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Lane_GUI
{
	public class enum_windows
	{
        IntPtr m_handle = IntPtr.Zero;
		bool m_bFoundWindowTitle;
		string  m_windowTitle;      

		public bool IsRunning(string winTitle)
	    {
            m_bFoundWindowTitle = false;
            m_windowTitle = winTitle;
            local_winapi.EnumWindowsProc	Callbackfun = new local_winapi.EnumWindowsProc(EnumWindows);
            local_winapi.EnumWindows(Callbackfun,0);

			return m_bFoundWindowTitle;
		}

        public IntPtr GetWindowHandle(string winTitle)
        {
            m_handle = IntPtr.Zero;
            m_windowTitle = winTitle;
            local_winapi.EnumWindowsProc Callbackfun = new local_winapi.EnumWindowsProc(EnumWindows);
            local_winapi.EnumWindows(Callbackfun, 0);

            return m_handle;
        }
        

		private	bool EnumWindows(IntPtr	hWnd, int lParam)
		{    
			if(!local_winapi.IsWindowVisible(hWnd) || hWnd == local_winapi.statusbar) 
				return true;

			StringBuilder sb = new StringBuilder(256);
			local_winapi.GetWindowText(hWnd, sb,256);

			string str = sb.ToString();

            // This is a substring match. The callback always returns true, so enumeration never
            // stops early, and with several matches m_handle ends at the last one. Titles are read
            // into a 256-character buffer, so longer ones are truncated.
            if (str.IndexOf(m_windowTitle) >= 0)
            {
                m_bFoundWindowTitle = true;
                m_handle = hWnd;
            }
	
			return	true;
		}


	}
}
