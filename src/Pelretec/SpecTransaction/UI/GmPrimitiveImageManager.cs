/*
 * Maps each geometric primitive type to a bitmap under the application's Config\Default\Primitive
 * folder, and loads each image from disk only when it is first asked for. The static constructor
 * fills the type-to-file map once. GetImage checks that map first, then the image cache, and reads
 * the file only when a type has a file name but no cached image yet. Problems are written to the
 * application's output through ApplicationService, and the caller gets null instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Application=Pelretec.FrameWork.Application;


namespace Pelretec.SpecTransaction.UI
{
	/// <summary>
	/// 获取基本形相应的描述图形；
	/// </summary>
	internal static class GmPrimitiveImageManager
	{
		// 基本形类型到描述图形文件名的映射；
		private static Dictionary<Type, string> ms_mapTypeToImageFileName;
		// 基本形类型到描述图形图像的映射；
		private static Dictionary<Type, Image> ms_mapTypeToImage;
		// 基本形增删查改的路径；
		private static readonly string ms_strPathBase;

		/// <summary>
		/// 静态构造方法；
		/// </summary>
		static GmPrimitiveImageManager()
		{
			// Any exception here is logged and swallowed. Registration stops at the failing pair,
			// so types after it have no file name, and GetImage reports them as having no image.
			try
			{
				ms_mapTypeToImage = new Dictionary<Type, Image>();
				ms_mapTypeToImageFileName = new Dictionary<Type, string>();
				// 获取相应的几何形描述图形的路径；
				ms_strPathBase = Application.Instance().PelretecPath + "\\Config\\Default\\Primitive\\";
			
				// 初始化几何形和描述图形之间的映射；
				// 基本形Box；
				AddPair(typeof(GTBox));
				// 基本形 GTBoxing；
				AddPair(typeof(GTBoxing), "ImpliedBoxing.bmp");
				// 基本形GTCircularTorus；
				AddPair(typeof(GTCircularTorus));
				// 基本形Cone；
				AddPair(typeof(GTCone));
				// 基本形Disc；
				AddPair(typeof(GTDisc));
				// 基本形Dish；
				AddPair(typeof(GTDish));
				// 基本形Extrusion；
				AddPair(typeof(GTExtrusion));
				// 基本形LCylinder；
				AddPair(typeof(GTLCylinder));
				// 基本形 Pyramid；
				AddPair(typeof(GTPyramid));
				// 基本形GTRectangularTorus；
				AddPair(typeof(GTRectangularTorus));
				// 基本形Revolution；
				AddPair(typeof(GTRevolution));
				// 基本形SCylinder；
				AddPair(typeof(GTSCylinder));
				// 基本形GTSlopeEndCylinder；
				AddPair(typeof(GTSlopeEndCylinder));
				// 基本形Snout；
				AddPair(typeof(GTSnout));
				// 基本形Sphere；
				AddPair(typeof(GTSphere));
				// 基本形 Tube；
				AddPair(typeof(GTTube));
			}
			catch(Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
			}
		}

		/// <summary>
		/// 维护几何形类型到描述图像的文件名之间的映射，此方法适用于与图形名称和基本形名称一致的几何形类型；
		/// </summary>
		/// <param name="gmType">几何形类型，不能为空；</param>
		private static void AddPair(Type gmType)
		{
			if(gmType != null)
			{			
				// Substring(2) drops the first two characters of the type name. For example,
				// GTCone becomes "Cone" and maps to the base path plus "Cone.bmp". Dictionary.Add
				// throws on a type registered twice, and the static constructor's catch then ends
				// the registration.
				string strImageFileName =  ms_strPathBase + gmType.Name.Substring(2) + ".bmp";
				ms_mapTypeToImageFileName.Add(gmType, strImageFileName);
			}
		}

		/// <summary>
		/// 添加基本形类型到几何形图片文件名之间的映射；
		/// </summary>
		/// <param name="gmType">若为null则不做任何处理</param>
		/// <param name="strImageFileName">若为null则不作任何处理</param>
		private static void AddPair(Type gmType, string strImageFileName)
		{
			if(gmType != null && strImageFileName != null)
			{
				// This overload is for types whose bitmap name differs from the type name, such as
				// GTBoxing, which uses ImpliedBoxing.bmp. The name is still placed under the same
				// base path.
				ms_mapTypeToImageFileName.Add(gmType, ms_strPathBase + strImageFileName);
			}
		}

		/// <summary>
		/// 获取与几何形类型对应的描述图像；
		/// </summary>
		/// <param name="gmType">表示参数必须不能为null；</param>
		/// <returns></returns>
		public static Image GetImage(Type gmType)
		{
			if(gmType == null)
			{
				return null;
			}
			
			// A type with no registered file is reported on every call, and null is returned each
			// time.
			if(!ms_mapTypeToImageFileName.ContainsKey(gmType))
			{
				ApplicationService.WriteMessageToOutputForm(InfoType.eCommon, "不存在基本形类型" + gmType.Name + "对应的描述图形！");
				return null;
			}
			// A cache hit returns the same Image instance on every call, so all callers share one
			// object.
			if(ms_mapTypeToImage.ContainsKey(gmType))
			{
				return ms_mapTypeToImage[gmType];
			}

			// 加载相应的图片；
			Image img = null;
			string strFileName = ms_mapTypeToImageFileName[gmType];
			try
			{
				// Only a successful load is cached. After a failure the file name stays mapped, so
				// the next call tries the disk again.
				img = Image.FromFile(strFileName);
				ms_mapTypeToImage.Add(gmType, img);
				return img;
			}
			catch(Exception ex)
			{
				ApplicationService.WriteMessageToOutputForm(
					InfoType.eException, string.Format("加载类型'{0}'对应的图像文件" + strFileName + "失败：", gmType.Name));
				ApplicationService.WriteMessageOfException(ex);
				return null;
			}
		}
	}
}
