/*
 * Scope-based helpers that release something when disposed. Lock enters a monitor on construction
 * and exits it in Dispose. Using disposes a wrapped object. Args collects strings and, on Dispose,
 * frees a native pointer array and each of its entries.
 */
using INT32 = System.Int32;
using System.Threading;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    class Lock : System.IDisposable
    {
        object m_object;
        public Lock(object @object)
        {
            m_object = @object;
            // Monitor.Enter blocks until the lock is free. The lock stays held until Dispose,
            // which must run on the entering thread because Monitor.Exit throws otherwise.
            System.Threading.Monitor.Enter(m_object);
        }
        void Unlock()
        {
            System.Threading.Monitor.Exit(m_object);
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unlock();
            }
        }
    }
}
namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    class Using : System.IDisposable
    {
        System.IDisposable m_object;
        public Using(System.IDisposable @object)
        {
            m_object = @object;
        }
        void DisposeObject()
        {
            System.IDisposable obj = m_object;
            // A null wrapped object is accepted, and Dispose then does nothing.
            if (obj != null)
            {
                obj.Dispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeObject();
            }
        }
    }
}
namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    class Args : System.IDisposable
    {
        System.Collections.Generic.List<string> m_args;
        unsafe System.SByte** m_argv;
        public unsafe Args()
        {
            m_argv = null;
            m_args = new System.Collections.Generic.List<string>();
        }
        void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }
		void ReleaseUnmanaged()
		{
			ReleaseVars();
		}
		public void Add(string value)
		{
			m_args.Add(value);
		}
		public INT32 Count
		{
			get
			{
				// The count is one more than the strings added, so two Add calls give 3. This
				// matches the m_args.Count + 1 entries that ReleaseVars frees.
				return m_args.Count + 1;
			}
		}
		unsafe void ReleaseVars()
		{
			// With no native array held, release does nothing, so repeated Dispose calls do no
			// harm.
			if (m_argv == null)
			{
				return;
			}
			for (INT32 index = 0, count = m_args.Count + 1; index < count; ++index)
			{
				NativeMemory.delete(m_argv[index]);
			}
			NativeMemory.delete(m_argv);
			// Clearing the pointer makes later ReleaseVars calls return early.
			m_argv = null;
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			// Both branches end in ReleaseVars.
			if (disposing)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}
	}
}
