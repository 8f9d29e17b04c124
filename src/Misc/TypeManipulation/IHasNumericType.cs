/*
 * Exposes a numeric Type through one read-only property.
 */
using System;
using Misc.Text;

namespace Misc.TypeManipulation
{
    public interface IHasNumericType
    {
        Type _NumericType { get; }
    }
}
