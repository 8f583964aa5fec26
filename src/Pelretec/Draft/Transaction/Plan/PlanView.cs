/*
 * Holds a named geometric plane, a model view with its slice planes, and a plan view that keeps
 * its plan objects positioned on screen. GePlaneItem stores a normal and a point and builds a
 * GePlane from them when asked. ViewProxy wraps the model's view properties, passing node and
 * direction lookups through to them, and carries its own slice-plane list and slice flag. PlanView
 * moves its plan objects to follow the offset between Point and EntityPoint, remembering how much
 * it has already applied so that repeated Show calls move the objects only by the change.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Layout;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.Draft.Specification;
using System.Drawing;
using Pelretec.Draft.DraftCommon;
namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 几何的平面定义。
    /// </summary>
    public class GePlaneItem
    { 
        //平面的名称
        private String m_strName;
        //平面名称
        public String Name
        {
            get { return m_strName; }
        }
        //平面的法向
        private GeDirection3d m_dirNormal;
        //平面的Normal。
        public GeDirection3d Normal
        {
            get { return m_dirNormal; }
        }
        //平面的所过点。
        private GePoint3d m_ptLocation;
        //平面的所过点。
        public GePoint3d Location
        {
            get { return m_ptLocation; }
        }
        //平面的定义。
        public GePlane Plane
        {
            // A new GePlane is built on every read from the current Location and Normal.
            get { return new GePlane(Location, Normal); }
        }
        public GePlaneItem(String strName, GeDirection3d dir, GePoint3d pt)
        {
            // A null, empty or whitespace-only name falls back to "自定义"; any other name is stored
            // untrimmed.
            if (strName != null && strName.Trim() != String.Empty)
            {
                m_strName = strName;
            }
            else
            {
                m_strName = "自定义";
            }
            m_dirNormal = dir;
            m_ptLocation = pt;
        }
        public override string ToString()
        {
            return String.Format("法向：{0}，点：{1},{2},{3}",
                RalriNo.DirectionParse.ParseVectorToString(Normal),
                Location.X, Location.Y, Location.Z);
        }
    }
    /// <summary>
    /// 从模型的观察点。
    /// </summary>
    public class ViewProxy
    {
        //模型属性
        private PropertyForViewOfModel m_modelProperty;
        //切片平面定义
        private List<GePlaneItem> m_listSlicePlans = new List<GePlaneItem>();
        //是否切片。
        private bool m_bSliceEnabled = false;
        //模型的观察点。
        public ViewProxy(PropertyForViewOfModel modelProperty)
        {
            m_modelProperty = modelProperty;
        }
        public PropertyForViewOfModel ModelPropery
        {
            get { return m_modelProperty; }
        }
        //切片平面定义
        public List<GePlaneItem> SlicePlans
        {
            // Returns the live list, so callers add or remove slice planes on it directly.
            get { return m_listSlicePlans; }
        }
        //是否切片。
        public bool SliceEnabled
        {
            get { return m_bSliceEnabled; }
            set { m_bSliceEnabled = value; }
        }
        //参与投影的有效实体列表
        public List<NodeObject> Nodes
        {
            get
            {
                // Read through ModelPropery on every access, so it always reflects the current
                // model property object.
                return ModelPropery.DraftNodes;
            }
        }
        public GeDirection3d GetViewDirection()
        {
            // The stored direction string is parsed again on every call.
            return ProjectionConvert.FromString(ModelPropery.Direction);
        }
        public override string ToString()
        {
            return m_modelProperty.Name;
        }
    }
    /// <summary>
    ///  平面视图。
    /// </summary>
    class PlanView : View
    {
        /// <summary>
        /// 在空间内执行输出。
        /// </summary>
        /// <param name="space">空间句柄。</param>
        public override void Show(IGraphicSpace space)
        {
            base.Show(space);
            // Example: Point (10,5) and EntityPoint (2,1) give an offset of (8,4), so the first
            // Show moves the objects by (8,4); if Point later becomes (12,5), the next Show moves
            // them only by (2,0), and an unchanged offset moves them by zero.
            double dOffsetX = Point.X - EntityPoint.X;
            double dOffsetY = Point.Y - EntityPoint.Y;
            GeVector3d vTemp = new GeVector3d(dOffsetX - m_dAppliedOffsetX, dOffsetY - m_dAppliedOffsetY, 0);
            GeTransformation3d trans = GeTransformation3d.Translation(vTemp);
            // The translation is applied to the objects themselves, so only the part of the
            // offset not yet applied is moved on each call to Show.
            foreach (PlanObject item in PlanObjectList)
            {
                item.TransformBy(trans);
            }
            // Recorded only after the move, so it always matches the displacement the current
            // objects already carry.
            m_dAppliedOffsetX = dOffsetX;
            m_dAppliedOffsetY = dOffsetY;
        }
        //已施加到平面对象的偏移
        private double m_dAppliedOffsetX = 0;
        private double m_dAppliedOffsetY = 0;
        //平面对象列表
        private List<PlanObject> m_PlanObjectList = new List<PlanObject>();
        public List<PlanObject> PlanObjectList
        {
            get { return m_PlanObjectList; }
            set
            {
                m_PlanObjectList = value;
                // Reset because the new list's objects have not been moved by this view, so the
                // next Show applies the whole offset to them.
                m_dAppliedOffsetX = 0;
                m_dAppliedOffsetY = 0;
            }
        }
    }
}
