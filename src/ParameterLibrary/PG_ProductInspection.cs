namespace ParameterLibrary
{
    /// <summary>
    /// The product inspection grid's tabs, which its command buttons name.
    /// </summary>
    public static class PG_ProductInspection
    {
        public enum TabIndex
        {
            ProductSettings,
            Advanced,
        }
    }
}
