using System.Linq;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib
    {
    public interface IHasInplaceControls
        {
        void NotifyTextBoxDisplayed(TextBox  textBox, PropertyEnumerator propE, bool isRightValue);
        /// <summary>
        /// Could be used to 'disable' the control left value from being edited
        /// while the right value is being edited.
        /// Implementations would typically do:
        /// if (isRightValue )
        ///     {
        ///     leftValueControl.Enabled = false;
        ///     }
        /// </summary>
        void NotifyTextBoxHidden(TextBox textBox, PropertyEnumerator propE, bool isRightValue);
        PropertyGrid _MasterGrid { get; }
        }
    }
