/*
 * Decides which types are written as a single text value and converts such values to and from
 * invariant-culture text. isLeaf, format and parse check the same kinds of type. A
 * PSerializableLeafAttribute takes precedence in all three, and Nullable types count as their
 * underlying type. The formats are chosen so that parse reads back what format wrote.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using PSerialization.Attributes;

namespace PSerialization
{
  /// <summary>
  /// Values written as one text: strings, primitives, enums, decimals, dates, structs whose
  /// TypeConverter reads them from a string (Color, Size …), and types with a static
  /// TryParse(string, out T) (their ToString gives the text); a member marked with
  /// PSerializableLeafAttribute uses the format and parse routines the attribute names.
  /// </summary>
  public static class LeafValue
  {
    private static Type unwrap( Type t )
    {
      return Nullable.GetUnderlyingType( t ) ?? t;
    }

    private static MethodInfo findTryParse( Type t )
    {
      const BindingFlags _binding = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
      // Matches only a static TryParse with the exact signature (string, out T), public or not.
      return t.GetMethod( "TryParse", _binding, null, new Type[] { typeof( string ), t.MakeByRefType() }, null );
    }

    private static TypeConverter structConverter( Type t )
    {
      // Only structs other than primitives and enums qualify, and the converter must work in both
      // directions with string.
      if( !t.IsValueType || t.IsPrimitive || t.IsEnum )
        return null;
      TypeConverter _converter = TypeDescriptor.GetConverter( t );
      return _converter.CanConvertFrom( typeof( string ) ) && _converter.CanConvertTo( typeof( string ) ) ? _converter : null;
    }

    public static bool isLeaf( Type t, PSerializableLeafAttribute leaf )
    {
      if( leaf != null )
        return true;
      t = unwrap( t );
      // A TryParse does not make an interface or abstract type a leaf.
      return t == typeof( string ) || t.IsPrimitive || t.IsEnum || t == typeof( decimal )
          || t == typeof( DateTime ) || t == typeof( TimeSpan ) || t == typeof( Guid ) || structConverter( t ) != null
          || ( !t.IsInterface && !t.IsAbstract && findTryParse( t ) != null );
    }

    public static string format( object value, PSerializableLeafAttribute leaf, Misc.Text.Message.Recorder msgs )
    {
      if( leaf != null )
        return leaf.format( "", value, msgs );
      // The round-trip formats keep full precision. 'o' keeps all ticks and the DateTime kind, 'c'
      // is the invariant TimeSpan form, and 'R' lets a double or float parse back to the same
      // value.
      if( value is DateTime )
        return ( (DateTime)value ).ToString( "o", CultureInfo.InvariantCulture );
      if( value is TimeSpan )
        return ( (TimeSpan)value ).ToString( "c", CultureInfo.InvariantCulture );
      if( value is double )
        return ( (double)value ).ToString( "R", CultureInfo.InvariantCulture );
      if( value is float )
        return ( (float)value ).ToString( "R", CultureInfo.InvariantCulture );
      TypeConverter _converter = structConverter( value.GetType() );
      if( _converter != null )
        return _converter.ConvertToInvariantString( value );
      IFormattable _formattable = value as IFormattable;
      // Enums skip this branch and use ToString, which gives their names, such as 'Read, Write'
      // for flags; Enum.Parse reads these back.
      if( _formattable != null && !( value is Enum ) )
        return _formattable.ToString( null, CultureInfo.InvariantCulture );
      return value.ToString();
    }

    /// <summary>
    /// Throws FormatException when the text is no value of the type.
    /// </summary>
    public static object parse( string text, Type t, PSerializableLeafAttribute leaf, Misc.Text.Message.Recorder msgs )
    {
      t = unwrap( t );
      object _value;
      if( leaf != null )
      {
        int _ndxError;
        // The whole text goes to the attribute, and the index where its reading failed goes into
        // the exception message.
        if( !leaf.tryParse( text, 0, text.Length, t, out _value, out _ndxError, msgs ) )
          throw new FormatException( String.Format( "'{0}' is no {1} (at {2}).", text, t.Name, _ndxError ) );
        return _value;
      }
      if( t == typeof( string ) )
        return text;
      // Enums and primitives are trimmed but strings are not, so surrounding spaces in a string
      // survive.
      if( t.IsEnum )
        return Enum.Parse( t, text.Trim() );
      // RoundtripKind restores the kind from an 'o' text: a trailing Z gives Utc, an offset gives
      // Local, and neither gives Unspecified.
      if( t == typeof( DateTime ) )
        return DateTime.Parse( text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind );
      if( t == typeof( TimeSpan ) )
        return TimeSpan.Parse( text, CultureInfo.InvariantCulture );
      if( t == typeof( Guid ) )
        return new Guid( text );
      if( t.IsPrimitive || t == typeof( decimal ) )
        return Convert.ChangeType( text.Trim(), t, CultureInfo.InvariantCulture );
      TypeConverter _converter = structConverter( t );
      if( _converter != null )
        return _converter.ConvertFromInvariantString( text );
      MethodInfo _tryParse = findTryParse( t );
      object[] _args = new object[] { text, null };
      // Invoke writes the out argument back into _args[1], which holds the parsed value when
      // TryParse returns true.
      if( _tryParse == null || !(bool)_tryParse.Invoke( null, _args ) )
        throw new FormatException( String.Format( "'{0}' is no {1}.", text, t.Name ) );
      return _args[ 1 ];
    }
  }
}
