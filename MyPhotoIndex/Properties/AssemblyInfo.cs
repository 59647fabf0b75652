using System.Reflection;

// The program's name and version: the About box shows the version, and the update check sends it.
[assembly: AssemblyTitle("MyPhotoIndex")]
[assembly: AssemblyProduct("MyPhotoIndex")]
[assembly: AssemblyVersion("1.0.0.0")]
