/*
 * SmartPropertyGrid feel identified by the FeelSimpleNumeric name. It keeps the grid and an
 * editable flag from its constructor. Its only override returns false from DontShowInPlaceCtrl, so
 * the in-place control is not suppressed for any property.
 */
using VisualHint.SmartPropertyGrid;
using Misc.Collections.Generic;

namespace SmartPropertyGridExtendedLib.CustomLookAndFeels
{
    public class PropertyNumericSimpleFeel : PropertyFeel
    {
        public const string FeelSimpleNumeric = "FeelSimpleNumeric";
        readonly VisualHint.SmartPropertyGrid.PropertyGrid m_spg;
        readonly bool m_editable;

        public PropertyNumericSimpleFeel(VisualHint.SmartPropertyGrid.PropertyGrid xpg, bool editable)
            : base(xpg)
        {
            m_spg = xpg;
            m_editable = editable;
        }

        public override bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
        {
            return false;
        }
    }
}
