/*
 * Reports whether an object implements the non-generic ICollection; null and other objects give
 * false.
 */
using System.Collections;
using System.Collections.Generic;

namespace PSerialization.TypeHandlers
{
    public class CollectionHandler
    {
        bool tryHandleWrite(object o)
        {
            ICollection collection = o as ICollection;
            if(collection == null)
            {
                return false;
            }
            return true;
        }
    }
}
