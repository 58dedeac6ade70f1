using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security.Permissions;

///////////////////////////////////////////////////////////////////////////////
//
// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
///////////////////////////////////////////////////////////////////////////////

[assembly: AssemblyTitle("Retail Management System COM+ Interface")]
[assembly: AssemblyDescription("RMS COM+ Interface")]
[assembly: AssemblyProduct("Retail Management System")]

[assembly: AssemblyVersion("3.51.15.18207")]
[assembly: CLSCompliant(false)]
