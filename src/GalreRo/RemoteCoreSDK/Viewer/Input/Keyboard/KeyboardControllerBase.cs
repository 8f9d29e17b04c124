/*
 * Forwards local keyboard input to a remote session through a KeyEventsProcessor that wraps a
 * sender. The public send methods and the low-level hook share one readiness rule: a processor
 * must exist and the controller must not be blocked. When that rule fails, calls return quietly
 * and hooked keys pass through. Once RegisterLLHook installs a global keyboard hook, the hook
 * swallows Windows keys and keys in ControlKeys locally and sends them as press or release events,
 * while all other keys continue to local applications. Set a sender first, and call
 * UnregisterLLHook or Dispose to remove the hook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GalreRo.RemoteCoreSDK.Viewer.Input.Keyboard
{
	public class KeyboardControllerBase : IDisposable
	{
		private KeyEventsProcessor _keyEventsProcessor;
		private IntPtr _hHook = IntPtr.Zero;
		/// <summary>
		/// Holds the delegate given to native code, so it is not garbage collected while the hook
		/// is installed.
		/// </summary>
		private Win32.HookProc _proc;
		/// <summary>
		/// Static, so all instances share it; the hook sets it true only while a Windows key is
		/// going down.
		/// </summary>
		private static bool _winPressed;
		private bool _isBlocked;

		private static readonly List<VirtualKeyStates> ControlKeys = new List
			<VirtualKeyStates>()
			{
				VirtualKeyStates.VK_TAB,
				VirtualKeyStates.VK_RETURN,
				VirtualKeyStates.VK_HOME,
				VirtualKeyStates.VK_PRIOR,
				VirtualKeyStates.VK_NEXT,
				VirtualKeyStates.VK_END,
				VirtualKeyStates.VK_INSERT,
				VirtualKeyStates.VK_DELETE,
				VirtualKeyStates.VK_LEFT,
				VirtualKeyStates.VK_UP,
				VirtualKeyStates.VK_RIGHT,
				VirtualKeyStates.VK_DOWN,
				VirtualKeyStates.VK_ESCAPE 
			};

		static KeyboardControllerBase()
		{
			// BinarySearch in the hook needs this list sorted by enum value.
			ControlKeys.Sort();
		}

		public KeyboardControllerBase()
		{
		}

		public KeyboardControllerBase(IRFBKeyEventsSender sender)
		{
			_keyEventsProcessor = new KeyEventsProcessor(sender); 
		}

		~KeyboardControllerBase()
		{
			// Runs only the unhook step, so a forgotten Dispose still removes the hook.
			Dispose();
		}

		public bool IsLowLevelHookRegistered
		{
			get
			{
				return _hHook != IntPtr.Zero;
			}
		}

		private bool IsReadyForSend
		{
			get
			{
				return _keyEventsProcessor != null && !_isBlocked;
			}
		}

		public bool IsBlocked
		{
			get
			{
				return _isBlocked;
			}
			set
			{
				_isBlocked = value;
			}
		}

		protected IKeyEventsProcessor EventsProcessor
		{
			get
			{
				// Throws both when no sender is set and when input is blocked.
				if (!IsReadyForSend)
				{
					throw new InvalidOperationException("One needs to set sender before getting of EventsProcessor!");
				}

				return _keyEventsProcessor;
			}
		}

		public void Dispose()
		{
			if (_hHook != IntPtr.Zero)
			{
				Win32.UnhookWindowsHookEx(_hHook);
				// Clearing the handle turns repeated Dispose calls into no-ops.
				_hHook = IntPtr.Zero;
			}
		}

		public void SetSender(IRFBKeyEventsSender sender)
		{
			if (sender == null)
			{
				throw new ArgumentNullException("sender");
			}

			// Replaces any earlier processor rather than reusing it.
			_keyEventsProcessor = new KeyEventsProcessor(sender);
		}

		public void ResetSender()
		{
			_keyEventsProcessor = null;
		}

		public void SendKeyEvent(int keyCode, bool isDown)
		{
			if (!IsReadyForSend) return;

			// Keeps only the low byte of the code, so 0x141 becomes 0x41; bit 31 set marks a
			// release, and bit 31 clear marks a press.
			EventsProcessor.ProcessKeyEvent((byte)(keyCode & 0xFF), (uint)(isDown ? 0x00000000 : 0x80000000));
		}

		public void UnselmeRixntrolKeys()
		{
			if (!IsReadyForSend) return;

			_keyEventsProcessor.SendUnselmeRixntrolKeys();
		}

		public void FocusRestoration()
		{
			if (!IsReadyForSend) return;

			_keyEventsProcessor.ProcessFocusRestoration();
		}

		public void SendLeftCtrl(byte downFlag)
		{
			if (!IsReadyForSend) return;

			_keyEventsProcessor.SendLeftCtrl(downFlag);
		}

		public void SendLeftAlt(byte downFlag)
		{
			if (!IsReadyForSend) return;

			_keyEventsProcessor.SendLeftAlt(downFlag);
		}

		public void SendCtrlEsc()
		{
			if (!IsReadyForSend) return;

			_keyEventsProcessor.SendCtrlEsc();
		}

		public void SendLeftWin(byte downFlag)
		{
			if (!IsReadyForSend) return;
			_keyEventsProcessor.SendLeftWin(downFlag);
		}

		public void SendCAD()
		{
			if (!IsReadyForSend) return;
			_keyEventsProcessor.SendCtrlAltDel();
		}

		public void RegisterLLHook()
		{
			// Does nothing when a hook is already installed.
			if (_hHook == IntPtr.Zero)
			{
				Trace.TraceInformation("Trying to register LL keyboard hook.");
				_proc = LowLevelKeyboardHook;
				_hHook = RegisterLowLevelHook(_proc);
				if (_hHook == IntPtr.Zero)
				{
					Trace.TraceError("SetWindowsHookEx Failed");
					return;
				}
				Trace.TraceInformation("LL Hook has registered succefully.");
			}
		}

		private IntPtr RegisterLowLevelHook(Win32.HookProc hook)
		{
			// A zero module handle and a zero thread id install the hook for all threads on the
			// desktop.
			return Win32.SetWindowsHookEx
				((int)Win32HookType.WH_KEYBOARD_LL,
					hook, (IntPtr)0, 0);
		}

		public void UnregisterLLHook()
		{
			if (_hHook != IntPtr.Zero)
			{
				Trace.TraceInformation("Trying to unregister LL keyboard hook.");
				
				if (!Win32.UnhookWindowsHookEx(_hHook))
				{
					Trace.TraceWarning("UnhookWindowsHookEx Failed");
				}
				else
				{
					Trace.TraceInformation("LL Hokk unregistered succefully.");
				}

				// Cleared even when unhooking fails, so a later RegisterLLHook can install a new
				// hook.
				_hHook = IntPtr.Zero;
			}
		}

		private IntPtr LowLevelKeyboardHook(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (!IsReadyForSend)
			{
				// While not ready, every key reaches local applications unchanged.
				return Win32.CallNextHookEx(_hHook, nCode, wParam, lParam);
			}
			KBDLLHOOKSTRUCT st =
				(KBDLLHOOKSTRUCT)
				Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
			bool keyDown = (int)wParam == (int)Win32.WindowsMessages.WM_KEYDOWN ||
				(int)wParam == (int)Win32.WindowsMessages.WM_SYSKEYDOWN;
			bool keyUp = (int)wParam == (int)Win32.WindowsMessages.WM_KEYUP ||
				(int)wParam == (int)Win32.WindowsMessages.WM_SYSKEYUP;

			// Negative nCode values must go straight to CallNextHookEx.
			if (nCode >= 0 && (keyDown || keyUp))
			{
				// Is it a Windows key?
				bool isVkPressed = st.vkCode == (uint)VirtualKeyStates.VK_LWIN
				                   || st.vkCode == (uint)VirtualKeyStates.VK_RWIN;
				_winPressed = keyDown && !keyUp && isVkPressed;

				// Intercept keyboard commands
				if (ControlKeys.BinarySearch((VirtualKeyStates)st.vkCode) >= 0
					|| isVkPressed)
				{
					// Uses the same release flag as SendKeyEvent, but passes the full vkCode as a
					// ushort.
					uint release = keyUp ? 0x80000000 : 0x00;
					_keyEventsProcessor.ProcessKeyEvent((ushort)st.vkCode, release);
					// A nonzero return stops the key from reaching local windows.
					return (IntPtr)1;
				}
			}

			return Win32.CallNextHookEx(_hHook, nCode, wParam, lParam);
		}
	}
}
