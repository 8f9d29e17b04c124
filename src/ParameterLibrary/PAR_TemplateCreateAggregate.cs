/*
 * Defines the "Create Template" button parameter and the hidden result that records whether a
 * template was created. The button is backed by _InternalButton and carries the marker attribute
 * SetAnyHasChangedOnClick. The hidden result exposes its flag as the updated state and resets the
 * flag to false in its initial state.
 */
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;
using System;
using Selmerix.Localization;

namespace ParameterLibrary
{
    /// <summary>
    /// Marker attribute with no members. It matters only to code that looks for it through
    /// reflection on a button property.
    /// </summary>
    class SetAnyHasChangedOnClick : Attribute
    {
        public SetAnyHasChangedOnClick() : base()
        {}
    }

    [ContainmentInheritable(
        // How this element can be contained by other elements
        typeof(PARGroup), 
        // What other elements can contain this element
        typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateCreateAggregate : PARAtom_Button<PARCOMPANION_TemplateCreateAggregate>
    {
        #region _Button
        /// <summary>
        /// The marker and the localized appearance are read from this property, which is why it is
        /// overridden here.
        /// </summary>
        [SetAnyHasChangedOnClick]
        [CommandButtonAppearance(6104, 1, "@Create Template", new object[] { })]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { this._InternalButton = value; }
        }
        #endregion

        public PAR_TemplateCreateAggregate() : base()
        {
        }

        public PAR_TemplateCreateAggregate(PAR_TemplateCreateAggregate src) : base(src)
        {
        }

        static PAR_TemplateCreateAggregate()
        {
            initStatic(typeof(PAR_TemplateCreateAggregate));
        }
        /// <summary>
        /// Returns the cross reference of the property-description companion so callers can relate
        /// this button to other described properties.
        /// </summary>
        public IPropertyDescriptionCrossReference GetCrossReference()
        {
            return _PropertyDescriptionCompanion._CrossReference;
        }
    }

    public class PAR_TemplateAggregateHiddenResult : PARAtom_HiddenResult
    {
        /// <summary>
        /// Set once a new template has been created. SetInitialState clears it back to false.
        /// </summary>
        public bool HasCreatedNewTemplate;

        public PAR_TemplateAggregateHiddenResult() : base()
        {}

        /// <summary>
        /// Copies only the flag.
        /// </summary>
        public PAR_TemplateAggregateHiddenResult(PAR_TemplateAggregateHiddenResult src)
        {
            HasCreatedNewTemplate = src.HasCreatedNewTemplate;
        }

        protected override LocalizableMsg ChangeLogDisplayName { get { return Msg.F(Selmerix.Localization.Str.Template.TemplateMatch); } }

        /// <summary>
        /// The hidden result counts as updated exactly when a new template was created.
        /// </summary>
        protected override bool GetHasUpdatedHiddenResult()
        {
            return HasCreatedNewTemplate;
        }

        protected override void SetInitialState()
        {
            HasCreatedNewTemplate = false;
        }
    }
}
