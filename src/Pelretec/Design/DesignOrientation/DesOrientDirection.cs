using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// DesOrientDirection 一个方向对象
    /// </summary>
    public abstract class DesOrientDirection
    {
        /// <summary>
        /// 获取方向的接口
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public abstract bool GetDirection(ref GeVector3d vtResult);
    }

    /// <summary>
    /// CurNormalDirection 当前法向的那个方向
    /// </summary>
    public class CurNormalDirection : DesOrientDirection
    {
        /// <summary>
        /// 参考的方向矢量
        /// </summary>
        private GeVector3d m_vtNormal = GeVector3d.ZAxis;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="vtNormal">法方向矢量</param>
        public CurNormalDirection(GeVector3d vtNormal)
        {
            // The vector is stored as given, without normalizing or checking for zero length.
            m_vtNormal = vtNormal;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到方向
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetDirection(ref GeVector3d vtResult)
        {
            vtResult = m_vtNormal;
            return true;
        }
    }

    /// <summary>
    /// CurBranchHeadDirection 当前分支开始连接件指向的那个方向
    /// </summary>
    public class CurBranchHeadDirection : DesOrientDirection
    {
        /// <summary>
        /// 参考节点
        /// </summary>
        private NodeObject m_curNode = null;

        /// <summary>
        /// 构造函数, 传入当前操作节点
        /// </summary>
        public CurBranchHeadDirection(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到方向
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetDirection(ref GeVector3d vtResult)
        {
            //得到当前节点的所有者
            NodeObject ownObj = m_curNode.Owner;
            // Only an owner whose exact type is Branch qualifies; subclasses of Branch are
            // rejected too.
            if (ownObj == null || ownObj.GetType() != typeof(Branch))
            {
                //不是当前的Branch节点类型
                return false;
            }
            //转换为Branch类型
            Branch branch = ownObj as Branch;
            // A new vector is built from XYZ, so the result is a plain vector rather than the
            // port's direction object.
            vtResult = new GeVector3d(branch.GetBranchHeadPort().Axis.Direction.XYZ);      
            return true;
        }
    }

    /// <summary>
    /// CurBranchTailDirection 当前分支结束连接件指向的那个方向
    /// </summary>
    public class CurBranchTailDirection : DesOrientDirection
    {
        /// <summary>
        /// 参考节点
        /// </summary>
        private NodeObject m_curNode = null;

        /// <summary>
        /// 构造函数, 传入当前操作节点
        /// </summary>
        public CurBranchTailDirection(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到方向
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetDirection(ref GeVector3d vtResult)
        {
            //得到当前节点的所有者
            NodeObject ownObj = m_curNode.Owner;
            if (ownObj == null || ownObj.GetType() != typeof(Branch))
            {
                //不是当前的Branch节点类型
                return false;
            }
            //转换为Branch类型
            Branch branch = ownObj as Branch;
            // Uses the tail port direction, the counterpart of the head direction class.
            vtResult = new GeVector3d(branch.GetBranchTailPort().Axis.Direction.XYZ);
            return true;
        }
    }

    /// <summary>
    /// NextComponentDirection 下一个管件指向的那个方向
    /// </summary>
    public class NextComponentDirection : DesOrientDirection
    {
        /// <summary>
        /// 参考节点
        /// </summary>
        private NodeObject m_curNode = null;

        /// <summary>
        /// 构造函数, 传入当前操作节点
        /// </summary>
        public NextComponentDirection(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到方向
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetDirection(ref GeVector3d vtResult)
        {
            //得到当前节点的所有者
            NodeObject ownObj = m_curNode.Owner;
            if (ownObj == null || ownObj.GetType() != typeof(Branch))
            {
                //不是当前的Branch节点类型
                return false;
            }
            //转换为Branch类型
            Branch branch = ownObj as Branch;
            // The direction is taken from the leave port of the next component; when Order is
            // false, the Prev component's arrive port serves as the next direction.
            GeDirection3d vtAxis;
            if (!PipeGlobalVar.Instance.Order)
            {
                vtAxis = branch.Prev(m_curNode as ITubeComponent).GetArrivePoint().Axis.Direction;
            }
            else
            {
                vtAxis = branch.Next(m_curNode as ITubeComponent).GetLeavePoint().Axis.Direction;
            }
            vtResult = new GeVector3d(vtAxis.XYZ);
            return true;
        }
    }

    /// <summary>
    /// PreComponentDirection 上一个管件指向的那个方向
    /// </summary>
    public class PreComponentDirection : DesOrientDirection
    {
        /// <summary>
        /// 参考节点
        /// </summary>
        private NodeObject m_curNode = null;

        /// <summary>
        /// 构造函数, 传入当前操作节点
        /// </summary>
        public PreComponentDirection(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到方向
        /// </summary>
        /// <param name="vtResult">返回的方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetDirection(ref GeVector3d vtResult)
        {
            //得到当前节点的所有者
            NodeObject ownObj = m_curNode.Owner;
            if (ownObj == null || ownObj.GetType() != typeof(Branch))
            {
                //不是当前的Branch节点类型
                return false;
            }
            //转换为Branch类型
            Branch branch = ownObj as Branch;
            GeDirection3d axisDir;
            // When Order is false, the Next component's arrive port serves as the previous
            // direction, which reverses the branch walk.
            if (!PipeGlobalVar.Instance.Order)
            {
                GeAxis3d axis = branch.Next(m_curNode as ITubeComponent).GetArrivePoint().Axis;  
                axisDir = axis.Direction;
            }
            else
            {
                // In forward order, the direction comes from the leave port of the true previous
                // component.
                axisDir = branch.Prev(m_curNode as ITubeComponent).GetLeavePoint().Axis.Direction;
            }
            vtResult = new GeVector3d(axisDir.XYZ);  
            return true;
        }
    }
}
