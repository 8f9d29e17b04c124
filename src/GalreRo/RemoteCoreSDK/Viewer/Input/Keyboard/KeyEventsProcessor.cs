/*
 * Maps Windows virtual key codes and typed characters to X keysyms, and passes them to the RFB
 * sender as press and release events. A key event first looks in a fixed table of named keys. It
 * then works out letters, digits, numpad, function and OEM punctuation keys by range, taking the
 * shifted character when a Shift keysym is in the pressed list. Each modifier sent as down stays
 * in that list until it is sent as up, so releasing all modifiers or restoring focus can let go of
 * whatever is still held. Characters skip the table and are sent as an immediate press and
 * release.
 */
using System.Collections.Generic;

namespace GalreRo.RemoteCoreSDK.Viewer.Input.Keyboard
{
	/// <summary>
	/// Turns Windows virtual keys and typed characters into RFB key events (X keysyms) for the
	/// sender. Letters, digits and punctuation follow the Shift state on a US layout; modifiers
	/// held down are remembered so that they can be released again.
	/// </summary>
	public class KeyEventsProcessor : IKeyEventsProcessor
	{
		private const uint XK_Control_L = 0xFFE3;
		private const uint XK_Alt_L = 0xFFE9;
		private const uint XK_Super_L = 0xFFEB;
		private const uint XK_Escape = 0xFF1B;
		private const uint XK_Delete = 0xFFFF;

		/// <summary>
		/// VK_SHIFT and VK_LSHIFT both map to left Shift, and generic Control and Alt map to their
		/// left keysyms, so a generic and a sided code share one entry in the pressed list.
		/// </summary>
		private static readonly Dictionary<VirtualKeyStates, uint> KeySyms = new Dictionary<VirtualKeyStates, uint>
		{
			{ VirtualKeyStates.VK_BACK, 0xFF08 }, { VirtualKeyStates.VK_TAB, 0xFF09 }, { VirtualKeyStates.VK_RETURN, 0xFF0D },
			{ VirtualKeyStates.VK_SHIFT, 0xFFE1 }, { VirtualKeyStates.VK_CONTROL, XK_Control_L }, { VirtualKeyStates.VK_MENU, XK_Alt_L },
			{ VirtualKeyStates.VK_ESCAPE, XK_Escape }, { VirtualKeyStates.VK_SPACE, 0x20 },
			{ VirtualKeyStates.VK_PRIOR, 0xFF55 }, { VirtualKeyStates.VK_NEXT, 0xFF56 }, { VirtualKeyStates.VK_END, 0xFF57 },
			{ VirtualKeyStates.VK_HOME, 0xFF50 }, { VirtualKeyStates.VK_LEFT, 0xFF51 }, { VirtualKeyStates.VK_UP, 0xFF52 },
			{ VirtualKeyStates.VK_RIGHT, 0xFF53 }, { VirtualKeyStates.VK_DOWN, 0xFF54 }, { VirtualKeyStates.VK_INSERT, 0xFF63 },
			{ VirtualKeyStates.VK_DELETE, XK_Delete }, { VirtualKeyStates.VK_LWIN, XK_Super_L }, { VirtualKeyStates.VK_RWIN, 0xFFEC },
			{ VirtualKeyStates.VK_LSHIFT, 0xFFE1 }, { VirtualKeyStates.VK_RSHIFT, 0xFFE2 },
			{ VirtualKeyStates.VK_LCONTROL, XK_Control_L }, { VirtualKeyStates.VK_RCONTROL, 0xFFE4 },
			{ VirtualKeyStates.VK_LMENU, XK_Alt_L }, { VirtualKeyStates.VK_RMENU, 0xFFEA },
		};

		// The OEM keys 0xBA..0xC0 and 0xDB..0xDE, without and with Shift.
		private const string OemKeys = ";=,-./`", OemShiftKeys = ":+<_>?~";
		/// <summary>
		/// These are indexed by virtKey minus the range start: 0xBF gives '/' or, with Shift, '?';
		/// 0xDC gives '\' or '|'.
		/// </summary>
		private const string OemKeys2 = "[\\]'", OemShiftKeys2 = "{|}\"";
		/// <summary>
		/// This is indexed by digit, so Shift with '1' gives '!' and Shift with '0' gives ')'.
		/// </summary>
		private const string ShiftDigits = ")!@#$%^&*(";

		private readonly IRFBKeyEventsSender m_sender;
		/// <summary>
		/// Remove-then-Add on every press keeps each keysym in the list at most once, even while a
		/// held key repeats.
		/// </summary>
		private readonly List<uint> m_pressedModifiers = new List<uint>();

		public KeyEventsProcessor(IRFBKeyEventsSender sender)
		{
			m_sender = sender;
		}

		/// <summary>
		/// Bit 31 of addKeyData set means the key was released.
		/// </summary>
		public void ProcessKeyEvent(ushort virtKey, uint addKeyData)
		{
			// Bit 31 clear means a press; 0xC0000001, for example, is a release.
			bool down = (addKeyData & 0x80000000) == 0;
			uint keySym = ToKeySym(virtKey);
			// An unmapped key sends nothing and leaves the pressed list as it was.
			if (keySym == 0)
			{
				return;
			}
			// The range 0xFFE1..0xFFEE covers the X modifier keysyms from left Shift to right
			// Hyper; only these are tracked.
			if (keySym >= 0xFFE1 && keySym <= 0xFFEE)
			{
				m_pressedModifiers.Remove(keySym);
				if (down)
				{
					m_pressedModifiers.Add(keySym);
				}
			}
			m_sender.SendKeyboardEvent(down, keySym);
		}

		public void ProcessCharEvent(char charCode)
		{
			// A Latin-1 character is its own keysym, so 'é' (0xE9) stays 0xE9; anything higher
			// uses the 0x01000000 Unicode form, so U+20AC becomes 0x010020AC.
			uint keySym = charCode < 0x100 ? charCode : 0x01000000u | charCode;
			m_sender.SendKeyboardEvent(true, keySym);
			m_sender.SendKeyboardEvent(false, keySym);
		}

		/// <summary>
		/// Releases every modifier that was sent as pressed.
		/// </summary>
		public void SendUnselmeRixntrolKeys()
		{
			// The loop runs over a copy, and the list is cleared only after every release has been
			// sent.
			foreach (uint keySym in m_pressedModifiers.ToArray())
			{
				m_sender.SendKeyboardEvent(false, keySym);
			}
			m_pressedModifiers.Clear();
		}

		/// <summary>
		/// Key releases that happened while the viewer had no focus were not seen, so held
		/// modifiers are released.
		/// </summary>
		public void ProcessFocusRestoration()
		{
			SendUnselmeRixntrolKeys();
		}

		/// <summary>
		/// Any nonzero downFlag counts as a press.
		/// </summary>
		public void SendLeftCtrl(byte downFlag) { SendModifier(XK_Control_L, downFlag != 0); }
		public void SendLeftAlt(byte downFlag) { SendModifier(XK_Alt_L, downFlag != 0); }
		public void SendLeftWin(byte downFlag) { SendModifier(XK_Super_L, downFlag != 0); }

		public void SendCtrlEsc()
		{
			SendCombination(XK_Control_L, XK_Escape);
		}

		public void SendCtrlAltDel()
		{
			SendCombination(XK_Control_L, XK_Alt_L, XK_Delete);
		}

		private void SendModifier(uint keySym, bool down)
		{
			m_pressedModifiers.Remove(keySym);
			if (down)
			{
				m_pressedModifiers.Add(keySym);
			}
			m_sender.SendKeyboardEvent(down, keySym);
		}

		/// <summary>
		/// Keys are pressed in order and released in reverse: Ctrl, Alt, Del down, then Del, Alt,
		/// Ctrl up. The pressed list is not touched, so held modifiers stay recorded.
		/// </summary>
		private void SendCombination(params uint[] keySyms)
		{
			foreach (uint keySym in keySyms)
			{
				m_sender.SendKeyboardEvent(true, keySym);
			}
			for (int i = keySyms.Length - 1; i >= 0; i--)
			{
				m_sender.SendKeyboardEvent(false, keySyms[i]);
			}
		}

		private uint ToKeySym(ushort virtKey)
		{
			uint keySym;
			if (KeySyms.TryGetValue((VirtualKeyStates)virtKey, out keySym))
			{
				return keySym;
			}
			// Shift comes from the Shift keysyms in the pressed list, which ProcessKeyEvent keeps;
			// the local keyboard state is not read.
			bool shift = m_pressedModifiers.Contains(0xFFE1) || m_pressedModifiers.Contains(0xFFE2);
			if (virtKey >= 'A' && virtKey <= 'Z')
			{
				// Letter key codes equal uppercase ASCII, so without Shift 0x41 becomes 'a'
				// (0x61).
				return shift ? virtKey : (uint)char.ToLowerInvariant((char)virtKey);
			}
			if (virtKey >= '0' && virtKey <= '9')
			{
				return shift ? ShiftDigits[virtKey - '0'] : virtKey;
			}
			if (virtKey >= (ushort)VirtualKeyStates.VK_NUMPAD0 && virtKey <= (ushort)VirtualKeyStates.VK_NUMPAD0 + 9)
			{
				// Numpad keys map onto consecutive keypad keysyms: VK_NUMPAD5 becomes 0xFFB5.
				return 0xFFB0u + (uint)(virtKey - VirtualKeyStates.VK_NUMPAD0);
			}
			if (virtKey >= (ushort)VirtualKeyStates.VK_F1 && virtKey <= (ushort)VirtualKeyStates.VK_F1 + 11)
			{
				// F1 to F12 map onto consecutive keysyms: F12 becomes 0xFFBE + 11 = 0xFFC9.
				return 0xFFBEu + (uint)(virtKey - VirtualKeyStates.VK_F1);
			}
			if (virtKey >= 0xBA && virtKey <= 0xC0)
			{
				return (shift ? OemShiftKeys : OemKeys)[virtKey - 0xBA];
			}
			if (virtKey >= 0xDB && virtKey <= 0xDE)
			{
				return (shift ? OemShiftKeys2 : OemKeys2)[virtKey - 0xDB];
			}
			// A return of 0 marks the key as unmapped, and ProcessKeyEvent drops it.
			return 0;
		}
	}
}
