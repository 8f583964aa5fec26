/*
 * Exposes the AutoCAD application through IApplication. System variables pass straight to
 * AutoCAD's Application, the document manager is one lazily built wrapper shared by every
 * instance, and each instance owns its own object factory.
 */
using Pelretec.Graphics.Interface.ApplicationServices;

namespace Pelretec.Graphics.AcadImplement.ApplicationServices
{
	[Application(typeof(ArxApplication))]
	public class ArxApplication : IApplication
	{
		private static ArxDocumentManager m_DocumentManager;
        AcadDBObjectFactory DBObjectFactory = new AcadDBObjectFactory();

		#region IApplication Members

		public object GetSystemVariable(string name)
		{
			return Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable(name);
		}

		public void SetSystemVariable(string name, object value)
		{
			Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable(name, value);
		}

		IDocumentManager IApplication.DocumentManager
		{
			get { return DocumentManager; }
		}

        IDBObjectFactory IApplication.DBObjectFactory
        {
            get { return DBObjectFactory; }
        }

		/// <summary>
		/// Built on the first read and cached in the static field, so every caller gets the same
		/// wrapper; the null check takes no lock.
		/// </summary>
		public static ArxDocumentManager DocumentManager
		{
			get
			{
				if (m_DocumentManager == null)
				{
					m_DocumentManager = new ArxDocumentManager(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager);
				}
				return m_DocumentManager;
			}
		}
		#endregion
	}
}
