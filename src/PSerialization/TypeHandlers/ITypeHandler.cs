using System;

namespace PSerialization.TypeHandlers
{
    public interface ITypeHandler
    {
        /// <summary>
        /// Gets the children of the given object; the results are not returned from this call.
        /// </summary>
        void getChildren(Object o);
    }
}
