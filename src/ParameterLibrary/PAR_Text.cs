/*
 * A text parameter whose TextProperty is held in m_text. Both _Value and _InternalValue read and
 * write that same field. When a new instance is assigned through either property, the base class
 * still listens to the old instance until ReRegister next runs, which happens in CreateDefaults or
 * at the end of deserialization.
 */
using InspectionManagerLib;
using PSerialization.Attributes;
using System;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), new System.Type[] { typeof(InspectionBase) })]
    [SmartPropertyGridExtendedLib.Attributes.ContainmentInheritable(typeof(PARGroup), new System.Type[] { typeof(InspectionBase) })]
    public class PAR_Text : PARAtom_TextValue<PARCOMPANION_Text>
    {
        public ParameterLib.TextProperty _Value
        {
            get { return m_text; }
            set { m_text = value; }
        }

        // Field initializers run before any base constructor, so the base copy constructor finds a
        // non-null instance here before it replaces it.
        private ParameterLib.TextProperty m_text = new ParameterLib.TextProperty();

        public PAR_Text() { }
        public PAR_Text(PAR_Text src) : base(src) { }
        static PAR_Text()
        {
            PARLibraryElement.initStatic(typeof(PAR_Text));
        }

        protected override ParameterLib.TextProperty _InternalValue
        {
            get { return this.m_text; }
            set { this.m_text = value; }
        }
        public void SetDefaultDisplayName(Selmerix.Localization.LocalizableMsg msgDisplayName)
        {
            // Overrides the default display name on this instance's companion.
            this._PropertyDescriptionCompanion.SetOverrideDefaultDisplayName(msgDisplayName);
        }
        public void SetDefaultDescription(Selmerix.Localization.LocalizableMsg msgDescription)
        {
            // Overrides the default description on this instance's companion.
            this._PropertyDescriptionCompanion.SetOverrideDefaultDescription(msgDescription);
        }
        public void SetInitialText(string sText)
        {
            // Delegates to the TextProperty currently held in m_text.
            this._Value.SetInitialText(sText);
        }
    }
}
