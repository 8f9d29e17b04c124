/*
 * Modal property-grid editor that opens GridTitlesForm for the chart held by a GridTitles value.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace SolvoTro.IxsaVex.Charting
{
    public class GridTitlesEditor : UITypeEditor
    {
        public GridTitlesEditor()
        {
        }

        /// <summary>
        /// The modal style is offered only when there is an instance being edited; otherwise the
        /// base style is used.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }

        /// <summary>
        /// The same value object is always returned and is never replaced. Only an OK result calls
        /// OnComponentChanged, which notifies the designer that the component changed.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;

            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                edSvc = (IWindowsFormsEditorService)
                                    (provider.GetService(typeof(IWindowsFormsEditorService)));

                if (edSvc != null)
                {
                    // The cast requires value to be a GridTitles; a null value fails when pd.Chart
                    // is read.
                    GridTitles pd = (GridTitles)value;
                    GridTitlesForm gtEditor = new GridTitlesForm(pd.Chart);
                    DialogResult result = edSvc.ShowDialog(gtEditor);

                    if (result == DialogResult.OK)
                    {
                        context.OnComponentChanged();
                    }
                }
            }

            return value;
        }
    }
}
