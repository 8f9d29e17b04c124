/*
 * Carries the property descriptor, old value and new value of a design-time property change. All
 * three values can be set after construction.
 */
using System;
using System.ComponentModel;

namespace SolvoTro.IxsaVex.Charting
{
    public class DesignTimeEventArgs : EventArgs
    {
        System.ComponentModel.PropertyDescriptor propPD = null;
        public System.ComponentModel.PropertyDescriptor PropertyDescriptor  { set { propPD = value; } get { return propPD; } }

        object propOldObject = null;
        public object OldObject { set { propOldObject = value; } get { return propOldObject; } }

        object propNewObject = null;
        public object NewObject { set { propNewObject = value; } get { return propNewObject; } }

        public DesignTimeEventArgs()
        {
        }

        /// <summary>
        /// The parameter order is descriptor, old value, new value, even though the fields are
        /// assigned new value first.
        /// </summary>
        public DesignTimeEventArgs(System.ComponentModel.PropertyDescriptor pd, Object oldValue, Object newValue )
        {
            propPD = pd;
            propNewObject = newValue;
            propOldObject = oldValue;
        }
    

    }
}
