/*
 * Creates one shared T on the first read of Instance, using a null check, a lock on typeof(T) and
 * a second check. The static field belongs to each closed generic type, so each T gets its own
 * instance.
 */
namespace MyPhotoIndex.Interfaces
{
	public class Singleton<T> where T : new()
    {
        private static T m_instance = default(T);

        //
        // Summary:
        //     Gets the instance.
        //
        // Value:
        //     The instance.
        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (typeof(T))
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited.
                        if (m_instance == null)
                            m_instance = new T();
                    }
                }
                return m_instance;
            }
        }
    }
}
