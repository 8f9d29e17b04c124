/*
 * Text painter for marker labels that keeps the base painter's behaviour but hides both alignment
 * properties from design-time browsing and serialization. Each setter writes straight to the
 * inherited backing field.
 */
using System;
using System.Web;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace SolvoTro.IxsaVex.Charting
{
	#region TextPainterMarkerLabel
	[CLSCompliant(true)]
	[DescriptionAttribute("Expand to see Text Options")]
	[BrowsableAttribute(true)]
    public class TextPainterMarkerLabel : SolvoTro.GSNet.Charting.TextPainter
    {
		#region Methods
		/// <summary>
		/// Hidden and not browsable, so a designer neither shows nor saves this value; it can only
		/// be set from code.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BrowsableAttribute(false)]
        public override StringAlignment HorizontalAlignment
		{
			get 
			{
				return this.propHorizontalAlignment;
			}
			set
			{
				// The comparison only skips an unchanged write; either way the field ends up equal
				// to value.
				if( this.propHorizontalAlignment != value )
				{
					this.propHorizontalAlignment = value;
				}
			}
        }

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BrowsableAttribute(false)]
		public override StringAlignment VerticalAlignment
		{
			get 
			{
				return this.propVerticalAlignment;
			}
			set
			{
				if( this.propVerticalAlignment != value )
				{
					this.propVerticalAlignment = value;
				}
            }
        }
		#endregion // Property Methods
    }
	#endregion // TextPainterMarkerLabel
}
