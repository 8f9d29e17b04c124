using System;
using System.Xml.Schema;
using PSerialization;
using PSerialization.Attributes;


namespace LimitsLib
{
/// <summary>
/// Specialization of Constrained for scalars (various integer types and doubles).
/// </summary>
public class ConstrainedScalarDefaults<T> : ConstrainedDefaults<T> 
                                            where T:System.IComparable<T>
{

#region Data

/// <summary>
/// Saved and loaded under the fixed name "Value", independent of the field name.
/// </summary>
[PSerializable]
[PSerializedAs("Value")]
public T _Value;

#endregion // Data

#region Constructors/destructor

/// <summary>
/// Default constructor.
/// </summary>
public ConstrainedScalarDefaults()
{
}


/// <summary>
/// Copy constructor from base class.
/// </summary>
/// <param name="baseSrc">Base defaults to copy.</param>
public ConstrainedScalarDefaults(ConstrainedDefaults<T> baseSrc):
            base(baseSrc)
{
}


/// <summary>
/// Copy constructor.
/// </summary>
/// <param name="src">Defaults to copy.</param>
public ConstrainedScalarDefaults(ConstrainedScalarDefaults<T> src):base(src)
{
     // The base copy constructor copies only the shared bounds defaults; the scalar value is
     // copied here.
     _Value = src._Value;
}


/// <summary>
/// Returns a garbage instance with correct values.
/// </summary>
/// <returns>The garbage instance.</returns>
public new static ConstrainedScalarDefaults<T> MakeGarbage()
{
     // Starts from the base garbage instance so the bounds defaults are filled in too.
     ConstrainedScalarDefaults<T> ret = 
              new ConstrainedScalarDefaults<T>(ConstrainedDefaults<T>.MakeGarbage());
     // Convert.ChangeType turns the Int32 55555 into T, so T must be a type IConvertible can reach
     // (numeric types); a T too narrow for 55555, such as byte or short, throws OverflowException.
     ret._Value = (T)Convert.ChangeType( 55555, typeof(T) );
     return ret;
}


#endregion

} // end class ConstrainedScalarDefaults<T>
} // end namespace LimitsLib
