/*
 * Holds a single named revision constant whose integer value is 1.
 */
namespace MsgConnect
{
        public enum SecurityDescriptorRevision : int
        {
                SECURITY_DESCRIPTOR_REVISION = 1,
        };
}
