using System.Reflection;

[assembly: AssemblyTitle("BOM")]
[assembly: AssemblyVersion("2022.3.1.0")]
