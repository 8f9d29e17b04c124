/*
 * Generic base for companions that describe a single plain value type T, adding only type
 * registration to ParameterCompanionBase.
 */
using System;

using Misc;

using ParameterLibrary;
using ParameterLib;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using Misc.PropertyDescriptionCompanion;

using Selmerix.Localization;

namespace ParameterLibrary
{
	public abstract class Companion_SimpleValue< T > : ParameterLibrary.ParameterCompanionBase
	{
		/// <summary>
		/// Static fields of a generic class exist once per closed type, so each T keeps its own
		/// described type.
		/// </summary>
		private static readonly Type s_describesType;
		public sealed override System.Type DescribesType { get { return s_describesType; } }
		//No custom behavior for most companions.  All default behavior.

		//----------------[<Ctor>]---------------
		static Companion_SimpleValue()
		{
			//Must manually register this type
			s_describesType = typeof(T);
			// Registers the closed Companion_SimpleValue<T>, not a derived class, as companion for
			// T; this runs once per T.
			CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(global::ParameterLibrary.Companion_SimpleValue<T>), true);
		}

		//copy ctor
		public Companion_SimpleValue(Companion_SimpleValue<T> src) : base(src) { }

		//ctor
		public Companion_SimpleValue(Misc.Reflection.PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
		public Companion_SimpleValue() { }
		//----------------[</Ctor>]---------------
	}
}
