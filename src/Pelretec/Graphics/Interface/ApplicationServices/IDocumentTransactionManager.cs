/*
 * Document transaction contract that merges three inherited interfaces and adds control over
 * graphics flushing: an on/off switch and an explicit flush.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IDocumentTransactionManager : ITransactionOperations, IDatabaseTransactionManager, IRXObject
    {
        void EnableGraphicsFlush(bool doEnable);
        void FlushGraphics();
    }
}
