using System;
using System.Reflection;

using Misc.Enumerations;
using Misc.Reflection;

namespace Misc.Attributes {
	/// <summary>
	/// Support for the EnumValuesSelectableInPropertyGrid designer attribute.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The interesting constructor in this class takes a maskItem value which can be either the mask of 
	/// all values, one of the values; or the OR or addition of all of the values that can be selected.
	/// </para>
	/// </remarks>
	[AttributeUsage( AttributeTargets.Property )]
	public abstract class EnumValuesSelectableFromAttribute
		: Attribute {

		public enum Uses {
			Mask
			,Selectables
		}

		private readonly Enum m_mask;
		public Enum _Mask{ get{ return m_mask; } }

		private readonly Enum[] m_selectables;
		public Enum[] _Selectables{ get{ return m_selectables; } }

		private readonly EnumMode m_mode;
		public EnumMode _Mode{ get{ return m_mode; } }

		private readonly Uses m_uses;
		public Uses _Uses{ get{ return m_uses; } }

		/// <summary>
		/// With EnumMode.Default and a [Flags] enum, the items are combined into one mask;
		/// otherwise they are kept as a list of selectables.
		/// </summary>
		public EnumValuesSelectableFromAttribute ( EnumMode mode, params Enum[] maskItems ) {
			m_mode = mode;

			try{
				// If the mask is a 'flags' mask, i.e. it has the 'Flags' attribute, then we can proceed
				// with it, using the mask itself.
				bool usingMask = false;

				if( maskItems == null ) {
					maskItems = new Enum[0];
				}

				if( maskItems.Length > 0 ) {
					Type enumType = maskItems[0].GetType();
					// The enum type comes from the first item; a null first item throws a
					// NullReferenceException here.
					object[] attrs = enumType.GetCustomAttributes( false );
					bool maskHasFlags = false;
					for( int i=0; i<attrs.Length; ++i ) {
						if( attrs[i] is FlagsAttribute ) {
							maskHasFlags = true;
							break;
						}
					}
					// Any mode other than Default forces the selectables path even for [Flags]
					// enums.
					usingMask = ( mode == EnumMode.Default ? maskHasFlags : false );
				}


				m_uses = usingMask ? Uses.Mask : Uses.Selectables;

				if( m_uses == Uses.Selectables ) {
					// Items are copied as given, without null or type checks.
					m_selectables = new Enum[ maskItems.Length ];
					for( int i=0; i<maskItems.Length; ++i ) {
						m_selectables[ i ] = maskItems[ i ];
					}
					// Get out of here: user has passed a list of selectables.
					return;
				}else{
					if( maskItems.Length == 0 ) {
						// Getting out of here; Nothing for us to do in this case.
						return;
					}
				}

				Type enumType2 = maskItems[0].GetType();


				// Starts at 1 because item 0 already defined the enum type.
				for( int i = 1; i < maskItems.Length; ++i ) {
					if( maskItems[ i ] == null ) {
						string message = string.Format( "Item at position {0} is null", i );
						throw new ArgumentException( message );
					} else if( maskItems[ i ].GetType() != enumType2 ) {
						string message = string.Format( "Not all items in the passed list have the same type '{0}'; Element no. {1} has type '{2}.'", Misc.Reflection.Reflection.Name.get( enumType2 ), i, Misc.Reflection.Reflection.Name.get( maskItems[i].GetType() ) );
						throw new ArgumentException( message );
					}
				}

				// A null result means the items could not be combined into a value of that type.
				object result = EnumHelper.combineEnum( enumType2, maskItems );
				m_mask = (Enum)result;
				if( result == null ) {
					string message = string.Format( "The passed arguments cannot be combined to form a value of the enumeration type {0}", Misc.Reflection.Reflection.Name.get( enumType2 ) );
					throw new ArgumentException( message );
				}
			} catch( Exception e ) {
				throw e;
			}
		}

		/// <summary>
		/// Builds the Enum array for the constructor; T must be an enum type or the casts throw
		/// InvalidCastException.
		/// </summary>
		protected static Enum[] convert<T>(T firstSelectable, T[] otherSelectables) {
			Enum[] result = new Enum[1+(otherSelectables != null ? otherSelectables.Length : 0)];
			result[0] = (Enum)(object)firstSelectable;
			if( otherSelectables == null ) {
				return result;
			}
			for( int i=0; i<otherSelectables.Length; ++i ) {
				result[i+1] = (Enum)(object)otherSelectables[ i ];
			}
			return result;
		}
	}	// End EnumValuesSelectableFromAttribute
}	// End namespace Misc.Attributes
