/*
 * Places a structural node at NPosition, which is stored in its owner's coordinates. Its transform
 * chains a translation to NPosition onto the owner's transform. Scale and TransformBy take a
 * transform in world coordinates and apply it in the owner's frame by wrapping it with the owner's
 * transform and its inverse.
 */
namespace Pelretec.Design.StructDomain
{
    using System;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using Pelretec.FrameWork.Config;
    using Pelretec.Graphics.Interface;

    /// <summary>
    /// 数据节点的具体实现
    /// </summary>
    public class PrimaryNode : StructNode
    {
        protected GePoint3d m_NPosition;	// 定位：节点的笛卡尔坐标 外键引用POS对象

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PrimaryNode()
        {
        }

        public override string Type
        {
            get { return "PNOD"; }
        }

        public override void Scale(GeTransformation3d trans)
        {
            DesignNodeObject parent = Owner as DesignNodeObject;
            GeTransformation3d pT = GeTransformation3d.Identity;
            if (parent != null)
            {
                pT = parent.GetTransform(null);
            }
            // Example: with the owner translated by (100,0,0) and NPosition (10,0,0), the node is
            // at (110,0,0) in world coordinates. Scaling by 2 about the origin gives (220,0,0),
            // and mapping back gives NPosition (120,0,0).
            NPosition = pT.Inverted() * trans * pT * NPosition;

            base.Scale(trans);
        }

        /// <summary>
        /// Unlike Scale, this does not call the base method; only NPosition moves.
        /// </summary>
        public override void TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans)
        {
            GeTransformation3d pT = GeTransformation3d.Identity;
            if (Owner is DesignNodeObject)
            {
                pT = (Owner as DesignNodeObject).GetTransform(null);
            }
            NPosition = pT.Inverted() * trans * pT * NPosition;
        }


        public override GeTransformation3d GetTransform(Type type)
        {
            GeTransformation3d t = GeTransformation3d.Identity;
            // When the caller asks for the transform up to this node's own type, identity is
            // returned and the owner chain is not followed.
            if (this.GetType() != type)
            { // 应该与type不等
                t = GeTransformation3d.Translation(NPosition.ToVector());
                DesignNodeObject pOwner = Owner as DesignNodeObject;
                if (pOwner != null)
                {
                    t = pOwner.GetTransform(type) * t;
                }
            }
            return t;
        }

        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            // The mirror transform is applied straight to NPosition, without the owner-frame
            // conversion used in Scale.
            NPosition = trans * NPosition;
        }

        #region 属性
        public virtual GePoint3d NPosition
        {
            get { return m_NPosition; }
            set { m_NPosition = value; }
        }
        #endregion
    }
}
