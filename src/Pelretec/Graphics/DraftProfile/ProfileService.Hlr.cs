using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.DraftProfile
{
	/// <summary>
	/// The profile through the CAD system's hidden-line-removal engine: the engine takes the
	/// entities and the view direction; each profile entity it gives keeps its source's id, whether
	/// it is hidden, and the source's model data as draft data.
	/// </summary>
	public partial class ProfileService
	{
		static unsafe ProfileService()
		{
			ProfileService.m_strXDataAppModel = (char*)Marshal.StringToHGlobalUni(PelretecDraftingObjectData.ApplicationName);
		}

		private static void LoadModulesForHLR()
		{
			HiddenLineEngine.Load();
		}

		public unsafe List<ProfileEntity> CreateProfile(IList<IObjectId> entities, GeDirection3d dir, double tolerance)
		{
			List<int> oldIds = new List<int>();
			foreach (IObjectId id in entities)
			{
				oldIds.Add(id.OldId);
			}
			List<ProfileEntity> profile = new List<ProfileEntity>();
			foreach (HiddenLineEngine.Output output in HiddenLineEngine.Run(oldIds, new Vector3d(dir.X, dir.Y, dir.Z), tolerance, PELRETECObjectData.ApplicationName))
			{
				ProfileEntity entity = new ProfileEntity();
				entity.OldId = output.OldId;
				entity.Hide = output.Hidden;
				resbuf* xData = this.CreateDraftXData(output.XData);
				if (xData != null)
				{
					entity.XData = new string((char*)xData->rbnext->resval.rstring);
					Module1.acutRelRb(xData);
				}
				profile.Add(entity);
			}
			return profile;
		}
	}
}
