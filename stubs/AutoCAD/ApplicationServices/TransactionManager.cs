// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.TransactionManager):
// a document's transaction manager: its database's transactions, and the flushing of their
// graphics to the screen.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed class TransactionManager : DatabaseServices.TransactionManager
    {
        bool m_graphicsFlush = true;

        internal TransactionManager(DatabaseServices.Database database) : base(database, database.TransactionManager) { }

        /// <summary>Whether ending a transaction updates the screen.</summary>
        public void EnableGraphicsFlush(bool doEnable)
        {
            m_graphicsFlush = doEnable;
        }

        /// <summary>Updates the screen with what the transactions changed (when flushing is enabled).</summary>
        public void FlushGraphics()
        {
            if (m_graphicsFlush)
                Application.UpdateScreen();
        }
    }
}
