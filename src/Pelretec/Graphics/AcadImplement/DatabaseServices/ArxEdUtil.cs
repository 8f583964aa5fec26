using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.InteropServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// AutoCAD编辑器工具类.
	/// </summary>
	public class ArxEdUtil
	{
		/// <summary>
		/// Group code 5003 marks a coordinate-system code for acedTrans; the values match
		/// CoordinateSystemCode below.
		/// </summary>
		private static readonly ResultBuffer RbWCS = new ResultBuffer(new TypedValue(5003, 0));
		private static readonly ResultBuffer RbUCS = new ResultBuffer(new TypedValue(5003, 1));
		private static readonly ResultBuffer RbDCS = new ResultBuffer(new TypedValue(5003, 2));
		/// <summary>
		/// Model-space DCS uses the same code 2 as current-viewport DCS.
		/// </summary>
		private static readonly ResultBuffer RbMSDCS = new ResultBuffer(new TypedValue(5003, 2));
		private static readonly ResultBuffer RbPSDCS = new ResultBuffer(new TypedValue(5003, 3));
		/// <summary>
		/// 获得AutoCAD系统变量.
		/// </summary>
		/// <param name="sym">变量名.</param>
		/// <param name="result">变量值.</param>
		/// <returns>返回状态码，5100表示成功.</returns>
		/// <seealso cref="SetSystemVariable(String,ResultBuffer)"/>
		[DllImport("acad.exe", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedGetVar")]
		private static extern int acedGetVar([MarshalAs(UnmanagedType.LPTStr)]string sym, IntPtr result);
		/// <summary>
		/// 设置AutoCAD系统变量.
		/// </summary>
		/// <param name="sym">变量名.</param>
		/// <param name="result">变量值.</param>
		/// <returns>返回状态码，5100表示成功.</returns>
		/// <seealso cref="GetSystemVariable(String,ref ResultBuffer)"/>
		[DllImport("acad.exe", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedSetVar")]
		private static extern int acedSetVar(
			[MarshalAs(UnmanagedType.LPTStr)]string sym, IntPtr result);
		/// <summary>
		/// 以变换矩阵为参数执行坐标变换函数.
		/// </summary>
		/// <param name="point">源点或源矢量.</param>
		/// <param name="fromRb">源坐标系描述对象.</param>
		/// <param name="toRb">目标坐标系描述对象.</param>
		/// <param name="disp">0-点，1-矢量.</param>
		/// <param name="result">结果点或结果矢量.</param>
		/// <returns>只能判断是否成功，不包含额外的错误描述信息.</returns>
		[DllImport("acad.exe", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedTrans")]
		private static extern int acedTrans(double[] point, IntPtr fromRb, IntPtr toRb, int disp, double[] result);
		/// <summary>
		/// AutoCAD系统的坐标系标识符.
		/// </summary>
		private enum CoordinateSystemCode
		{
			/// <summary>
			/// 世界坐标系.
			/// </summary>
			WCS = 0,
			/// <summary>
			/// 当前用户坐标系.
			/// </summary>
			CurrentUCS = 1,
			/// <summary>
			/// 当前视口可见区域的显示坐标系.
			/// </summary>
			CurrentViewportDCS = 2,
			/// <summary>
			/// 当前视口可见区域的显示坐标系（等同于<seealso cref="CurrentViewportDCS"/>）.
			/// </summary>
			CurrentModelSpaceViewportDCS = 2,
			/// <summary>
			/// 整个图形页面的显示坐标系.
			/// </summary>
			PaperSpaceDCS = 3,
		}
		/// <summary>
		/// 坐标变换目标参数的类型.
		/// </summary>
		private enum PointOrVector
		{
			/// <summary>
			/// 一点.
			/// </summary>
			Point,
			/// <summary>
			/// 一矢量.
			/// </summary>
			Vector
		}
		/// <summary>
		/// 获取AutoCAD系统变量.
		/// </summary>
		/// <param name="varName">系统变量名.</param>
		/// <param name="result">变量值.</param>
		/// <returns>函数返回成功还是失败（默认<c>false</c>）.</returns>
		public static bool GetSystemVariable(string varName, ref ResultBuffer result)
		{
			// This value stands for failure if the native call throws, so the method returns false
			// without rethrowing.
			int acadRetValue = -5004;
			try
			{
				// The caller's buffer must already hold a value of the expected type, because
				// acedGetVar writes into its unmanaged object.
				acadRetValue = acedGetVar(varName, result.UnmanagedObject);
			}
			catch (System.Exception ex)
			{
				ErrorManager.Error(ex);
			}
			// Only 5100 counts as success.
			return acadRetValue == 5100;
		}
		/// <summary>
		/// 设置AutoCAD系统变量.
		/// </summary>
		/// <param name="varName">系统变量名.</param>
		/// <param name="value">变量值.</param>
		/// <returns>函数返回成功还是失败（默认<c>false</c>）.</returns>
		public static bool SetSystemVariable(string varName, ResultBuffer value)
		{
			int acadRetValue = -5004;
			try
			{
				acadRetValue = acedSetVar(varName, value.UnmanagedObject);
			}
			catch (System.Exception ex)
			{
				ErrorManager.Error(ex);
			}
			return acadRetValue == 5100;
		}
		/// <summary>
		/// 获得当前视口视线方向.
		/// </summary>
		/// <returns>当前视口视线方向单位内矢量.</returns>
		public static GeVector3d GetViewDirectionForCurrentViewport()
		{
			// The buffer is pre-typed as a 3D point (5009) so that VIEWDIR can be written into it.
			ResultBuffer rb = new ResultBuffer(new TypedValue(5009, Point3d.Origin));
			if (ArxEdUtil.GetSystemVariable("VIEWDIR", ref rb))
			{
				// The buffer is disposed on both branches before leaving.
				GeVector3d ret = TranslatorForAcad.ToPoint3d((Point3d)rb.AsArray()[0].Value).ToVector();
				rb.Dispose();
				return ret;
			}
			else
			{
				rb.Dispose();
				// After a failure the error is reported and a fixed fallback direction is returned
				// instead of throwing.
				ErrorManager.Error("Cannot get 'viewdir'.");
			}
			// 返回默认当前视口可见区域的显示坐标系（当前余下1/4视口）的视线矢量.
			return new GeVector3d(-1, -1, 1);
		}
		private static GePoint3d Transform(GePoint3d source, ResultBuffer sourceCS, ResultBuffer targetCS)
		{
			double[] ret = new double[3];
			// The last integer selects point (0) or vector (1); a vector is converted without the
			// origin shift.
			int acadRetValue = ArxEdUtil.acedTrans(source.ToArray(), sourceCS.UnmanagedObject, targetCS.UnmanagedObject, (int)PointOrVector.Point, ret);
			if (acadRetValue != 5100)
			{
				// Any status other than 5100 throws here, unlike the system-variable wrappers,
				// which return false.
				throw new InvalidCastException();
			}
			return new GePoint3d(ret);
		}
		private static GeVector3d Transform(GeVector3d source, ResultBuffer sourceCS, ResultBuffer targetCS)
		{
			double[] ret = new double[3];
			int acadRetValue = ArxEdUtil.acedTrans(source.ToArray(), sourceCS.UnmanagedObject, targetCS.UnmanagedObject, (int)PointOrVector.Vector, ret);
			if (acadRetValue != 5100)
			{
				throw new InvalidCastException();
			}
			return new GeVector3d(ret);
		}
		/// <summary>
		/// 转换坐标系：WCS -> UCS.
		/// </summary>
		/// <param name="source">世界坐标系下的源点.</param>
		/// <returns>变换后的当前用户坐标系的坐标.</returns>
		public static GePoint3d Wcs2Ucs(GePoint3d source)
		{
			return Transform(source, RbWCS, RbUCS);
		}
		/// <summary>
		/// 转换坐标系：WCS -> DCS.
		/// </summary>
		/// <param name="source">世界坐标系下的源点.</param>
		/// <returns>变换后的当前视口显示坐标系的坐标.</returns>
		public static GePoint3d Wcs2Dcs(GePoint3d source)
		{
			return Transform(source, RbWCS, RbDCS);
		}
		/// <summary>
		/// 转换坐标系：UCS -> WCS.
		/// </summary>
		/// <param name="source">当前用户坐标系下的源点.</param>
		/// <returns>变换后的世界坐标系的坐标.</returns>
		public static GePoint3d Ucs2Wcs(GePoint3d source)
		{
			return Transform(source, RbUCS, RbWCS);
		}
		/// <summary>
		/// 转换坐标系：UCS -> DCS.
		/// </summary>
		/// <param name="source">当前用户坐标系下的源点.</param>
		/// <returns>变换后的当前视口显示坐标系的坐标.</returns>
		public static GePoint3d Ucs2Dcs(GePoint3d source)
		{
			return Transform(source, RbUCS, RbDCS);
		}
		/// <summary>
		/// 转换坐标系：DCS -> WCS.
		/// </summary>
		/// <param name="source">当前视口显示坐标系下的源点.</param>
		/// <returns>变换后的世界坐标系的坐标.</returns>
		public static GePoint3d Dcs2Wcs(GePoint3d source)
		{
			return Transform(source, RbDCS, RbWCS);
		}
		/// <summary>
		/// 转换坐标系：DCS -> UCS.
		/// </summary>
		/// <param name="source">当前视口显示坐标系下的源点.</param>
		/// <returns>变换后的当前用户坐标系的坐标.</returns>
		public static GePoint3d Dcs2Ucs(GePoint3d source)
		{
			return Transform(source, RbDCS, RbUCS);
		}
		/// <summary>
		/// 转换坐标系：MSDCS -> PSDCS.
		/// </summary>
		/// <param name="source">当前模型空间视口显示坐标系下的源点.</param>
		/// <returns>变换后的图纸空间坐标系的坐标.</returns>
		public static GePoint3d Msdcs2Psdcs(GePoint3d source)
		{
			return Transform(source, RbMSDCS, RbPSDCS);
		}
		/// <summary>
		/// 转换坐标系：PSDCS -> MSDCS.
		/// </summary>
		/// <param name="source">当前图纸空间下的源点.</param>
		/// <returns>变换后的当前模型空间视口显示坐标系的坐标.</returns>
		public static GePoint3d Psdcs2Msdcs(GePoint3d source)
		{
			return Transform(source, RbPSDCS, RbMSDCS);
		}
		/// <summary>
		/// 转换坐标系：WCS -> UCS.
		/// </summary>
		/// <param name="source">世界坐标系下的源点.</param>
		/// <returns>变换后的当前用户坐标系的坐标.</returns>
		public static GeVector3d Wcs2Ucs(GeVector3d source)
		{
			return Transform(source, RbWCS, RbUCS);
		}
		/// <summary>
		/// 转换坐标系：WCS -> DCS.
		/// </summary>
		/// <param name="source">世界坐标系下的源点.</param>
		/// <returns>变换后的当前视口显示坐标系的坐标.</returns>
		public static GeVector3d Wcs2Dcs(GeVector3d source)
		{
			return Transform(source, RbWCS, RbDCS);
		}
		/// <summary>
		/// 转换坐标系：UCS -> WCS.
		/// </summary>
		/// <param name="source">当前用户坐标系下的源点.</param>
		/// <returns>变换后的世界坐标系的坐标.</returns>
		public static GeVector3d Ucs2Wcs(GeVector3d source)
		{
			return Transform(source, RbUCS, RbWCS);
		}
		/// <summary>
		/// 转换坐标系：UCS -> DCS.
		/// </summary>
		/// <param name="source">当前用户坐标系下的源点.</param>
		/// <returns>变换后的当前视口显示坐标系的坐标.</returns>
		public static GeVector3d Ucs2Dcs(GeVector3d source)
		{
			return Transform(source, RbUCS, RbDCS);
		}
		/// <summary>
		/// 转换坐标系：DCS -> WCS.
		/// </summary>
		/// <param name="source">当前视口显示坐标系下的源点.</param>
		/// <returns>变换后的世界坐标系的坐标.</returns>
		public static GeVector3d Dcs2Wcs(GeVector3d source)
		{
			return Transform(source, RbDCS, RbWCS);
		}
		/// <summary>
		/// 转换坐标系：DCS -> UCS.
		/// </summary>
		/// <param name="source">当前视口显示坐标系下的源点.</param>
		/// <returns>变换后的当前用户坐标系的坐标.</returns>
		public static GeVector3d Dcs2Ucs(GeVector3d source)
		{
			return Transform(source, RbDCS, RbUCS);
		}
		/// <summary>
		/// 转换坐标系：MSDCS -> PSDCS.
		/// </summary>
		/// <param name="source">当前模型空间视口显示坐标系下的源点.</param>
		/// <returns>变换后的图纸空间坐标系的坐标.</returns>
		public static GeVector3d Msdcs2Psdcs(GeVector3d source)
		{
			return Transform(source, RbMSDCS, RbPSDCS);
		}
		/// <summary>
		/// 转换坐标系：PSDCS -> MSDCS.
		/// </summary>
		/// <param name="source">当前图纸空间下的源点.</param>
		/// <returns>变换后的当前模型空间视口显示坐标系的坐标.</returns>
		public static GeVector3d Psdcs2Msdcs(GeVector3d source)
		{
			return Transform(source, RbPSDCS, RbMSDCS);
		}
	}
}
