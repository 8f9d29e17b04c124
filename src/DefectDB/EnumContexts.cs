namespace DefectDB
{
    /// <summary>
    /// Context IDs of the localized display names (EnumItemDisplayName's contextID) of this part's
    /// enums.
    /// </summary>
    public static class EnumSortField
    {
        public const int ID = 1;
        public const int Name = 2;
    }

    public static class EnumResourceKey
    {
        public const int DefectData = 1;
    }
}
