/*
 * Defines the "Refine Template" button parameter, which can be contained by a group or an
 * inspection. Like the create button, it stores its state in _InternalButton and exposes the
 * companion's cross reference.
 */
using PropertyGridDescriptionCompanion;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(
        // How this element can be contained by other elements
        typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_TemplateRefineAggregate : PARAtom_Button<PARCOMPANION_TemplateRefineAggregate>
    {
        #region _Button
        /// <summary>
        /// Unlike the create button, this property carries no SetAnyHasChangedOnClick marker.
        /// </summary>
        [CommandButtonAppearance(6106, 1, "@Refine Template", new object[] { })]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { this._InternalButton = value; }
        }
        #endregion

        public PAR_TemplateRefineAggregate() : base()
        {
        }

        public PAR_TemplateRefineAggregate(PAR_TemplateRefineAggregate src) : base(src)
        {
        }

        static PAR_TemplateRefineAggregate()
        {
            initStatic(typeof(PAR_TemplateRefineAggregate));
        }
        /// <summary>
        /// Same lookup as on the create button: it returns the companion's cross reference.
        /// </summary>
        public IPropertyDescriptionCrossReference GetCrossReference()
        {
            return _PropertyDescriptionCompanion._CrossReference;
        }
    }
}
