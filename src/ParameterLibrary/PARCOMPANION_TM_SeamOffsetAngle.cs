/*
 * Supplies the display name, description and visibility rule for a seam offset angle parameter, on
 * top of the limited-number companion. The static constructor fills one Maps table shared by every
 * instance, and every entry is keyed on the single instance name. It then merges in the base
 * companion's defaults and last builds the reverse index from reference name to property name.
 * Instances hand that shared table out through _Maps, and both copy interfaces clone through the
 * copy constructor.
 */
using System.Linq;
using ParameterLib;
using PSerialization.Attributes;
using Limits = InspectionManagerLib.Limits;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;

namespace ParameterLibrary
{
    public class PARCOMPANION_TM_SeamOffsetAngle : Limits.LimitedNumber_Companion, ICopyable<PARCOMPANION_TM_SeamOffsetAngle>
    {
        private const string s_name_INSTANCE = "";

        protected static readonly CompanionBase.Maps s_maps;
        protected override CompanionBase.Maps _Maps { get { return s_maps; } }

        public PARCOMPANION_TM_SeamOffsetAngle(
            PropertyItem prop,
            bool isRoot )
            : base(prop, isRoot)
        {
        }

        public PARCOMPANION_TM_SeamOffsetAngle(
            PARCOMPANION_TM_SeamOffsetAngle src )
            : base(src)
        {
        }

        public PARCOMPANION_TM_SeamOffsetAngle()
        {
        }

        static PARCOMPANION_TM_SeamOffsetAngle()
        {
            s_maps = new CompanionBase.Maps();

            // Associate names with references here.               
            s_maps.referenceNameFromPropertyName.Add( s_name_INSTANCE, "INSTANCE" );

            // Add default maps for this object.
            s_maps.AddDefaultDisplayName( s_name_INSTANCE, "Seam Offset" );
            s_maps.AddDefaultDescription( s_name_INSTANCE, "The angular offset of the vertical seam of the can from the center-on view.");

            DisplayableParameter.ShowStates showState = DisplayableParameter.ShowStates.ShowParameter;
            s_maps.defaultVisibilityRuleFromName.Add( s_name_INSTANCE, showState );

            // Add in defaults from base.
            s_maps.AddFromBase( Limits.LimitedNumber_Companion.s_maps );

            // The reverse index is built last so that it covers every entry present at this point,
            // including any that AddFromBase brought in.
            foreach( var pair in s_maps.referenceNameFromPropertyName )
            {
                s_maps.propertyNameFromReferenceName.Add( pair.Value, pair.Key );
            }
        }

        PARCOMPANION_TM_SeamOffsetAngle ICopyable<PARCOMPANION_TM_SeamOffsetAngle>.getCopy()
        {
            return new PARCOMPANION_TM_SeamOffsetAngle( this );
        }

        object ICopyable.getCopy_()
        {
            // The untyped copy forwards to the typed one, so both give the same kind of clone.
            return ((ICopyable<PARCOMPANION_TM_SeamOffsetAngle>) this).getCopy();
        }
    }
}
