/*
 * Declares a barcode learn button parameter whose companion is PARCOMPANION_BarcodeLearn. The
 * button value is kept in the base's _InternalButton and labelled through CommandButtonAppearance,
 * and the static constructor registers the type with initStatic.
 */
using Misc.Reflection;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_BarcodeLearn : PARAtom_Button<PARCOMPANION_BarcodeLearn>
    {
        [CommandButtonAppearance("@Learn Code")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_BarcodeLearn()
            : base()
        { }

        /// <summary>
        /// The body is empty, so all copying happens in the base.
        /// </summary>
        public PAR_BarcodeLearn(PAR_BarcodeLearn src)
            : base(src)
        {
        }

        static PAR_BarcodeLearn()
        {
            initStatic(typeof(PAR_BarcodeLearn));
        }
    }
}
