namespace Misc.Serialization
{
    /// <summary>
    /// Hooks for an object taking part in serialization: the Pre methods run before the data is
    /// written or read, the Post methods after.
    /// </summary>
    public interface ISerializationHandler
    {
        void OnPreSerialization();
        void OnPostSerialization();
        void OnPreDeSerialization();
        void OnPostDeSerialization();
    }

    public enum SerializationResponse
    {
        /// <summary>
        /// Did not perform any type-specific  actions.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Deserialized was unable to deserialize the value to its intended type T,
        /// so deserialized into type S and converted.
        /// </summary>
        Deserialized_ContentConverted = 1,
        // Converted content is saved anew after the load.
        ResaveAfterLoad = Deserialized_ContentConverted,
    }
}
