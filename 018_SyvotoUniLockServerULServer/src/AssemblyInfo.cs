using System.Reflection;
using System.Runtime.InteropServices;

// Version information for an assembly consists of the following four values:
//
//      Major version
//      Minor version 
//      Build number
//      Revision
//

[assembly: ComVisible(false)]

[assembly: AssemblyCompany("Syvoto")]
[assembly: AssemblyProduct("UniLock 2.0")]
[assembly: AssemblyTrademark("UniLock Server")]
[assembly: AssemblyCopyright("Copyright © Syvoto  2019")]

[assembly: AssemblyTitle("UniLock V2.0 ServerSummary")]
[assembly: AssemblyDescription("Unilock ServerSummary for 32/64 bit operativsystemer")]
[assembly: AssemblyVersion("2.0.156.7380")]
[assembly: AssemblyFileVersion("2.0.156.7380")]
[assembly: AssemblyInformationalVersion("2.0.156.7380 built from trunk/Server at 2020-04-21 13:24:00Z")]
