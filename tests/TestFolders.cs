using System;
using System.IO;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// Where the build put the program and its plug-ins.
    /// </summary>
    internal static class TestFolders
    {
        public static string ProgramFolder
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin")); }
        }

        public static string PluginsFolder
        {
            get { return Path.Combine(ProgramFolder, "Plugins"); }
        }
    }
}
