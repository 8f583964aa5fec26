using System;
using Autodesk.AutoCAD.Runtime;

namespace Pelretec.Graphics.DraftProfile
{
	/// <summary>
	/// The module's native functions of the CAD system's runtime that the profile calls: the
	/// registered application names and the result-buffer lists of extended data.
	/// </summary>
	internal static unsafe class Module1
	{
		internal static int acdbRegApp(char* appName)
		{
			return NativeResultBuffers.RegApp(new string(appName));
		}

		/// <summary>
		/// A new list of two string values with their group codes, ended by RTNONE (5000).
		/// </summary>
		internal static resbuf* acutBuildList(int code1, ushort* value1, int code2, ushort* value2, int end)
		{
			return NativeResultBuffers.Build(code1, new string((char*)value1), code2, new string((char*)value2));
		}

		internal static int acutRelRb(resbuf* list)
		{
			NativeResultBuffers.Release(list);
			return 5100;
		}
	}
}
