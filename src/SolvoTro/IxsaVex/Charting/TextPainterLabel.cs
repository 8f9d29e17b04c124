/*
 * A text painter that keeps its horizontal and vertical alignment and rotation angle out of the
 * property grid and designer serialization, so they are set only in code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
	[CLSCompliant(true)]
	[Browsable(true)]
	[DescriptionAttribute("Expand to see Text Options")]
	public class TextPainterLabel: SolvoTro.GSNet.Charting.TextPainter
	{
		// Property Accessors
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StringAlignment HorizontalAlignment{get{return this.propHorizontalAlignment;} set {if(propHorizontalAlignment != value) {propHorizontalAlignment = value; }}}
		/// <summary>
		/// These setters store the value only on a change and, unlike the label's own setters,
		/// raise no change event.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StringAlignment VerticalAlignment{get{return this.propVerticalAlignment;} set {if(propVerticalAlignment != value) {propVerticalAlignment = value; }}}
		/// <summary>
		/// Rotation is passed to the base property, so the base class's handling of the set is
		/// kept.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override float RotateAngle {get{return base.RotateAngle;} set {base.RotateAngle=value;}}
		
	}
}
