namespace ParameterLibrary
{
    /// <summary>
    /// The names the companions' maps use for the described object itself.
    /// </summary>
    static class str
    {
        /// <summary>The property name path of the described object itself.</summary>
        public const string SelfReference = "";
        public const string ReferenceName_Instance = "INSTANCE";
    }
}
