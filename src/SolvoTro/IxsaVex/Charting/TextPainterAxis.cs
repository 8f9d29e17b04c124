/*
 * Hides a text painter's horizontal and vertical alignment from the property grid and from
 * designer serialization, while code can still read and write both through the inherited fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{	
	/// <summary> 
	/// Text axis options for the style property grid
	/// </summary>
	[CLSCompliant(true), Browsable(true), Description("Expand to see Text Options")]
	public class TextPainterAxis : TextPainter
	{	
		#region text properties
		/// <summary>
		/// Hidden serialization keeps designer-generated code from writing this value.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override StringAlignment HorizontalAlignment 
		{
			get {return propHorizontalAlignment;}
			set {	
				// Equal values are skipped, and a change only stores the field without raising any
				// event.
				if(propHorizontalAlignment != value) {
					propHorizontalAlignment = value;							
				}
			}
		}
		
		
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override StringAlignment VerticalAlignment 
		{
			get {return propVerticalAlignment;}
			set {	
				if(propVerticalAlignment != value) {
					propVerticalAlignment = value;			
				}
			}
		}
		#endregion  // text properties
	}
}
