/*
 * A value bundling a spec provider, a property-description companion and a visibility flag, whose
 * text form shows the provider's ID and runtime type name.
 */
namespace ParameterLib.RetroSpec
{
    public struct RetroParamInfo
    {
        public IRetroSpecProvider _Provider;
        public PropertyGridDescriptionCompanion.IPropertyDescriptionCompanion _Companion;
        public bool _IsInVisibleView;
        public override string ToString()
        {
            if (_Provider == null)
            {
                return "(Provider null)";
            }
            return "[" + _Provider.RetroSpecProviderID + "] " + _Provider.GetType().Name;
        }
    }
}
