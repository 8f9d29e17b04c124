/*
 * Holds a single bool enable flag paired with PARCOMPANION_PowerEnable. It defaults to true and is
 * marked for serialization when contained by PARGroup or PowerEnhancement.
 */
using Misc;
using Misc.PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Enhancements;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(PowerEnhancement))]
    [ContainmentInheritable(typeof(PARGroup), typeof(PowerEnhancement))]
    public class PAR_PowerEnable : PARAtomSimpleValue<PARCOMPANION_PowerEnable, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// Pass-through to the base _Value; stored data uses the name "EnablePower", not the
        /// property name.
        /// </summary>
        [PSerializable, PSerializedAs("EnablePower")]
        public bool _PowerEnable
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        public PAR_PowerEnable() : base()
        {
            // New instances start enabled.
            _Value = true;
        }

        /// <summary>
        /// The value is copied by the base copy constructor alone.
        /// </summary>
        public PAR_PowerEnable(PAR_PowerEnable src) : base(src)
        {
        }

        //register the class & companion pair
        static PAR_PowerEnable()
        {
            initStatic(typeof(PAR_PowerEnable));
        }
    }
}
