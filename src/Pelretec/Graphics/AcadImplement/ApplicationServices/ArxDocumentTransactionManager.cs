/*
 * Gives an AutoCAD document's transaction manager the document-level interface on top of the
 * database-level wrapper it inherits. The wrapped object is stored by the base class, and this
 * class reads it back as the document kind to reach the graphics-flush calls.
 */
using ACDB = Autodesk.AutoCAD.DatabaseServices;
using ACAD = Autodesk.AutoCAD.ApplicationServices;
using AcadGraphics = Pelretec.Graphics.AcadImplement.ApplicationServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.ApplicationServices
{
	public class ArxDocumentTransactionManager : ArxDatabaseTransactionManager, IDocumentTransactionManager
	{
		#region Properties
		/// <summary>
		/// This property hides the base property and narrows the result with "as". If the base
		/// holds an object that is not a document transaction manager, it returns null, and both
		/// flush methods would then throw NullReferenceException.
		/// </summary>
		public ACAD.TransactionManager WrappedTransactionManager
		{
			get
			{
				return (base.WrappedTransactionManager as ACAD.TransactionManager);
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Both arguments go unchanged to the base constructor, which holds them. Being internal,
		/// it can only be called from inside this assembly.
		/// </summary>
		internal ArxDocumentTransactionManager(ACAD.TransactionManager theWrappedTransactionManager,ArxDatabase theDatabase):base(theWrappedTransactionManager, theDatabase)
		{

		}
		#endregion

		#region Methods
		public void EnableGraphicsFlush(bool doEnable)
		{
            WrappedTransactionManager.EnableGraphicsFlush(doEnable);
		}

		public void FlushGraphics()
		{
            WrappedTransactionManager.FlushGraphics();
		}

        /// <summary>
        /// Only forwards to the base GetAllObjects, so the result is the same as calling the base
        /// version.
        /// </summary>
        public new IDBObjectCollection GetAllObjects()
        {
                return base.GetAllObjects();
        }
		#endregion
	}
}
