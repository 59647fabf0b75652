using System;
using System.Runtime.InteropServices;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    /// <summary>
    /// The native memory helpers that Args releases its argument vector with.
    /// </summary>
    static class NativeMemory
    {
        /// <summary>
        /// Frees a block taken from the process heap (Marshal.AllocHGlobal).
        /// </summary>
        internal static unsafe void delete(void* pointer)
        {
            Marshal.FreeHGlobal((IntPtr)pointer);
        }
    }
}
