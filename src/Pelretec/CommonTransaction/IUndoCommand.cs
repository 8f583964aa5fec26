/*
 * Declares a command with a Boolean Execute and separate Undo and Redo methods.
 */
namespace Pelretec.CommonTransaction
{
    public interface IUndoCommand
    {
        bool Execute();
        void Redo();
        void Undo();
    }
}
