/*
 * Defines a profile result record and the setup, XData and disposal parts of a profile service.
 * The first constructed instance loads the modules, guarded by a static flag. CreateDraftXData
 * turns an XData chain into a new one under the app name held in m_strXDataAppModel, which must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.DraftProfile
{
	
	public class ProfileEntity
	{
		
		public ProfileEntity()
		{
			this.Hide = false;
		}
		
		public int OldId;
		
		public bool Hide;
		
		public string XData;
	}
	
	public partial class ProfileService : IDisposable
	{
		
		public unsafe ProfileService()
		{
			if (ProfileService.m_bLoadHLR)
			{
			}
			else
			{
				// The flag is set before loading, so a failed load is not retried by later
				// instances.
				ProfileService.m_bLoadHLR = true;
				ProfileService.LoadModulesForHLR();
			}
		}
		
		private void DisposeManaged()
		{
		}
		
		public List<ProfileEntity> CreateProfile(IList<IObjectId> entities, GeDirection3d dir)
		{
			return this.CreateProfile(entities, dir, 5e+06);
		}
		
		private unsafe resbuf* CreateDraftXData(resbuf* xDataPelretec)
		{
			resbuf* result;
			if (xDataPelretec == null)
			{
				result = null;
			}
			else
			{
				// Only the second node's string is kept; the chain needs at least two nodes.
				resbuf* appData = xDataPelretec->rbnext;
				char* m_strXDataAppModel = ProfileService.m_strXDataAppModel;
				Module1.acdbRegApp(m_strXDataAppModel);
				resbuf* draftXData = Module1.acutBuildList(1001, (ushort*)m_strXDataAppModel, 1000, appData->resval.rstring, 5000);
				// The input chain is freed here, so callers must not reuse it after this call.
				Module1.acutRelRb(xDataPelretec);
				result = draftXData;
			}
			return result;
		}
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		public static unsafe char* m_strXDataAppModel;
		
		private static bool m_bLoadHLR;
	}
}
