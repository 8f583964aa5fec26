/*
 * Holds a structure node of type STRU as a set of plain field-backed properties with no
 * validation. Only Description, Function and Purpose are shown in the property editor, and all
 * three sit in the same category. The rest are hidden with Browsable(false). Purpose is the one
 * value with behaviour attached: GetGlobalType checks it to decide whether the node reports the
 * grid-lines global type.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.GeometricModel;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// Structure node of type STRU. Its fields back the attributes listed in the property editor.
    /// </summary>
    public class Struct : DesignNodeObject
    {
        /// <summary>
        /// Each field backs the property of the matching name below, and neither the field nor its
        /// property adds checks or conversions.
        /// </summary>
        protected double m_dbArea;

        protected bool m_bBuilt;

        protected string m_strDescription;

        protected short m_shortDUnion;

        protected string m_strFunction;

        /// <summary>
        /// Stored and returned as given; it stays null until set, because the constructor assigns
        /// nothing.
        /// </summary>
        protected StdArrayList m_strInvfArray;

        protected double m_dbNumber;

        /// <summary>
        /// Holds an ObjectId reference rather than text, whatever the prefix suggests.
        /// </summary>
        protected ObjectId m_strOrrf;

        /// <summary>
        /// Setting this to PdmsTypeManager.GRID changes the global type the node reports; nothing
        /// else here reacts to it.
        /// </summary>
        protected string m_strPurpose;

        protected string m_strSkey;

        protected string m_strStmf;

        protected string m_strConfigForGrid;

        /// <summary>
        /// Leaves every field at its default: null for references, 0 for numbers and false for
        /// Built.
        /// </summary>
        public Struct()
        {
        }

        public override string Type
        {
            // The type code is fixed, while GetGlobalType can still report a different global
            // type.
            get { return "STRU"; }
        }

        /// <summary>
        /// A structure whose Purpose equals PdmsTypeManager.GRID reports the grid-lines global
        /// type. Any other Purpose keeps the base type.
        /// </summary>
        public override string GetGlobalType()
        {
            // The null check is redundant with the equality test, which already fails for null.
            if (Purpose != null && Purpose == PdmsTypeManager.GRID)
                return PdmsTypeManager.GRIDLINES;
            // Reached for a null Purpose and for any Purpose other than GRID.
            return base.GetGlobalType();
        }

        /// <summary>
        /// Hidden from the property editor only; code can still read and set it.
        /// </summary>
        [Browsable(false)]
        public virtual double Area
        {
            get { return m_dbArea; }
            set { m_dbArea = value; }
        }

        [Browsable(false)]
        public virtual bool Built
        {
            get { return m_bBuilt; }
            set { m_bBuilt = value; }
        }

        [Category("基本属性"), DisplayName("描述"), Description("描述")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        [Browsable(false)]
        public virtual short DUnion
        {
            get { return m_shortDUnion; }
            set { m_shortDUnion = value; }
        }

        [Category("基本属性"), Description("功能"), DisplayName("功能")]
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        [Browsable(false)]
        public virtual StdArrayList InvfArray
        {
            get { return m_strInvfArray; }
            set { m_strInvfArray = value; }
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

        [Category("基本属性"), DisplayName("目的"), Description("目的")]
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        [Browsable(false)]
        public virtual string Skey
        {
            get { return m_strSkey; }
            set { m_strSkey = value; }
        }

        [Browsable(false)]
        public virtual string Stmf
        {
            get { return m_strStmf; }
            set { m_strStmf = value; }
        }

        /// <summary>
        /// GetGlobalType does not read this; a grid structure is detected from Purpose alone.
        /// </summary>
        [Browsable(false)]
        public virtual string ConfigForGrid
        {
            get { return m_strConfigForGrid; }
            set { m_strConfigForGrid = value; }
        }

        /// <summary>
        /// Intentionally empty, so highlighting a structure draws nothing for the node itself.
        /// </summary>
        public override void Highlight(IGraphicSpace space, Color color)
        {
        }
    }
}
