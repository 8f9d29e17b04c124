/*
 * Converter that shows the same prompt text for every GridTitles value in the property grid, so
 * the row acts as an entry point to the modal editor.
 */
using System;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace SolvoTro.IxsaVex.Charting
{
    public class GridTitlesTypeConverter : TypeConverter
    {

        public override object ConvertTo(ITypeDescriptorContext pContext, CultureInfo pCulture, object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
                return "Click here to edit";

            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }
    }
}
