using System;

namespace PSerialization
{
    public static class Settings
    {
        /// <summary>
        /// Fixed base folder, ending in a separator, so file names can be appended directly.
        /// </summary>
        public const String SerializationPath = @"C:\Selmerix\Test\Serialization\";
    }
}
