/*
 * Holds a vertical slider's settable state and its change events. Of those events, only
 * IsGroupedChanged is raised, and only by the _Grouped setter. The slider can also serve as a
 * template whose look is copied onto another control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ChromaPulseVSlider : UserControl, ICanApplyAsControlTemplate
	{
		/// <summary>Gives the target this slider's size, font and colours.</summary>
		public void ApplyAsControlTemplate(Control target)
		{
			// Copies size, font, colours, anchor and margin only; location, text and the slider's
			// own properties stay as the target has them.
			target.Size = Size;
			target.Font = Font;
			target.ForeColor = ForeColor;
			target.BackColor = BackColor;
			target.Anchor = Anchor;
			target.Margin = Margin;
		}

		public event EventHandler IsGroupedChanged;
		public event EventHandler IsTrackingChanged;
		public event EventHandler ValueChanged;
		public bool _IsTracking { get; set; }
		public bool _ShowSelected { get; set; }
		public int _Value { get; set; }
		public Color _Color { get; set; }
		public int _Index { get; set; }
		public bool _ShowIndex { get; set; }
		public bool _ShowGrouped { get; set; }
		public bool _AutoAdjustFontSize { get; set; }
		public float _MinFontSize_points { get; set; }
		public float _FontSizeAtWhichToUseRegularStyle_points { get; set; }
		private bool m_grouped;
		/// <summary>
		/// Raised only on a real change; setting the value it already holds returns early.
		/// </summary>
		public bool _Grouped { get { return m_grouped; } set { if (m_grouped == value) return; m_grouped = value; IsGroupedChanged?.Invoke(this, EventArgs.Empty); } }
		public Size GetPreferredSize() { return GetPreferredSize(Size.Empty); }
	}
}
