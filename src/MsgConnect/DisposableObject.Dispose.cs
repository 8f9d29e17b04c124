/*
 * Implements the dispose pattern: subclasses supply Dispose(bool), which gets true from Dispose()
 * and false from the finalizer.
 */
using System;

namespace MsgConnect
{
    public abstract class DisposableObject : IDisposable
    {
        abstract protected void Dispose(bool disposing);

        ~DisposableObject()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
