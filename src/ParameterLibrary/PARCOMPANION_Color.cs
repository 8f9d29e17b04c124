/*
 * Describes a Color value as one root property, using a static Maps shared by all instances. It
 * registers no described type. Each instance can also hold its own description message, which
 * replaces the shared default description when one is set. The ICopyable members create copies
 * through the copy constructor.
 */
using Misc.Reflection;
using Selmerix.Localization;
using Misc.PropertyDescriptionCompanion;
using RemoteClassLib;
using System.Drawing;

namespace ParameterLibrary
{
	public class PARCOMPANION_Color : Companion_SimpleValue<Color>
	, Misc.Copying.ICopyable<PARCOMPANION_Color>
	{
		const string s_name_INSTANCE = "";

		/// <summary>
		/// Null means no override, so the description comes from the shared maps.
		/// </summary>
		Msg m_msgDefaultDescription = null;
		/// <summary>
		/// Only affects lookups made after the call, and only on this instance. Passing null
		/// restores the default from the maps.
		/// </summary>
		public void SetOverrideDefaultDescription(Msg msg)
		{
			m_msgDefaultDescription = msg;
		}

		#region Me._Maps

		protected readonly static CompanionBase.Maps s_maps;
		protected override CompanionBase.Maps _Maps 
		{
			get { return s_maps; }
		}

		#endregion

		#region constructor

		public PARCOMPANION_Color(PropertyItem prop, bool isRoot) : base(prop, isRoot) {}

		#endregion

		#region copy constructor

		public PARCOMPANION_Color(PARCOMPANION_Color src) : base(src) {}

		#endregion

		#region copy methods

		PARCOMPANION_Color Misc.Copying.ICopyable<PARCOMPANION_Color>.getCopy() {return new PARCOMPANION_Color(this);}
		object Misc.Copying.ICopyable.getCopy_() {return ((Misc.Copying.ICopyable<PARCOMPANION_Color>)this).getCopy();}
		#endregion

		#region default (parameterless) constructor - used by ParameterCollection._Create...

		public PARCOMPANION_Color() : base() {}

		#endregion

		static PARCOMPANION_Color()
		{
			s_maps = new CompanionBase.Maps();

			s_maps.referenceNameFromPropertyName.Add("", "INSTANCE");
//@addDefaultDisplayNameEN s_name_INSTANCE Display_Name.Color.Dflt
			s_maps.AddDefaultDisplayName(s_name_INSTANCE, Str.Color.Dflt);
//@addDefaultDescriptionEN s_name_INSTANCE The_color.Dflt
			s_maps.AddDefaultDescription(s_name_INSTANCE, Str.The_color.Dflt);

			const ParameterLib.DisplayableParameter.ShowStates s_showVisibilityRule_INSTANCE = ParameterLib.DisplayableParameter.ShowStates.ShowParameter;
			s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, s_showVisibilityRule_INSTANCE);

			// Marks the color as a value whose change requires a visibility refresh.
			s_maps.requiresVisibilityRefreshOnModified.Add(s_name_INSTANCE);
			
			// Built after the forward entry so the reverse map holds "INSTANCE" mapped to the
			// empty name.
			foreach (var kvp in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add(kvp.Value, kvp.Key);
			}
		}
		/// <summary>
		/// The override message is returned for any propertyNamePath, since this companion
		/// describes only the root. Without one, the base decides the result.
		/// </summary>
		protected override Misc.PropertyDescriptionCompanion.StringInfo GetDefaultPropertyDescriptionOverride2(string propertyNamePath)
		{
			if (m_msgDefaultDescription != null)
			{
				return new StringInfo(m_msgDefaultDescription);
			}
 
			return base.GetDefaultPropertyDescriptionOverride2(propertyNamePath);
		}
	}
}
