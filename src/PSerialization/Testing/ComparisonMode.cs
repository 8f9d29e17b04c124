namespace PSerialization.Testing
{
    public enum ComparisonMode
    {
        /// <summary>
        /// All compares every member; PSerializable limits the comparison to PSerializable data.
        /// </summary>
        All,
        PSerializable
    }
}
