/*
 * Makes any value display as a fixed prompt string in the property grid, and passes every other
 * destination type to the base TypeConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace SolvoTro.GSNet.Charting
{
	public class TemplateTypeConverter : TypeConverter 
	{
		public override object ConvertTo(ITypeDescriptorContext pContext, CultureInfo pCulture, 
			object pValue, Type pDestinationType) 
		{
			if (pDestinationType == typeof(string)) 
			{
				return "Click for template dialog";
			}
			return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
		}
	}
}
