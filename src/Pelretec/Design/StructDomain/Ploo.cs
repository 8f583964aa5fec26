/*
 * Keeps a slab's attributes as stored fields and leaves all its drawing to its owner. Each IDraw
 * call is passed on to the Owner when the owner implements IDraw, and is otherwise dropped; in
 * that case GetGraphicRepresentation returns null. GetContext follows the same pattern, taking the
 * owner's context and falling back to the base only when there is no owner. Alignment is kept as a
 * string in Sjust, and PaneAlignment converts it both ways through Pane.
 */
namespace Pelretec.Design.StructDomain
{
    using DomainFramework = Pelretec.FrameWork;
    using GraphicsDomainHelper = Pelretec.Graphics.GeometricModel;
    using PropertyEditorAttributes = Pelretec.PropertyEditor.Attributes;

    using System;
    using System.Collections.Generic;
    using System.Drawing.Design;

    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Ploo 是浇筑板对象
    /// </summary>
    public class Ploo : Pelretec.FrameWork.NodeObject, Pelretec.Graphics.GeometricModel.IDraw
    {
        protected string m_strDescription;	//描述
        protected double m_dbHeight;       //高度
        protected Pelretec.FrameWork.ObjectId m_strMatref;	//匹配的基础类型
        protected Pelretec.FrameWork.ObjectId m_strOrrf;	//两对象的联合关系
        protected string m_strSjust;			//地面调整
        protected Pelretec.FrameWork.ObjectId m_strSpref;	//可例举的类型

        public Ploo()
        {
        }

        /// <summary>
        /// With an owner present, the slab works in its owner's context rather than its own.
        /// </summary>
        public override Pelretec.FrameWork.BaseContextHandleStrategy GetContext()
        {
            if (Owner == null)
                return base.GetContext();
            return Owner.GetContext();
        }


        #region 属性
        [Description("描述")]
        [DisplayName("描述")]
        [PropertyEditorAttributes.RedrawWhenChanged]
        [Category("属性")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        [PropertyEditorAttributes.RedrawWhenChanged]
        [Description("板的高度")]
        [Category("属性")]
        [DisplayName("高度")]
        public virtual double Height
        {
            // No range check: zero or negative heights are stored as given.
            get { return m_dbHeight; }
            set
            {
                m_dbHeight = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; PaneAlignment exposes the same field in typed form.
        /// </summary>
        [PropertyEditorAttributes.RedrawWhenChanged]
        [Browsable(false)]
        [Category("属性")]
        [DisplayName("对齐方式")]
        [Description("对齐方式")]
        public virtual string Sjust
        {
            get { return m_strSjust; }
            set { m_strSjust = value; }
        }


        /// <summary>
        /// Has no field of its own. Reading converts m_strSjust through
        /// Pane.ConvertStringToAlignment, and writing stores the string from
        /// Pane.ConvertAlignmentToString, so Sjust and PaneAlignment read the same stored value.
        /// </summary>
        [PropertyEditorAttributes.RedrawWhenChanged]
        [DisplayName("对齐方式")]
        [Pelretec.FrameWork.NoCopyAttribute]
        [Category("属性")]
        [Description("对齐方式")]
        public virtual Pelretec.Design.StructDomain.PaneAlignment PaneAlignment
        {
            get { return Pane.ConvertStringToAlignment(m_strSjust); }
            set { m_strSjust = Pane.ConvertAlignmentToString(value); }
        }

        [Browsable(false)]
        public virtual Pelretec.FrameWork.ObjectId Matref
        {
            get { return m_strMatref; }
            set { m_strMatref = value; }
        }

        [Browsable(false)]
        public virtual Pelretec.FrameWork.ObjectId Orrf
        {
            get { return m_strOrrf; }
            set { m_strOrrf = value; }
        }

        [Browsable(false)]
        public virtual Pelretec.FrameWork.ObjectId Spref
        {
            get { return m_strSpref; }
            set { m_strSpref = value; }
        }
        #endregion

        /// <summary>
        /// The type code comes from PdmsTypeManager.PLOO, and there is no setter here.
        /// </summary>
        public override string Type
        {
            get { return DomainFramework.PdmsTypeManager.PLOO; }
        }

        /// <summary>
        /// Always null: the slab reports no linked drawables.
        /// </summary>
        public virtual IList<Pelretec.Graphics.GeometricModel.IDraw> GetLink()
        {
            return null;
        }

        /// <summary>
        /// Always null: the slab builds no graphic entity of its own.
        /// </summary>
        public virtual Pelretec.Graphics.Interface.IGrEntity Create(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            return null;
        }

        #region IDraw 成员

        /// <summary>
        /// Returns the owner's representation, so the slab's graphic is the owner's; the result is
        /// null when the owner is missing or does not implement IDraw.
        /// </summary>
        public Pelretec.Graphics.Interface.IGrEntity GetGraphicRepresentation(Pelretec.Graphics.GeometricModel.IPrimitiveFilter thePrimitiveFilter)
        {
            Pelretec.Graphics.GeometricModel.IDraw draw = Owner as Pelretec.Graphics.GeometricModel.IDraw;
            if (draw != null)
                return draw.GetGraphicRepresentation(thePrimitiveFilter);
            return null;
        }

        /// <summary>
        /// Showing the slab shows the whole owner; nothing happens without a drawable owner.
        /// </summary>
        public void Show(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            Pelretec.Graphics.GeometricModel.IDraw draw = this.Owner as Pelretec.Graphics.GeometricModel.IDraw;
            if (draw != null)
                draw.Show(space);
        }

        /// <summary>
        /// Same forwarding for update; a slab with no drawable owner is not updated.
        /// </summary>
        public void Update(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            GraphicsDomainHelper.IDraw draw = Owner as GraphicsDomainHelper.IDraw;
            if (draw != null)
                draw.Update(space);
        }

        /// <summary>
        /// Forwards erase to the owner, so it removes what the owner drew, not a separate slab
        /// graphic.
        /// </summary>
        public void Erase(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            GraphicsDomainHelper.IDraw draw = Owner as GraphicsDomainHelper.IDraw;
            if (draw != null)
                draw.Erase(space);
        }

        /// <summary>
        /// Passes the colour unchanged to the owner, null included.
        /// </summary>
        public void Highlight(Pelretec.Graphics.GeometricModel.IGraphicSpace space, Pelretec.Graphics.GeometricModel.Color color)
        {
            GraphicsDomainHelper.IDraw draw = Owner as GraphicsDomainHelper.IDraw;
            if (draw != null)
                draw.Highlight(space, color);
        }

        #endregion
    }
}
