using System.Reflection;

[assembly: AssemblyTitle("ObveDex Mobile")]
[assembly: AssemblyProduct("ObveDex Mobile")]
[assembly: AssemblyVersion("1.0.*")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ObveDex.Tests")]
