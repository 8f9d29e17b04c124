using System;

namespace Misc.Attributes
{
    /// <summary>
    /// Attribute precipitating a test to see if a property is shorthand. This gets attached
    /// "post hoc" via TypeExtender (or a derived TypeExtender).
    /// </summary>
    public class ShortHandPropertyAttribute : Attribute
    {
        /// <summary>
        /// Marker only; its presence on a descriptor is the whole signal, and it carries no data.
        /// </summary>
        public ShortHandPropertyAttribute()
        {}
    }
}
