/*
 * Secondary structural node whose position is only a distance along the Z axis of its owner.
 * GetTransform turns that distance into a translation and chains it through a section's origin
 * point and the owner's own transform. TransformBy and Scale write their results back into the
 * distance, and the point-set methods build one snap and connect point from the transform. The
 * owner gives the distance its meaning, so most results depend on which owner is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 副构件节点封装类
    /// </summary>
    public class SecondaryNode : StructNode
    {
        #region 字段

        /// <summary>
        /// Z向距离
        /// </summary>
        protected double m_dbZDistance;

        #endregion

        #region 构造函数

        /// <summary>
        /// 副构件节点构造函数
        /// </summary>
        public SecondaryNode()
        {
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 副构件节点类型
        /// </summary>
        public override string Type
        {
            get { return "SNOD"; }
        }
        /// <summary>
        /// 副构件节点Z偏移属性
        /// </summary>
        [Description("到梁或者柱起点的距离"), DisplayName("Z方向距离"), Category("方位"), Pelretec.PropertyEditor.Attributes.RedrawWhenChanged]
        public virtual double ZDistance
        {
            set { m_dbZDistance = value; }
            get { return m_dbZDistance; }
        }

        #endregion

        /// <summary>
        /// 获取坐标系的变换矩阵
        /// </summary>
        /// <returns>返回坐标系的变换矩阵</returns>
        public override GeTransformation3d GetTransform(Type type)
        {
            GeTransformation3d trans = GeTransformation3d.Identity;
            // Asking for this node's own type gives identity; any other type, including null,
            // builds the full chain. Example: ZDistance 500 with a section start at (1000,0,0)
            // maps the origin to (1000,0,500) before the owner transform.
            if(GetType() != type)
            {
                trans = GeTransformation3d.Translation(GeDirection3d.DZ * ZDistance);
                //以管段或者垂直构件为参考.需要加上管段起始点坐标
                StructSection section = Owner as StructSection;
                if(section != null)
                {
                    GmPPoint start = section.GetOrignPLine(section.Jusline);
                    trans = GeTransformation3d.Translation(start.Axis.Location.ToVector()) * trans;
                }

                //以支吊架为参考
                DesignNodeObject support = Owner as DesignNodeObject;
                if (support != null)
                {
                    // The two owner checks run independently, and the owner's transform is applied
                    // last, after the section offset.
                    trans = support.GetTransform(type) * trans;
                }
            }
            return trans;
        }

        /// <summary>
        /// 对副构件进行变换
        /// </summary>
        /// <param name="trans">变换矩阵</param>
        public override void TransformBy(GeTransformation3d trans)
        {
            GeTransformation3d tran = GetOwnerTransform();
            // Maps the local point out through the owner transform, applies trans, then maps it
            // back, keeping only Z. Example: with an identity owner and trans moving by
            // (10,20,50), ZDistance 200 becomes 250 and the X and Y shift is dropped.
            GePoint3d pnt = (tran.Inverted() * trans * tran * new GePoint3d(0, 0, ZDistance));
            this.ZDistance = pnt.Z;
        }

        #region ISnapPointSet 成员

        /// <summary>
        /// 取得此节点所有用于捕捉定位的点集合
        /// </summary>
        /// <returns>返回节点的点集</returns>
        public virtual IList<GmPPoint> GetSnapPointSet()
        {
            return this.GetPointSet();
        }

        /// <summary>
        /// 取得此节点所有的点集合
        /// </summary>
        /// <returns>返回节点的点集</returns>
        public virtual IList<GmPPoint> GetPointSet()
        {
            StructSection asection = Owner as StructSection;
            List<GmPPoint> pnts = new List<GmPPoint>();
            // A node without a section owner has no points, so callers get an empty list.
            if (asection == null)
                return pnts;
            GePoint3d wcsrefpnt = GetTransform(null) * GePoint3d.Origin;
            GmPPoint pnt1 = new GmPPoint();
            GeVector3d vec = asection.EndPositionWCS() - asection.StartPositionWCS();
            GeDirection3d dir = GeDirection3d.DZ;
            // A zero-length section has no direction, so the axis falls back to Z instead of
            // converting a zero vector.
            if (vec.Magnitude != 0)
                dir = (GeDirection3d)vec;
            pnt1.Axis = new GeAxis3d(wcsrefpnt, dir);
            pnts.Add(pnt1);
            return pnts;
        }

        /// <summary>
        /// 取得此节点所有用于连接定位的点集合
        /// </summary>
        /// <returns>返回节点的点集</returns>
        public virtual IList<GmPPoint> GetConnectPointSet()
        {
            return this.GetPointSet();
        }
        #endregion

        /// <summary>
        /// 副构件缩放
        /// </summary>
        /// <param name="trans">变换矩阵</param>
        public override void Scale(GeTransformation3d trans)
        {
            // Example: ZDistance 300 with a scale factor of 2 becomes 600 before the base scaling
            // runs.
            this.ZDistance *= trans.ScaleFactor;
            base.Scale(trans);
        }

        #region IEditGeometry 成员

        /// <summary>
        /// 此对象拉伸目标点
        /// </summary>
        /// <param name="ptResult">结果点</param>
        public override void Stretch(GmPPoint ptResult)
        {

        }

        /// <summary>
        /// 此对象延伸目标点
        /// </summary>
        /// <param name="ptResult">结果点</param>
        public override void Lengthen(GmPPoint ptResult)
        {

        }

        #endregion
    }
}
