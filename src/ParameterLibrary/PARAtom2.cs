/*
 * Holds the parameter's description companion, through which the property grid and the change log
 * describe and read the parameter, and lets callers replace its dynamic display name and
 * description at run time. The companion is serialized under "DescriptionCompanion" and starts out
 * as a new TCompanion.
 */
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;

using Misc;
using Misc.Copying;
using Misc.Exceptions;
using Misc.Serialization;
using Misc.StateManagement;

using Selmerix;
using Selmerix.Localization;

using PropertyGridDescriptionCompanion;

namespace ParameterLibrary
{
	//**********************************************************

	//**********************************************************
	///<summary> Base for all parameters</summary>
	//**********************************************************
	public abstract partial class PARAtom2<TCompanion> : PARAtom, IPropertyValueCompanionPair, IHandleStagedSerializationState, ParameterChangeLogging.IChangeLogValueProvider
															where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
	{
		//----------------------------------------------------------------
		//----------------------------------------------------------------
		protected PARAtom2()
		{
		}

		//----------------------------------------------------------------
		//----------------------------------------------------------------
		protected PARAtom2(PARAtom2<TCompanion> src)
		{
			// The copy gets the companion returned by the source's getCopy() instead of the fresh
			// one from the field initializer, so its grid description starts out like the
			// source's.
			m_propertyDescriptionCompanion = src._PropertyDescriptionCompanion.getCopy();
		}

		//----------------------------------------------------------------
		///<summary> The companion obj for describing the parameter for the GUI</summary>
		//----------------------------------------------------------------
		[PSerialization.Attributes.PSerializedAs   ("DescriptionCompanion")]
		[PSerialization.Attributes.PSerializable]
		[Browsable(false)]
		protected TCompanion   _PropertyDescriptionCompanion
		{
			get
			{
				return m_propertyDescriptionCompanion;
			}
			set
			{
				// A null assignment, whether from serialization or from the interface setter, is
				// ignored, so the companion stays non-null once the field initializer has run.
				if (value != null)
					m_propertyDescriptionCompanion = value;
			}
		}
		private TCompanion   m_propertyDescriptionCompanion	= new TCompanion();

		IPropertyDescriptionCompanion   IPropertyValueCompanionPair._PropertyDescriptionCompanion
		{
			get
			{
				return _PropertyDescriptionCompanion;
			}
			set
			{
				// The cast throws InvalidCastException for a companion of any type other than
				// TCompanion; null passes the cast and is then ignored by the setter.
				_PropertyDescriptionCompanion   = (TCompanion)value;
			}
		}

		public  void SetDynamicDisplayName(MsgF msgDisplayName)
		{
			// A null message is passed on as null rather than wrapped in a StringInfo; the two
			// description overloads below do the same.
			_PropertyDescriptionCompanion.SetDynamicInstanceDisplayName(msgDisplayName == null   ?   null   :   new Misc.PropertyDescriptionCompanion.StringInfo(msgDisplayName));
		}
		public  void SetDynamicDescription(LocalizableMsg msgDescription)
		{
			_PropertyDescriptionCompanion.SetDynamicInstanceDescription(msgDescription == null   ?   null   :   new Misc.PropertyDescriptionCompanion.StringInfo(msgDescription));
		}
		public  void SetDynamicDescription(LocalizableMsgList msgDescription)
		{
			_PropertyDescriptionCompanion.SetDynamicInstanceDescription((msgDescription == null)   ?   null   :     new Misc.PropertyDescriptionCompanion.StringInfo(msgDescription));
		}
	}
}
