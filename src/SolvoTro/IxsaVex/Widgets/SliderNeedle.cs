/*
 * A LinearNeedle subtype used as the single needle of a Slider, given the name "needle" when built
 * without arguments. Its converter shows it as an empty string in property grids, where
 * LinearNeedle's converter shows the name. It also reports that it cannot produce an
 * InstanceDescriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace SolvoTro.IxsaVex.Widgets {
	[TypeConverter(typeof(SolvoTro.IxsaVex.Widgets.SliderNeedleConverter))]
	[CLSCompliant(true),Browsable(true)]
	[DescriptionAttribute("Expand to see the Needle Options")]
	public class SliderNeedle: LinearNeedle {
        public SliderNeedle():base("needle"){		
		}
        public SliderNeedle(string needleName) : base(needleName) { }
	}

	internal class SliderNeedleConverter : ExpandableObjectConverter {
        
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
			if (destinationType == typeof(SliderNeedle))
                return true;
			
			// Returns false so designers do not ask for constructor-based code for this needle.
			// Slider exposes it with Content serialization, so its properties are persisted
			// instead.
			if (destinationType == typeof(InstanceDescriptor))
				return false;
							
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);

        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            System.Globalization.CultureInfo culture, 
            object value, Type destinationType)
        {
			if (destinationType == typeof(string) && value is SliderNeedle) {
				// The collapsed needle row shows no text.
				return "";
			}
            
			return base.ConvertTo(context, culture, value, destinationType);
        }
	}
}
