using System;
using System.Reflection;
using System.Collections.Generic;
using Pelretec.Design.DesignClashDetection;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PipeTransaction;
using Xunit;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Tests
{
    /// <summary>
    /// Pipe jobs of 043: joining a branch end to another branch, as the branch connection dialog
    /// does (its "connect to" text through ConnectTypeTool, then BranchConnectTrans with the pick
    /// answered by the drawing's editor); and the clash space that the clash check of pipes and
    /// other elements (012) finds its candidate pairs in; and the pipe commands' handler (043
    /// PipeMessageHandler): a branch reversed through its message, in a design database.
    /// </summary>
    [Collection("Application")]
    public class PipeTests : IDisposable
    {
        private static readonly Assembly ms_Pelretec = typeof(Branch).Assembly;

        public void Dispose()
        {
            ScriptedDocumentManager.Release();
        }

        private static Branch NewBranch(Pipe pipe, string strId)
        {
            Branch branch = new Branch();
            branch.Id = new ObjectId(strId);
            branch.Owner = pipe;
            return branch;
        }

        private static GmPPoint Port(GePoint3d location, GeDirection3d direction)
        {
            GmPPoint port = new GmPPoint();
            port.Axis = new GeAxis3d(location, direction);
            port.Bore = 100;
            return port;
        }

        [Fact]
        public void TheConnectionDialogsBranchTailJoinsTheHeadFacingTheOtherBranchsTailAndLinksBoth()
        {
            // A pipe turned a quarter about Z and moved: its branches' ports are kept in its frame.
            Pipe pipe = new Pipe();
            pipe.Pos = new GePoint3d(5000, 0, 0);
            pipe.DirY = GeDirection3d.DX.Reversed();
            pipe.DirZ = GeDirection3d.DZ;
            Branch other = NewBranch(pipe, "=1/11");
            other.SetBranchTailPort(Port(new GePoint3d(5000, 2000, 300), GeDirection3d.DY));
            Branch branch = NewBranch(pipe, "=1/12");
            ScriptedEditor editor = new ScriptedEditor();
            editor.PickEntity(other);
            ScriptedDocumentManager.Use(editor);

            Type toolType = ms_Pelretec.GetType("Pelretec.PipeTransaction.ConnectTypeTool");
            object eType = toolType.GetMethod("StringToEnum").Invoke(null, new object[] { "BranchTail" });
            Type transType = ms_Pelretec.GetType("Pelretec.PipeTransaction.BranchConnectTrans");
            object trans = Activator.CreateInstance(transType, branch);
            transType.GetMethod("SelectHead").Invoke(trans, new object[] { eType });

            GmPPoint head = branch.GetBranchHeadPort();
            Assert.True(head.Axis.Location.IsEqualTo(new GePoint3d(5000, 2000, 300), 1e-9), "head at " + head.Axis.Location);
            Assert.True(head.Axis.Direction.IsEqualTo(GeDirection3d.DY.Reversed()), "head facing " + head.Axis.Direction);
            Branch target = (Branch)transType.GetProperty("TargetHead").GetValue(trans, null);
            Assert.NotSame(other, target);
            Assert.Same(other, transType.GetProperty("BackTargetHead").GetValue(trans, null));
            Assert.Equal(target.Id, branch.Href);
            Assert.Equal(branch.Id, target.Tref);
            Assert.Null(other.Tref);
        }
        /// <summary>An element of the clash space known only by its box.</summary>
        private class BoxElement : CDElement
        {
            protected override void BuildHardObstruction() { }
            protected override void BuildSoftObstruction() { }
        }

        private static GeExtents3d Box(double x0, double x1)
        {
            return new GeExtents3d(new GePoint3d(x0, 0, 0), new GePoint3d(x1, 100, 100));
        }

        [Fact]
        public void TheClashSpaceFindsTheElementsInTheCellsAQueryBoxTouchesAlsoOnesWiderThanACell()
        {
            Space space = new Space();
            BoxElement near = new BoxElement();
            BoxElement far = new BoxElement();
            BoxElement wide = new BoxElement();
            space.Add(Box(0, 100), near);
            space.Add(Box(5000, 5100), far);
            // 1600 long: more than the 1000 cells hold, so it goes into a new subspace of 2000 cells.
            space.Add(Box(0, 1600), wide);

            List<CDElement> found = space.SelectCrossing(Box(40, 60));
            Assert.Equal(2, found.Count);
            Assert.Contains(near, found);
            Assert.Contains(wide, found);
            Assert.Equal(new List<CDElement> { far }, space.SelectCrossing(Box(5050, 5060)));
            Assert.Equal(new List<CDElement> { wide }, space.SelectCrossing(Box(1500, 1550)));
        }

        [Fact]
        public void BranchReverseReachesThePipeHandlerWhichTurnsTheBranchRoundInOneUndoableStep()
        {
            MemoryDesign design = new MemoryDesign();
            Pipe pipe = new Pipe();
            design.Zone.AddSub(pipe);
            // head at the origin facing +X, tail 1000 along X facing back; tube specs: the head
            // tube, then each component's leaving tube
            Branch branch = new Branch();
            pipe.AddSub(branch);
            branch.SetBranchHeadPort(Port(GePoint3d.Origin, GeDirection3d.DX));
            branch.SetBranchTailPort(Port(new GePoint3d(1000, 0, 0), GeDirection3d.DX.Reversed()));
            ObjectId tubeH = new ObjectId("=9/1"), tubeA = new ObjectId("=9/2"), tubeB = new ObjectId("=9/3");
            branch.Hstube = tubeH;
            branch.Href = new ObjectId("=9/4");
            PipeComponent a = new PipeComponent();
            PipeComponent b = new PipeComponent();
            a.Arrive = 1; a.Leave = 2; a.Lstube = tubeA;
            b.Arrive = 1; b.Leave = 2; b.Lstube = tubeB;
            branch.AddSub(a);
            branch.AddSub(b);

            // the command BranchReverse sends the active node
            new Message(PelretecEnum.MODEL_EDITOR, PelretecEnum.BRANCH_REVERSE).AddParam(branch).Invoke();

            Assert.True(branch.GetBranchHeadPort().Axis.Location.IsEqualTo(new GePoint3d(1000, 0, 0), 1e-9), "head at " + branch.GetBranchHeadPort().Axis.Location);
            Assert.True(branch.GetBranchHeadPort().Axis.Direction.IsEqualTo(GeDirection3d.DX.Reversed()));
            Assert.True(branch.GetBranchTailPort().Axis.Location.IsEqualTo(GePoint3d.Origin, 1e-9), "tail at " + branch.GetBranchTailPort().Axis.Location);
            Assert.Null(branch.Href);
            Assert.Equal(new ObjectId("=9/4"), branch.Tref);
            Assert.Equal(new NodeObject[] { b, a }, new NodeObject[] { branch.SubObjects[0], branch.SubObjects[1] });
            Assert.True(b.ListKey < a.ListKey, "stored order");
            Assert.Equal(2, a.Arrive);
            Assert.Equal(1, a.Leave);
            Assert.Equal(tubeB, branch.Hstube);
            Assert.Equal(tubeA, b.Lstube);
            Assert.Equal(tubeH, a.Lstube);

            design.Module.CommandManager.Undo();
            Assert.Equal(new NodeObject[] { a, b }, new NodeObject[] { branch.SubObjects[0], branch.SubObjects[1] });
            Assert.True(a.ListKey < b.ListKey, "stored order undone");
            Assert.Equal(1, a.Arrive);
            Assert.Equal(tubeH, branch.Hstube);
            Assert.True(branch.GetBranchHeadPort().Axis.Location.IsEqualTo(GePoint3d.Origin, 1e-9), "head undone to " + branch.GetBranchHeadPort().Axis.Location);
        }
    }
}
