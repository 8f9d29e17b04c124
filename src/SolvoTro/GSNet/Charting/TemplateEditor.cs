/*
 * Opens a modal template dialog from a designer property, choosing load or save mode from the
 * property name, and signals a component change only after a confirmed load.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
	public class TemplateEditor : UITypeEditor  
	{
		public TemplateEditor()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if (context != null && context.Instance != null) 
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if (context != null && context.Instance != null && provider != null) 
			{
				IWindowsFormsEditorService editorService = 
					(IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (editorService != null) 
				{
					TemplateDialog.Mode mode;
					// Any property name other than TemplateLoad falls through to save mode.
					if (context.PropertyDescriptor.Name.Equals("TemplateLoad"))
					{						
						mode = TemplateDialog.Mode.Load;
					}
					else 
					{
						mode = TemplateDialog.Mode.Save;
					}
						
					Template template = (Template)value;
					TemplateDialog tempdlg = new TemplateDialog(template.Chart, mode);


					DialogResult result = editorService.ShowDialog(tempdlg);
					if (DialogResult.OK == result)
					{
						// Only a confirmed load notifies the designer of a change; a save sends no
						// notification.
						if(mode == TemplateDialog.Mode.Load) 
						{
							context.OnComponentChanged();	
						}
					}
				}
			}
			
			// The same Template object is returned in every case, so the property value itself is
			// never replaced.
			return value;
		}
	}
}
