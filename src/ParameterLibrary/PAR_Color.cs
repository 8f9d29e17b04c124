/*
 * Parameter holding a System.Drawing.Color, serialized as Color, starting as Color.Empty.
 * SetDefaultDescription lets the owner replace the default description text through the
 * description companion.
 */
using SmartPropertyGridExtendedLib;
using System.Windows.Forms;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using ParameterLibrary;
using System.Drawing;
using InspectionManagerLib;
using PSerialization.Attributes;
using VisualHint.SmartPropertyGrid;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_Color : PARAtomSimpleValue<PARCOMPANION_Color, Color>
    {
        protected override bool ValueEquals(System.Drawing.Color rhs)
        {
            // Color equality also compares how the color was made, so Color.Empty differs from a
            // color built from ARGB 0,0,0,0.
            return _Value == rhs;
        }

        #region Value Property
        [PSerializedAs("Color")]
        [PSerializable]
        [ShowChildProperties(false)]
        public Color Color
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
        #endregion

        #region Constructors

        public PAR_Color()
            : base()
        {
            // Color.Empty is the starting value for new instances, not for copies.
            _Value = Color.Empty;
        }

        public PAR_Color(PAR_Color src)
            : base(src)
        {
        }

        static PAR_Color()
        {
            // One-time type registration.
            initStatic(typeof(PAR_Color));
        }

        #endregion

        public void SetDefaultDescription(Selmerix.Localization.Msg msgDescription)
        {
            // Passes the message to the description companion as an override of the default
            // description.
            _PropertyDescriptionCompanion.SetOverrideDefaultDescription(msgDescription);
        }
    }
}
