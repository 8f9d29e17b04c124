using System;
using System.CodeDom;

namespace Misc.TypeManipulation {
    /// <summary>
    /// By default, numeric types are promoted up to the highest fulfilling type.
    /// To limit this to one step, add this attribute to the identity function.
    /// </summary>
    public class DontPropagateNumericType: Attribute { }
}
