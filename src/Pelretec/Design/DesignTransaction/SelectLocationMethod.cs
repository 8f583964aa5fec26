/*
 * Obtains a reference point by one of several means, each returning true and writing point only on
 * success and leaving point unchanged on false. The first two prompt the user through the current
 * document's editor, either to pick a design object or to enter a point. The others need no CAD
 * input: they use the active object of the "DESI" module, or a branch's head or tail port, or the
 * previous or next component on the source node's branch. Where a design node is found, the
 * supplied RefrenceMethod decides which point on it is used.
 */
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using System.Windows.Forms;

namespace Pelretec.Design.DesignTransaction
{
    public abstract class RefPositionMethod
    {
        /// <summary>
        /// Contract: point is a ref argument and is only assigned when the method returns true.
        /// </summary>
        public abstract bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point);
        /// <summary>
        /// Tells callers whether this method prompts in the CAD window; it is true by default, and
        /// each non-prompting subclass overrides it to false.
        /// </summary>
        public virtual bool ShouldInteractWithCad
        {
            get { return true; }
        }
    }
    
    public class SelectObjectMethod : RefPositionMethod
    {
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod flag, GeDirection3d dir, ref GePoint3d point)
        {
            PromptEntityOptions peOptions = new PromptEntityOptions("\n请选择对象:");
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            // Focus is moved to the CAD window before prompting so the pick happens there.
            editor.SetFocusToCad();
            PromptEntityResult peResult = editor.GetEntity(peOptions);
            if (peResult.Status != PromptStatus.OK)
            {
                return false;
            }
            // A picked entity that is not a DesignNodeObject is rejected with false, like a
            // cancelled prompt.
            DesignNodeObject nd = peResult.PickObject as DesignNodeObject;
            if (nd == null)
            {
                return false;
            }
            // dir is passed to the RefrenceMethod as given, not first mapped through GetThrough.
            point = flag.GetPoint(nd, dir);
            return true;
        }
    }

    public class SelectPostionMethod : RefPositionMethod
    {
        /// <summary>
        /// Returns the entered point unchanged; srcNode, flag and dir are not used.
        /// </summary>
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod flag, GeDirection3d dir, ref GePoint3d point)
        {
            PromptPointOptions peOptions = new PromptPointOptions("\n请输入点:");
            IEditor editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            editor.SetFocusToCad();
            PromptPointResult peResult = editor.GetPoint(peOptions);
            if (peResult.Status == PromptStatus.OK)
            {
                point = peResult.Value;
                return true;
            }
            return false;
        }
    }

    public class CurrentObjectMethod : RefPositionMethod
    {
        public override bool ShouldInteractWithCad
        {
            get { return false; }
        }
        /// <summary>
        /// Ignores srcNode and uses the active object of the "DESI" module instead. If that is not
        /// a design node, it shows a message box and returns false.
        /// </summary>
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point)
        {
            Project project = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Pelretec.FrameWork.Module module = project.OpenModule("DESI");
            DesignNodeObject nd = module.ActiveObject as DesignNodeObject;
            if (nd == null)
            {
                MessageBox.Show("当前节点不能用于定位操作");
                return false;
            }
            point = method.GetPoint(nd, dir);
            return true;
        }
    }

    public class BranchHeaderMehtod : RefPositionMethod
    {
        public override bool ShouldInteractWithCad
        {
            get { return false; }
        }
        /// <summary>
        /// Only works for a PipeComponent whose owner is a Branch. It returns the location of the
        /// branch head port's axis; method and dir are ignored.
        /// </summary>
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point)
        {
            if (srcNode is PipeComponent)
            {
                PipeComponent pipeNode = srcNode as PipeComponent;
                Branch branch = pipeNode.Owner as Branch;
                if (branch != null)
                {
                    point = branch.GetBranchHeadPort().Axis.Location;
                    return true;
                }
            }
            return false;
        }
    }

    public class BranchTailMehtod : RefPositionMethod
    {
        public override bool ShouldInteractWithCad
        {
            get { return false; }
        }
        /// <summary>
        /// Same as BranchHeaderMehtod but uses the branch tail port's axis location.
        /// </summary>
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point)
        {
            if (srcNode is PipeComponent)
            {
                PipeComponent pipeNode = srcNode as PipeComponent;
                Branch branch = pipeNode.Owner as Branch;
                if (branch != null)
                {
                    point = branch.GetBranchTailPort().Axis.Location;
                    return true;
                }
            }
            return false;
        }
    }

    public class PrePipeComponentMehtod : RefPositionMethod
    {
        public override bool ShouldInteractWithCad
        {
            get { return false; }
        }
        /// <summary>
        /// For a PipeComponent owned by a Branch, takes the component before it on the branch and
        /// lets method pick the point on that node using dir.
        /// </summary>
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point)
        {
            if (srcNode is PipeComponent)
            {
                PipeComponent pipeNode = srcNode as PipeComponent;
                Branch branch = pipeNode.Owner as Branch;
                if (branch != null)
                {
                    ITubeComponent prenode = branch.Prev(pipeNode);
                    point = method.GetPoint(prenode as DesignNodeObject, dir);
                    return true;
                }
            }
            return false;
        }
    }

    public class NextPipeComponentMehtod : RefPositionMethod
    {
        public override bool ShouldInteractWithCad
        {
            get { return false; }
        }
        public override bool TryGetPoint(DesignNodeObject srcNode, RefrenceMethod method, GeDirection3d dir, ref GePoint3d point)
        {
            if (srcNode is PipeComponent)
            {
                PipeComponent pipeNode = srcNode as PipeComponent;
                Branch branch = pipeNode.Owner as Branch;
                if (branch != null)
                {
                    // Uses the component after srcNode on the branch, otherwise matching
                    // PrePipeComponentMehtod.
                    ITubeComponent prenode = branch.Next(pipeNode);
                    point = method.GetPoint(prenode as DesignNodeObject, dir);
                    return true;
                }
            }
            return false;
        }
    }

}
