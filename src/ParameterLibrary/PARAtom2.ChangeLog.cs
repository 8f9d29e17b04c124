/*
 * Lets a parameter take part in change logging: on first request a list of entries is built from
 * the companion's change-log properties and then cached, Begin records each entry's value before
 * an edit, and End records the value after the edit plus its display names. Values and names are
 * read through the companion, using a context built around GetParamterObject(). The file also
 * routes serialization stage 2 to the subclass and sets the companion's hide and disable flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Text;

using Misc;
using Misc.Copying;
using Misc.Exceptions;
using Misc.PropertyDescriptionCompanion;
using Misc.Serialization;
using Misc.StateManagement;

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
		protected enum StateTransition
		{
			Begin,
			End
		}

		//----------------------------------------------------------------
		//----------------------------------------------------------------
		protected  abstract object   GetParamterObject();
		protected  abstract void   HandleSerializationState_stage2(SerializationHandler.State state);

		//----------------------------------------------------------------
		//----------------------------------------------------------------
		void IHandleStagedSerializationState.HandleSerializationState(int stage, SerializationHandler.State state)
		{
			// Only stage 2 is handled; a call for any other stage throws IllegalDefaultCase.
			switch (stage)
			{
			case 2:
				HandleSerializationState_stage2(state);
				break;
			default:
				throw new IllegalDefaultCase(String.Format("Not implemented: stage {0}", stage));
			}
		}
		static string   MakeDisplayName(List<string> displayNamePath, char separator)
		{
			string   displayName	= "";

			for (int   i = 0; i < displayNamePath.Count; ++i)
			{
				displayName	+= displayNamePath[i];
				if (i < displayNamePath.Count-1)
					displayName	+= '.';
			}

			return  displayName;
		}

		//================================================================
		///<summary> Call to requery this object for the values of parameters
		///	and set them in the list of change log values for labelling and display.
		///	The dialog is calling this to rebuild the list for editing in the dialog.
		///</summary>
		//================================================================
		void   SetChangeLogValues(StateTransition state, ParameterChangeLogging.ChangeLogValueList changeLogValues)
		{
			try
			{
				// Both the value reads and the display-name lookup below go through this one
				// context around GetParamterObject().
				CompanionBase.Context   ctxt	= new CompanionBase.Context(GetParamterObject());

				StringBuilder   msgTrace	= new StringBuilder();
				Dictionary<string, List<Msg>>   displayNames	= _PropertyDescriptionCompanion.GetDisambiguatedDisplayNameMsgs(ctxt, msgTrace);
	
				foreach (ParameterChangeLogging.ChangeLogValue changeLogValue in changeLogValues)
				{
					string   strValue;
	
					try
					{
						string   internalName	= changeLogValue._ParameterInternalName;
						object   value			= _PropertyDescriptionCompanion.GetPropertyValue(ctxt, internalName);
						strValue				= changeLogValue.Format(value);
	
						// Display names are set only at End. If an internal name is missing from
						// displayNames, the lookup throws here, and through the catch below the
						// after value becomes "Failed(End)".
						if (state == StateTransition.End)
						{
							List<Msg>   displayName	= displayNames[internalName];
							changeLogValue._ParameterDisplayName	= displayName;
							changeLogValue._ParameterStandardName	= displayName;
						}
					}
					catch (Exception ex)
					{
						// When Handle returns true the exception propagates. Otherwise the entry
						// gets a failure marker, such as "Failed(Begin)" when reading before the
						// edit, and the loop moves on to the next entry.
						if (DefaultExceptionHandler.Handle(ex))
							throw;
						strValue	= state == StateTransition.Begin   ?   "Failed(Begin)"   :   "Failed(End)";
					}
				
					// Begin fills the before value and End the after value of the same entry
					// object.
					if (state == StateTransition.Begin)
						changeLogValue._BeforeValue	= strValue;
					else
						changeLogValue._AfterValue	= strValue;
				}
			}
			catch (Exception ex)
			{
				// A failure outside the per-entry loop, such as building the context or the
				// display names, marks only the first entry of the list.
				if (DefaultExceptionHandler.Handle(ex))
					throw;

				if (state == StateTransition.Begin)
					changeLogValues._Values[0]._BeforeValue	= "Failed(Begin)";
				else
					changeLogValues._Values[0]._AfterValue	= "Failed(End)";
			}
		}

		//================================================================
		///<summary> This is getting the bag of current CL_... properties fo the type repre by this Atom</summary>
		//================================================================
		protected virtual ParameterChangeLogging.ChangeLogValueList   CreateChangeLogValues()
		{
			// Walks every key of the companion's display-name table and keeps only the keys the
			// companion reports as change-log properties. A key that throws is skipped unless
			// Handle asks for a rethrow.
			List<ParameterChangeLogging.ChangeLogValue>   values	= new List<ParameterChangeLogging.ChangeLogValue>();

			IEnumerable<string>   displayNameKeys	= _PropertyDescriptionCompanion._DisplayName.Keys;
			CompanionBase.Context   ctxt			= new CompanionBase.Context(GetParamterObject());

			List<Object>   extensions			= new List<object>();

			foreach (string   displayNameKey in displayNameKeys)
			{
				try
				{
					if (_PropertyDescriptionCompanion.IsChangeLogProperty(ctxt, displayNameKey))
					{
						object   extension	= _PropertyDescriptionCompanion.GetPropertyValue(ctxt, displayNameKey);

						// A null value gets no entry, because its runtime type is needed to choose
						// the parse info.
						if (extension != null)
						{
							extensions.Add(extension);
							Type   type		= extension.GetType();
							// The owner label is the concrete parameter type in brackets, for
							// example "[PAR_SingleSetup]" for a PAR_SingleSetup.
							string   owner	= "[" + GetType().Name + "]";
							ParameterChangeLogging.ChangeLogValue   changeLogValue
								= new ParameterChangeLogging.ChangeLogValue(
									owner,
									displayNameKey,
									ParameterChangeLogging.ChangeLogParseInfo.ForType(type));
							values.Add(changeLogValue);
						}
					}
				}
				catch (Exception ex)
				{
					if (DefaultExceptionHandler.Handle(ex))
						throw;
				}
			}

			return  new ParameterChangeLogging.ChangeLogValueList(values);
		}

		ParameterChangeLogging.ChangeLogValueList   m_changeLogValues	= null;
		ParameterChangeLogging.ChangeLogValueList   GetChangeLogValues()
		{
			// The list is built on first use and then kept, so Begin and End write into the same
			// entries and each entry's before and after values belong together.
			if (m_changeLogValues == null)
				m_changeLogValues	= CreateChangeLogValues();
			return  m_changeLogValues;
		}
		void   ParameterChangeLogging.IChangeLogValueProvider.BeginChangeLogContext()
		{
			SetChangeLogValues(StateTransition.Begin, GetChangeLogValues());
		}
		void   ParameterChangeLogging.IChangeLogValueProvider.EndChangeLogContext()
		{
			SetChangeLogValues(StateTransition.End, GetChangeLogValues());
		}
		bool   ParameterChangeLogging.IChangeLogValueProvider.GetHasValueChanged()
		{
			ParameterChangeLogging.ChangeLogValueList   values	= GetChangeLogValues();
			// A null list, which an override of CreateChangeLogValues could return, counts as no
			// change.
			if (values == null)
				return  false;

			return values.GetHaveValuesChanged();
		}
		ParameterChangeLogging.ChangeLogValueList
			ParameterChangeLogging.IChangeLogValueProvider.GetValues()
		{
			return  GetChangeLogValues();
		}

		public  void   SetVisible(bool visible)
		{
			// The companion stores a hide flag, so visibility is kept inverted: SetVisible(false)
			// sets _HideInstance to true.
			_PropertyDescriptionCompanion._HideInstance	= !visible;
		}
		public  void   SetDisabled(bool disabled)
		{
			_PropertyDescriptionCompanion._DisableInstance	= disabled;
		}
	}
}
