/*
 * Objects add a leveled signature to a shared SignatureBuilder.
 */
using Misc.Diagnostics;

namespace StateManagement
{
    public interface IHasStateSignature
    {
        void AddSignature(int level, SignatureBuilder sigBuild);
    }
}
