namespace MsgConnect
{
        /// <summary>
        /// The control bits of a security descriptor (16 bits, as in SECURITY_DESCRIPTOR.Control).
        /// </summary>
        public enum SecurityDescriptorControlFlags : ushort
        {
                SE_OWNER_DEFAULTED = 0x0001,
                SE_GROUP_DEFAULTED = 0x0002,
                SE_DACL_PRESENT = 0x0004,
                SE_DACL_DEFAULTED = 0x0008,
                SE_SACL_PRESENT = 0x0010,
                SE_SACL_DEFAULTED = 0x0020,
                SE_SELF_RELATIVE = 0x8000,
        };
}
