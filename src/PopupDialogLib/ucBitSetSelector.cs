/*
 * A two-row editor for eight bits: the mask row picks which bits are used, and the value row sets
 * those bits. Every property setter and both box handlers store into the int fields and call
 * UpdateBoxes, which rewrites each box's Checked, Enabled, Visible and text from those fields.
 * m_updateLevel is shared state: BeginUpdate and EndUpdate defer UpdateBoxes, and UpdateBoxes
 * raises the level itself while it sets the boxes, so the handlers ignore those changes. A click
 * on a box updates its field, refreshes the boxes and then raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// Two rows of eight bit boxes: the mask (which bits are used) and the value of the used bits.
	/// Bits in _DisableBits cannot be changed; in the mask row they show
	/// _DisabledBitsReferenceCharacter. A change raises ValueChanged, telling which row changed.
	/// </summary>
	public class ucBitSetSelector : UserControl, System.ComponentModel.ISupportInitialize
	{
		// The designer brackets its settings with BeginInit/EndInit; nothing waits for them.
		public void BeginInit() { }
		public void EndInit() { }

		public class ValueChangedEventArgs : EventArgs
		{
			public ValueChangedEventArgs(bool isMask) { _IsMask = isMask; }
			public readonly bool _IsMask;
		}

		/// <summary>
		/// Both rows have eight boxes, so bits above 7 in the int fields are kept but shown by no
		/// box.
		/// </summary>
		private const int BitCount = 8;
		private readonly PTransLabel m_lblMask = new PTransLabel();
		private readonly PTransLabel m_lblValue = new PTransLabel();
		private readonly PTransCheckBoxV2[] m_maskBits = new PTransCheckBoxV2[BitCount];
		private readonly PTransCheckBoxV2[] m_valueBits = new PTransCheckBoxV2[BitCount];
		private int m_maskValue;
		private int m_bitSetValue;
		private int m_disableBits;
		private char m_disabledBitsReferenceCharacter;
		private bool m_showValue = true;
		private bool m_valueOnly;
		private int m_updateLevel;

		public event EventHandler<ValueChangedEventArgs> ValueChanged;

		public ucBitSetSelector()
		{
			m_lblMask.AutoSize = true;
			m_lblValue.AutoSize = true;
			m_lblMask.Location = new Point(0, 0);
			m_lblValue.Location = new Point(0, 50);
			Controls.Add(m_lblMask);
			Controls.Add(m_lblValue);
			for (int i = 0; i < BitCount; i++)
			{
				m_maskBits[i] = NewBox(i, 0, true);
				m_valueBits[i] = NewBox(i, 50, false);
			}
			UpdateBoxes();
		}

		private PTransCheckBoxV2 NewBox(int bit, int top, bool isMask)
		{
			PTransCheckBoxV2 box = new PTransCheckBoxV2();
			box.Size = new Size(41, 41);
			// Bit 0 at the right, as the bits of a number are written.
			box.Location = new Point(200 + (BitCount - 1 - bit) * 45, top);
			// The handlers read this bit index back as the mask 1 << Tag.
			box.Tag = bit;
			box.CheckedChanged += isMask ? new EventHandler(Event_MaskBit_CheckedChanged) : Event_ValueBit_CheckedChanged;
			Controls.Add(box);
			return box;
		}

		public string _MaskTitle { get { return m_lblMask.Text; } set { m_lblMask.Text = value; } }
		public string _ValueTitle { get { return m_lblValue.Text; } set { m_lblValue.Text = value; } }

		/// <summary>When only one bit is in the mask, its value stays set.</summary>
		public bool _KeepValueSetOnSingleBitMask { get; set; }

		public int _MaskValue
		{
			get { return m_maskValue; }
			set { m_maskValue = value; UpdateBoxes(); }
		}

		public int _BitSetValue
		{
			get { return m_bitSetValue; }
			set { m_bitSetValue = value; UpdateBoxes(); }
		}

		public int _BitCount { get { return BitCount; } }
		public Size _ButtonSize_pix { get { return m_valueBits[0].Size; } }
		/// <summary>The gap between two bit boxes of a row.</summary>
		public int _ButtonHGap_pix
		{
			get { return m_valueBits[0].Left - m_valueBits[1].Right; }
			// For example, with 41-pixel boxes and a gap of 4, bit 7 sits at 200 and bit 0 at 200
			// + 7 * 45 = 515. Bit 1 then ends at 511, so the getter gives 515 - 511 = 4.
			set { for (int i = 0; i < BitCount; i++) m_maskBits[i].Left = m_valueBits[i].Left = 200 + (BitCount - 1 - i) * (_ButtonSize_pix.Width + value); }
		}
		public int _DisableBits
		{
			get { return m_disableBits; }
			set { m_disableBits = value; UpdateBoxes(); }
		}

		public char _DisabledBitsReferenceCharacter
		{
			get { return m_disabledBitsReferenceCharacter; }
			set { m_disabledBitsReferenceCharacter = value; UpdateBoxes(); }
		}

		public bool _ShowValue
		{
			get { return m_showValue; }
			set { m_showValue = value; UpdateBoxes(); }
		}

		/// <summary>No mask row: each value box sets or clears its bit directly (the alarm's digital outputs).</summary>
		public bool _ValueOnly
		{
			get { return m_valueOnly; }
			set { m_valueOnly = value; UpdateBoxes(); }
		}

		public void BeginUpdate()
		{
			m_updateLevel++;
		}

		public void EndUpdate()
		{
			// An EndUpdate without a matching BeginUpdate does nothing, and only the outermost
			// EndUpdate refreshes the boxes.
			if (m_updateLevel > 0 && --m_updateLevel == 0)
				UpdateBoxes();
		}

		private static int CountBits(int bits)
		{
			int n = 0;
			// Each pass clears the lowest set bit, so 0b1010 becomes 0b1000 and then 0, giving 2.
			for (; bits != 0; bits &= bits - 1)
				n++;
			return n;
		}

		private void UpdateBoxes()
		{
			if (m_updateLevel > 0)
				return;
			// Setting Checked below raises CheckedChanged, and this raised level makes both
			// handlers return early instead of recursing and raising ValueChanged.
			m_updateLevel++;
			// For example, a mask of 0b0110 with disabled bits 0b0010 leaves one usable bit,
			// 0b0100, so that bit is forced on in the value. ValueChanged is not raised for this
			// change.
			if (_KeepValueSetOnSingleBitMask && CountBits(m_maskValue & ~m_disableBits) == 1)
				m_bitSetValue |= m_maskValue & ~m_disableBits;
			for (int i = 0; i < BitCount; i++)
			{
				int bit = 1 << i;
				bool disabled = (m_disableBits & bit) != 0;
				m_maskBits[i].Checked = (m_maskValue & bit) != 0;
				m_maskBits[i].Enabled = !disabled;
				m_maskBits[i].Visible = !m_valueOnly;
				// The reference character shows only on disabled bits, and '\0' means no character
				// is shown.
				m_maskBits[i].Text = disabled && m_disabledBitsReferenceCharacter != '\0' ? m_disabledBitsReferenceCharacter.ToString() : string.Empty;
				m_valueBits[i].Checked = (m_bitSetValue & bit) != 0;
				// A value box is editable only for a bit that is not disabled and is either in the
				// mask or in value-only mode.
				m_valueBits[i].Enabled = !disabled && (m_valueOnly || (m_maskValue & bit) != 0);
				m_valueBits[i].Visible = m_showValue;
			}
			m_lblValue.Visible = m_showValue;
			m_updateLevel--;
		}

		private void Event_MaskBit_CheckedChanged(object sender, EventArgs e)
		{
			if (m_updateLevel > 0)
				return;
			int bit = 1 << (int)((Control)sender).Tag;
			m_maskValue = ((PTransCheckBoxV2)sender).Checked ? m_maskValue | bit : m_maskValue & ~bit;
			UpdateBoxes();
			// The event comes after UpdateBoxes, so listeners see the refreshed boxes.
			if (ValueChanged != null)
				ValueChanged(this, new ValueChangedEventArgs(true));
		}

		private void Event_ValueBit_CheckedChanged(object sender, EventArgs e)
		{
			if (m_updateLevel > 0)
				return;
			int bit = 1 << (int)((Control)sender).Tag;
			m_bitSetValue = ((PTransCheckBoxV2)sender).Checked ? m_bitSetValue | bit : m_bitSetValue & ~bit;
			UpdateBoxes();
			if (ValueChanged != null)
				ValueChanged(this, new ValueChangedEventArgs(false));
		}
	}
}
