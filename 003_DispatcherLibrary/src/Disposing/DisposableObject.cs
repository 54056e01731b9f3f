/*
 * Base class for the standard dispose pattern. Dispose runs managed then unmanaged cleanup and
 * suppresses finalization; the finalizer runs only the unmanaged part. Subclasses override the two
 * hooks.
 */
using System;

namespace Dispatcher.Library.Disposing
{
    public abstract class DisposableObject : IDisposable
    {
        private bool disposed;

        ~DisposableObject()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls, or a Dispose followed by the finalizer, do
            // nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    DisposeManagedComponents();
                }

                DisposeUnmanagedComponents();
                
                disposed = true;
            }
        }

        protected virtual void DisposeManagedComponents()
        {
            
        }

        protected virtual void DisposeUnmanagedComponents()
        {
            
        }
    }
}
