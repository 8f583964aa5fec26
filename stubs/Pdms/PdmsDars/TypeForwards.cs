// Stand-in for PDMS's data-access library (PdmsDars.dll): the types of it that the plug-in
// compiles against are built into Pelretec.dll (see PdmsDars.csproj); this file forwards them.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Pelretec.PdmsDars.TypeDirectory))]
[assembly: TypeForwardedTo(typeof(Pelretec.PdmsDars.PdmsOperator))]
[assembly: TypeForwardedTo(typeof(Pelretec.PdmsDars.PdmsAccessor))]
