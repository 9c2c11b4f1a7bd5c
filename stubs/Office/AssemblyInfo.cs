// Compile-time stand-in for Office's interop assemblies: marks this library as an imported type
// library so that the app embeds its interfaces, as it does with Office's own assemblies.
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("Office")]
[assembly: Guid("00020813-0000-0000-C000-000000000046")]
