/*
 * Abstract touch scroll bar. It turns presses into Value changes: the end buttons step by 1, the
 * slide area steps by a page, and the thumb follows the pointer while dragged. While a button or
 * area is held, a 100 ms timer repeats the step. Mouse down hit-tests the geometry given by
 * SlideRectangle and ThumbRectangle, records what was pressed, captures the mouse and steps once.
 * Mouse up clears that state. Both call OnIsPressedChanged, which creates, shows or hides the
 * preview labels. Painting can be taken over through CustomPaint; otherwise the bar draws the
 * track, the thumb and the buttons, and then the derived caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Misc.UtilityClasses;

namespace PopupDialogLib
{
	/// <summary>
	/// Base of the touch scroll bars: a button at each end (one step), the slide area between them
	/// (a press on either side of the thumb moves a page) and the thumb, which follows the finger.
	/// While it is pressed, _PreviewEnabled shows labels with the values along the bar; their texts
	/// can be given through RequestRangeLabelText. The derived bars say their direction (_Mode)
	/// and draw their buttons and caption.
	/// </summary>
	public abstract class PTransScrollbarBase : UserControl, System.ComponentModel.ISupportInitialize
	{
		// Designer code brackets its settings with BeginInit/EndInit; nothing waits for them here.
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }

		public enum Mode { Vertical, Horizontal }

		public enum TopOrBottom { Top, Bottom }

		public enum Button { None, TopButton, Thumb, BottomButton, SlideArea }

		public enum SlideArea { None, Top, Bottom }

		public class RequestRangeLabelTextEventArgs : EventArgs
		{
			public RequestRangeLabelTextEventArgs(int value) { Value = value; }
			public int Value { get; private set; }
			/// <summary>The label's text; null keeps the plain number.</summary>
			public string Text;
		}

		public class CustomPaintEventArgs : EventArgs
		{
			public CustomPaintEventArgs(PTransScrollbarBase owner, Graphics graphics)
			{
				Owner = owner;
				Graphics = graphics;
			}

			public PTransScrollbarBase Owner { get; private set; }
			public Graphics Graphics { get; private set; }
			/// <summary>Set by a handler that painted the bar itself.</summary>
			public bool Handled;

			public void PaintBorder()
			{
				// The far edges are Width - 1 and Height - 1 because DrawRectangle covers one
				// pixel more than its size.
				Graphics.DrawRectangle(Pens.Black, 0, 0, Owner.Width - 1, Owner.Height - 1);
			}
		}

		/// <summary>
		/// Pixel length of the thumb along the bar, shortened when the slide area is shorter than
		/// this.
		/// </summary>
		private const int ThumbLength = 40;
		private const int PreviewLabelCount = 5;

		private int m_minimum;
		private int m_maximum = 100;
		private int m_value;
		private Button m_pressedButton = Button.None;
		private SlideArea m_pressedArea = SlideArea.None;
		/// <summary>
		/// Distance from the thumb's leading edge to the press point, so a drag moves the thumb
		/// without making it jump under the pointer.
		/// </summary>
		private int m_dragOffset;
		private readonly Timer m_repeatTimer = new Timer();
		private Label m_previewStyleTemplate = new Label();
		private Label[] m_previewLabels;
		protected readonly Suspender m_suspendPaint;

		public event EventHandler ValueChanged;
		public event EventHandler<RequestRangeLabelTextEventArgs> RequestRangeLabelText;
		public event EventHandler<CustomPaintEventArgs> CustomPaint;

		protected PTransScrollbarBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			m_suspendPaint = new Suspender(Invalidate);
			m_repeatTimer.Interval = 100;
			m_repeatTimer.Tick += Event_RepeatTimer_Tick;
		}

		protected abstract Mode _Mode { get; }
		protected virtual bool ShowTopButton { get { return true; } }
		protected virtual bool ShowBottomButton { get { return true; } }

		protected virtual Image GetButtonImage(TopOrBottom where, bool isPressed)
		{
			return null;
		}

		protected virtual void PaintText(Graphics g)
		{
		}

		protected virtual void ShowPreviewLabels(Label[] labels)
		{
		}

		public int Minimum
		{
			get { return m_minimum; }
			// Raising Minimum above Maximum pulls Maximum up with it; assigning Value again then
			// clamps the current value into the new range, and may raise ValueChanged.
			set { m_minimum = value; if (m_maximum < value) m_maximum = value; Value = m_value; Invalidate(); }
		}

		public int Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; if (m_minimum > value) m_minimum = value; Value = m_value; Invalidate(); }
		}

		public int Value
		{
			get { return m_value; }
			set
			{
				// Clamps before comparing. With range 0..100, setting 150 stores 100; if the value
				// was already 100, no event is raised.
				int v = Math.Max(m_minimum, Math.Min(m_maximum, value));
				if (v == m_value)
					return;
				m_value = v;
				Invalidate();
				OnValueChanged();
			}
		}

		/// <summary>The value as a fraction of the range, from 0 at Minimum to 1 at Maximum.</summary>
		public double ValueAlpha
		{
			// Example: range 10..30 with value 15 gives 5/20 = 0.25. An empty range gives 0
			// instead of dividing by zero.
			get { return m_maximum == m_minimum ? 0.0 : (double)(m_value - m_minimum) / (m_maximum - m_minimum); }
		}

		[DefaultValue(false)]
		public bool _PreviewEnabled { get; set; }

		/// <summary>The look of the preview labels (font, colours, size).</summary>
		public Label _PreviewStyleTemplate
		{
			get { return m_previewStyleTemplate; }
			// A null template is replaced by a new Label, so this is never null. The template is
			// copied only when the preview labels are first made, so later template changes do not
			// reach them.
			set { m_previewStyleTemplate = value ?? new Label(); }
		}

		public bool IsTopButtonPressed { get { return m_pressedButton == Button.TopButton; } }
		public bool IsBottomButtonPressed { get { return m_pressedButton == Button.BottomButton; } }
		public bool IsThumbButtonPressed { get { return m_pressedButton == Button.Thumb; } }
		public bool IsTopSlideAreaPressed { get { return m_pressedArea == SlideArea.Top; } }
		public bool IsBottomSlideAreaPressed { get { return m_pressedArea == SlideArea.Bottom; } }

		private bool IsVertical { get { return _Mode == Mode.Vertical; } }
		/// <summary>
		/// Each button is square, with its side equal to the bar's thickness.
		/// </summary>
		private int ButtonLength { get { return IsVertical ? Width : Height; } }
		private int Length { get { return IsVertical ? Height : Width; } }

		/// <summary>The area between the buttons, along which the thumb slides.</summary>
		public Rectangle SlideRectangle
		{
			get
			{
				// Example: a vertical bar 30 wide and 200 high with both buttons gives start 30,
				// end 170 and length 140. Max keeps a very short bar from getting a negative
				// length.
				int start = ShowTopButton ? ButtonLength : 0;
				int end = Length - (ShowBottomButton ? ButtonLength : 0);
				int len = Math.Max(0, end - start);
				return IsVertical ? new Rectangle(0, start, Width, len) : new Rectangle(start, 0, len, Height);
			}
		}

		private Rectangle ThumbRectangle
		{
			get
			{
				Rectangle slide = SlideRectangle;
				int slideLen = IsVertical ? slide.Height : slide.Width;
				int thumb = Math.Min(ThumbLength, slideLen);
				// Continuing the example: the thumb is min(40, 140) = 40, so it travels 100 px.
				// With alpha 0.25 the offset is 25, and the thumb's top is 30 + 25 = 55.
				int pos = (int)Math.Round(ValueAlpha * (slideLen - thumb));
				return IsVertical ? new Rectangle(0, slide.Top + pos, Width, thumb) : new Rectangle(slide.Left + pos, 0, thumb, Height);
			}
		}

		/// <summary>The text the handlers give for a value, or null.</summary>
		protected string RequestCustomRangeLabelText(int value)
		{
			// Returns null when no handler is attached; all handlers receive the same args object.
			if (RequestRangeLabelText == null)
				return null;
			RequestRangeLabelTextEventArgs args = new RequestRangeLabelTextEventArgs(value);
			RequestRangeLabelText(this, args);
			return args.Text;
		}

		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		protected virtual void OnIsPressedChanged(Button which, SlideArea whichArea, bool isPressed)
		{
			// On a press with preview enabled, the labels are created once from the template and
			// then handed to the derived class to place and fill. On release, or when preview is
			// off, they are only hidden. They are never added to Controls here.
			if (_PreviewEnabled && isPressed)
			{
				if (m_previewLabels == null)
				{
					m_previewLabels = new Label[PreviewLabelCount];
					for (int i = 0; i < m_previewLabels.Length; i++)
					{
						Label lbl = new Label();
						lbl.AutoSize = m_previewStyleTemplate.AutoSize;
						lbl.Font = m_previewStyleTemplate.Font;
						lbl.BackColor = m_previewStyleTemplate.BackColor;
						lbl.ForeColor = m_previewStyleTemplate.ForeColor;
						m_previewLabels[i] = lbl;
					}
				}
				ShowPreviewLabels(m_previewLabels);
			}
			else if (m_previewLabels != null)
			{
				foreach (Label lbl in m_previewLabels)
					lbl.Visible = false;
			}
			Invalidate();
		}

		private int PageSize
		{
			// A tenth of the range, at least 1: 0..100 gives 10, and 0..5 gives 1.
			get { return Math.Max(1, (m_maximum - m_minimum) / 10); }
		}

		private void StepPressed()
		{
			// The thumb and None do not step; the Value setter clamps every step.
			switch (m_pressedButton)
			{
				case Button.TopButton: Value -= 1; break;
				case Button.BottomButton: Value += 1; break;
				case Button.SlideArea: Value += m_pressedArea == SlideArea.Top ? -PageSize : PageSize; break;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !Enabled)
				return;
			int pos = IsVertical ? e.Y : e.X;
			Rectangle slide = SlideRectangle;
			Rectangle thumb = ThumbRectangle;
			int slideStart = IsVertical ? slide.Top : slide.Left;
			int slideEnd = IsVertical ? slide.Bottom : slide.Right;
			int thumbStart = IsVertical ? thumb.Top : thumb.Left;
			int thumbEnd = IsVertical ? thumb.Bottom : thumb.Right;
			// Hit-testing follows this order: before the slide area means the top button, at or
			// past its end means the bottom button, inside the thumb means a drag, and anything
			// else means the slide area on the side of the thumb that was pressed.
			if (pos < slideStart)
				m_pressedButton = Button.TopButton;
			else if (pos >= slideEnd)
				m_pressedButton = Button.BottomButton;
			else if (pos >= thumbStart && pos < thumbEnd)
			{
				m_pressedButton = Button.Thumb;
				m_dragOffset = pos - thumbStart;
			}
			else
			{
				m_pressedButton = Button.SlideArea;
				m_pressedArea = pos < thumbStart ? SlideArea.Top : SlideArea.Bottom;
			}
			// Capturing the mouse keeps move and up events arriving after the pointer leaves the
			// bar, so the press always ends.
			Capture = true;
			// Steps once at once; the timer repeats the step every 100 ms until release. Thumb
			// drags do not repeat.
			StepPressed();
			if (m_pressedButton != Button.Thumb)
				m_repeatTimer.Start();
			OnIsPressedChanged(m_pressedButton, m_pressedArea, true);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_pressedButton != Button.Thumb)
				return;
			Rectangle slide = SlideRectangle;
			// Thumb travel is the slide length minus the thumb length. Zero or less means the
			// thumb fills the slide area and cannot move.
			int slideLen = (IsVertical ? slide.Height : slide.Width) - Math.Min(ThumbLength, IsVertical ? slide.Height : slide.Width);
			if (slideLen <= 0)
				return;
			int pos = (IsVertical ? e.Y - slide.Top : e.X - slide.Left) - m_dragOffset;
			double alpha = Math.Max(0.0, Math.Min(1.0, (double)pos / slideLen));
			// This reverses ThumbRectangle. Example: travel 100, slide top 30, offset 10 and
			// pointer Y 75 give pos 35 and alpha 0.35, so Value is Minimum plus round(0.35 ×
			// range).
			Value = m_minimum + (int)Math.Round(alpha * (m_maximum - m_minimum));
			if (_PreviewEnabled && m_previewLabels != null)
				ShowPreviewLabels(m_previewLabels);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// A release with no matching press is ignored.
			if (m_pressedButton == Button.None)
				return;
			m_repeatTimer.Stop();
			Capture = false;
			// Saves what was pressed before clearing it, so the IsXPressed properties already read
			// false while OnIsPressedChanged still learns what was released.
			Button which = m_pressedButton;
			SlideArea area = m_pressedArea;
			m_pressedButton = Button.None;
			m_pressedArea = SlideArea.None;
			OnIsPressedChanged(which, area, false);
		}

		private void Event_RepeatTimer_Tick(object sender, EventArgs e)
		{
			StepPressed();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (CustomPaint != null)
			{
				CustomPaintEventArgs args = new CustomPaintEventArgs(this, e.Graphics);
				CustomPaint(this, args);
				// A handler that sets Handled replaces all of the default painting, including
				// PaintText.
				if (args.Handled)
					return;
			}
			Rectangle slide = SlideRectangle;
			// The track is a gray at alpha 64, so whatever lies behind the bar shows through it.
			using (SolidBrush track = new SolidBrush(Color.FromArgb(64, Color.Gray)))
				e.Graphics.FillRectangle(track, slide);
			using (SolidBrush thumb = new SolidBrush(IsThumbButtonPressed ? Color.SteelBlue : Color.LightSteelBlue))
				e.Graphics.FillRectangle(thumb, ThumbRectangle);
			PaintButton(e.Graphics, TopOrBottom.Top, ShowTopButton, IsTopButtonPressed);
			PaintButton(e.Graphics, TopOrBottom.Bottom, ShowBottomButton, IsBottomButtonPressed);
			PaintText(e.Graphics);
			// Called last, so Paint handlers draw on top of the bar.
			base.OnPaint(e);
		}

		private void PaintButton(Graphics g, TopOrBottom where, bool shown, bool pressed)
		{
			if (!shown)
				return;
			int len = ButtonLength;
			Rectangle r;
			if (where == TopOrBottom.Top)
				r = new Rectangle(0, 0, IsVertical ? Width : len, IsVertical ? len : Height);
			else
				r = IsVertical ? new Rectangle(0, Height - len, Width, len) : new Rectangle(Width - len, 0, len, Height);
			// Uses the derived class's image when it gives one; otherwise it draws the standard
			// arrow button, pointing up or down, or left or right, by orientation.
			Image img = GetButtonImage(where, pressed);
			if (img != null)
				g.DrawImage(img, r);
			else
				ControlPaint.DrawScrollButton(g, r,
					IsVertical ? (where == TopOrBottom.Top ? ScrollButton.Up : ScrollButton.Down)
						: (where == TopOrBottom.Top ? ScrollButton.Left : ScrollButton.Right),
					pressed ? ButtonState.Pushed : ButtonState.Normal);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer and the preview labels are owned here, so they are disposed with the
				// bar.
				m_repeatTimer.Dispose();
				if (m_previewLabels != null)
				{
					foreach (Label lbl in m_previewLabels)
						lbl.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
