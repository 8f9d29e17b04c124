/*
 * Supplies TypeConverter classes for the built-in numeric types; the floating-point and decimal
 * converters render values as text with four significant digits in the application's selected
 * language. SpecificNumberTypes maps each numeric Type to one converter instance.
 * NumberTypeConverter forwards every call to the converter mapped to the type of the property
 * being converted, so a single converter type can serve properties of any mapped numeric type.
 * TypeSet and SupportedTypeParametersAttribute describe lists of allowed types, and the Number
 * category names the same eleven types the map holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Text;
using Misc.Exceptions;
using Selmerix.Localization;
namespace Misc.TypeManipulation {
	internal class FractionConverter {
		/// <summary>
		/// Shared by the three floating-point and decimal converters. It returns true with the
		/// formatted text only when the target is string, and returns false otherwise so the caller
		/// falls back to its base converter.
		/// </summary>
		public static bool ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType, out object retVal ) {
			retVal = null;
			if ( destinationType == typeof( string ) ) {
				// The caller's culture is replaced by the one LanguageHelper.GetSelectedLanguage
				// returns, so the decimal separator follows that setting.
				culture = LanguageHelper.GetSelectedLanguage();

				// "g4" keeps four significant digits: 3.14159 becomes "3.142", and 12345.6
				// switches to exponent form "1.235e+04".
				retVal = String.Format(culture, "{0:g4}", value);
				return true;
			}

			return false;
		}
	}
	public class SpecificDoubleConverter : DoubleConverter {

		public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) {
			object retVal;
			// Only the to-string direction is changed; parsing and other targets use
			// DoubleConverter unchanged.
			if ( FractionConverter.ConvertTo( context, culture, value, destinationType, out retVal ) ) return retVal;
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
	public class SpecificSingleConverter : SingleConverter {
		public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) {
			object retVal;
			if ( FractionConverter.ConvertTo( context, culture, value, destinationType, out retVal ) ) return retVal;
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
	public class SpecificDecimalConverter : DecimalConverter {
		public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) {
			object retVal;
			if ( FractionConverter.ConvertTo( context, culture, value, destinationType, out retVal ) ) return retVal;
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
	/// <summary>
	/// The integer converters inherit all behaviour from their bases, so integers keep the base
	/// formatting and are not cut to four digits.
	/// </summary>
	public class SpecificInt16Converter : Int16Converter {
	}
	public class SpecificInt32Converter : Int32Converter {
	}
	public class SpecificInt64Converter : Int64Converter {
	}
	public class SpecificUInt16Converter : UInt16Converter {
	}
	public class SpecificUInt32Converter : UInt32Converter {
	}
	public class SpecificUInt64Converter : UInt64Converter {
	}
	public class SpecificByteConverter : ByteConverter {
	}
	public class SpecificSByteConverter : SByteConverter {
	}

	class SpecificNumberTypes {
		/// <summary>
		/// Filled once by the static constructor with one shared converter per numeric type, eleven
		/// in all, and not changed afterwards.
		/// </summary>
		static Dictionary<Type, TypeConverter> m_map;

		static SpecificNumberTypes() {
			m_map = new Dictionary<Type, TypeConverter>();
			m_map.Add( typeof( double ), new SpecificDoubleConverter() );
			m_map.Add( typeof( float ), new SpecificSingleConverter() );
			m_map.Add( typeof( decimal ), new SpecificDecimalConverter() );
			m_map.Add( typeof( short ), new SpecificInt16Converter() );
			m_map.Add( typeof( int ), new SpecificInt32Converter() );
			m_map.Add( typeof( long ), new SpecificInt64Converter() );
			m_map.Add( typeof( ushort ), new SpecificUInt16Converter() );
			m_map.Add( typeof( uint ), new SpecificUInt32Converter() );
			m_map.Add( typeof( ulong ), new SpecificUInt64Converter() );
			m_map.Add( typeof( byte ), new SpecificByteConverter() );
			m_map.Add( typeof( sbyte ), new SpecificSByteConverter() );
		}

		/// <summary>
		/// Throws KeyNotFoundException for a type that is not mapped; call hasType first when the
		/// type may be unsupported.
		/// </summary>
		public static TypeConverter getConverter( Type t ) {
			return m_map[t];
		}

		public static bool hasType( Type t ) {
			return m_map.ContainsKey( t );
		}

		/// <summary>
		/// Lists the mapped type names, e.g. "(Double, Single, Decimal, ...)", in the dictionary's
		/// enumeration order.
		/// </summary>
		public static String ShowAll() {
			StringBuilder sb = new StringBuilder( m_map.Count * 10 );
			sb.Append( '(' );
			int maxIndex = m_map.Count - 1;
			int cnt = 0;
			foreach ( KeyValuePair<Type, TypeConverter> kv in m_map ) {
				// A separator follows every name except the one at maxIndex, so no trailing comma
				// appears before the closing parenthesis.
				sb.Append( kv.Key.Name + (cnt != maxIndex ? ", " : "") );
				++cnt;
			}
			sb.Append( ')' );
			return sb.ToString();
		}
	}
	public class NumberTypeConverter : TypeConverter {
		/// <summary>
		/// Selects the converter from the property's declared type. The context and its
		/// PropertyDescriptor must therefore be non-null and the type must be mapped, and calls
		/// made without a context fail here.
		/// </summary>
		private static TypeConverter cv( ITypeDescriptorContext ctx ) {
			return SpecificNumberTypes.getConverter( ctx.PropertyDescriptor.PropertyType );
		}
		
		/// <summary>
		/// This and every override below delegate unchanged to the selected converter; for a double
		/// property, ConvertTo string goes through SpecificDoubleConverter and FractionConverter.
		/// </summary>
		public override bool CanConvertFrom( System.ComponentModel.ITypeDescriptorContext context, Type sourceType ) {
			return cv( context).CanConvertFrom( context, sourceType );
		}

		public override bool CanConvertTo( System.ComponentModel.ITypeDescriptorContext context, Type destinationType ) {
			return cv( context ).CanConvertTo( context, destinationType );
		}

		public override object ConvertFrom( System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value ) {
			return cv( context ).ConvertFrom( context, culture, value );
		}

		public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType ) {
			return cv( context ).ConvertTo( context, culture, value, destinationType );
		}

		public override object CreateInstance( System.ComponentModel.ITypeDescriptorContext context, System.Collections.IDictionary propertyValues ) {
			return cv( context ).CreateInstance( context, propertyValues );
		}

		public override bool GetCreateInstanceSupported( System.ComponentModel.ITypeDescriptorContext context ) {
			return cv( context ).GetCreateInstanceSupported( context );
		}

		public override PropertyDescriptorCollection GetProperties( System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes ) {
			return cv( context ).GetProperties( context, value, attributes );
		}

		public override bool GetPropertiesSupported( System.ComponentModel.ITypeDescriptorContext context ) {
			return cv( context ).GetPropertiesSupported( context );
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues( System.ComponentModel.ITypeDescriptorContext context ) {
			return cv( context ).GetStandardValues( context );
		}

		public override bool GetStandardValuesExclusive( System.ComponentModel.ITypeDescriptorContext context ) {
			return cv( context ).GetStandardValuesExclusive( context );
		}

		public override bool GetStandardValuesSupported( System.ComponentModel.ITypeDescriptorContext context ) {
			return cv( context ).GetStandardValuesSupported( context );
		}

		public override bool IsValid( System.ComponentModel.ITypeDescriptorContext context, object value ) {
			return cv( context ).IsValid( context, value );
		}

	}

	public class TypeSet {
		private readonly Type[] m_items;
		public IList<Type> _Items { get { return m_items; } }
		/// <summary>
		/// Private, so instances come only from forCategory.
		/// </summary>
		private TypeSet( Type[] items ) { m_items = items; }

		public enum Category { Number }

		public static TypeSet forCategory( Category tc ) {
			switch ( tc ) {
				case Category.Number:
					// A new array is created on each call. It lists the same eleven types
					// SpecificNumberTypes maps, in a different order.
					return new TypeSet( new Type[] { typeof( double ), typeof( float ), typeof( sbyte ), typeof( short ), typeof( int ), typeof( long ), typeof( byte ), typeof( ushort ), typeof( uint ), typeof( ulong ), typeof( decimal ) } );
			}
			// Reached only for a Category value outside the enum's named members, such as one cast
			// from an integer.
			throw new IllegalDefaultCase( tc );
		}
	}
	public class SupportedTypeParametersAttribute : Attribute {
		private readonly Type[] m_supportedTypes;
		public IList<Type> _SupportedTypes { get { return m_supportedTypes; } }
		public SupportedTypeParametersAttribute( Type firstSupportedType, Type[] otherSupportedTypes ) {
			// Counts the first type plus any others; a null array gives a list holding just the
			// first type.
			int count = 1 + (otherSupportedTypes != null ? otherSupportedTypes.Length : 0);
			m_supportedTypes = new Type[count];
			m_supportedTypes[0] = firstSupportedType;
			if ( otherSupportedTypes != null ) {
				// Copies the other types after the first, e.g. (typeof(int), {typeof(long),
				// typeof(byte)}) gives [int, long, byte].
				for ( int i = 1; i < m_supportedTypes.Length; i++ ) {
					m_supportedTypes[i] = otherSupportedTypes[i - 1];
				}
			}
		}
		public SupportedTypeParametersAttribute( TypeSet.Category typeCategory ) {
			// Copies the category's list into the attribute's own array; Number yields eleven
			// types in TypeSet's order.
			IList<Type> types = TypeSet.forCategory( typeCategory )._Items;
			m_supportedTypes = new Type[types.Count];
			for ( int i = 0; i < m_supportedTypes.Length; i++ ) {
				m_supportedTypes[i] = types[i];
			}
		}
	}

}
