namespace Environment
{
    /// <summary>
    /// Image ids that 033's command buttons name.
    /// </summary>
    public static class Env
    {
        public enum GlyphID
        {
            UserImage_48x48_SaveDisk,
            UserImage_ViewSeedImage,
        }
    }
}
