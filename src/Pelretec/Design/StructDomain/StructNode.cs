/*
 * Draws a structural node as a marker of three centre lines along the X, Y and Z axes and hands
 * the rest of each drawing call to the base class. CreateEntity builds the marker.
 * GetGraphicRepresentation and Show use it, placing it with GetTransform(null) and adding the base
 * output, while Erase and Highlight address it by the node's full name before calling the base.
 * Position and directions are fixed at the origin and the Y and Z axes, so placement comes from
 * GetTransform, not from Pos. Errors while showing or updating are reported to ErrorManager rather
 * than thrown.
 */
namespace Pelretec.Design.StructDomain
{
    using System;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.Interface;
    using Pelretec.Graphics.CADExtensions.DatabaseServices;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.FrameWork.BaseType;
    using Pelretec.FrameWork.Config;
    using Pelretec.Graphics;
    using Pelretec.Graphics.Interface.DatabaseServices;
    using DomainFramework = Pelretec.FrameWork;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// 设计节点基础类对象
    /// </summary>
    public class StructNode : DesignNodeObject, IScaleable, IStretchable
    {
        #region Data Member
        protected string m_strDescription;   //描述
        protected string m_strFixty;    //装配标识/固定标识
        protected string m_strFunction;		//功能
        protected StdArrayList m_strLevel;      //等级
        protected double m_dbNumber;		//编号
        protected string m_strPurpose;		//目的
        #endregion

        #region Constructors
        /** Default constructor. */
        public StructNode()
        {
            // Calls the virtual GetColorBySetting, so a subclass override decides the starting
            // colour, and it runs before any subclass constructor body.
            Color = GetColorBySetting();
        }
        #endregion

        protected override Pelretec.Graphics.GeometricModel.Color GetColorBySetting()
        {
            return Pelretec.FrameWork.Config.GlobalConfig.Instance.ColorConfig.NodeColor;
        }

        #region Properties
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        public virtual string Fixity
        {
            get { return m_strFixty; }
            set { m_strFixty = value; }
        }
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
        public virtual StdArrayList Level
        {
            get { return m_strLevel; }
            set { m_strLevel = value; }
        }

        [Browsable(false)]
        public override Pelretec.Graphics.GeometricProcessor.GePoint3d Pos
        {
            // Always the origin, and the setter discards the value, so Pos cannot move a node.
            get { return new GePoint3d(0.0, 0.0, 0.0); }
            set { }
        }

        [Browsable(false)]
        public override GeDirection3d DirY
        {
            get
            {
                // Fixed to the global Y direction; writes are ignored, as they are for DirZ.
                return GeDirection3d.DY;
            }
            set
            {

            }
        }

        [Browsable(false)]
        public override GeDirection3d DirZ
        {
            get
            {
                return GeDirection3d.DZ;
            }
            set
            {

            }
        }
        public virtual double Number
        {

            get { return m_dbNumber; }
            set { m_dbNumber = value; }
        }
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }
        #endregion

        /// <summary>
        /// Returns the marker alone, the base representation alone, or both in one GrEntitySet when
        /// both exist; the result is null when neither exists.
        /// </summary>
        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            GmEntity theEntity = CreateEntity();
            if (theEntity == null)
            {
                return null;
            }
            IGrEntity retVal = GrEntity.ConvertFrom(theEntity, thePrimitiveFilter);
            if (retVal != null)
            {
                // The marker is built around the origin, so the node's transform moves it into
                // place.
                retVal.Transform(GetTransform(null));
            }

            IGrEntity rps = base.GetGraphicRepresentation(thePrimitiveFilter);
            if (rps == null)
            {
                return retVal;
            }
            if (retVal != null)
            {
                GrEntitySet set = new GrEntitySet();
                set.Items.Add(retVal);
                set.Items.Add(rps);
                return set;
            }
            return rps;
        }

        public override void Show(IGraphicSpace space)
        {
            try
            {
                GmEntity theEntity = CreateEntity();
                if (theEntity == null)
                {
                    // With no entity the node is erased and base.Show is skipped.
                    Erase(space);
                    return;
                }

                // Shown with the current graphic parameters before the base class shows its part.
                space.Show(theEntity, GetGraphicParam());

                base.Show(space);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        public override void Update(IGraphicSpace space)
        {
            try
            {
                GmEntity theEntity = CreateEntity();
                if (theEntity == null)
                {
                    // Same erase-on-no-entity rule as Show. Unlike Show, only this node's entity
                    // is updated, and base.Update is not called.
                    Erase(space);
                    return;
                }

                //更新图形元素
                space.Update(theEntity, GetGraphicParam());
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Removes the graphic stored under the full name, then lets the base erase its part.
        /// </summary>
        public override void Erase(IGraphicSpace space)
        {
            //删除图形元素
            space.Erase(GetFullName());
            //子节点的操作
            base.Erase(space);
        }

        public override void Highlight(IGraphicSpace space, Color color)
        {
            // A null colour means the node's own colour is used here, but the base still receives
            // the original, possibly null, colour.
            if (color != null)
            {
                space.Highlight(GetFullName(), color);
            }
            else
            {
                space.Highlight(GetFullName(), GetColor());
            }
            base.Highlight(space, color);
        }

        public virtual GmEntity CreateEntity()
        {
            // Each line runs from -50 to 50, so the marker is 100 units long on every axis and
            // centred on the origin.
            double halfLen = 50;
            GmLine xLine = new GmLine(new GePoint3d(-halfLen, 0, 0), new GePoint3d(halfLen, 0, 0));
            xLine.CenterLineFlag = true;
            GmLine yLine = new GmLine(new GePoint3d(0, -halfLen, 0), new GePoint3d(0, halfLen, 0));
            yLine.CenterLineFlag = true;
            GmLine zLine = new GmLine(new GePoint3d(0, 0, -halfLen), new GePoint3d(0, 0, halfLen));
            zLine.CenterLineFlag = true;
            GmSet aSet = new GmSet();
            aSet.Add(xLine);
            aSet.Add(yLine);
            aSet.Add(zLine);
            return aSet;

        }

        // IStretchable Members

        #region 编辑
        public virtual void Stretch(GmPPoint ptResult)
        {

        }

        /// <summary>
        /// Both IStretchable members are empty, so dragging a structural node changes nothing
        /// unless a subclass overrides them.
        /// </summary>
        public virtual void Lengthen(GmPPoint ptResult)
        {
        }
        #endregion



    }
}
