/*
 * Vertex node of a structure that holds a position, a fillet radius and a set of descriptive,
 * reference and flag values, and has no graphics of its own. Context lookups and the drawing calls
 * are passed to the owning node when it exists, so showing, updating or highlighting a vertex acts
 * on its owner. Only Pos and Fradius are shown in the property editor; every other property is
 * marked Browsable(false).
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.StructDomain
{
    public class StructVertex : NodeObject, IDraw
    {
        protected double m_dbBangle;

        protected bool m_bBuilt;

        protected bool m_bShop;

        protected string m_strCtyattached;

        protected string m_strDate;

        protected string m_strDescription;

        protected double m_dbFradius;

        protected string m_strGtype;

        protected string m_strInvfArray;

        protected ObjectId m_strMvertex;

        protected double m_dbNumber;

        protected ObjectId m_strOrrf;

        protected ObjectId m_strMatref;

        protected ObjectId m_strSpref;

        /// <summary>
        /// Desparam holds a StdArrayList that stays null until assigned.
        /// </summary>
        protected StdArrayList m_strDesparamArray;

        protected GePoint3d m_ptPos;

        protected string m_strPosLine;

        protected double m_dbZDistance;

        protected GePoint3d m_ptDelPosition;

        public StructVertex()
        {
        }

        public override BaseContextHandleStrategy GetContext()
        {
            // A detached vertex falls back to the base context. Once owned, it uses the owner's
            // context and resolves references the same way its owner does.
            if (Owner == null)
                return base.GetContext();
            else
                return Owner.GetContext();
        }

        [Browsable(false)]
        public virtual double Bangle
        {
            get { return m_dbBangle; }
            set { m_dbBangle = value; }
        }

        [Browsable(false)]
        public virtual bool Built
        {
            get { return m_bBuilt; }
            set { m_bBuilt = value; }
        }

        [Browsable(false)]
        public virtual string Ctyattached
        {
            get { return m_strCtyattached; }
            set { m_strCtyattached = value; }
        }

        [Browsable(false)]
        public virtual string Date
        {
            get { return m_strDate; }
            set { m_strDate = value; }
        }

        [Browsable(false)]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        [Browsable(false)]
        public virtual StdArrayList Desparam
        {
            get { return m_strDesparamArray; }
            set { m_strDesparamArray = value; }
        }

        [Browsable(false)]
        public virtual string Gtype
        {
            get { return m_strGtype; }
            set { m_strGtype = value; }
        }

        [Browsable(false)]
        public virtual string InvfArray
        {
            get { return m_strInvfArray; }
            set { m_strInvfArray = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Matref
        {
            get { return m_strMatref; }
            set { m_strMatref = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Mvertex
        {
            get { return m_strMvertex; }
            set { m_strMvertex = value; }
        }

        [Browsable(false)]
        public virtual double Number
        {
            get { return m_dbNumber; }
            set { m_dbNumber = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get { return m_strOrrf; }
            set { m_strOrrf = value; }
        }

        [Browsable(false)]
        public virtual bool Shop
        {
            get { return m_bShop; }
            set { m_bShop = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Spref
        {
            get { return m_strSpref; }
            set { m_strSpref = value; }
        }

        [Category("基本属性"), DisplayName("位置"), Description("点的笛卡尔坐标，Z轴的坐标没有意义"),RedrawWhenChanged]
        public virtual GePoint3d Pos
        {
            // Although the description says only X and Y matter, the setter stores the whole
            // point, Z included.
            get { return m_ptPos; }
            set { m_ptPos = value; }
        }

        [Category("基本属性"), DisplayName("半径"), Description("点的倒角半径"),RedrawWhenChanged]
        public virtual double Fradius
        {
            // The radius is stored as given, with no sign or range check.
            get { return m_dbFradius; }
            set { m_dbFradius = value; }
        }


        [Browsable(false)]
        public virtual string PosLine
        {
            get { return m_strPosLine; }
            set { m_strPosLine = value; }
        }

        [Browsable(false)]
        public virtual double ZDistance
        {
            get { return m_dbZDistance; }
            set { m_dbZDistance = value; }
        }

        [Category("基本属性"), DisplayName("位置"), Browsable(false), Description("设计元件中心点的笛卡尔坐标"),RedrawWhenChanged]
        public virtual GePoint3d DelPosition
        {
            // DelPosition has a category and display name, but Browsable(false) keeps it out of
            // the editor; it is a plain stored point.
            get { return m_ptDelPosition; }
            set { m_ptDelPosition = value; }
        }

        public virtual IList<IDraw> GetLink()
        {
            // Returns null rather than an empty list, so callers must check for null before
            // iterating.
            return null;
        }

        public virtual IGrEntity Create(IGraphicSpace space)
        {
            // No entity is created for the vertex itself; it is drawn through its owner.
            return null;
        }

        #region IDraw interface
        public IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            // Delegates to the owner when the owner implements IDraw; otherwise there is no
            // representation and null is returned.
            IDraw owner = Owner as IDraw;
            if (owner != null)
                return owner.GetGraphicRepresentation(thePrimitiveFilter);
            return null;
        }
        public void Show(IGraphicSpace space)
        {
            // Showing a vertex shows its whole owner; with no drawable owner nothing happens.
            IDraw owner = Owner as IDraw;
            if (owner != null)
                owner.Show(space);
        }
        public void Update(IGraphicSpace space)
        {
            // Uses the same delegation as Show: the owner is updated, and a vertex without a
            // drawable owner is ignored.
            IDraw owner = Owner as IDraw;
            if (owner != null)
                owner.Update(space);
        }
        public void Erase(IGraphicSpace space)
        {
            IDraw owner = Owner as IDraw;
            if (owner != null)
                owner.Update(space);
        }        

        public void Highlight(IGraphicSpace space, Color color)
        {
            // The owner is highlighted in the given colour, so the highlight covers the owner's
            // whole representation, not just this vertex.
            IDraw owner = Owner as IDraw;
            if (owner != null)
                owner.Highlight(space, color);
        }

        #endregion
    }
}
