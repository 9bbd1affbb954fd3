using System.Reflection;
using System.Runtime.InteropServices;
using PELSANIA.RALSAVEL.RD.Base;

[assembly: AssemblyTitle("Analizy")]
[assembly: AssemblyDescription("Analizy OLAP, widoki analityczne i siatki nad bazą systemu")]
[assembly: AssemblyCompany("PELSANIA")]
[assembly: AssemblyProduct("RALSAVEL Analizy")]
[assembly: AssemblyCopyright("PELSANIA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyProductCode(WAPRO.ProductCodeId.Analizy)]
[assembly: AssemblyCommonVersion(1)]
