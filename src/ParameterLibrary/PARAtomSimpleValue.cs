/*
 * Base for parameters whose whole state is one value of a value type or string. Notify is raised
 * only when that value really changes, and undo saves and restores just that value.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Misc;
using Misc.Copying;
using Misc.Exceptions;
using Misc.Serialization;
using Misc.StateManagement;

namespace ParameterLibrary
{
	//****************************************************************
	///<summary> Base class for atoms that have arbitrary-type values. </summary>
	///<typeparam name="TValue"> The type of the value </typeparam>
	//****************************************************************
	public abstract class   PARAtomSimpleValue<TCompanion, TValue>	: PARAtom2<TCompanion>
													where TCompanion : ParameterCompanionBase, ICopyable<TCompanion>, new()
	{
		TValue  m_value;
		protected TValue   _Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// The comparison runs before storing, because ValueEquals reads the current value;
				// setting true over true, for example, raises no Notify.
				bool   fNotify	= !ValueEquals(value);

				m_value	= value;

				if (fNotify)
					notify(this, EventArgs.Empty);
			}
		}
		protected  abstract  bool   ValueEquals(TValue rhs);

		protected override  object   GetParamterObject()
		{
			return _Value;
		}
	
		protected PARAtomSimpleValue()
		{
			// Any value type passes, enums and primitives included, and string is the only
			// reference type allowed; TValue = List<int>, for example, throws here.
			bool   isSimpleType	= typeof(TValue).IsEnum
									|| typeof(TValue).IsValueType
									|| typeof(TValue).IsPrimitive
									|| typeof(TValue) == typeof(string);

			if(! isSimpleType)
				throw new InvalidOperationException($"Attemted to use PARAtom_SimpleValue with non-simple-type: {typeof(TValue).Name}");
		}

		protected PARAtomSimpleValue(PARAtomSimpleValue<TCompanion, TValue>   src)
		: base(src)
		{
			// The copy writes the field directly, so no Notify is raised.
			m_value	= src._Value;
		}

		public override  SavedState   saveState(SavedState.Mode   mode)
		{
			return new SavedState<TValue>(_Value, null, null, mode);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public override  void   restoreState(SavedState   state)
		{
			SavedState<TValue>   valueState	= (SavedState<TValue>)state;
			// Restoring goes through the setter, so Notify is raised when the restored value
			// differs; a state that is not a SavedState<TValue> fails the cast.
			_Value	= valueState._InstanceState;
		}

		protected override void HandleSerializationState_stage2(SerializationHandler.State state)
		{
		}
	}
}
