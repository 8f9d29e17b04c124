/*
 * Supplies the in-place command button for grid values shown as buttons. No button appears when
 * the value is read-only and the feel was created non-editable. ShowControl builds one
 * PropInPlaceCommandButton per feel on first use and reuses it afterwards. Each time, it points
 * the button at the current property, copies that property's font and moves the button into the
 * value rectangle before the base class shows it.
 */
using VisualHint.SmartPropertyGrid;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Reflection;
using SmartPropertyGridExtendedLib.Interfaces;

namespace SmartPropertyGridExtendedLib
{
    internal class PropertyCommandButtonFeel<T> : PropertyFeel
        where T : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        private bool _Editable { get; set; }
        private T _PG { get; set; }

        public PropertyCommandButtonFeel(T pg, bool editable)
            :
            base(pg)
        {
            _Editable = editable;
            _PG = pg;
        }

        public override bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
        {
            return propEnum.Property.Value.IsReadOnly(propEnum) && !_Editable;
        }

        public override Control ShowControl(Rectangle valueRect, PropertyEnumerator propEnum)
        {           

            if (propEnum.Property.Value.IsReadOnly(propEnum) && !_Editable)
                return null;


            PropInPlaceCommandButton<T> ctl;

            if (mInPlaceCtrl == null)
            {
                // The button is bound to the IDisplayedAsButton of the first value shown, or to
                // null if that value isn't one. Later calls reuse the button without rebinding it.
                IDisplayedAsButton ibtn = propEnum.Property.Value.GetValue() as IDisplayedAsButton;

                ctl = new PropInPlaceCommandButton<T>(_PG, _Editable, ibtn);
                ctl.Visible = false;
                ctl.Parent = mParentWnd;

                mInPlaceCtrl = ctl;
            }
            else
            {
                ctl = (PropInPlaceCommandButton<T>)mInPlaceCtrl;
            }
            
            NotifyInPlaceControlCreated(propEnum);

            #region Update button
            ((IInPlaceControl)ctl).OwnerPropertyEnumerator = propEnum;

            ctl.Font = propEnum.Property.Value.Font;
            #endregion
            
            #region Update position
            MoveControl(valueRect, propEnum);
            #endregion

            return base.ShowControl(valueRect, propEnum);
        }
    }
}
