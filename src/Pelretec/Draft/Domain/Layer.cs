/*
 * Carries the annotation and layout settings of one drawing layer on top of HasXYPosDraftDraw:
 * pens kept as ints, sizes, spacings and offsets as doubles, terminator and alignment names as
 * strings, a few flags, a direction, two lists and a style object id. Every property is a direct
 * get/set over its own field with no validation or side effect, so a value read back is the last
 * one stored. Defaults follow C# field rules except where an initializer is given: visibility
 * starts true, two strings start empty and both lists start as new empty lists.
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 图层类
    /// </summary>
    public class Layer : HasXYPosDraftDraw
    {
        /// <summary>
        /// Starts true, so a new layer counts as visible until something sets it false; the other
        /// bool fields here have no initializer and start false.
        /// </summary>
        private bool m_bLvisibility = true;                     //可见性
        private string m_strPurpose;                            //图层用途
        /// <summary>
        /// This and the other int settings below are plain ints with no range check; until they are
        /// set they read as 0.
        /// </summary>
        private int m_nNlpen;                                   //注释风格
        private double m_dUcode;                                //单位
        private int m_nPcode;                                   //精度
        private int m_nFont;                                    //字体
        private int m_nTpen;                                    //文本颜色
        private int m_nLlpen;                                   //引线风格
        private int m_nLfpen;                                   //标签框风格
        private int m_nPlpen;                                   //标注垂线风格
        private int m_nDlpen;                                   //标注风格
        private int m_nFpen;                                    //填充模式
        /// <summary>
        /// Unlike its neighbours this field is public, so it can be changed directly or through the
        /// Lterminator property; both reach the same storage.
        /// </summary>
        public string m_strLterminator;                         //引线端类型
        /// <summary>
        /// Dterminator and Justification start as empty strings, while the other string fields
        /// start as null, so code reading the strings must allow for both.
        /// </summary>
        private string m_strDterminator = "";                   //标注端类型
        private string m_strJustification = "";                 //对齐方式
        private string m_strAlignment;                          //对齐类型
        private double m_dTSize;                                //文本大小
        private int m_nMPen;                                    //标记
        private int m_nChpen;                                   //中心颜色
        private double m_dChosht;                               //中心大小
        private double m_dAsubtended;                           //翘角
        private double m_dOvershoot;                            //过冲
        private double m_dPlclearance;                          //标注垂线间距
        private double m_dDoffset;                              //标注偏离
        private double m_dDmspacing;                            //标注间距
        /// <summary>
        /// Gets a value only through the Direction setter; nothing in this class assigns or
        /// normalises it.
        /// </summary>
        private GeDirection3d m_Direction;                      //方向向量
        private bool m_bLleader;                                //引线
        private bool m_bLframe;                                 //标签框
        private double m_dCheight;                              //文字高度
        private string m_strLshape;                             //领域造型
        private string m_strPjustificatio;                      //位置对齐类型
        private double m_dGbox;                                 //网格间距
        private double m_dCspacing;                             //注释间距
        private double m_dLspacing;                             //行距
        private double m_dLlclearance;                          //引线距离
        /// <summary>
        /// Both lists are created with the layer, so Xyscale and Bpoffset are not null unless a
        /// caller assigns null through their setters.
        /// </summary>
        private StdArrayList m_Xyscale = new StdArrayList();    //图层的缩放比列
        private StdArrayList m_Bpoffset = new StdArrayList();   //定位点偏离
        private bool m_bBlnk;                                   //空
        private double m_dBmargin;                              //图块边距
        private ObjectId m_Trsf;                                //应用的样式类ItemStyle的id
        private string m_strFterminator;                        //填充类型
        private string m_strSpPurpose;                          //极端用途
        private string m_strFunction;                           //功能
        private string m_strACDSTY;                             //DML样式
        private string m_strNtext;                              //注释文本

        /// <summary>
        /// Reports the fixed code "LAYE" whatever is assigned; the setter drops the value.
        /// </summary>
        public override string Type
        {
            get { return "LAYE"; }
            set { }
        }

        public bool Lvisibility
        {
            get { return m_bLvisibility; }
            set { m_bLvisibility = value; }
        }

        public string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        /// <summary>
        /// Category, Description and DisplayName from System.ComponentModel only describe the
        /// property to tools that read them, such as a property grid; they do not change how the
        /// value is stored.
        /// </summary>
        [Category("属性")]
        [Description("注释风格(Note line pen)")]
        [DisplayName("注释风格")]
        public int Nlpen
        {
            get { return m_nNlpen; }
            set { m_nNlpen = value; }
        }

        /// <summary>
        /// Ucode is a double like the sizes below and accepts any value, including zero or a
        /// negative number.
        /// </summary>
        [Description("单位")]
        [DisplayName("单位")]
        [Category("属性")]
        public double Ucode
        {
            get { return m_dUcode; }
            set { m_dUcode = value; }
        }

        [Description("精度")]
        [Category("属性")]
        [DisplayName("精度")]
        public int Pcode
        {
            get { return m_nPcode; }
            set { m_nPcode = value; }
        }

        [Description("字体")]
        [DisplayName("字体")]
        [Category("属性")]
        public int Font
        {
            get { return m_nFont; }
            set { m_nFont = value; }
        }

        [Description("文本颜色")]
        [Category("属性")]
        [DisplayName("文本颜色")]
        public int Tpen
        {
            get { return m_nTpen; }
            set { m_nTpen = value; }
        }

        [Description("引线风格(Leader Line pen)")]
        [DisplayName("引线风格")]
        [Category("属性")]
        public int Llpen
        {
            get { return m_nLlpen; }
            set { m_nLlpen = value; }
        }

        [Category("属性")]
        [Description("标签框风格(Label frame pen)")]
        [DisplayName("标签框风格")]
        public int Lfpen
        {
            get { return m_nLfpen; }
            set { m_nLfpen = value; }
        }

        [Category("属性")]
        [DisplayName("标注垂线风格")]
        [Description("标注垂线风格(Projection line pen)")]
        public int Plpen
        {
            get { return m_nPlpen; }
            set { m_nPlpen = value; }
        }

        [DisplayName("标注风格")]
        [Description("标注风格(Dimension line pen)")]
        [Category("属性")]
        public int Dlpen
        {
            get { return m_nDlpen; }
            set { m_nDlpen = value; }
        }

        [DisplayName("填充模式")]
        [Category("属性")] 
        [Description("阴影风格(Hatch Pattern)")]
        public int Fpen
        {
            get { return m_nFpen; }
            set { m_nFpen = value; }
        }

        [Category("属性")]
        [Description("引线端类型(Leader terminator)")]
        [DisplayName("引线端类型")]
        public string Lterminator
        {
            get { return m_strLterminator; }
            set { m_strLterminator = value; }
        }

        /// <summary>
        /// The description lists Off, Arrow, Dot and Obliques, but the setter takes any string;
        /// nothing here checks the value against that list.
        /// </summary>
        [Category("属性")]
        [DisplayName("标注端类型")]
        [Description("标注端类型(Dimension terminator),有Off、Arrow、Dot、Obliques几种类型")]
        public string Dterminator
        {
            get { return m_strDterminator; }
            set { m_strDterminator = value; }
        }

        /// <summary>
        /// From here on no property carries display attributes, so tools that read them show these
        /// without the grouping and display names given above.
        /// </summary>
        public string Justification
        {
            get { return m_strJustification; }
            set { m_strJustification = value; }
        }

        public string Alignment
        {
            get { return m_strAlignment; }
            set { m_strAlignment = value; }
        }

        /// <summary>
        /// Each remaining property is a bare wrapper over the field of the same name with a type
        /// prefix, for example TSize over m_dTSize.
        /// </summary>
        public double TSize
        {
            get { return m_dTSize; }
            set { m_dTSize = value; }
        }

        public int MPen
        {
            get { return m_nMPen; }
            set { m_nMPen = value; }
        }

        public int Chpen
        {
            get { return m_nChpen; }
            set { m_nChpen = value; }
        }

        public double Chosht
        {
            get { return m_dChosht; }
            set { m_dChosht = value; }
        }

        /// <summary>
        /// This angle and the overshoot, clearance, offset and spacing values after it are doubles
        /// stored as they come; no unit or range is enforced in this class.
        /// </summary>
        public double Asubtended
        {
            get { return m_dAsubtended; }
            set { m_dAsubtended = value; }
        }

        public double Overshoot
        {
            get { return m_dOvershoot; }
            set { m_dOvershoot = value; }
        }

        public double Plclearance
        {
            get { return m_dPlclearance; }
            set { m_dPlclearance = value; }
        }

        public double Doffset
        {
            get { return m_dDoffset; }
            set { m_dDoffset = value; }
        }

        public double Dmspacing
        {
            get { return m_dDmspacing; }
            set { m_dDmspacing = value; }
        }

        /// <summary>
        /// The setter stores what it is given without checking or normalising it.
        /// </summary>
        public GeDirection3d Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public bool Lleader
        {
            get { return m_bLleader; }
            set { m_bLleader = value; }
        }

        public bool Lframe
        {
            get { return m_bLframe; }
            set { m_bLframe = value; }
        }

        /// <summary>
        /// Cheight and TSize are separate fields; setting one leaves the other unchanged.
        /// </summary>
        public double Cheight
        {
            get { return m_dCheight; }
            set { m_dCheight = value; }
        }

        public string Lshape
        {
            get { return m_strLshape; }
            set { m_strLshape = value; }
        }

        public string Pjustificatio
        {
            get { return m_strPjustificatio; }
            set { m_strPjustificatio = value; }
        }

        public double Gbox
        {
            get { return m_dGbox; }
            set { m_dGbox = value; }
        }

        public double Cspacing
        {
            get { return m_dCspacing; }
            set { m_dCspacing = value; }
        }

        public double Lspacing
        {
            get { return m_dLspacing; }
            set { m_dLspacing = value; }
        }

        public double Llclearance
        {
            get { return m_dLlclearance; }
            set { m_dLlclearance = value; }
        }

        /// <summary>
        /// The getter returns the stored object and the setter replaces it outright, including with
        /// null; the initial empty list is then gone.
        /// </summary>
        public StdArrayList Xyscale
        {
            get { return m_Xyscale; }
            set { m_Xyscale = value; }
        }

        /// <summary>
        /// Bpoffset behaves like Xyscale: a new value replaces the list rather than merging with
        /// it.
        /// </summary>
        public StdArrayList Bpoffset
        {
            get { return m_Bpoffset; }
            set { m_Bpoffset = value; }
        }

        public bool Blnk
        {
            get { return m_bBlnk; }
            set { m_bBlnk = value; }
        }

        public double Bmargin
        {
            get { return m_dBmargin; }
            set { m_dBmargin = value; }
        }

        /// <summary>
        /// Kept as given; nothing in this class resolves the id to the style it refers to.
        /// </summary>
        public ObjectId Trsf
        {
            get { return m_Trsf; }
            set { m_Trsf = value; }
        }

        public string Fterminator
        {
            get { return m_strFterminator; }
            set { m_strFterminator = value; }
        }

        public string SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }

        public string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        public string ACDSTY
        {
            get { return m_strACDSTY; }
            set { m_strACDSTY = value; }
        }

        /// <summary>
        /// Like the other strings without an initializer, Ntext reads as null until set.
        /// </summary>
        public string Ntext
        {
            get { return m_strNtext; }
            set { m_strNtext = value; }
        }
    }
}
