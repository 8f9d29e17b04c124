/*
 * Placeholder object that carries a Chart reference into the property grid, where GridTitlesEditor
 * uses it to open GridTitlesForm.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Design;
using System.Drawing.Design;

namespace SolvoTro.IxsaVex.Charting
{
    [Browsable(true)]
    [TypeConverter(typeof(GridTitlesTypeConverter))]
    [Description("Access and Modify Grid Titles.")]
    public class GridTitles
    {
        private Chart propChart = null;
        public Chart Chart
        {
            set { propChart = value; }
            get { return propChart; }
        }

        public GridTitles()
        {
        }

    }
}
