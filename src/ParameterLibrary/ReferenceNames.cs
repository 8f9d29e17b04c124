namespace ParameterLibrary
{
    /// <summary>
    /// Reference names of the companions' maps: the empty property name (the parameter itself)
    /// is referred to as "INSTANCE".
    /// </summary>
    public static class RESID
    {
        public const string INSTANCE = "INSTANCE";
    }

    public static class Reference
    {
        public static string NameFromPropertyName(string propertyName)
        {
            return propertyName == "" ? RESID.INSTANCE : propertyName;
        }
    }
}
