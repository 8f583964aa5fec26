/*
 * Computes a new placement point for a design element from position and direction sources. Each
 * action stores current, reference and base positions, a move direction, a distance and a
 * position-style flag. GetNewPosition resolves these on every call through
 * DesOrientPosition.GetPosition and DesOrientDirection.GetDirection, and returns false as soon as
 * any source cannot be resolved. PlaneMoveDistanceAction holds the shared plane-based calculation
 * and its helpers. The Distance and Through subclasses only fix constructor arguments, while
 * PlaneMoveClearanceAction and MoveTowardsAction replace the calculation. Nothing is cached, so
 * properties may be changed between calls.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// 定向移动动作的基类
    /// </summary>
    public abstract  class MovementAction
    {
        /// <summary>
        /// The position being measured against; the plane actions evaluate it on an axis built at
        /// the current position's point, using the action's own flag.
        /// </summary>
        protected DesOrientPosition m_RefPosition;
        public DesOrientPosition RefPosition
        {
            get { return m_RefPosition; }
            set { m_RefPosition = value; }
        }

        /// <summary>
        /// The position of the element being moved; the plane actions read it with
        /// PelretecPosStyle.Only on GeAxis3d.OZ to get the origin of their measuring axis.
        /// </summary>
        protected DesOrientPosition m_CurrentPosition;
        public DesOrientPosition CurrentPosition
        {
            get { return m_CurrentPosition; }
            set { m_CurrentPosition = value; }
        }

        /// <summary>
        /// Resolved to a vector on each call; only its direction matters, because the subclasses
        /// normalize it or use it as a plane or line direction.
        /// </summary>
        protected DesOrientDirection m_vtMoveDirect;
        public DesOrientDirection MoveDirection
        {
            get { return m_vtMoveDirect; }
            set { m_vtMoveDirect = value; }
        }

        /// <summary>
        /// The offset length, applied along the normalized move or reference vector; it is 0 in the
        /// Through variants, so the reference point is used unshifted.
        /// </summary>
        protected double m_dDistance;
        public double Distance
        {
            get { return m_dDistance; }
            set { m_dDistance = value; }
        }

        /// <summary>
        /// The point the result is anchored to; the constructors without a base point set it to the
        /// current position.
        /// </summary>
        protected DesOrientPosition m_BasePosition;
        public DesOrientPosition BasePosition
        {
            get { return m_BasePosition; }
            set { m_BasePosition = value; }
        }

        
        /// <summary>
        /// 获取新的参考点（参考点指的将要平面及Z轴求出的点）
        /// </summary>
        /// <param name="ptNew">参考点</param>
        /// <returns></returns>
        public  abstract bool GetNewPosition(ref  GePoint3d ptNew);

        /// <summary>
        /// Selects the calculation: Only switches to a pure offset, Under and Onto force the
        /// reference direction to Z, and in the plane actions its Value() scales the distance.
        /// </summary>
        protected PelretecPosStyle m_Flag;
        public PelretecPosStyle Flag
        {
            get { return m_Flag; }
            set { m_Flag = value; }
        }

    }

    /// <summary>
    /// 在平面内按指定距离移动元件
    /// </summary>
    public class PlaneMoveDistanceAction : MovementAction
    {

        #region 构造方法

        /// <summary>
        /// 构造方法1：当前元件定位点和参考元件定位点分别用两个对象指向
        /// </summary>
        /// <param name="ptCurrent">当前点</param>
        /// <param name="ptRef">参考点</param>
        /// <param name="dDist">沿参考线移动的距离</param>
        /// <param name="vtThrough">通过角度</param>
        /// <param name="vtMove">移动角度</param>
        /// <param name="flag">位置类型</param>
        public PlaneMoveDistanceAction(DesOrientPosition ptCurrent, DesOrientPosition ptRef, double dDist, DesOrientDirection vtThrough, DesOrientDirection vtMove, PelretecPosStyle flag)
        {
            m_CurrentPosition = ptCurrent;
            m_RefPosition = ptRef;
            m_vtMoveDirect = vtMove;
            m_vtThtough = vtThrough;
            m_dDistance = dDist;
            m_Flag = flag;
            // With no separate base, the current position also serves as the anchor returned by
            // GetBasePosition.
            m_BasePosition = ptCurrent;
        }

        /// <summary>
        /// 构造方法2：带基点
        /// </summary>
        /// <param name="ptBase">基点</param>
        /// <param name="ptCurrent">当前点</param>
        /// <param name="ptRef">参考点</param>
        /// <param name="dDist">沿参考线移动的距离</param>
        /// <param name="vtThrough">通过角度</param>
        /// <param name="vtMove">移动角度</param>
        /// <param name="flag">位置类型</param>
        public PlaneMoveDistanceAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, DesOrientPosition ptRef, double dDist, DesOrientDirection vtThrough, DesOrientDirection vtMove, PelretecPosStyle flag)
        {
            m_CurrentPosition = ptCurrent;
            m_RefPosition = ptRef;
            m_vtMoveDirect = vtMove;
            m_vtThtough = vtThrough;
            m_dDistance = dDist;
            m_Flag = flag;
            m_BasePosition = ptBase;
        }

        #endregion

        /// <summary>
        /// The through direction: its resolved vector becomes the reference vector, which
        /// AdjustMoveDirection may replace or reverse.
        /// </summary>
        protected DesOrientDirection m_vtThtough;

        /// <summary>
        /// 求出新的参考点
        /// </summary>
        /// <param name="ptNew">新的参考点</param>
        /// <returns>若正确求出点则返回true,否则返回false</returns>
        public  override bool GetNewPosition(ref  GePoint3d ptNew)
        {
            // Only takes the simple offset path; every other flag goes through the plane
            // intersection.
            if (m_Flag == PelretecPosStyle.Only)
                return GetOnlyNewPosition(ref ptNew);
            return GetNormalNewPosition(ref ptNew);
        }

        /// <summary>
        /// 仅在Z方向上偏移指定距离的计算方式
        /// </summary>
        /// <param name="ptNew">新的参考点</param>
        /// <returns>若正确求出点则返回true,否则返回false</returns>
        protected bool GetOnlyNewPosition(ref  GePoint3d ptNew)
        {
            //求出当前点Z标高

            GePoint3d ptCurrent = GePoint3d.Origin;
            // Fails without writing ptNew if the current position cannot be resolved; the
            // reference and base positions are not consulted on this path.
            if (m_CurrentPosition == null || 
                m_CurrentPosition.GetPosition(ref ptCurrent, PelretecPosStyle.Only, GeAxis3d.OZ) == false)
                return false;
            //求出移动角度
            GeVector3d vtMove = GeVector3d.ZAxis;
            if (m_vtMoveDirect == null || m_vtMoveDirect.GetDirection(ref vtMove) == false)
                return false;
            // Example: current point (0,0,5), move direction (0,0,2) and distance 3 give (0,0,8).
            ptNew = ptCurrent + vtMove.Normalized() * m_dDistance;

            return true;
        }


        /// <summary>
        /// 普通模式偏移计算方式，非仅在Z方向计算偏移
        /// </summary>
        /// <param name="ptNew">新的参考点</param>
        /// <returns>若正确求出点则返回true,否则返回false</returns>
        protected bool GetNormalNewPosition(ref  GePoint3d ptNew)
        {
            //求出移动角度
            GeVector3d vtMove = GeVector3d.ZAxis;
            // Directions are resolved before any position, so a missing direction fails before any
            // position's GetElement runs or prompts.
            if (m_vtMoveDirect == null || m_vtMoveDirect.GetDirection(ref vtMove) == false)
                return false;

            //求出通过角度
            GeVector3d vtThrough = GeVector3d.ZAxis;
            if (m_vtThtough == null || m_vtThtough.GetDirection(ref vtThrough) == false)
                return false;

            GeVector3d vtRef  = vtThrough;
            // The through vector is aligned against the move vector. If the two are at right
            // angles, ptNew is set to the base point but false is still returned, so callers must
            // go by the return value.
            if (AdjustMoveDirection(ref vtRef, vtMove) == false)
            {
                GetBasePosition(ref ptNew);
                return false;
            }

            //求出第一次参考点：应用通过角度求出
            GePoint3d ptCurrentOZ = GePoint3d.Origin;
            // The current position on Z with style Only gives the origin of the axis along which
            // the reference position is measured.
            if (m_CurrentPosition == null ||
                m_CurrentPosition.GetPosition(ref ptCurrentOZ, PelretecPosStyle.Only, GeAxis3d.OZ) == false)
                return false;
            GePoint3d ptFirstRef = GePoint3d.Origin;
            if (m_RefPosition == null || 
                m_RefPosition.GetPosition(ref ptFirstRef, m_Flag,new GeAxis3d(ptCurrentOZ,new GeDirection3d(vtRef))) == false)
                return false;

            //角度出现垂直
            if(vtMove.IsPerpendicularTo(vtRef))
            {
                GetBasePosition(ref ptNew);
                return false;
            }

            //求出经过角的交点
            ptFirstRef += m_Flag.Value() * (vtRef.Normalized()) * m_dDistance;
         

            GePoint3d ptOrigin = GePoint3d.Origin;
            // The base point is read with style None on Z; it is passed to CrossOfLineToPlane
            // together with the move vector.
            if (GetBasePosition(ref ptOrigin) == false)
                return false;

            // The result comes from DesCalculator.CrossOfLineToPlane, given the shifted reference
            // point with vtRef and the base point with vtMove; the perpendicular test above keeps
            // these two directions from being at right angles.
            if (DesCalculator.CrossOfLineToPlane(ptFirstRef, vtRef, ptOrigin, vtMove, ref ptNew) == false)
                return false;

            return true;
        }

        #region 辅助函数

        /// <summary>
        /// 判断是否平行，若平行，则调整相应角度
        /// </summary>
        /// <param name="vtMove"></param>
        /// <param name="vtRef"></param>
        /// <returns></returns>
        protected bool AdjustMoveDirection(ref GeVector3d vtMove, GeVector3d vtRef)
        {
            // Both callers pass the reference vector as the ref parameter named vtMove and the
            // move vector as the second argument. Under and Onto force the reference vector to +Z
            // with no angle test.
            if (m_Flag == PelretecPosStyle.Under || m_Flag == PelretecPosStyle.Onto)
            {
                vtMove = GeVector3d.ZAxis;
                return true;
            }

            double dAngle = vtMove.AngleTo(vtRef);
            // Within 0.0001 rad of 90 degrees the directions count as perpendicular, and the
            // vector is left unchanged.
            if (Math.Abs(dAngle - Math.PI / 2) < 0.0001)
                return false;
            // An obtuse angle is folded by reversing the vector so it points with the move. For
            // example, reference (-1,0,0) and move (1,0,1) are 135 degrees apart, so the reference
            // becomes (1,0,0).
            if (dAngle - Math.PI/ 2 > 0)
            {
                vtMove = -vtMove;
                return true;
            }
            return true;

        }

        /// <summary>
        /// 得到Z轴上的基点
        /// </summary>
        /// <param name="ptBase">基点返回值</param>
        /// <returns></returns>
        protected virtual bool GetBasePosition(ref GePoint3d ptBase)
        {
            // Virtual so a subclass can supply another anchor; it reads the base with style None
            // on Z and fails when no base position is set.
            if (m_BasePosition == null || m_BasePosition.GetPosition(ref ptBase, PelretecPosStyle.None, GeAxis3d.OZ) == false)
                return false;
            return true;
        }

        #endregion

    }

    /// <summary>
    /// 按移动方向移动指定距离,此距离沿移动线的方向
    /// </summary>
    public class MoveDistanceAction:PlaneMoveDistanceAction
    {
        /// <summary>
        /// 构造方法不带基点
        /// </summary>
        /// <param name="ptCurrent">当前点</param>
        /// <param name="vtMove">移动方向</param>
        /// <param name="ptRef">参考点</param>
        /// <param name="style">位置选项</param>
        /// <param name="dDist">距离</param>
        public MoveDistanceAction(DesOrientPosition ptCurrent, DesOrientDirection vtMove, DesOrientPosition ptRef, PelretecPosStyle style, double dDist)
            : base(ptCurrent, ptCurrent, ptRef, dDist, vtMove, vtMove, style)
        {
            
        }


        /// <summary>
        /// 构造方法带基点
        /// </summary>
        /// <param name="ptBase">基点</param>
        /// <param name="ptCurrent">当前点</param>
        /// <param name="vtMove">移动方向</param>
        /// <param name="ptRef">参考点</param>
        /// <param name="style">位置选项</param>
        /// <param name="dDist">距离</param>
        public MoveDistanceAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, DesOrientDirection vtMove, DesOrientPosition ptRef, PelretecPosStyle style, double dDist)
            : base(ptBase, ptCurrent, ptRef, dDist, vtMove, vtMove, style)
        {

        }
    }

    /// <summary>
    /// 按移动方向穿过
    /// </summary>
    public class MoveThroughAction : MoveDistanceAction
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ptBase">基点，以基点为中心对象进行移动变化</param>
        /// <param name="ptCurrent">当前参考点</param>
        /// <param name="ptRef">要穿过的位置</param>
        /// <param name="vtMove">方向</param>
        public MoveThroughAction(DesOrientPosition ptBase,DesOrientPosition ptCurrent, DesOrientPosition ptRef, DesOrientDirection vtMove)
            : base(ptBase, ptCurrent, vtMove, ptRef,PelretecPosStyle.None, 0)
        {

        }

    }

    /// <summary>
    /// 在平面内按指定距离移动元件
    ///当前元件参考点与参考元件参考点跟方向在一个平面上, 新求出的元件参考点在该平面上
    /// </summary>
    public class PlaneMoveClearanceAction : PlaneMoveDistanceAction
    {
        /// <summary>
        /// Passes vtThrough and vtMove to the base constructor in the base's order, which differs
        /// from this constructor's parameter order; MoveClearanceAction passes the same direction
        /// for both.
        /// </summary>
        public PlaneMoveClearanceAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, DesOrientPosition ptRef,
            DesOrientDirection vtMove, DesOrientDirection vtThrough, double dDist, PelretecPosStyle style)
            : base(ptBase, ptCurrent, ptRef, dDist, vtThrough, vtMove, style)
        {

        }
        
        /// <summary>
        /// 求出新的参考点
        /// </summary>
        /// <param name="ptNew">新的参考点</param>
        /// <returns>若正确求出点则返回true,否则返回false</returns>
        public override bool GetNewPosition(ref GePoint3d ptNew)
        {
            // Only is not handled here: the method returns false without writing ptNew.
            if (m_Flag == PelretecPosStyle.Only)
                return false;

            //求出移动角度
            GeVector3d vtMove = GeVector3d.ZAxis;
            if (m_vtMoveDirect == null || m_vtMoveDirect.GetDirection(ref vtMove) == false)
                return false;

            //求出通过角度
            GeVector3d vtThrough = GeVector3d.ZAxis;
            if (m_vtThtough == null || m_vtThtough.GetDirection(ref vtThrough) == false)
                return false;

            GeVector3d vtRef = vtThrough;
            // Uses the same alignment as the base calculation; at right angles ptNew gets the base
            // point and false is returned.
            if (AdjustMoveDirection(ref vtRef, vtMove) == false)
            {
                GetBasePosition(ref ptNew);
                return false;
            }

            //求出当前点平面上满足流向的点，与当前点Z轴确定一个平面
            GePoint3d ptCurrentOZ = GePoint3d.Origin;
            if (m_CurrentPosition == null ||
                m_CurrentPosition.GetPosition(ref ptCurrentOZ, PelretecPosStyle.Only, GeAxis3d.OZ) == false)
                return false;

            // Picks the style for sampling the current element: From maps to Infront, To maps to
            // Behind, and any other flag maps to its negation (-m_Flag).
            PelretecPosStyle theStyle = new PelretecPosStyle(0);
            if (m_Flag == PelretecPosStyle.From)
                theStyle = PelretecPosStyle.Infront;
            else if (m_Flag == PelretecPosStyle.To)
                theStyle = PelretecPosStyle.Behind;
            else
                theStyle = -m_Flag;

            GePoint3d ptCurrentRef = GePoint3d.Origin;
            // The current position is read a second time, now with that style on the reference
            // axis; GetElement runs again, so an interactive position would prompt again.
            if (m_CurrentPosition.GetPosition(ref ptCurrentRef, theStyle, new GeAxis3d(ptCurrentOZ, new GeDirection3d(vtRef))) == false)
                return false;
            
            //求出第一次参考点：应用通过角度求出
            
            GePoint3d ptFirstRef = GePoint3d.Origin;
            if (m_RefPosition == null ||
                m_RefPosition.GetPosition(ref ptFirstRef, m_Flag, new GeAxis3d(ptCurrentOZ, new GeDirection3d(vtRef))) == false)
                return false;

            //角度出现垂直
            if (vtMove.IsPerpendicularTo(vtRef))
            {
                GetBasePosition(ref ptNew);
                return false;
            }

            //求出经过角的交点
            ptFirstRef += m_Flag.Value() * (vtRef.Normalized()) * m_dDistance;


            GePoint3d ptFive = GePoint3d.Origin;

            // The intersection is anchored at the current element's styled point rather than at
            // the base point.
            if (DesCalculator.CrossOfLineToPlane(ptFirstRef, vtRef, ptCurrentRef, vtMove, ref ptFive) == false)
                 return false;

            
            // Shifts the hit by the offset from that styled point back to the current origin on Z.
            // Example: origin (0,0,0), styled point (1,0,0) and hit (4,0,0) give (3,0,0).
            ptFive = ptCurrentOZ + (ptFive - ptCurrentRef);



            // A plane through that point, perpendicular to the reference vector.
            GePlane plnCurrent = new GePlane(ptFive, vtRef);

            GePoint3d ptBase = GePoint3d.Origin;
            if (GetBasePosition(ref ptBase) == false)
                return false;

            // The final point is where the line from the base point along the move vector meets
            // that plane, and the first intersection returned is used.
            ptNew = plnCurrent.IntersectWith(new GeLine3d(ptBase, vtMove))[0];
         
            
            return true;
        }
    }

    /// <summary>
    /// 在平面内按指定间隙移动元件
    /// </summary>
    public class MoveClearanceAction : PlaneMoveClearanceAction
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ptBase">基点，以基点为中心对象进行移动变化</param>
        /// <param name="ptCurrent">当前参考点</param>
        /// <param name="ptRef">对象1</param>
        /// <param name="vtMove">移动方向</param>
        /// <param name="style">位置选项</param>
        /// <param name="dDist">距离</param>
        public MoveClearanceAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, double dDist,DesOrientDirection vtMove, DesOrientPosition ptRef, PelretecPosStyle style)
            : base(ptBase, ptCurrent, ptRef, vtMove,vtMove, dDist, style)
        {

        }
    }


    /// <summary>
    /// 朝向某个点指定的距离移动
    /// </summary>
    public class MoveTowardsAction : MovementAction
    {
        /// <summary>
        /// Sets only the base, current, distance and reference; MoveDirection and Flag stay unset
        /// and are not used by this action.
        /// </summary>
        public MoveTowardsAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, double dDist, DesOrientPosition ptRef)
        {
            m_BasePosition = ptBase;
            m_CurrentPosition = ptCurrent;
            m_dDistance = dDist;
            m_RefPosition = ptRef;
        }
        public override  bool GetNewPosition(ref GePoint3d ptNew)
        {
            GePoint3d ptCurrent = GePoint3d.Origin;
            // All three positions are read with style None on Z.
            if (m_CurrentPosition == null || 
                m_CurrentPosition.GetPosition(ref ptCurrent, PelretecPosStyle.None, GeAxis3d.OZ) == false)
                return false;

            //求出基点位置
            GePoint3d ptBase = GePoint3d.Origin;
            if (m_BasePosition == null || 
                m_BasePosition.GetPosition(ref ptBase, PelretecPosStyle.None, GeAxis3d.OZ) == false)
                return false;

            //求出参考点
            GePoint3d ptRef = GePoint3d.Origin;
            if (m_RefPosition == null || 
                m_RefPosition.GetPosition(ref ptRef, PelretecPosStyle.None, GeAxis3d.OZ) == false)
                return false;

            //应用距离和向量
            GeVector3d vtMove = ptRef - ptCurrent;
            // The direction runs from the current point to the reference but is applied at the
            // base. Example: current (0,0,0), reference (3,4,0), base (10,0,0) and distance 5 give
            // (13,4,0).
            ptNew = ptBase + vtMove.Normalized() * m_dDistance;
            return true;
        }

    }

    /// <summary>
    /// 当前元件定位点和参考元件定位点跟方向在一个平面上
    /// </summary>
    public class PlaneMoveThroughAction : PlaneMoveDistanceAction
    {
        /// <summary>
        /// Fixes the distance at 0 and the style at None, so the inherited calculation uses the
        /// reference point unshifted.
        /// </summary>
        public PlaneMoveThroughAction(DesOrientPosition ptBase, DesOrientPosition ptCurrent, DesOrientPosition ptRef,
            DesOrientDirection vtMove, DesOrientDirection vtThrough)
            : base(ptBase, ptCurrent, ptRef,  0, vtThrough, vtMove, PelretecPosStyle.None)
        { }

    }

}
