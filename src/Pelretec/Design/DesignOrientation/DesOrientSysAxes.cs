/*
 * DesOrientAxis types each produce a positioning axis, a location plus a direction, through
 * GetAxes. That method returns success as a bool and leaves the ref argument unchanged on failure.
 * Most types derive the axis from the application's active object at call time. CurrentNormalAxis
 * holds a settable axis that starts as OZ. The branch head and tail types return an end port axis
 * of the branch that owns, or is, the active object. The next and previous component types use
 * PipeGlobalVar.Instance.Order to pick which neighbour counts as next, and fall back to a branch
 * end port when that neighbour is not a PipeComponent. FrontBranchEndAxis always fails.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// DesOrientAxis 一个坐标系对象(包含点和方向)，具体实现由相应处理器完成
    /// </summary>
    public abstract class DesOrientAxis
    {
        /// <summary>
        /// 获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public abstract bool GetAxes(ref GeAxis3d curAxes);

        /// <summary>
        /// 得到当前操作节点
        /// </summary>
        public NodeObject GetCurActiveObject()
        {
            // The active object is read on every call, so results follow whatever is active when
            // GetAxes runs.
            return Application.Instance().ActiveObject;
        }
    }

    /// <summary>
    /// CurrentNormalAxis 定义当前正交坐标系，默认为OZ坐标系
    /// </summary>
    public class CurrentNormalAxis : DesOrientAxis
    {
        /// <summary>
        /// 当前坐标系
        /// </summary>
        private GeAxis3d m_curAxis = GeAxis3d.OZ;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CurrentNormalAxis()
        {

        }

        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            // The stored axis is returned; the Direction and Position setters below change what
            // later calls return.
            curAxes = m_curAxis;
            return true;
        }

        /// <summary>
        /// 设计方向
        /// </summary>
        public GeDirection3d Direction
        {
            get { return m_curAxis.Direction; }
            set { m_curAxis.Direction = value; }
        }

        /// <summary>
        /// 设计位置
        /// </summary>
        public GePoint3d Position
        {
            get { return m_curAxis.Location; }
            set { m_curAxis.Location = value; }
        }

    }

    /// <summary>
    /// CurBranchHeadAxis 由当前分支的第一个管件的引出点确定的坐标系
    /// </summary>
    public class CurBranchHeadAxis : DesOrientAxis
    {
        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            NodeObject curObj = this.GetCurActiveObject();
            Branch branch = null;
            // A pipe component resolves to its owning branch, and a branch is used directly.
            if (curObj is PipeComponent)
            {
                branch = curObj.Owner as Branch;
            }
            else if (curObj is Branch)
            {
                branch = curObj as Branch;
            }
            else 
            {
                // Any other active object, including none, fails.
                return false;
            }
            // The branch's head port axis becomes the result.
            curAxes = branch.GetBranchHeadPort().Axis;
            return true;
        }
    }
    /// <summary>
    /// CurBranchTailAxis 由当前分支的最后一个管件的引出点确定的坐标系
    /// </summary>
    public class CurBranchTailAxis : DesOrientAxis
    {
        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            // Same resolution as CurBranchHeadAxis, but the branch's tail port axis is returned.
            NodeObject curObj = this.GetCurActiveObject();
            Branch branch = null;
            if (curObj is PipeComponent)
            {
                branch = curObj.Owner as Branch;
            }
            else if (curObj is Branch)
            {
                branch = curObj as Branch;
            }
            else
            {
                return false;
            }
            curAxes = branch.GetBranchTailPort().Axis;
            return true;
        }
    }

    /// <summary>
    /// FrontBranchEndAxis 由前一个分支的最后一个管件的引出点确定的坐标系，总是返回失败
    /// </summary>
    public class FrontBranchEndAxis : DesOrientAxis
    {
        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            // Always fails, leaving curAxes untouched.
            return false;
        }
    }
    /// <summary>
    /// NextComponentAxis 下一个管件的坐标系
    /// </summary>
    public class NextComponentAxis : DesOrientAxis
    {
        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            NodeObject curObj = this.GetCurActiveObject();
            if (curObj != null)
            {
                // Only a pipe component has neighbours here; a branch or any other active object
                // returns false.
                if (curObj is PipeComponent)
                {
                    Branch branch = curObj.Owner as Branch;
                    ITubeComponent component;
                    // With Order true the next component is Next; with Order false the direction
                    // of travel is reversed and Prev is used.
                    if (PipeGlobalVar.Instance.Order)
                    {
                        component = branch.Next(curObj as ITubeComponent);
                    }
                    else
                    {
                        component = branch.Prev(curObj as ITubeComponent);
                    }
                    // The check compares exact runtime type. Any neighbour not exactly
                    // PipeComponent counts as the branch end, giving the tail port when Order is
                    // true and the head port otherwise.
                    if (component.GetType() != typeof(PipeComponent))//后面没有的情况下为分支结束
                    {
                        curAxes = PipeGlobalVar.Instance.Order ? branch.GetBranchTailPort().Axis : branch.GetBranchHeadPort().Axis;
                        return true;
                    }
                   
                    // The result is the neighbour's arrive port when Order is true and its leave
                    // port otherwise.
                    GmPPoint port = PipeGlobalVar.Instance.Order ? (component as PipeComponent).GetArrivePoint() : (component as PipeComponent).GetLeavePoint();
                    curAxes = port.Axis;
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// PreComponentAxis 前一个管件的坐标系
    /// </summary>
    public class PreComponentAxis : DesOrientAxis
    {
        /// <summary>
        /// 重载获取坐标系的接口
        /// </summary>
        /// <param name="curAxes">返回的点坐标系</param>
        /// <returns>是否计算成功</returns>
        public override bool GetAxes(ref GeAxis3d curAxes)
        {
            NodeObject curObj = this.GetCurActiveObject();
            if (curObj != null)
            {
                if (curObj is PipeComponent)
                {
                    Branch branch = curObj.Owner as Branch;
                    ITubeComponent component;
                    if (PipeGlobalVar.Instance.Order)
                    {
                        // This mirrors NextComponentAxis: Prev is used when Order is true and Next
                        // when it is false.
                        component = branch.Prev(curObj as ITubeComponent);
                    }
                    else
                    {
                        component = branch.Next(curObj as ITubeComponent);
                    }
                    if (component.GetType() != typeof(PipeComponent))//前面没有的情况下为分支开头
                    {
                        // A neighbour that is not exactly PipeComponent counts as the branch
                        // start, giving the head port when Order is true and the tail port
                        // otherwise.
                        curAxes = PipeGlobalVar.Instance.Order ? branch.GetBranchHeadPort().Axis : branch.GetBranchTailPort().Axis;
                        return true;
                    }

                    // The result is the neighbour's leave port when Order is true and its arrive
                    // port otherwise.
                    GmPPoint port = PipeGlobalVar.Instance.Order ? (component as PipeComponent).GetLeavePoint() : (component as PipeComponent).GetArrivePoint();
                    curAxes = port.Axis;
                    return true;
                }
            }
            return false;
        }
    }
}
