/*
 * A boolean parameter, true by default, shown under "@Inspection Setup" and serialized as
 * StockChangeEnabled when it is held by a PARGroup or LightMeter.
 */
using System.ComponentModel;
using Misc.Xml;
using Selmerix.Localization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib.Algorithms;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(LightMeter))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(LightMeter))]
    public class PAR_LM_StockChangeEnabled : PARAtomSimpleValue<PARCOMPANION_LM_StockChangeEnabled,bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return (_Value == rhs);
        }

        /// <summary>
        /// The serialized, editable view of _Value.
        /// </summary>
        [PSerializable]
        [Category("@Inspection Setup")]
        [PSerializedAs("StockChangeEnabled")]
        public bool _BValue
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// A hidden, read-only alias of _BValue.
        /// </summary>
        [Browsable(false)]
        public bool _StockChangeEnabled
        {
            get { return _BValue; }
        }

        public PAR_LM_StockChangeEnabled()
        {
                            _Value = true;
        }
        public PAR_LM_StockChangeEnabled(PAR_LM_StockChangeEnabled src) : base(src)
        {
        }
        /// <summary>
        /// Registers the type through initStatic once, before the type is first used.
        /// </summary>
        static PAR_LM_StockChangeEnabled()
        {
            initStatic(typeof (PAR_LM_StockChangeEnabled));
        }
    }
}
