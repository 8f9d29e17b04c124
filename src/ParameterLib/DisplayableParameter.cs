namespace ParameterLib
{
    /// <summary>
    /// A parameter that the property grid shows; ShowStates is the default visibility rule that
    /// the companions give each of their properties.
    /// </summary>
    public class DisplayableParameter
    {
        public enum ShowStates
        {
            ShowParameter,
            ShowParameterDisabled,
            InitialSetupParameter,
            HideParameter,
        }

        protected DisplayableParameter() { }
    }
}
