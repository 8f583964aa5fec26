/*
 * Holds the drawing state for one model object: the graphic entities drawn for it, the model
 * object itself, visibility and masking flags, the IDs of the draft entities that make up a tube,
 * and the short line segments of the tube that are still visible. TransformBy moves all held
 * entities in one call, and TubeVisible is worked out from the visible-segment list rather than
 * stored.
 */
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel ;
using Pelretec.Graphics.Interface;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 表示一个绘图对象
    /// </summary>
    public class PlanObject
    {
        /// <summary>
        /// Starts empty. The Entities setter replaces the list reference itself, so later changes
        /// to the assigned list show up here.
        /// </summary>
        private List<IGrEntity> m_Entities = new List<IGrEntity>(); // 存储绘图实体集合
        private object m_objOfPelretecModel;  // 去绘制的模型
        private bool m_bModelNodeVisible;  // 节点是否可见
        private bool m_bModelNodeSlienced; // 节点是否被遮蔽
        private bool m_bModelTubeSlienced; // 管是否被遮蔽
        private List<long> m_listDraftEntitys; // 存储绘图实体的ID列表

        /// <summary>
        /// The constructor creates this list empty, so TubeVisible reads false until segments are
        /// added or another list is assigned.
        /// </summary>
        private List<GmLine> m_listVisibleSegment ; // 用于存储可见的小线段列表

        /// <summary>
        /// 绘图对象（Draw Entities）列表
        /// </summary>
        public List<IGrEntity> Entities
        {
            get { return m_Entities; }
            set { m_Entities = value; }
        }

        /// <summary>
        /// 对整个图元做变换
        /// </summary>
        /// <param name="trans"></param>
        public void TransformBy(GeTransformation3d trans)
        {
            // Calls each entity's Transform with the same transformation, in list order. Nothing
            // is returned.
            foreach (IGrEntity item in Entities)
            {
                item.Transform(trans);
            }
        }

        /// <summary>
        /// 节点模型
        /// </summary>
        public object PelretecNode
        {
            get { return  m_objOfPelretecModel;}
            set { m_objOfPelretecModel = value; }
        }

        /// <summary>
        /// 节点可见性
        /// </summary>
        public bool NodeVisible
        {
            get { return m_bModelNodeVisible; }
            set { m_bModelNodeVisible = value; }
        }

        /// <summary>
        /// 节点遮蔽
        /// </summary>
        public bool NodeSlienced
        {
            get { return m_bModelNodeSlienced; }
            set { m_bModelNodeSlienced = value; }
        }

        /// <summary>
        /// 管是否有可见的小线段
        /// </summary>
        public bool TubeVisible
        {
            get
            {
                // True once at least one visible segment is stored. For example, a list of 2
                // segments gives true and an empty list gives false.
                return (m_listVisibleSegment.Count>0);
            }
        }

        /// <summary>
        /// 管被遮蔽
        /// </summary>
        public bool TubeSlienced
        {
            get { return m_bModelTubeSlienced; }
            set { m_bModelTubeSlienced = value; }
        }

        /// <summary>
        /// Tube可见小线段列表
        /// </summary>
        public List<GmLine> TubeVisibleSegments
        {
            get { return m_listVisibleSegment; }
            set { m_listVisibleSegment = value; }
        }

        /// <summary>
        /// 管线中的元素
        /// 管线在界面上，用一系列的MIDPLINE来表示
        /// </summary>
        public List<long> DraftEntitys
        {
            get { return m_listDraftEntitys; }
            set { m_listDraftEntitys = value; }
        }

        /// <summary>
        /// Only the two list fields are created here. The model object stays null and all three
        /// flags start false.
        /// </summary>
        public PlanObject()
        {
            m_listDraftEntitys = new List<long>();
            m_listVisibleSegment = new List<GmLine>();
        }
    };
}
