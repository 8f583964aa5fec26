/*
 * Holds the attributes of a structural frame node of type "FRMW". When its Purpose is GRID, the
 * frame also works as a grid layer that draws axis labels, spacing dimensions and an elevation
 * tag. ReadGridLineInfo reads the first X-grid and first Y-grid SubFrameWork children. It turns
 * their StructSection start coordinates into sorted spacings, outer corners and overhangs, packed
 * into a GridLineInfo. CreateDimension builds X labels, Y labels and the elevation tag from that
 * info and sets a matching dimension style on the graphic space. Show and Update draw these after
 * the base drawing, while Highlight and Erase address them by the node's full name.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using AttachmentPoint = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 框架
    /// </summary>
    public class FrameWork : DesignNodeObject, IHasNotCoordinateForPdms
    {

        #region Attribute

        protected bool m_bBuilt;                   //是否已安装
        protected string m_strDescription;         //描述
        protected short m_shortDUnion;             //支吊架数目
        protected Double m_dbFiresist;             //耐火极限
        protected string m_strFunction;            //功能
        protected Double m_dbGrade;                //等级
        protected string m_strInschedule;          //进度表
        protected ObjectId m_strIspec;             //规格
        protected ObjectId m_strMatref;            //缺省材料
        protected Double m_dbNumber;               //计数

        protected ObjectId m_strOrrf;
        protected string m_strPtspec;
        protected string m_strPurpose;             //目标
        protected Boolean m_bShop;                 //车间
        protected string m_strSkey;                //KEY值
        protected ObjectId m_strStmf;              //结构主框架
        protected ObjectId m_strStspec;            //规格
        protected ObjectId m_strSupref;            //主令牌
        /// <summary>
        /// Stored as a plain int; ReadGridLineInfo casts it to GridLineFlag, whose bits choose
        /// label sides, circled labels, spacing dimensions and the elevation tag with its corner.
        /// </summary>
        protected int m_intGridFlag;               //编制标志
        #endregion

        #region Contrustor

        public FrameWork()
        {
        }

        #endregion
        #region BimutilVer
        /// <summary>
        /// 获取当前类型
        /// </summary>
        public override String Type
        {
            get
            {
                return "FRMW";
            }
        }
        /// <summary>
        /// A frame whose Purpose equals the GRID constant reports itself as a grid layer; any other
        /// Purpose, including null, keeps the base global type.
        /// </summary>
        public override String GetGlobalType()
        {
            if (Purpose != null && Purpose == PdmsTypeManager.GRID)
            {
                return PdmsTypeManager.GRIDLAYER;
            }
            return base.GetGlobalType();
        }
        #endregion
        #region IFrameWorkData 成员
        /// <summary>
        /// 是否已安装
        /// </summary>
        [Browsable(false)]
        public virtual bool Built
        {
            get
            {
                return m_bBuilt;
            }
            set
            {
                m_bBuilt = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [Category("基本属性")]
        [Description("描述")]
        [DisplayName("描述")]
        public virtual string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }

        /// <summary>
        /// 支吊架数目
        /// </summary>
        [Browsable(false)]
        public virtual short DUnion
        {
            get
            {
                return m_shortDUnion;
            }
            set
            {
                m_shortDUnion = value;
            }
        }

        /// <summary>
        /// 耐火极限
        /// </summary>
        [Browsable(false)]
        public virtual double Firesist
        {
            get
            {
                return m_dbFiresist;
            }
            set
            {
                m_dbFiresist = value;
            }
        }

        /// <summary>
        /// 功能
        /// </summary>
        [DisplayName("功能")]
        [Description("功能")]
        [Category("基本属性")]
        public virtual string Function
        {
            get
            {
                return m_strFunction;
            }
            set
            {
                m_strFunction = value;
            }
        }

        /// <summary>
        /// 等级
        /// </summary>
        [Browsable(false)]
        public virtual double Grade
        {
            get
            {
                return m_dbGrade;
            }
            set
            {
                m_dbGrade = value;
            }
        }

        /// <summary>
        /// 进度表
        /// </summary>
        [Browsable(false)]
        public virtual string Inschedule
        {
            get
            {
                return m_strInschedule;
            }
            set
            {
                m_strInschedule = value;
            }
        }

        /// <summary>
        /// 规格
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Ispec
        {
            get
            {
                return m_strIspec;
            }
            set
            {
                m_strIspec = value;
            }
        }

        /// <summary>
        /// 缺省材料
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Matref
        {
            get
            {
                return m_strMatref;
            }
            set
            {
                m_strMatref = value;
            }
        }

        /// <summary>
        /// 计数
        /// </summary>
        [Browsable(false)]
        public virtual double Number
        {
            get
            {
                return m_dbNumber;
            }
            set
            {
                m_dbNumber = value;
            }
        }

        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get
            {
                return m_strOrrf;
            }
            set
            {
                m_strOrrf = value;
            }
        }

        [Browsable(false)]
        public virtual string Ptspec
        {
            get
            {
                return m_strPtspec;
            }
            set
            {
                m_strPtspec = value;
            }
        }

        //目标	
        [DisplayName("目的")]
        [Category("基本属性")]
        [Description("目的")]
        public virtual string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }

        [Browsable(false)]
        public virtual bool Shop
        {
            get
            {
                return m_bShop;
            }
            set
            {
                m_bShop = value;
            }
        }

        [Browsable(false)]
        public virtual string Skey
        {
            get
            {
                return m_strSkey;
            }
            set
            {
                m_strSkey = value;
            }
        }

        /// <summary>
        /// 结构主框架
        /// </summary>
        [Browsable(false)]
        public virtual ObjectId Stmf
        {
            get
            {
                return m_strStmf;
            }
            set
            {
                m_strStmf = value;
            }
        }

        [Browsable(false)]
        public virtual ObjectId Stspec
        {
            get
            {
                return m_strStspec;
            }
            set
            {
                m_strStspec = value;
            }
        }

        [Browsable(false)]
        public virtual ObjectId Supref
        {
            get
            {
                return m_strSupref;
            }
            set
            {
                m_strSupref = value;
            }
        }

        #endregion

        /// <summary>
        /// 定位点
        /// </summary>
        [Browsable(false)]
        public virtual String stringFRMWPosAndOri
        {
            // Write-only: parses the text into a list. Only when it holds exactly nine items does
            // it set the inherited position from items 0-2, the Y direction from 3-5 and the Z
            // direction from 6-8. Any other count, or a null parse result, leaves them unchanged.
            set
            {

                StdArrayList arrayListData = StdArrayList.CreateBy(value);
                if (arrayListData != null)
                {
                    if (arrayListData.Count == 9)
                    {
                        m_pos.X = (Double)arrayListData[0];
                        m_pos.Y = (Double)arrayListData[1];
                        m_pos.Z = (Double)arrayListData[2];
                        m_dirY = new GeDirection3d((Double)arrayListData[3], (Double)arrayListData[4], (Double)arrayListData[5]);
                        m_dirZ = new GeDirection3d((Double)arrayListData[6], (Double)arrayListData[7], (Double)arrayListData[8]);
                    }
                }
            }
        }

        [Browsable(false)]
        public virtual int gridFlag
        {
            get
            {
                return m_intGridFlag;
            }
            set
            {
                m_intGridFlag = value;
            }
        }
        /// <summary>
        /// Mirroring is carried out through the children: each child that is a DesignNodeObject
        /// receives the same transform, and other children are skipped.
        /// </summary>
        public override void MirrorBy(GeTransformation3d trans)
        {

            foreach (NodeObject subObject in SubObjects)
            {
                if (subObject is DesignNodeObject)
                {
                    var desnObject = subObject as DesignNodeObject;
                    desnObject.MirrorBy(trans);
                }
            }
        }

        /// <summary>
        /// Builds the grid summary from child subframes; every value stays zero or empty unless
        /// this frame's Purpose is GRID. Only the first XGRID and first YGRID SubFrameWork
        /// children, in child order, are read, and later ones of the same purpose are ignored. On
        /// return ListX and ListY hold spacings, not coordinates.
        /// </summary>
        public GridLineInfo ReadGridLineInfo()
        {
            var info = new GridLineInfo();
            List<double> listX = info.ListX;
            List<double> listY = info.ListY;
            List<double> listZ = info.ListZ;
            double position1XOnOneGridYCurve = 0,//第一段GridY的起始点X
                       position2XOnOneGridYCurve = 0,//第一段GridY的终止点X
                       position1YOnOneGridXCurve = 0,//第一段GridX的起始点Y位置
                       position2YOnOneGridXCurve = 0,//第一段GridX的终止点Y位置
                       minXPositionOnGridLine = 0,//整个系统轨迹线上最小的X,即最左边的
                       maxXPositionOnGridLine = 0,//整个系统轨迹线上最大的X,即最右边的
                       minYPositionOnGridLine = 0,//整个系统轨迹线上最小的Y,即最下边的
                       maxYPositionOnGridLine = 0;//整个系统轨迹线上最大的Y,即最上边的

            Boolean haveFoundFirstGridX = false, haveFoundFirstGridY = false;//是否已搜到一个轨迹线

            FrameWork gridlayer = this;
            if (gridlayer != null && gridlayer.Purpose == PdmsTypeManager.GRID)
            {
                info.GridFlag = (GridLineFlag)gridlayer.gridFlag;
                foreach (NodeObject subNodeObject in gridlayer.SubObjects)
                {
                    SubFrameWork subframework = subNodeObject as SubFrameWork;
                    if (subframework != null)
                    {
                        // X gridlines are the sections of the first XGRID subframe: each section's
                        // start X becomes one line position, and the subframe's Description
                        // becomes the X label source.
                        if (subframework.Purpose == PdmsTypeManager.XGRID && !haveFoundFirstGridX)
                        {
                            haveFoundFirstGridX = true;
                            info.LabelX = subframework.Description;
                            bool firstSection = false;
                            foreach (NodeObject subObject in subframework.SubObjects)
                            {
                                StructSection section = subObject as StructSection;
                                if (null != section)
                                {
                                    listX.Add(section.StartPosition.X);
                                    if (!firstSection)
                                    {
                                        firstSection = true;
                                        // Only the first section supplies the Y range of the X
                                        // lines; the other sections' ends are not read. This range
                                        // later yields OffsetDown and OffsetUp.
                                        position1YOnOneGridXCurve = section.StartPosition.Y;
                                        position2YOnOneGridXCurve = section.EndPosition.Y;
                                    }
                                }
                            }
                        }
                        else if (subframework.Purpose == PdmsTypeManager.YGRID && !haveFoundFirstGridY)
                        {
                            // Same scheme for the first YGRID subframe: start Y values go to
                            // ListY, and the first section's start and end X later give OffsetLeft
                            // and OffsetRight.
                            haveFoundFirstGridY = true;
                            info.LabelY = subframework.Description;

                            bool firstSection = false;
                            foreach (NodeObject subObject in subframework.SubObjects)
                            {
                                StructSection section = subObject as StructSection;
                                if (null != section)
                                {
                                    listY.Add(section.StartPosition.Y);
                                    if (!firstSection)
                                    {
                                        firstSection = true;
                                        position1XOnOneGridYCurve = section.StartPosition.X;
                                        position2XOnOneGridYCurve = section.EndPosition.X;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Sorting lets index 0 and the last index serve as minimum and maximum, and makes the
            // later spacing conversion yield non-negative steps; duplicate positions stay in and
            // give a zero spacing.
            listX.Sort();
            if (listX.Count > 0)
            {
                minXPositionOnGridLine=listX[0];//找X最小
                maxXPositionOnGridLine=listX[listX.Count - 1];//找X最大
            }
            else
            {
                maxXPositionOnGridLine=0;
                minXPositionOnGridLine = 0;
            }
            listY.Sort();
            if (listY.Count > 0)
            {
                minYPositionOnGridLine = listY[0];
                maxYPositionOnGridLine = listY[listY.Count - 1];
            }
            else
            {
                maxYPositionOnGridLine = 0;
                minYPositionOnGridLine = 0;
            }
            // Corners come from the sorted extremes before the lists are converted, so they are
            // absolute coordinates at Z 0; an axis with no lines falls back to 0 on that axis.
            info.LeftUp = new GePoint3d(minXPositionOnGridLine, maxYPositionOnGridLine, 0);
            info.LeftDown = new GePoint3d(minXPositionOnGridLine, minYPositionOnGridLine, 0);
            info.RightUp = new GePoint3d(maxXPositionOnGridLine, maxYPositionOnGridLine, 0);
            info.RightDown = new GePoint3d(maxXPositionOnGridLine, minYPositionOnGridLine, 0);
            // From here the min/max variables are reused as overhangs. OffsetLeft is the leftmost
            // X line minus the first Y line's start X, and OffsetRight is that line's end X minus
            // the rightmost X line; down and up work the same way with the first X line's Y range.
            // Example: X lines at 0, 6000, 12000 and a Y line from -1000 to 13000 give 1000 on
            // each side.
            minXPositionOnGridLine -= position1XOnOneGridYCurve;
            maxXPositionOnGridLine = position2XOnOneGridYCurve - maxXPositionOnGridLine;
            minYPositionOnGridLine -= position1YOnOneGridXCurve;
            maxYPositionOnGridLine = position2YOnOneGridXCurve - maxYPositionOnGridLine;
            // After this each list holds its smallest coordinate at index 0 and the gap to the
            // previous line at every later index, the form the X and Y label builders step
            // through.
            TransCoordToOffsetDistance(listX);
            TransCoordToOffsetDistance(listY);
            // MaxLength is the widest single spacing on either axis; index 0 is skipped because it
            // is still a coordinate. Example: X [0, 6000, 6000] and Y [0, 4000, 5000] give 6000.
            // It stays 0 when each axis has one line or none.
            double maxLength=0;
            for (int i = 1; i < listX.Count; i++)
            {
                double length = Math.Abs(listX[i]);
                if (maxLength < length)
                {
                    maxLength = length;
                }
            }
            for (int i = 1; i < listY.Count; i++)
            {
                double length = Math.Abs(listY[i]);
                if (maxLength < length)
                {
                    maxLength = length;
                }
            }
            info.MaxLength = maxLength;
            info.ListZ.Sort();
            info.OffsetLeft = minXPositionOnGridLine;
            info.OffsetRight = maxXPositionOnGridLine;
            info.OffsetUp = maxYPositionOnGridLine;
            info.OffsetDown = minYPositionOnGridLine;
            return info;
        }

        /// <summary>
        /// Rewrites the list in place into differences from the previous entry; the first entry is
        /// compared against 0, so it keeps its value. prePosition is read from list[i] before that
        /// slot is overwritten, otherwise the next difference would subtract a spacing instead of a
        /// coordinate. Example: [500, 3500, 9500] becomes [500, 3000, 6000]; an empty list is left
        /// as is.
        /// </summary>
        private void TransCoordToOffsetDistance(List<double> list)
        {
            double prePosition = 0;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                double curPosition = list[i];
                double offsetPosition = curPosition - prePosition;
                prePosition = list[i];
                list[i] = offsetPosition;
            }
        }

        /// <summary>
        /// Rebuilds the grid info on each call. Nothing is shown when either axis has no lines,
        /// because CreateDimension then returns null. CreateDimension also switches the space's
        /// current dimension style before the set reaches space.Show.
        /// </summary>
        protected virtual void ShowGridLabel(IGraphicSpace space)
        {
            GridLineInfo info = this.ReadGridLineInfo();
            GmEntity gridLineDimEntity = CreateDimension(info, space);
            if (gridLineDimEntity != null)
            {
                space.Show(gridLineDimEntity, GetGraphicParam());
            }
        }

        /// <summary>
        /// Walks up the Y gridlines along the left or right edge, chosen by eYLabelLeft, starting
        /// at the matching bottom corner, which lies on the lowest line. offsetVec points outward
        /// by OffsetLeft or OffsetRight, so labels sit at the overhang end and dimension lines at
        /// 90% of it.
        /// </summary>
        private GmEntity CreateYDimension(GridLineInfo info)
        {
            GmSet gridYSet = new GmSet();
            Boolean leftDirection = info.HasFlag(GridLineFlag.eYLabelLeft);
            GePoint3d startPoint = leftDirection ? info.LeftDown : info.RightDown;
            GeVector3d offsetVec = leftDirection ? new GeVector3d(-info.OffsetLeft, 0, 0) : new GeVector3d(info.OffsetRight, 0, 0);
            AttachmentPoint attachType = leftDirection ? AttachmentPoint.MiddleRight : AttachmentPoint.MiddleLeft;
            IList<String> yLabelList = info.GetLabelListY();
            for (int i = 0, count = info.ListY.Count; i < count; ++i)
            {
                // The dimension is built before startPoint advances, so it spans from the previous
                // line to line i; index 0 has no previous line. Example: spacings [0, 4000, 5000]
                // from Y 0 give dimensions 0 to 4000 and 4000 to 9000.
                if (i != 0 && info.HasFlag(GridLineFlag.ePlanInterval))
                {
                    GmAlignedDimension dim = new GmAlignedDimension();
                    dim.Start = startPoint;
                    dim.End = startPoint + new GeVector3d(0, info.ListY[i], 0);
                    dim.Normal = GeDirection3d.DZ;
                    dim.DimLine = startPoint + offsetVec * 0.9;
                    gridYSet.Add(dim);
                }

                if (i != 0)
                {
                    // Advancing by the spacing puts startPoint on line i, so the label added next
                    // belongs to that line.
                    startPoint += new GeVector3d(0, info.ListY[i], 0);
                }

                // Text is written only when eKey is set and the label list has an entry for this
                // index; lines beyond the list get none. Middle-right attachment on the left side,
                // and middle-left on the right, keeps the text outside the grid.
                if (yLabelList.Count > i && info.HasFlag(GridLineFlag.eKey))
                {
                    GmText text = new GmText();
                    text.AttachmentType = attachType;
                    text.Context = yLabelList[i];
                    if (info.HasFlag(GridLineFlag.eCircle))
                    {
                        text.EnclosureShape = EnclosureShape.Circle;
                    }
                    text.Color = new Color(System.Drawing.Color.Gold.R, System.Drawing.Color.Gold.G, System.Drawing.Color.Gold.B);
                    text.UseClearanceForEnclosure = false;
                    text.Clearance = 1.5;
                    text.Location = startPoint + offsetVec;
                    // Height is a twentieth of the widest spacing, so it scales with the grid:
                    // 6000 gives 300, and it is 0 when MaxLength is 0.
                    text.Height = info.MaxLength / 20.0;
                    gridYSet.Add(text);
                }


            }
            return gridYSet;
        }

        /// <summary>
        /// Same walk as CreateYDimension along the X axis. It starts at the top-left or bottom-left
        /// corner depending on eXLabelUp and offsets outward by OffsetUp or OffsetDown. Labels
        /// attach at bottom-centre above the grid or top-centre below it.
        /// </summary>
        private GmEntity CreateXDimension(GridLineInfo info)
        {
            Boolean upDirection = info.HasFlag(GridLineFlag.eXLabelUp);
            GePoint3d startPoint = upDirection ? info.LeftUp : info.LeftDown;
            GeVector3d offsetVec = upDirection ? new GeVector3d(0, info.OffsetUp, 0) : new GeVector3d(0, -info.OffsetDown, 0);
            AttachmentPoint attachType = upDirection ? AttachmentPoint.BottomCenter : AttachmentPoint.TopCenter;
            IList<String> xLabelList = info.GetLabelListX();
            GmSet gridXSet = new GmSet();
            for (int i = 0, count = info.ListX.Count; i < count; ++i)
            {
                if (i != 0 && info.HasFlag(GridLineFlag.ePlanInterval))
                {
                    GmAlignedDimension dim = new GmAlignedDimension();
                    dim.Start = startPoint;
                    dim.End = startPoint + new GeVector3d(info.ListX[i], 0, 0);
                    dim.Normal = GeDirection3d.DZ;
                    dim.DimLine = startPoint + offsetVec * 0.9;
                    gridXSet.Add(dim);
                }

                if (i != 0)
                {
                    startPoint += new GeVector3d(info.ListX[i], 0, 0);
                }

                if (xLabelList.Count > i && info.HasFlag(GridLineFlag.eKey))
                {
                    GmText text = new GmText();
                    text.AttachmentType = attachType;
                    text.Context = xLabelList[i];
                    if (info.HasFlag(GridLineFlag.eCircle))
                    {
                        text.EnclosureShape = EnclosureShape.Circle;
                    }
                    text.Color = new Color(System.Drawing.Color.Gold.R, System.Drawing.Color.Gold.G, System.Drawing.Color.Gold.B);
                    text.UseClearanceForEnclosure = false;
                    text.Clearance = 1.5;
                    text.Height = info.MaxLength / 20.0;
                    text.Location = startPoint + offsetVec;
                    gridXSet.Add(text);
                }
            }
            return gridXSet;
        }

        /// <summary>
        /// Returns one elevation tag only when eElevation is set, else null. The "0" format rounds
        /// the inherited Elevation to a whole number, and zero or positive values get an explicit
        /// plus sign. So 3500.4 reads EL+3500, while -1200 reads EL-1200 with the minus coming from
        /// ToString.
        /// </summary>
        private GmEntity CreateElevation(GridLineInfo info)
        {
            if (info.HasFlag(GridLineFlag.eElevation))
            {
                GmText elevtext = new GmText();
                elevtext.AttachmentType = AttachmentPoint.MiddleCenter;
                double evaluation = Elevation;
                if (evaluation >= 0)
                {
                    elevtext.Context = String.Format("EL+{0}", evaluation.ToString("0"));
                }
                else
                {
                    elevtext.Context = String.Format("EL{0}", evaluation.ToString("0"));
                }
                elevtext.UseClearanceForEnclosure = false;
                elevtext.Clearance = 1.5;
                elevtext.Height = info.MaxLength / 20.0;
                // Corner flags are tested in the order left-down, left-up, right-down; with none
                // set the tag goes top-right. The corner is pushed outward by both overhangs,
                // placing the tag diagonally beyond the grid.
                if (info.HasFlag(GridLineFlag.eLeftDownLabel))
                {
                    elevtext.Location = new GePoint3d(info.LeftDown.X - info.OffsetLeft, info.LeftDown.Y - info.OffsetDown, info.LeftDown.Z);
                }
                else if (info.HasFlag(GridLineFlag.eLeftUpLabel))
                {
                    elevtext.Location = new GePoint3d(info.LeftUp.X - info.OffsetLeft, info.LeftUp.Y + info.OffsetUp, info.LeftUp.Z);
                }
                else if (info.HasFlag(GridLineFlag.eRightDownLabel))
                {
                    elevtext.Location = new GePoint3d(info.RightDown.X + info.OffsetRight, info.RightDown.Y - info.OffsetDown, info.RightDown.Z);
                }
                else
                {
                    elevtext.Location = new GePoint3d(info.RightUp.X + info.OffsetRight, info.RightUp.Y + info.OffsetUp, info.RightUp.Z);
                }
                return elevtext;
            }
            return null;
        }

        /// <summary>
        /// Returns null unless both axes have at least one line, so a grid with only X or only Y
        /// lines gets no labels. Otherwise it groups the X labels, Y labels and elevation tag in
        /// one set.
        /// </summary>
        private GmEntity CreateDimension(GridLineInfo info, IGraphicSpace space)
        {
            if (info.ListX.Count <= 0 || info.ListY.Count <= 0)
            {
                return null;
            }
            GmSet entitySet = new GmSet();
            entitySet.Add(CreateXDimension(info));
            entitySet.Add(CreateYDimension(info));
            entitySet.Add(CreateElevation(info));
            // The style's name encodes a size of one twenty-fifth of MaxLength, so grids with the
            // same widest spacing share one style. MaxLength 6000 gives GridLine_DimStyle_240.00,
            // with red lines and text, 240 text and arrow size, and no decimals. It becomes the
            // current style; with MaxLength 0 the current style is left as it was.
            if (info.MaxLength > 0)
            {
                String dimStyleName = "GridLine_DimStyle_" + (info.MaxLength / 25).ToString("0.00");
                DimStyle dimStyle = space.OpenDimStyle(dimStyleName, true);
                dimStyle.Dimclrd = new Color(System.Drawing.Color.Red.R, System.Drawing.Color.Red.G, System.Drawing.Color.Red.B);
                dimStyle.Dimclrt = dimStyle.Dimclrd;
                dimStyle.DimTextHeight = info.MaxLength / 25;
                dimStyle.Dimasz = info.MaxLength / 25;
                dimStyle.DimDec = 0;
                space.CurrentDimStyle = dimStyleName;
            }
            return entitySet;
        }

        /// <summary>
        /// Erases by the node's full name, the same key Highlight uses for the grid labels.
        /// </summary>
        protected virtual void EraseGridLabel(IGraphicSpace space)
        {
            space.Erase(GetFullName());
        }
        #region 按照BIMUTIL改写的部分
        /// <summary>
        /// 图形显示
        /// </summary>
        public override void Show(IGraphicSpace space)
        {
            // Grid labels are added only for a GRID frame and only after the base drawing; Update
            // repeats the same rebuild.
            base.Show(space);
            if (Purpose != null && Purpose == "GRID")
            {
                ShowGridLabel(space);
            }
        }

        /// <summary>
        /// 图形更新
        /// </summary>
        /// <param name="space"></param>
        public override void Update(IGraphicSpace space)
        {
            base.Update(space);
            if (Purpose != null && Purpose == "GRID")
            {
                ShowGridLabel(space);
            }
        }

        /// <summary>
        /// 图形显示
        /// </summary>
        public override void Highlight(IGraphicSpace space, Color color)
        {
            base.Highlight(space, color);
            if (Purpose != null && Purpose == "GRID")
            {
                // A null colour means the node's own colour from GetColor is used.
                if (color == null)
                {
                    space.Highlight(GetFullName(), GetColor());
                }
                else
                {
                    space.Highlight(GetFullName(), color);
                }
            }
        }

        /// <summary>
        /// 图形删除
        /// </summary>
        public override void Erase(IGraphicSpace space)
        {
            // Label removal follows the base erase, again only for GRID frames.
            base.Erase(space);
            if (Purpose != null && Purpose == "GRID")
            {
                EraseGridLabel(space);
            }
        }
        #endregion
    }
}
