// Stand-in for LidorSystems IntegralUI (outside library, not served): the style classes of its
// lists. Plain property bags; the list controls apply the colours and fonts they hold.
using System;
using System.Drawing;
using System.Drawing.Text;

namespace LidorSystems.IntegralUI
{
	public enum DragDropMode { None, ItemMove, Both, SourceAndTargetListView }

	public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
	public delegate void ObjectCancelEventHandler(object sender, ObjectCancelEventArgs e);

	/// <summary>Names the item or node an event is about.</summary>
	public class ObjectEventArgs : EventArgs
	{
		public ObjectEventArgs(object obj) { Object = obj; }
		public object Object { get; private set; }
	}

	public class ObjectCancelEventArgs : System.ComponentModel.CancelEventArgs
	{
		public ObjectCancelEventArgs(object obj) { Object = obj; }
		public object Object { get; private set; }
	}
}

namespace LidorSystems.IntegralUI.Style
{
	public enum VisualStyle { Custom, Panel, Visual2005, Office2k, Office2007, Office2010 }

	public enum FillStyle { Flat, Gradient, GradientVertical, Horizontal, Darker }

	public enum CornerShape { Square, Round }

	[Flags]
	public enum BorderVisibility { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }

	public class CornerShapeSettings
	{
		public CornerShape Shape { get; private set; }
		public void SetCornerShape(CornerShape shape) { Shape = shape; }
	}

	/// <summary>Colours of a list part: its back colour (fading to BackFadeColor), text and border.</summary>
	public class ColorStyle : ICloneable, IDisposable
	{
		/// <summary>The style holds no drawing resources of its own.</summary>
		public void Dispose() { }

		private Color m_backColor = Color.Empty;
		private Color m_textColor = Color.Empty;

		/// <summary>Told of a new back or text colour (the tree node whose normal style this is takes it).</summary>
		internal Action Changed;

		public Color BackColor { get { return m_backColor; } set { m_backColor = value; if (Changed != null) Changed(); } }
		public Color BackFadeColor { get; set; } = Color.Empty;
		public Color TextColor { get { return m_textColor; } set { m_textColor = value; if (Changed != null) Changed(); } }
		public Color BorderColor { get; set; } = Color.Empty;
		public Color LineColor { get; set; } = Color.Empty;
		public FillStyle FillStyle { get; set; }
		public int Transparency { get; set; }

		public object Clone() { ColorStyle clone = (ColorStyle)MemberwiseClone(); clone.Changed = null; return clone; }
	}

	/// <summary>Font, alignment and text rendering of a list part.</summary>
	public class ControlFormatStyle : ICloneable
	{
		private CornerShapeSettings m_cornerShape = new CornerShapeSettings();

		public Font Font { get; set; }
		public Font HeaderFont { get; set; }
		public System.Windows.Forms.HorizontalAlignment ContentAlign { get; set; } = System.Windows.Forms.HorizontalAlignment.Left;
		public TextRenderingHint TextRendering { get; set; }
		public BorderVisibility BorderVisibility { get; set; }
		public CornerShapeSettings BorderCornerShape { get { return m_cornerShape; } }

		public object Clone()
		{
			ControlFormatStyle copy = (ControlFormatStyle)MemberwiseClone();
			copy.m_cornerShape = new CornerShapeSettings();
			copy.m_cornerShape.SetCornerShape(m_cornerShape.Shape);
			return copy;
		}
	}

	public class ScrollBarStyle
	{
		public Color ArrowColor { get; set; }
		public Color ButtonColor { get; set; }
		public Color ButtonFadeColor { get; set; }
		public FillStyle ButtonFillStyle { get; set; }
	}

	/// <summary>An image drawn under a list's content.</summary>
	public class WatermarkImage
	{
		public Image Image { get; set; }
		public ContentAlignment Alignment { get; set; }
		public int Transparency { get; set; }
	}
}

namespace LidorSystems.IntegralUI.Lists.Style
{
	using LidorSystems.IntegralUI.Style;

	public class ListItemColorStyle : ColorStyle { }
	public class ListColumnColorStyle : ColorStyle { }
	public class TreeViewColorStyle : ColorStyle
	{
		public Color FrameBorderColor { get; set; } = Color.Empty;
		public Color FocusFrameColor { get; set; } = Color.Empty;
		public Color FixedBorderColor { get; set; } = Color.Empty;
	}
	public class ListItemFormatStyle : ControlFormatStyle { }
	public class ListColumnFormatStyle : ControlFormatStyle { }
}
