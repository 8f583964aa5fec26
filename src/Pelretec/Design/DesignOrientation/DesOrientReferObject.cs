/*
 * Concrete PelretecOrientProcessor types each wrap one reference object and turn a positioning
 * style plus an axis into a reference point through GetPosition. ElementAProcessor returns the
 * design node's own position for From, To, Only and None, and otherwise delegates to
 * DesCalculator.GetEntityReferencePoint. GmPPointProcessor delegates to
 * DesCalculator.GetPortReferencePoint. ElePointProcessor ignores both the style and the axis. Each
 * returns false when its stored reference is null.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// PelretecOrientProcessor 定义方向处理器的基类，提供在指定方向上获取参考点
    /// </summary>
    public abstract class PelretecOrientProcessor
    {
        /// <summary>
        /// 获取位置在指定方向上的接口
        /// </summary>
        /// <param name="ptResult">参考点</param>
        /// <param name="Flag">定位方式</param>
        /// <param name="vtAxis">定位方向</param>
        /// <returns>是否计算成功</returns>
        public abstract bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis);
    }

    /// <summary>
    /// ElementAProcessor 元素位置类型，可以定位在元素的关联点在不同方向上离参考点的指定距离
    /// </summary>
    public class ElementAProcessor : PelretecOrientProcessor
    {
        /// <summary>
        /// 引用Element
        /// </summary>
        private NodeObject m_RefObject = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="refObj">参考节点</param>
        public ElementAProcessor(NodeObject refObj)
        {
            // A null reference is accepted here, and GetPosition then returns false.
            m_RefObject = refObj;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到参考点
        /// </summary>
        /// <param name="ptResult">返回的参考点</param>
        /// <param name="Flag">定位方式</param>
        /// <param name="vtAxis">定位点的设计坐标系方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis)
        {
            if (m_RefObject != null)
            {
                // These four styles use the reference's own position. This works only when the
                // node is a DesignNodeObject; otherwise the call fails.
                if (Flag == PelretecPosStyle.From || Flag == PelretecPosStyle.To || Flag == PelretecPosStyle.Only || Flag == PelretecPosStyle.None)
                {
                    DesignNodeObject designObject = m_RefObject as DesignNodeObject;
                    if (designObject == null)
                    {
                        return false;
                    }
                    ptResult = designObject.GetPos();
                    return true;
                }
                // The remaining styles need the entity's bounding planes. GetEntityReferencePoint
                // handles Infront, Behind, Onto and Under, and returns false for any other style
                // that reaches it.
                if (!DesCalculator.GetEntityReferencePoint(ref ptResult, vtAxis, Flag, m_RefObject))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// GmPPointProcessor 元素的端口类型，可以定位在一个端口离参考点的指定距离
    /// </summary>
    public class GmPPointProcessor : PelretecOrientProcessor
    {
        /// <summary>
        /// 引用端口
        /// </summary>
        private GmPPoint m_refPPoint = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="refPoint">端口</param>
        public GmPPointProcessor(GmPPoint refPoint)
        {
            // A null port is accepted here, and GetPosition then returns false.
            m_refPPoint = refPoint;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到参考点
        /// </summary>
        /// <param name="ptResult">返回的参考点</param>
        /// <param name="Flag">定位方式</param>
        /// <param name="vtAxis">定位点的设计坐标系方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis)
        {
            if (m_refPPoint != null)
            {
                // Success is reported whatever the style. An unsupported style makes
                // GetPortReferencePoint throw, and that exception passes out of GetPosition.
                DesCalculator.GetPortReferencePoint(ref ptResult, vtAxis, Flag, m_refPPoint);
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// ElePointProcessor 元素的点类型，通过元素提供一个点距离参考点的指定距离
    /// </summary>
    public class ElePointProcessor : PelretecOrientProcessor
    {
        /// <summary>
        /// 引用位置
        /// </summary>
        private DesignNodeObject m_RefObject = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="refNode">位置</param>
        public ElePointProcessor(DesignNodeObject refNode)
        {
            // A null node is accepted here, and GetPosition then returns false.
            m_RefObject = refNode;
        }

        /// <summary>
        /// 重载方向处理器的方法，得到参考点
        /// </summary>
        /// <param name="ptResult">返回的参考点</param>
        /// <param name="Flag">定位方式</param>
        /// <param name="vtAxis">定位点的设计坐标系方向</param>
        /// <returns>是否计算成功</returns>
        public override bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis)
        {
            if (m_RefObject != null)
            {
                // Flag and vtAxis are not used; the result is always the node's position.
                ptResult = m_RefObject.GetPos();
                return true;
            }
            return false;
        }
    }
}
