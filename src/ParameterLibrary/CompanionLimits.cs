/*
 * Defines two companion classes that supply display metadata for limited-number parameters: the
 * maximum over-torque angle and the cap target angle. Each class builds one static Maps object in
 * its static constructor. That constructor registers the instance key under the reference name
 * "INSTANCE", adds a localized default display name and description, and sets the parameter to be
 * shown. It then merges in the base companion's maps and fills the reverse lookup. The _Maps
 * override returns that static object, so every instance of a class shares the same maps. The copy
 * constructors pass straight to the base.
 */
using System;

using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Copying;
using Selmerix.Localization;

using ParameterLib;

namespace ParameterLibrary
{
	public class PARCOMPANION_OverTorqueMaximum : InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable <PARCOMPANION_OverTorqueMaximum>
	{
		#region Private constants

		/// <summary>
		/// Key under which this companion's single entry is stored in every map below.
		/// </summary>
		private const string s_name_INSTANCE = "";

		#endregion

		#region Serialization / Initialization

		public PARCOMPANION_OverTorqueMaximum (PropertyItem prop, bool isRoot):
			base (prop, isRoot)
		{
		}

		public PARCOMPANION_OverTorqueMaximum (PARCOMPANION_OverTorqueMaximum src):
			base (src)
		{
		}

		public PARCOMPANION_OverTorqueMaximum ()
		{
		}

		#endregion

		#region Public methods



		#endregion

		#region Private members

		/// <summary>
		/// Holds one map set per class, shared by all instances. The base class's own s_maps is
		/// reached explicitly by name when merging.
		/// </summary>
		protected static readonly CompanionBase.Maps s_maps;

		protected override CompanionBase.Maps _Maps {
			get { return s_maps; }
		}

		static PARCOMPANION_OverTorqueMaximum ()
		{
			s_maps = new CompanionBase.Maps ();
			s_maps.referenceNameFromPropertyName.Add (s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Max_Angle_Difference.ClosureTorque);

			// The description is built as a message list: a first sentence, two line breaks, then
			// a second sentence with the closure-angle and neckring-angle names filled in.
			RecursiveMsgList Dflt = new RecursiveMsgList();
			Dflt.Add (Msg.S (Str.The_maximum_angle_that_the_closure_marker_can_possibly_be_rotated_past_the_neckring_notch_.ClosureTorque));
			Dflt.Add (SpacingMsg.NewLine);
			Dflt.Add (SpacingMsg.NewLine);
			Dflt.Add (Msg.S(Str.If_the_angular_difference_between_the_closure_marker_reported_by_R0_and_the_neckring_notch_reported_by_.R1_is_positive_and_larger_than_this_the_torque_angle_is_reported_one_full_rotation_less_tightly_torqued_.ClosureTorque,
					Msg.F(Str.Closure_Angle.ClosureTorqueCategory),
					Msg.F(Str.Neckring_Angle.ClosureTorqueCategory)
				));

			s_maps.AddDefaultDescription (s_name_INSTANCE, Dflt);

			const DisplayableParameter.ShowStates defShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defShowState);
			// Merges the base companion's map entries after this class's own entries have been
			// added.
			s_maps.AddFromBase (InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// The reverse lookup is built last, so every entry in the forward map at that point,
			// including any brought in by the merge, gets a reference-name-to-property-name entry.
			foreach (var p in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add (p.Value, p.Key);
			}
		}

		/// <summary>
		/// The typed copy uses the copy constructor; getCopy_ forwards to it.
		/// </summary>
		PARCOMPANION_OverTorqueMaximum ICopyable<PARCOMPANION_OverTorqueMaximum>.getCopy ()
		{
			return new PARCOMPANION_OverTorqueMaximum (this);
		}

		Object ICopyable.getCopy_ ()
		{
			return (this as ICopyable<PARCOMPANION_OverTorqueMaximum>).getCopy ();
		}

		#endregion
	};

	/// <summary>
	/// Follows the same map-building pattern as the class above, but with a single-string
	/// description.
	/// </summary>
	public class PARCOMPANION_CapTargetAngle: InspectionManagerLib.Limits.LimitedNumber_Companion, ICopyable <PARCOMPANION_CapTargetAngle>
	{
		#region Private constants

		private const string s_name_INSTANCE = "";

		#endregion

		#region Serialization / Initialization

		public PARCOMPANION_CapTargetAngle (PropertyItem prop, bool isRoot):
			base (prop, isRoot)
		{
		}

		public PARCOMPANION_CapTargetAngle (PARCOMPANION_CapTargetAngle src):
			base (src)
		{
		}

		public PARCOMPANION_CapTargetAngle ()
		{
		}

		#endregion


		#region Public methods



		#endregion

		#region Private members

		protected static readonly CompanionBase.Maps s_maps;

		protected override CompanionBase.Maps _Maps {
			get { return s_maps; }
		}

        static PARCOMPANION_CapTargetAngle()
		{
			s_maps = new CompanionBase.Maps ();
			s_maps.referenceNameFromPropertyName.Add (s_name_INSTANCE, "INSTANCE");

			s_maps.AddDefaultDisplayName (s_name_INSTANCE, Str.Cap_Prewinding_Angle.ClosureTorque);
			s_maps.AddDefaultDescription (s_name_INSTANCE, Str.This_is_a_bias_angle_added_to_the_reported_Torque_Angle_It_accounts_for_the_cap_having_more_than_one_.full_circle_of_rotation_when_correctly_placed_and_is_usually_set_to_the_total_rotation_applied_when_the_.cap_marker_aligns_with_the_neckring_notch_.Dflt);

			const DisplayableParameter.ShowStates defShowState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add(s_name_INSTANCE, defShowState);
			s_maps.AddFromBase (InspectionManagerLib.Limits.LimitedNumber_Companion.s_maps);

			// Again filled last, so it mirrors the forward map after the base merge.
			foreach (var p in s_maps.referenceNameFromPropertyName)
			{
				s_maps.propertyNameFromReferenceName.Add (p.Value, p.Key);
			}
		}

		PARCOMPANION_CapTargetAngle ICopyable<PARCOMPANION_CapTargetAngle>.getCopy ()
		{
			return new PARCOMPANION_CapTargetAngle (this);
		}

		Object ICopyable.getCopy_ ()
		{
			return (this as ICopyable<PARCOMPANION_CapTargetAngle>).getCopy ();
		}

		#endregion
	};
}
