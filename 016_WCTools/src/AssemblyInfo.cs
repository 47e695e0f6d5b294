using System.Reflection;
using System.Runtime.InteropServices;

#region General information

[assembly: AssemblyTitle("ProtectionWrapper")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Melravan")]
[assembly: AssemblyProduct("ProtectionWrapper")]
[assembly: AssemblyCopyright("Copyright © Melravan 2002-2020")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("1.0.8291.28348")]

[assembly: ComVisible(false)]
[assembly: Guid("BFD3BBC7-BC53-4DAF-8425-7EDEDEC58C7B")]

[assembly: AssemblyVersion("1.0.8291.28348")]

#endregion
