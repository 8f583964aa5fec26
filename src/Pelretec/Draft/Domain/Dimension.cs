/*
 * Holds the settings of a drawing dimension as plain properties: text, pens, fonts, offsets,
 * terminators and spacing. Several of them are tagged for display in a property grid. The only
 * behaviour is CreateText, which builds an MText laid along a flow direction and flipped so it
 * stays readable. The Show override draws the inherited children only when at least two exist.
 * Values are stored as given, with no range checks or links between them.
 */
using System;
using System.Linq;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.FrameWork.BaseType;
using Pelretec.Converters;
using ObjectId = Pelretec.FrameWork.ObjectId;

namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 标注
    /// </summary>
    public class Dimension : DraftDraw
    {
        /// <summary>
        /// 标注属性
        /// </summary>
        private string m_strPkey;         //属性关键名(Attribute key)   

        /// <summary>
        /// 显示时的参考点位置
        /// </summary>
        private GePoint3d m_Dposition;    //显示时的参考点位置(Display position)

        private bool m_bLchain;           //线性标注链(Linear dimension chain)

        /// <summary>
        /// 标注参考点名称属性
        /// </summary>
        private ObjectId m_Ddname;          //标注参考点名称属性(Dimension properties name)

        /// <summary>
        /// 各标注内容间隔距离
        /// </summary>
        private double m_dDmspacing;       //各标注内容间隔距离(Dimension text spacing)

        /// <summary>
        /// 标注内容的dnx属性的截取长度
        /// </summary>
        private string m_strTruncate;      //标注内容的dnx属性的截取长度(property truncate length)

        private double m_dTSize;

        /// <summary>
        /// 标注端类型
        /// </summary>
        private string m_strDterminator;   //标注端类型(Dimension terminator)

        /// <summary>
        /// 标注文本
        /// </summary>
        private string m_strDlfg;          //标注文本(Dimension text)

        /// <summary>
        /// 标注关键名属性
        /// </summary>
        public string Pkey
        {
            get { return m_strPkey; }
            set { m_strPkey = value; }
        }

        public GePoint3d Dposition
        {
            get { return m_Dposition; }
            set { m_Dposition = value; }
        }

        public bool Lchain
        {
            get { return m_bLchain; }
            set { m_bLchain = value; }
        }

        public ObjectId Ddname
        {
            get { return m_Ddname; }
            set { m_Ddname = value; }
        }

        public double Dmspacing
        {
            get { return m_dDmspacing; }
            set { m_dDmspacing = value; }
        }

        public string Truncate
        {
            get { return m_strTruncate; }
            set { m_strTruncate = value; }
        }

        public double TSize
        {
            get { return m_dTSize; }
            set { m_dTSize = value; }
        }

        public string Dterminator
        {
            get { return m_strDterminator; }
            set { m_strDterminator = value; }
        }

        public string Dlfg
        {
            get { return m_strDlfg; }
            set { m_strDlfg = value; }
        }

        /// <summary>
        /// 标注文本偏移
        /// </summary>
        private StdArrayList m_Dtoffset  = new StdArrayList();    //标注文本偏移(Dimension text positions)
        /// <summary>
        /// The attributes show this list in a property grid under the given category and name,
        /// edited through DoubelArrayListConverter; the list starts empty rather than null until a
        /// caller replaces it.
        /// </summary>
        [System.ComponentModel.DisplayName("标注文本偏移")]
        [System.ComponentModel.Description("标注文本偏移")]
        [System.ComponentModel.TypeConverter(typeof(DoubelArrayListConverter))]
        [System.ComponentModel.Category("标注属性")]
        public StdArrayList Dtoffset
        {
            get { return m_Dtoffset; }
            set { m_Dtoffset = value; }
        }

        /// <summary>
        /// 投影文本偏移
        /// </summary>
        private StdArrayList m_Ptoffset  = new StdArrayList();     //投影文本偏移(Projection text positions)
        /// <summary>
        /// Same display and conversion setup as Dtoffset; the different attribute order has no
        /// effect on how the grid shows it.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(DoubelArrayListConverter))]
        [System.ComponentModel.Description("投影文本偏移")]
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.DisplayName("投影文本偏移")]
        public StdArrayList Ptoffset
        {
            get { return m_Ptoffset; }
            set { m_Ptoffset = value; }
        }

        /// <summary>
        /// 投影线超出长度
        /// </summary>
        private double m_dOvershoot;        //投影线超出长度(Projection line overshoot)
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.Description("投影线超出长度")]
        [System.ComponentModel.DisplayName("投影线超出长度")]
        public double Overshoot
        {
            get { return m_dOvershoot; }
            set { m_dOvershoot = value; }
        }

        /// <summary>
        /// 标注偏移长度
        /// </summary>
        private double m_dDoffset = -1;     //标线参考位置离开所标注对象的距离(Length between reference object and dimension line reference)
        /// <summary>
        /// Unlike the other lengths here, which start at 0, this one starts at -1.
        /// </summary>
        [System.ComponentModel.Category("线性标注")]
        [System.ComponentModel.DisplayName("标注偏移长度")]
        [System.ComponentModel.Description("标注偏移长度")]
        public double Doffset
        {
            get { return m_dDoffset; }
            set { m_dDoffset = value; }
        }
        
        /// <summary>
        /// 标注偏移间隔
        /// </summary>
        private double m_dDoffsetSeperate = 5;    //标注线偏移其他标线的距离
        /// <summary>
        /// Starts at 5, the only linear-dimension spacing with a positive default.
        /// </summary>
        [System.ComponentModel.DisplayName("标注偏移间隔")]
        [System.ComponentModel.Description("标注偏移间隔")]
        [System.ComponentModel.Category("线性标注")]
        public double DoffsetSeperate
        {
            get { return m_dDoffsetSeperate; }
            set { m_dDoffsetSeperate = value; }
        }

        /// <summary>
        /// 投影线文本高度
        /// </summary>
        private double m_dPtcheigh;         //投影线文本高度(Projection line text height)
        [System.ComponentModel.Description("投影线文本高度")]
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.DisplayName("投影线文本高度")]
        public double Ptcheigh
        {
            get { return m_dPtcheigh; }
            set { m_dPtcheigh = value; }
        }

        /// <summary>
        /// 标注文本高度
        /// </summary>
        private double m_dDtcheight;        //标注文本高度(Dimension text height)
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.Description("标注文本高度")]
        [System.ComponentModel.DisplayName("标注文本高度")]
        public double Dtcheight
        {
            get { return m_dDtcheight; }
            set { m_dDtcheight = value; }
        }
        
        /// <summary>
        /// 标注文本
        /// </summary>
        private string m_strDmtxt;          //标注文本(Dimension text)
        [System.ComponentModel.Description("标注文本")]
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.DisplayName("标注文本")]
        public string Dmtxt
        {
            get { return m_strDmtxt; }
            set { m_strDmtxt = value; }
        }

        /// <summary>
        /// 投影文本
        /// </summary>
        private string m_strPltxt;          //投影线(Projection line)
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.Description("投影文本")]
        [System.ComponentModel.DisplayName("投影文本")]
        public string Pltxt
        {
            get { return m_strPltxt; }
            set { m_strPltxt = value; }
        }

        /// <summary>
        /// 标注风格
        /// </summary>
        private int m_nDlpen;       //标注风格(Dimension line pen)
        [System.ComponentModel.Description("标注风格(Dimension line pen)")]
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.DisplayName("标注风格")]
        public int Dlpen
        {
            get { return m_nDlpen; }
            set { m_nDlpen = value; }
        }
        
        /// <summary>
        /// 标注垂线风格
        /// </summary>
        private int m_nPlpen;       //标注垂线风格(Projection line pen)
        [System.ComponentModel.Category("标注属性")]
        [System.ComponentModel.Description("标注垂线风格(Projection line pen)")]
        [System.ComponentModel.DisplayName("标注垂线风格")]
        public int Plpen
        {
            get { return m_nPlpen; }
            set { m_nPlpen = value; }
        }
        
        /// <summary>
        /// Properties from here down carry no DisplayName, Category or Description attributes, so a
        /// property grid lists them under their code names in the default category.
        /// </summary>
        private int m_nDtPen;       //标注文本风格(Dimension text pen)
        public int DtPen
        {
            get { return m_nDtPen; }
            set { m_nDtPen = value; }
        }
        
        private int m_nPtPen;
        public int PtPen
        {
            get { return m_nPtPen; }
            set { m_nPtPen = value; }
        }

        private int m_nDfon;        //标注字体(Dimension text Font)
        public int Dfon
        {
            get { return m_nDfon; }
            set { m_nDfon = value; }
        }
        
        private int m_nPfont;       //投影字体(Projection text Font)
        public int Pfont
        {
            get { return m_nPfont; }
            set { m_nPfont = value; }
        }

        private string m_strPjustification;     //投影文本对齐方式(#projection text justification)
        public string Pjustification
        {
            get { return m_strPjustification; }
            set { m_strPjustification = value; }
        }
        
        /// <summary>
        /// The angle is held as text, not as a number; nothing in this class parses it.
        /// </summary>
        private string m_strDtangle;        //标注文本旋转角属性(Property to define dimension text angle)
        public string Dtangle
        {
            get { return m_strDtangle; }
            set { m_strDtangle = value; }
        }
        
        private string m_strPtangle;        //投影线文本旋转角属性(Property to define projection text angle)
        public string Ptangle
        {
            get { return m_strPtangle; }
            set { m_strPtangle = value; }
        }

        private double m_dPlspacing;        //投影文本偏移(Projection text offset)
        public double Plspacing
        {
            get { return m_dPlspacing; }
            set { m_dPlspacing = value; }
        }

        private double m_dPlclearance;      //投影线间距(Projection line clearance)
        public double Plclearance
        {
            get { return m_dPlclearance; }
            set { m_dPlclearance = value; }
        }

        private bool m_bBlnk;               //Backbround blank of dimension text
        public bool Blnk
        {
            get { return m_bBlnk; }
            set { m_bBlnk = value; }
        }

        private double m_dBmargin;          //Backbround blank of dimension text margin
        public double Bmargin
        {
            get { return m_dBmargin; }
            set { m_dBmargin = value; }
        }

        private string m_strFterminator;    // Font of dimension terminator
        public string Fterminator
        {
            get { return m_strFterminator; }
            set { m_strFterminator = value; }
        }

        private string m_strDdnx;           //Property to extract datum value
        public string Ddnx
        {
            get { return m_strDdnx; }
            set { m_strDdnx = value; }
        }

        /// <summary>
        /// ACDATE, ACLock and ACDSTY are stored exactly as assigned; nothing in this class fills or
        /// reads them.
        /// </summary>
        private string m_strACDATE;         //Date Stamp
        public string ACDATE
        {
            get { return m_strACDATE; }
            set { m_strACDATE = value; }
        }
        
        private string m_strACLock;         //Edittor ID
        public string ACLock
        {
            get { return m_strACLock; }
            set { m_strACLock = value; }
        }

        private string m_strACDSTY;         //Stamp
        public string ACDSTY
        {
            get { return m_strACDSTY; }
            set { m_strACDSTY = value; }
        }

        /// <summary>
        /// Builds an MText whose reading direction follows vFlow. The angle from the X axis to
        /// vFlow about Z decides the layout. If it is above π/2 or at most -π/2, the flow points
        /// leftward, so the text is turned a further π and anchored at its bottom right to read
        /// upright. Otherwise it keeps the angle and is anchored bottom left. vOffset is given in
        /// the flow's own frame and is turned into world space before it is applied.
        /// </summary>
        protected CfMText CreateText(string strText, double dTextHeight, GePoint3d point,    GeVector3d vOffset, GeVector3d vFlow)
        {
            GeVector3d vX = GeVector3d.XAxis;
            // The code treats this angle as signed: both the flip test and the sign of the
            // offset's Y below depend on it.
            double dAngle = vX.AngleWithRefTo(vFlow, GeVector3d.ZAxis);
            // Example: an angle of 3π/4 (flow pointing up and left) is above π/2, so the text is
            // flipped; an angle of π/4 is not.
            bool bFrom1To3 = dAngle > Math.PI * 0.5 || dAngle <= -Math.PI * 0.5;
            // The offset's Y is negated when the angle is zero or negative, its Z is dropped, and
            // the vector is then rotated by the angle. Example: vOffset (2, 1) at angle π/2 stays
            // (2, 1) and rotates to (-1, 2). At -π/2 it becomes (2, -1) and rotates to (-1, -2).
            // At exactly 0 it becomes (2, -1).
            GeVector3d vNewOffset = GeTransformation3d.Rotation(GeAxis3d.OZ, dAngle) * new GeVector3d(vOffset.X, dAngle > 0 ? vOffset.Y : -vOffset.Y, 0);
                 
            CfMText mtext = new CfMText();
            mtext.XDirection = vFlow;
            mtext.Contents = strText;
            mtext.Normal = GeVector3d.ZAxis;
            mtext.Location = point;
            // Flipped text is turned an extra π so it does not read upside down, and it is
            // anchored at its bottom right so it ends at point rather than starting there.
            mtext.Rotation = bFrom1To3 ? dAngle + Math.PI : dAngle;
            mtext.Attachment = bFrom1To3 ? AttachmentPoint.BottomRight : AttachmentPoint.BottomLeft;
            // A height of zero or less leaves the MText's own default height in place.
            if (dTextHeight > 0)
                mtext.TextHeight = dTextHeight;
            // The translation is applied after Location is set, so the final position is point
            // plus the rotated offset.
            mtext.Transform(GeTransformation3d.Translation(vNewOffset));
            return mtext;
        }
        #region InfrastructureInterface

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="gr"></param>
        public override void Show(IGraphicSpace gr)
        {
            // With fewer than two children nothing is drawn, not even the first. From two on,
            // DraftDraw.Show draws children in order until one lacks IGraphics.
            if (this.SubObjects.Count < 2)
            {
                return;
            }
            base.Show(gr);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="gr"></param>
        public override void Update(IGraphicSpace gr)
        {
            // Redraws through the virtual Show, so any derived override and the two-child check
            // here both apply.
            Show(gr);
        }
        #endregion

    }
}
