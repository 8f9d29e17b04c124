namespace MsgConnect
{
        /// <summary>
        /// The IDs of the encryption transformers, sent in the message headers.
        /// </summary>
        public enum MCEncryptions1_9 : uint
        {
                MCE_AES = 1,
        };
}
