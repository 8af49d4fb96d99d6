using System;

namespace Age.Core
{
    /// <summary>
    /// Base for classes that hold unmanaged resources: Dispose releases them through
    /// DisposeUnManagedResources, which subclasses override.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        public void Dispose()
        {
            DisposeUnManagedResources();
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeUnManagedResources()
        {
        }
    }
}
