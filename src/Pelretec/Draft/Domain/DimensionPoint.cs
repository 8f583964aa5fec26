/*
 * Base for a single point of a dimension, holding its pen, text, offset and overshoot settings and
 * resolving each to an effective value. Several settings use a sentinel that means inherit: a
 * one-element list holding -1 for the offsets, -1 for overshoot, a height below 0.0001, or the
 * text "#DEF". In each of these cases the value is read from the owning Dimension instead. Derived
 * classes supply the position through GetPoint, and the reference-based ones locate their design
 * object through GetRefNode using Ddname.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork.Config;
using Pelretec.FrameWork.BaseType;
using ComponentModel = System.ComponentModel;
namespace Pelretec.Draft.Domain
{
    public abstract class DimensionPoint : DraftDraw
    {
        /// <summary>
        /// The offset lists start empty. An empty list is not the inherit sentinel, so GetFromList
        /// sets no coordinate for it.
        /// </summary>
        StdArrayList m_Dtoffset = new StdArrayList();
        StdArrayList m_Ptoffset = new StdArrayList();
        StdArrayList m_Gaps = new StdArrayList();

        private int m_nDlpen;//标注风格
        private int m_nPlpen;//标注垂线风格
        private int m_nDtPen;
        private int m_nPtPen;
        private double m_dPlspacing;
        private double m_dPlclearance;
        /// <summary>
        /// 标注风格
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("标注风格"), ComponentModel.Description("标注风格(Dimension line pen)")]
        public int Dlpen
        {
            get { return this.m_nDlpen; }
            set { this.m_nDlpen = value; }
        }
        /// <summary>
        /// 投影线风格
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("标注垂线风格"), ComponentModel.Description("标注垂线风格(Projection line pen)")]
        public int Plpen
        {
            get { return this.m_nPlpen; }
            set { this.m_nPlpen = value; }
        }
        /// <summary>
        /// 标注文本风格
        /// </summary>
        public int DtPen
        {
            get { return this.m_nDtPen; }
            set { this.m_nDtPen = value; }
        }
        /// <summary>
        /// 投影线文本风格
        /// </summary>
        public int PtPen
        {
            get { return this.m_nPtPen; }
            set { this.m_nPtPen = value; }
        }
        /// <summary>
        /// 标注文本行间间隔
        /// </summary>
        public double Plspacing
        {
            get { return this.m_dPlspacing; }
            set { this.m_dPlspacing = value; }
        }
        /// <summary>
        /// 文本到箭头线间隔
        /// </summary>
        public double Plclearance
        {
            get { return this.m_dPlclearance; }
            set { this.m_dPlclearance = value; }
        }
        /// <summary>
        /// 标注文本偏移
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("标注文本偏移")
        , ComponentModel.TypeConverter(typeof(Converters.DoubelArrayListConverter))
        ,ComponentModel.Description("标注文本偏移")]
        public StdArrayList Dtoffset
        {
            get { return this.m_Dtoffset; }
            set { this.m_Dtoffset = value; }
        }
        /// <summary>
        /// 标注文本偏移
        /// </summary>
        public GeVector3d DimTextOffset
        {
            get {
                // A list of exactly [-1] defers to the owning Dimension's list. For example, [-1]
                // takes the owner's offset, while [2, 1] gives X=2 and Y=1 and leaves Z unset.
                if (this.IsDefault(this.Dtoffset))
                {
                    Dimension dimension = Owner as Dimension;
                    return new GeVector3d( this.GetFromList(dimension.Dtoffset));
                }
                return new GeVector3d(this.GetFromList(this.Dtoffset));
            }
        }
        /// <summary>
        /// 判断是否为默认值
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool IsDefault(StdArrayList list)
        {
            // Only a single-element list counts, so [-1, 0] is treated as an explicit offset. The
            // element must be a boxed double for the cast to succeed.
            if (list.Count == 1 && (double)list[0] == -1)
            {
                return true;
            }
            return false;
        }
      
        /// <summary>
        /// 得到XYZ
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private Pelretec.Graphics.GeometricProcessor.GeXYZ GetFromList(StdArrayList list)
        {


            Pelretec.Graphics.GeometricProcessor.GeXYZ xyz = new GeXYZ();
            // Reads at most three entries, in X, Y, Z order; extra entries are ignored and missing
            // ones are left unset.
            if (list.Count > 0)
            {
                xyz.X = (double)(list[0]);
            }
            if (list.Count > 1)
            {
                xyz.Y = (double)(list[1]);
            }
            if (list.Count > 2)
            {
                xyz.Z = (double)(list[2]);
            }
            return xyz;
        }
        /// <summary>
        /// 投影线文本偏移
        /// </summary>
        [ComponentModel.TypeConverter(typeof(Converters.DoubelArrayListConverter))
            , ComponentModel.Description("投影文本偏移")
            , ComponentModel.Category("属性")
            , ComponentModel.DisplayName("投影文本偏移")]
        public StdArrayList Ptoffset
        {
            get { return this.m_Ptoffset; }
            set { this.m_Ptoffset = value; }
        }
        /// <summary>
        /// 得到投影线文本偏移
        /// </summary>
        /// <returns></returns>
        public GeVector3d GetProjectLineTextOffset()
        {
            // Applies the same inherit rule as DimTextOffset, here to the projection-line text
            // offset.
            if (this.IsDefault(this.Ptoffset))
            {
                Dimension dimension = Owner as Dimension;
                return new GeVector3d(this.GetFromList(dimension.Ptoffset));
            }
            return new GeVector3d(this.GetFromList(this.m_Ptoffset));
        }
        private double m_dOvershoot;
        /// <summary>
        /// 投影线超出长度
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("投影线超出长度"), ComponentModel.Description("投影线超出长度")]
        public double Overshoot
        {
            get { return this.m_dOvershoot; }
            set { this.m_dOvershoot = value; }
        }
        public double GetOvershoot()
        {
            // -1 is the inherit sentinel; any other value, including 0, is used as given.
            if (this.m_dOvershoot == -1)
            {
                Dimension dimension = Owner as Dimension;
                return dimension.Overshoot;
            }
            return Overshoot;
        }
        //投影线文本高度
        private double m_dPtcheigh;
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("投影线文本高度"), ComponentModel.Description("投影线文本高度")]
        public double Ptcheigh
        {
            get { return this.m_dPtcheigh; }
            set { this.m_dPtcheigh = value; }
        }
        public double GetProjectLineTextHeigh()
        {
            // Heights below 0.0001, including 0 and negatives, count as unset and take the owner's
            // height.
            if (this.m_dPtcheigh < 0.0001)
            {
                Dimension dimension = Owner as Dimension;
                return dimension.Ptcheigh;
            }
            return Ptcheigh;
        }
        private string m_strDmtxt;
        /// <summary>
        /// 标注文本内容
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("标注文本内容"), ComponentModel.Description("标注文本内容")]
        public string Dmtxt
        {
            get { return this.m_strDmtxt; }
            set { this.m_strDmtxt = value; }
        }
        public string GetDimText()
        {
            // The exact string "#DEF" means the owner's dimension text is used; null or any other
            // text is returned unchanged.
            if (Dmtxt == "#DEF")
            {
                Dimension dimension = Owner as Dimension;
                return dimension.Dmtxt;
            }
            return Dmtxt;
        }
        private string m_strPltxt;
        /// <summary>
        /// 投影文本内容
        /// </summary>
        [ComponentModel.Category("属性"), ComponentModel.DisplayName("投影文本内容"), ComponentModel.Description("投影文本内容")]
        public string Pltxt
        {
            get { return this.m_strPltxt; }
            set { this.m_strPltxt = value; }
        }
        public string GetProjectLineText()
        {
            // Applies the same "#DEF" rule to the projection-line text.
            if (Pltxt == "#DEF")
            {
                Dimension dimension = Owner as Dimension;
                return dimension.Pltxt;
            }
            return Pltxt;
        }
        private string m_strPjustification;
        public string Pjustification
        {
            get { return this.m_strPjustification; }
            set { this.m_strPjustification = value; }
        }
        private int m_nDfon ;
        public int Dfon
        {
            get { return this.m_nDfon; }
            set { this.m_nDfon = value; }
        }
        private int m_nPfont ;
        public int Pfont
        {
            get { return this.m_nPfont; }
            set { this.m_nPfont = value; }
        }
        private string m_strDtangle ;
        /// <summary>
        /// 标注文本角度
        /// </summary>
        public string Dtangle
        {
            get { return this.m_strDtangle; }
            set { this.m_strDtangle = value; }
        }
        private string m_strPtangle;
        /// <summary>
        /// 投影文本角度
        /// </summary>
        public string Ptangle
        {
            get { return this.m_strPtangle; }
            set { this.m_strPtangle = value; }
        }
        private string m_strDdnx;
        /// <summary>
        /// 文档注释
        /// </summary>
        public string Ddnx
        {
            get { return this.m_strDdnx; }
            set { this.m_strDdnx = value; }
        }
        /// <summary>
        /// Identifies the referenced design object; GetRefNode resolves it.
        /// </summary>
        private ObjectId m_Ddname;
        public ObjectId Ddname
        {
            get { return this.m_Ddname; }
            set { this.m_Ddname = value; }
        }

        /// <summary>
        /// Opens the design module through the owner of this object's module, then fetches the node
        /// by Ddname. Returns null when that module cannot be opened.
        /// </summary>
        protected NodeObject GetRefNode()
        {
            Module designModule = this.GetModule().Owner.OpenModule( Module.DesignModule );
            if (designModule == null)
            {
                return null;
            }
            return designModule.Accessor.Get(this.Ddname) ;
        }
        protected bool CanCaculate()
        {
            // True only when the reference resolves to a design node, the same test the
            // reference-based GetPoint overrides make before computing a position.
            NodeObject m_RefNode = this.GetRefNode();
            return (m_RefNode is Pelretec.Design.DesignNodeObject);
        }
        /// <summary>
        /// 投影文本的间距
        /// </summary>
        public StdArrayList Gaps
        {
            get { return this.m_Gaps; }
            set { this.m_Gaps = value; }
        }

        /// <summary>
        /// Starts at 0.
        /// </summary>
        double m_dSrtpriority = 0;
        /// <summary>
        /// 相关优先级
        /// </summary>
        public double Srtpriority
        {
            get
            {
                return this.m_dSrtpriority;
            }
            set
            {
                this.m_dSrtpriority = value;
            }
        }

        /// <summary>
        /// Each concrete point type supplies its position, either stored or looked up from the
        /// referenced object.
        /// </summary>
        public abstract GePoint3d GetPoint();
    }
}
