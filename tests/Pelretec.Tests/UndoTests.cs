/*
 * Checks that undoing a node created through the common transactions removes it from the module
 * root and from the accessor lookup, and that redoing restores the same object with its id.
 * Reopening the project afterwards confirms that the redone node persists.
 */
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.Uda.UdaDomain;
using Xunit;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    /// <summary>
    /// Undo and redo of a change made through the common transactions, as the U and mredo
    /// commands do it (the module's CommandManager).
    /// </summary>
    [Collection("Application")]
    public class UndoTests
    {
        [Fact]
        public void ACreatedNodeIsUndoneAndRedone()
        {
            using (CoreTests.ProjectRoot root = new CoreTests.ProjectRoot())
            {
                string strMsg;
                Module module = root.Login("SYSTEM", "XXXXXX", out strMsg).OpenModule(Module.LexiconModule);
                UdaWorld udaWorld = new UdaWorld();
                udaWorld.Name = "UDAS";
                Assert.True(CommonTransInterface.CreateNodeToParent(udaWorld, module.Root, false));
                ObjectId id = udaWorld.Id;

                // After this undo, CanUndo being false shows that the creation was the only
                // undoable step on the command stack.
                module.CommandManager.Undo();
                Assert.Equal(0, module.Root.SubObjects.Count);
                Assert.Null(module.Accessor.Get(id));
                Assert.False(module.CommandManager.CanUndo());

                // Redo is expected to reinsert the same instance rather than a copy, so identity
                // and id are both asserted.
                module.CommandManager.Redo();
                Assert.Same(udaWorld, module.Root.SubObjects[0]);
                Assert.Equal(id, udaWorld.Id);
                root.Close();

                // A fresh login after Close reads the stored state, proving the redone node was
                // saved under the same id.
                module = root.Login("SYSTEM", "XXXXXX", out strMsg).OpenModule(Module.LexiconModule);
                Assert.Equal(id, module.Root.SubObjects[0].Id);
            }
        }
    }
}
