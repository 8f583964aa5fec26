/*
 * Holds one drawing symbol: its keys and header values, as read from or written to one Symbol.asc
 * record, its reference points, and its outline, insulation and tracing polylines as lists of 3D
 * points. SymbolManager fills these values when it loads a file and writes them back in SaveAs,
 * and the editor form changes them as the user draws. CreateEntity turns the outline lists into a
 * GmSet of polylines. When SKeySpindle names another symbol of the owning SymbolManager, it adds
 * that symbol's geometry, turned a quarter turn and moved onto this symbol's Spindle point.
 * TransformBy moves every stored point by one transformation, and CopyData and Clone copy the
 * values while sharing the point lists.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Symbol
{
      /// <summary>
      /// 符号镜像类型： 镜像
      /// 根据Symbol.asc文件的说明，以下情况符号才可以镜像。
      /// </summary>
      public enum MirrorType
      {
            /// <summary>
            /// 符号不能镜像
            /// </summary>
            eNone = 0,
            /// <summary>
            /// 符号水平镜像（水平线上下翻转）， 有两种情况可以这样翻转。
            /// 一种是管道是平的，支管向上下引伸，通常的符号图保存到文件中后，该
            /// 符号在AVEVA Draft显示时方向为向上、向下。
            /// 而另一种是支管是垂直的，使用前先在PDMAX界面中将管道图改为垂直显
            /// 示方式，这样对象符号才可以水平翻转。
            /// 在这种情况下，绘图对象坐标系的原点在手柄连接点(手柄取不到连接点，
            /// 自动选取管道中心点作为手柄连接点)。
            /// </summary>
            eHorizontal,
            /// <summary>
            /// 管道是垂直的，支管向左引伸。 符号镜像方式是垂直的，将CCDws.4记录
            /// 中的第一个字符6改为‘1’，然后复制一份，命名为某个镜像符号英文字
            /// 符号（一般是第一符号加R表示反转）。
            /// 在这种情况下，绘图对象坐标系的原点在符号的‘起点’，符号的镜像是以‘起点’为中心左右翻转。
            /// </summary>
            eVetical
      }

      /// <summary>
      /// 一个 Symbol 类，保存了一世Symbol的属性以及绘制该Symbol的数据。
      /// </summary>
      public class Symbol
      {
            #region 构造 (merged from 017's copy)
            /// <summary>
            /// The library the symbol belongs to; CreateSpindle looks the spindle symbol up in it.
            /// </summary>
            private SymbolManager m_Manager = null;

            /// <summary>
            /// Leaves the manager null. A symbol made this way can hold and transform data, but
            /// once SKeySpindle is set to a non-empty key, CreateSpindle, and so CreateEntity, need
            /// a manager to look the key up in.
            /// </summary>
            public Symbol()
            {
            }

            /// <summary>
            /// The owner is the library that CreateSpindle searches. LoadSymbol passes itself here,
            /// and Clone passes the same owner on to the copy.
            /// </summary>
            public Symbol(SymbolManager owner)
            {
                  m_Manager = owner;
            }
            #endregion

            #region FlowArrowType & OrientationType & DimensionType & HaveDefaultSpindle (merged from 017's copy)
            private int m_nFlowArrowType = 0; // 默认时没有流向箭头
            private int m_nOrientationType = 0; // 1表示4个方向，2表示2个方向，0表示无方向
            private int m_nDimensionType; // 尺寸类型，1表示1个数值，2表示2个数值
            private bool m_bHaveDefaultSpindle = false; // 是否拥有默认相连符号

            public int FlowArrowType
            {
                  get { return m_nFlowArrowType; }
                  set { m_nFlowArrowType = value; }
            }
            public int OrientationType
            {
                  get { return m_nOrientationType; }
                  set { m_nOrientationType = value; }
            }
            public int DimensionType
            {
                  get { return m_nDimensionType; }
                  set { m_nDimensionType = value; }
            }
            public bool HaveDefaultSpindle
            {
                  get { return m_bHaveDefaultSpindle; }
                  set { m_bHaveDefaultSpindle = value; }
            }
            #endregion

            #region Symbol id
            /// <summary>
            /// The key under which SymbolManager files the symbol. LoadSymbol sets it to SKeyOld,
            /// but the two are separate fields: setting SKeyOld later does not change the id, and
            /// CopyData copies SKeyOld but not the id.
            /// </summary>
            private String m_strId = "";
            public String GetId()
            {
                  return m_strId;
            }

            public void SetId(String strId)
            {
                  m_strId = strId;
            }

            /// <summary>
            /// The editor's symbol combo box shows its items by this text, and the delete and
            /// cancel prompts quote it, so they show SKeyOld and not the id.
            /// </summary>
            public override string ToString()
            {
                  return string.Format("Symbol Key: {0}", this.SKeyOld);
            }
            #endregion

            #region SKeyOld
            /// <summary>
            /// The key LoadSymbol turns into the id and that the editor compares when it looks for
            /// a duplicate on New. SaveAs writes it as OLD_SKEY.
            /// </summary>
            private String m_strSKeyOld = "";
            /// <summary>
            /// OldSKey -- 符号分类键值
            /// </summary>
            public String SKeyOld
            {
                  get { return m_strSKeyOld; }
                  set { m_strSKeyOld = value; }
            }
            #endregion

            #region SKeyNew
            /// <summary>
            /// Written as NEW_SKEY. FindWeld searches it alongside SKeyOld.
            /// </summary>
            private String m_strSKeyNew = "";
            /// <summary>
            /// NewSKey -- 符号分类键值
            /// </summary>
            public String SkeyNew
            {
                  get { return m_strSKeyNew; }
                  set { m_strSKeyNew = value; }
            }
            #endregion

            #region m_strBranch
            private String m_strBranch;
            /// <summary>
            /// 采用分支路图形管道（分支和洗的BRAN）
            /// </summary>
            public String Branch
            {
                set
                {
                    m_strBranch = value;
                }
                get
                {
                    return m_strBranch;
                }
            }
            #endregion

            #region SymbolDecriptions
            private string m_strSymbolDesc = "";
            /// <summary>
            /// 符号的说明(中文)
            /// </summary>
            public string SymbolDecriptions
            {
                  get { return m_strSymbolDesc; }
                  set { m_strSymbolDesc = value; }
            }
            #endregion

            #region SymbolDecriptionsEn
            private string m_strSymbolDescEn = "";
            /// <summary>
            /// 符号说明(英文)
            /// </summary>
            public string SymbolDecriptionsEn
            {
                  get { return m_strSymbolDescEn; }
                  set { m_strSymbolDescEn = value; }
            }

            #endregion

            #region Dimensions
            /// <summary>
            /// Each entry is one triple as LoadSymbol builds it from UCLIP_DRAFT: a name string and
            /// two doubles. SaveAs writes entries back by the ToString of items 0 to 2, so every
            /// entry needs at least three items.
            /// </summary>
            private List<Object[]> m_Dimensions = new List<object[]>();
            /// <summary>
            /// 尺寸
            /// </summary>
            public List<Object[]> Dimensions
            {
                  get { return m_Dimensions; }
                  set { m_Dimensions = value; }
            }
            #endregion

            #region SymbolSheet
            /// <summary>
            /// LoadSymbol takes the last space-separated word of the sheet line, so a sheet name
            /// with a space keeps only its last word. SaveAs writes it back as 'SYMBOL_SHEET name'.
            /// </summary>
            private string m_strSymbolSheet = "";
            /// <summary>
            /// 符号所在DWG图的文件名(通常的DWG名为 PDMSS.DWG）
            /// </summary>
            public string SymbolSheet
            {
                  get { return m_strSymbolSheet; }
                  set { m_strSymbolSheet = value; }
            }
            #endregion

            #region ScaleFactor
            /// <summary>
            /// Ratio between symbol units and the editor's panel units. A committed panel point is
            /// multiplied by it before it is stored, and the repaint divides by it. With 2, panel
            /// point (10, 5) is stored as (20, 10, 0).
            /// </summary>
            private Double m_dScaleFactor;
            public Double ScaleFactor
            {
                set
                {
                    m_dScaleFactor = value;
                }
                get
                {
                    return m_dScaleFactor;
                }
            }
            #endregion

            #region Language & Version & Rev & Type
            /// <summary>
            /// Language, DraftVersion and Rev are the first three values of a record's header line,
            /// and SaveAs writes them back in that order.
            /// </summary>
            private string m_strLanguage = "";
            private string m_strVersion = "";
            private string m_strRev = "";
            /// <summary>
            /// Starts at 1, and LoadSymbol replaces it with the TYPE value of the record.
            /// </summary>
            private Int32 m_i32Type = 1;
            /// <summary>
            /// -- 设计软件的语言版本
            /// </summary>
            public string Language
            {
                  get { return m_strLanguage; }
                  set { m_strLanguage = value; }
            }
            public string DraftVersion
            {
                  get { return m_strVersion; }
                  set { m_strVersion = value; }
            }
            public string Rev
            {
                  get { return m_strRev; }
                  set { m_strRev = value; }
            }

            public Int32 Type
            {
                  get { return m_i32Type; }
                  set { m_i32Type = value; }
            }
            #endregion

            #region Symbol Spindle, Start, End
            /// <summary>
            /// Start and End begin at the origin with Z 0. The editor draws such a point, and
            /// CheckBeforCommitted accepts it as given, whenever its Z is 0 or more.
            /// </summary>
            private GePoint3d m_Start = new GePoint3d(0.0, 0.0, 0.0);

            public GePoint3d Start
            {
                  get { return m_Start; }
                  set { m_Start = value; }
            }
            private GePoint3d m_End = new GePoint3d(0.0, 0.0, 0.0);
            public GePoint3d End
            {
                  set { m_End = value; }
                  get { return m_End; }
            }
            /// <summary>
            /// A Z of -1 marks 'no spindle point'. The editor draws the spindle only when Z is 0 or
            /// more, and CheckBeforCommitted refuses a symbol that has an SKeySpindle while Z here
            /// is still negative. ResetGraphics puts this value back.
            /// </summary>
            private GePoint3d m_Spindle = new GePoint3d(0.0, 0.0, -1.0);
            /// <summary>
            /// -- 手柄连接点，只有TYPE=1 的符号可以定义，TYPE=2处理不了。
            /// TYPE=1的符号用于通常的三维管道繁盛图。
            /// 其实上述对管道的定义经不起实际图形的考验，目前工作也只能按实际工作的管道配置。
            /// </summary>
            public GePoint3d Spindle
            {
                  set { m_Spindle = value; }
                  get { return m_Spindle; }
            }
            #endregion

            #region SpindleMirrorRule
            /// <summary>
            /// Read from and written to the MIRROR_TYPE field of the header as plain text.
            /// </summary>
            private String m_strSpindleMirrorRule = "";
            /// <summary>
            /// -- 镜像规则，规则类型分别为字母‘A’，‘B’，‘C’，‘J’，‘M’，‘N’，‘R’，和‘O’。
            /// </summary>
            public String SpindleMirrorRule
            {
                set
                {
                    m_strSpindleMirrorRule = value;
                }
                get
                {
                    return m_strSpindleMirrorRule;
                }
            }
            #endregion

            #region MirrorType
            /// <summary>
            /// Read from the MIRROW field as a number, 0 eNone, 1 eHorizontal, 2 eVetical, and
            /// written back as that number. The editor disables its mirror button for eNone.
            /// </summary>
            private MirrorType m_MirrorType;
            /// <summary>
            /// -- MIRROR镜像字符串， 镜像用法参见 'OFL'命令
            /// </summary>
            public MirrorType MirrorType
            {
                set
                {
                    m_MirrorType = value;
                }
                get
                {
                    return m_MirrorType;
                }
            }
            #endregion

            #region SKeySpindle
            /// <summary>
            /// Key of the symbol that CreateSpindle attaches. An empty string means there is none.
            /// CheckBeforCommitted needs a spindle point whenever this is non-empty.
            /// </summary>
            private String m_strSKeySpindle = "";
            /// <summary>
            /// -- TC0(TC1)SKEY NEW系列中PLANT^STYL表中STYL_LOCK=TRUE时存储其STYL_SKEY
            /// </summary>
            public String SKeySpindle
            {
                set
                {
                    m_strSKeySpindle = value;
                }
                get
                {
                    return m_strSKeySpindle;
                }
            }
            #endregion

            #region HeightTappingPoints1
            /// <summary>
            /// HeightTappingPoints1, HeightTappingPoints2, BreakOutDistance and ScaleFactor are the
            /// four double fields of the header. They are parsed and written with the current
            /// culture.
            /// </summary>
            private Double m_dHeightTap1 = 0.0;
            /// <summary>
            /// -- 第一特点的显示管道高度
            /// </summary>
            public Double HeightTappingPoints1
            {
                set
                {
                    m_dHeightTap1 = value;
                }
                get
                {
                    return m_dHeightTap1;
                }
            }
            #endregion

            #region HeightTappingPoints2
            private Double m_dHeightTap2 = 0.0;
            public Double HeightTappingPoints2
            {
                set
                {
                    m_dHeightTap2 = value;
                }
                get
                {
                    return m_dHeightTap2;
                }
            }
            #endregion

            #region BreakOutDistance
            private Double m_dBreakOutDist;
            /// <summary>
            /// -- Symbol允许脱离管道中心线的尺寸
            /// </summary>
            public Double BreakOutDistance
            {
                set
                {
                    m_dBreakOutDist = value;
                }
                get
                {
                    return m_dBreakOutDist;
                }
            }
            #endregion

            #region SKEY
            /// <summary>
            /// Nullable, with null for no numeric key. LoadSymbol and SaveAs neither read nor write
            /// it, while CopyData does copy it.
            /// </summary>
            private System.Int64? m_SKEY;
            public System.Int64? SKEY
            {
                set
                {
                    m_SKEY = value;
                }
                get
                {
                    return m_SKEY;
                }
            }
            #endregion

            #region UserDevice
            private String m_strUserDevice;
            public String UserDevice
            {
                set
                {
                    m_strUserDevice = value;
                }
                get
                {
                    return m_strUserDevice;
                }
            }
            #endregion

            #region SymbolSubType
            private String m_strSymbolSubType;
            public String SymbolSubType
            {
                set
                {
                    m_strSymbolSubType = value;
                }
                get
                {
                    return m_strSymbolSubType;
                }
            }
            #endregion

            #region CreateUser
            private string m_strCreateUser;
            public string CreateUser
            {
                set
                {
                    m_strCreateUser = value;
                }
                get
                {
                    return m_strCreateUser;
                }
            }
            #endregion

            #region CreateDate
            private System.DateTime? m_CreateDate;
            public System.DateTime? CreateDate
            {
                set
                {
                    m_CreateDate = value;
                }
                get
                {
                    return m_CreateDate;
                }
            }
            #endregion



            // *****************************************************************************************
            // Symbol Borders, Insulations, Tracings

            #region IsometricRoutingFrom
            private string m_strIsometricRoutingFrom;
            /// <summary>
            /// 从轴测绘图型导出(ISODRAFT)
            /// </summary>
            public string IsometricRoutingFrom
            {
                set
                {
                    m_strIsometricRoutingFrom = value;
                }
                get
                {
                    return m_strIsometricRoutingFrom;
                }
            }
            #endregion

            #region ListBorders
            /// <summary>
            /// Each inner list is one open polyline in symbol units, drawn by joining its points in
            /// order. CreateBody turns every list into one GmPolyline, and SaveAs writes each list
            /// as its own numbered layer line.
            /// </summary>
            private List<List<GePoint3d>> m_ListBorders = new List<List<GePoint3d>>();
            /// <summary>
            /// 符号的‘外形’界线坐标信息
            /// </summary>
            public List<List<GePoint3d>> ListBorders
            {
                  set
                  {
                        m_ListBorders = value;
                  }
                  get
                  {
                        return m_ListBorders;
                  }
            }
            #endregion

            #region ListInsulations
            private List<List<GePoint3d>> m_ListInsulations = new List<List<GePoint3d>>();
            /// <summary>
            /// 绘制‘保温层’的点
            /// </summary>
            public List<List<GePoint3d>> ListInsulations
            {
                  set
                  {
                        m_ListInsulations = value;
                  }
                  get
                  {
                        return m_ListInsulations;
                  }
            }
            #endregion

            #region ListTracings
            private List<List<GePoint3d>> m_ListTracings = new List<List<GePoint3d>>();
            /// <summary>
            /// 绘制‘伴热层’的点
            /// </summary>
            public List<List<GePoint3d>> ListTracings
            {
                  set
                  {
                        m_ListTracings = value;
                  }
                  get
                  {
                        return m_ListTracings;
                  }
            }
            #endregion

            // *****************************************************************************************
            // When the Symbol designed, it will contain these attributes.

            #region TappingPoints
            /// <summary>
            /// 可以有多个Tapping Points。一般该属性存储的点个数为1-3，少部分情况为0.
            /// </summary>
            private LinkedList<GePoint3d> m_TappingPoints = new LinkedList<GePoint3d>();
            /// <summary>
            /// Order is kept. SaveAs numbers the points _TP1, _TP2 and so on in list order, and
            /// LoadSymbol reads only _TP1 to _TP9, which is why the editor caps the list at 9.
            /// </summary>
            public LinkedList<GePoint3d> TappingPoints
            {
                  set
                  {
                        m_TappingPoints = value;
                  }
                  get
                  {
                        return m_TappingPoints;
                  }
            }
            #endregion

            #region Constants
            /// <summary>
            /// 定义的常量
            /// </summary>
            private List<Double> m_Constants = new List<double>();
            /// <summary>
            /// Filled by LoadSymbol from the CONSTANTS line in file order. SaveAs writes it back
            /// only when it is not empty.
            /// </summary>
            public List<double> Constants
            {
                  set
                  {
                        m_Constants = value;
                  }
                  get
                  {
                        return m_Constants;
                  }
            }
            #endregion

            #region CanHaveSpindle
            /// <summary>
            /// When false, the editor disables its spindle-point button after a New or an Edit.
            /// </summary>
            private Boolean m_bCanHaveSpindle = false;
            /// <summary>
            /// 是否可以有手柄
            /// </summary>
            public Boolean CanHaveSpindle
            {
                  set { m_bCanHaveSpindle = value; }
                  get { return m_bCanHaveSpindle; }
            }
            #endregion

            #region CanHaveTappingPoints
            private Boolean m_bCanHaveTappingPoints = false;
            /// <summary>
            /// When false, the editor disables its tapping-point button after a New or an Edit.
            /// </summary>
            public Boolean CanHaveTappingPoints
            {
                  get { return m_bCanHaveTappingPoints; }
                  set { m_bCanHaveTappingPoints = value; }
            }
            #endregion

            /// <summary>
            /// Overwrites this symbol's values with those of symbol. Dimensions, the three layer
            /// lists, TappingPoints and Constants are assigned by reference, so afterwards both
            /// symbols share those lists, and a Clear, Add or TransformBy on one shows in the
            /// other. The id, the manager, FlowArrowType, OrientationType, DimensionType and
            /// HaveDefaultSpindle keep their present values. The editor uses this to restore a
            /// symbol from the recycle view.
            /// </summary>
            public void CopyData(Symbol symbol)
            {
                  m_strSKeyOld = symbol.SKeyOld;
                  m_strSKeyNew = symbol.SkeyNew;
                  m_strBranch = symbol.Branch;
                  m_strSymbolDesc = symbol.m_strSymbolDesc;
                  m_strSymbolDescEn = symbol.SymbolDecriptionsEn;
                  m_strSymbolSheet = symbol.SymbolSheet;

                  m_Dimensions = symbol.Dimensions;
                  m_dScaleFactor = symbol.ScaleFactor;
                  m_strLanguage = symbol.Language;
                  m_strVersion = symbol.DraftVersion;
                  m_strRev = symbol.Rev;
                  m_i32Type = symbol.m_i32Type;
                  m_Start = symbol.Start;
                  m_End = symbol.End;
                  m_Spindle = symbol.Spindle;
                  m_strSpindleMirrorRule = symbol.SpindleMirrorRule;
                  m_MirrorType = symbol.MirrorType;
                  m_strSKeySpindle = symbol.SKeySpindle;
                  m_dHeightTap1 = symbol.HeightTappingPoints1;
                  m_dHeightTap2 = symbol.HeightTappingPoints2;
                  m_dBreakOutDist = symbol.BreakOutDistance;
                  m_SKEY = symbol.SKEY;
                  m_strUserDevice = symbol.UserDevice;
                  m_strSymbolSubType = symbol.SymbolSubType;
                  m_strCreateUser = symbol.m_strCreateUser;
                  m_CreateDate = symbol.CreateDate;
                  m_strIsometricRoutingFrom = symbol.IsometricRoutingFrom;

                  m_ListBorders = symbol.m_ListBorders;
                  m_ListInsulations = symbol.m_ListInsulations;
                  m_ListTracings = symbol.m_ListTracings;

                  m_TappingPoints = symbol.m_TappingPoints;
                  m_Constants = symbol.m_Constants;
                  m_bCanHaveSpindle = symbol.CanHaveSpindle;
                  m_bCanHaveTappingPoints = symbol.CanHaveTappingPoints;
            }

            /// <summary>
            /// A new symbol with the same owner whose values come from CopyData. The clone's id is
            /// therefore empty, and its lists are the very lists of this symbol.
            /// </summary>
            public Symbol Clone()
            {
                  Symbol symbol = new Symbol(m_Manager);
                  symbol.CopyData(this);
                  return symbol;
            }

            /// <summary>
            /// Empties the drawing. The three layer lists and the tapping points are cleared in
            /// place, the spindle gets back its Z -1 'unset' mark, and Start and End go back to the
            /// origin. Header values and keys stay. Because the lists are cleared rather than
            /// replaced, a symbol that shares them through CopyData is emptied too.
            /// </summary>
            public void ResetGraphics()
            {
                  this.m_ListBorders.Clear();
                  this.m_ListInsulations.Clear();
                  this.m_ListTracings.Clear();

                  this.m_Spindle = new GePoint3d(0.0, 0.0, -1.0);
                  this.m_TappingPoints.Clear();

                  this.m_Start = new GePoint3d(0.0, 0.0, 0.0);
                  this.m_End = new GePoint3d(0.0, 0.0, 0.0);
            }

            #region 对象创建 (merged from 017's copy)

            /// <summary>
            /// 创建所有者符号
            /// </summary>
            private GmEntity CreateBody()
            {
                // Only ListBorders becomes geometry, and the insulation and tracing lists are not
                // part of the entity. Each border list gives one GmPolyline with its points in
                // list order, and an empty border list gives a polyline with no points.
                GmSet set = new GmSet();
                foreach (List<GePoint3d> points in ListBorders)
                {
                    GmPolyline pl = new GmPolyline();
                    set.Add(pl);

                    foreach (GePoint3d ptBorder in points)
                    {
                        pl.PointList.Add(ptBorder);
                    }
                }
                return set;
            }

            /// <summary>
            /// 创建所有者符号
            /// </summary>
            /// <param name="dThickness">线宽</param>
            public GmEntity CreateBody(double dThickness)
            {
                // Builds the border set first, then sets the width on every polyline inside it
                // through SetPolyline.
                GmEntity entity = this.CreateBody();
                this.SetPolyline(entity, dThickness);
                return entity;
            }

            /// <summary>
            /// 创建支吊架连接符号
            /// </summary>
            public GmEntity CreateSpindle()
            {
                // Stays empty, and is what is returned, when there is no spindle key or the key
                // names no symbol in the owner.
                GmSet newSet = new GmSet();

                // An empty key means no spindle symbol. A null key passes this test, and
                // FindSymbol then returns null for it.
                if (this.SKeySpindle != "")
                {
                    // Uses the owner set by the constructor. The spindle symbol is looked up by
                    // its exact key, through FindSymbol without ignoring case.
                    Symbol symSpindle = m_Manager.FindSymbol(this.SKeySpindle);
                    if (symSpindle != null)
                    {
                        // The spindle symbol's own entity, built through the same CreateEntity, so
                        // it holds that symbol's borders and any spindle that symbol names in
                        // turn.
                        GmSet spindleSet = symSpindle.CreateEntity();
                        GeTransformation3d T;

                        T = new GeTransformation3d();
                        // Turns the spindle geometry by 1.570795 radians, close to π/2 (a quarter
                        // turn), about the Z axis through the spindle symbol's Start.
                        T.SetRotation(new GeAxis3d(symSpindle.Start, new GeDirection3d(0, 0, 1)), 1.570795);
                        spindleSet.TransformBy(T);

                         // Then moves the geometry so that the spindle symbol's Start lands on
                         // this symbol's Spindle point.
                         T.SetTranslation(symSpindle.Start, this.Spindle);
                        spindleSet.TransformBy(T);

                        foreach (GmEntity gm in spindleSet.Portions)
                        {
                            newSet.Add(gm);
                        }
                        return spindleSet;
                    }
                }

                return newSet;
            }

            /// <summary>
            /// 创建当前符号
            /// </summary>
            public GmSet CreateEntity(double dThickness)
            {
                // Same as CreateEntity, then sets dThickness as the Diameter of every polyline in
                // the result, the spindle part included.
                GmSet set = this.CreateEntity();
                this.SetPolyline(set, dThickness);
                return set;
            }

            /// <summary>
            /// 设置线宽
            /// </summary>
            /// <param name="entity"></param>
            /// <param name="dThickness"></param>
            private void SetPolyline(GmEntity entity, double dThickness)
            {
                // Walks the entity tree. A GmSet passes the width on to each of its Portions, a
                // GmPolyline takes it as its Diameter, and any other entity type is left as it is.
                if (entity is GmSet)
                { 
                    GmSet sSet = entity as GmSet;
                    foreach(GmEntity e in sSet.Portions)
                    {
                        SetPolyline(e, dThickness);
                    }
                }
                else if (entity is GmPolyline)
                {
                    (entity as GmPolyline).Diameter = dThickness;
                }
            }

            /// <summary>
            /// 创建当前符号
            /// </summary>
            public GmSet CreateEntity()
            {
                // 创建图形符号
                GmSet set = new GmSet();
                // The set holds two portions in this order: the border set, then the spindle set,
                // which may be empty.
                set.Add(this.CreateBody());
                set.Add(this.CreateSpindle());

                return set;
            }
            #endregion

            #region 对象变换
            /// <summary>
            /// 将对象变换阵T 作用于图符上。
            /// </summary>
            /// <param name="T"></param>
            public void TransformBy(GeTransformation3d T)
            {
                // aStart and aEnd are local copies, so they are written back to Start and End.
                GePoint3d aStart = this.Start;
                aStart.Transform(T);
                this.Start = aStart;
                GePoint3d aEnd = this.End;
                aEnd.Transform(T);
                this.End = aEnd;

                // Start, End, Spindle and the list points are GePoint3d values, so each point is
                // transformed as a copy and then stored back.
                GePoint3d aSpindle = this.Spindle;
                // The spindle is transformed even when its Z holds the -1 'unset' mark, so a
                // transformation that changes Z also moves that mark.
                aSpindle.Transform(T);
                this.Spindle = aSpindle;

                // The nodes are walked directly so each value can be replaced in place. The order
                // of the tapping points, which gives their _TPn numbers, stays the same.
                for (LinkedListNode<GePoint3d> node = this.TappingPoints.First; node != null; node = node.Next)
                {
                    GePoint3d ptTappingPoint = node.Value;
                    ptTappingPoint.Transform(T);
                    node.Value = ptTappingPoint;
                }

                // All three layer lists are changed in place, so a symbol sharing them through
                // CopyData moves along with this one.
                foreach (List<GePoint3d> ptList in this.ListBorders)
                {
                    for (int i = 0; i < ptList.Count; i++)
                    {
                        GePoint3d pt = ptList[i];
                        pt.Transform(T);
                        ptList[i] = pt;
                    }
                }
                foreach (List<GePoint3d> ptList in this.ListTracings)
                {
                    for (int i = 0; i < ptList.Count; i++)
                    {
                        GePoint3d pt = ptList[i];
                        pt.Transform(T);
                        ptList[i] = pt;
                    }
                }
                foreach (List<GePoint3d> ptList in this.ListInsulations)
                {
                    for (int i = 0; i < ptList.Count; i++)
                    {
                        GePoint3d pt = ptList[i];
                        pt.Transform(T);
                        ptList[i] = pt;
                    }
                }
            }

            #endregion
      }
}
