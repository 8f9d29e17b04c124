/*
 * Gives a drop-down property editor for GSAnchorStyles by reusing the Windows Forms AnchorEditor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace SolvoTro.IxsaVex.Charting
{
    public class GSAnchorEditor : UITypeEditor 
    {
        
        public GSAnchorEditor()
        {
        }
        
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {

            AnchorEditor   dropDownEditor = new AnchorEditor();
            // Enum casts convert by underlying number, so each GSAnchorStyles value maps to the
            // AnchorStyles value with the same number, both on the way in and on the way out.
            return (GSAnchorStyles)dropDownEditor.EditValue(context, provider, (AnchorStyles)value);
        }
    }
}
