using System;
using System.Reflection;

namespace MyPhotoIndex.Utilities.Types
{
    /// <summary>
    /// Finds a type of an assembly by its short name, as the settings file and the plugin manager
    /// name them.
    /// </summary>
    public static class TypeFinder
    {
        public static Type FindType(Assembly assembly, string shortName)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (string.Compare(type.Name, shortName, StringComparison.Ordinal) == 0)
                {
                    return type;
                }
            }
            return null;
        }
    }
}
