/*
 * Models a pipe nozzle whose editable state is mostly plain stored fields shown in the property
 * grid. Its bores and snap points come from its catalogue data. Stretch accepts drags of key point
 * 1 or 2 and hands them to Lengthen, which turns the drag into a change of Height while putting
 * the other end back where it was. Connection goes only to a BranchEndComponent, with each side's
 * Cref pointing at the other, and point 1 is the one point offered for connecting. Scale
 * multiplies Height and moves the position, and Update redraws by calling Show.
 */
namespace Pelretec.Design.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricProcessor;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Design.Pipe;
    using Pelretec.Converters;
    using Pelretec.Design.StructDomain;
    using Pelretec.PropertyEditor.Attributes;
    using Pelretec.Catalogue.CatalogueDomain;

    /// <summary>
    /// 管嘴(对象名：NOZZ)
    /// </summary>
    public class DesNozzle : DesignComponentWithCata, ILocalNameObject, IScaleable, IStretchable
    {
        #region Data Member
        protected string m_strDescription;	//描述
        /// <summary>
        /// ConnectTo sets this together with the branch end's own Cref, so the two ids point at
        /// each other.
        /// </summary>
        protected ObjectId m_strCref;           //连接到的分支
        protected double m_dbAngle;		//角度
        protected double m_dbHeight;		//高度
        protected double m_dRadius;			 //半径
        protected double m_dbTemperature;	//温度
        protected double m_dbPressure;	//压力
        protected string m_strDuty;         //流动的介质
        protected string m_strBselector;		//用于识别分支的字符串
        protected string m_strInvfArray;		//保温数组
        protected string m_strLname;			//Nozzle的名字，用在Branch下的名字
        protected ObjectId m_strOrrf;			//连接两个Nozzle的RefNo
        protected int m_shortRseqnumber;       //相对于分支语句的序列
        protected string m_strStmf;			//应力分析标志
        #endregion
        #region Constructors
        /** Default constructor. */
        public DesNozzle()
        {
            // Tags every new nozzle with the type code NOZZ through the inherited Type property.
            this.Type = "NOZZ";
        }
        #endregion

        #region 修改
        /// <summary>
        /// Only key points 1 and 2 can be dragged; any other point number returns with no change,
        /// so Lengthen is reached from here only with one of these two.
        /// </summary>
        public virtual void Stretch(GmPPoint pptResult)
        {
            if (pptResult.Number != 1 && pptResult.Number != 2)
            {
                return;
            }
            Lengthen(pptResult);
        }

        /// <summary>
        /// Projects the drag onto the dragged point's own axis, so only movement along the nozzle's
        /// direction counts and sideways movement is dropped. Example: point 1 with axis (0,0,1)
        /// dragged from (0,0,0) to (5,0,30) gives 30, and a Height of 100 becomes 130.
        /// </summary>
        public void Lengthen(GmPPoint pptResult)
        {
            // The point as it is before the edit, used as the reference for the drag offset.
            GmPPoint pt = this.GetPoint(pptResult.Number);

            GeVector3d vecTemp = (GeVector3d)pt.Axis.Direction;
            GeVector3d vecOffset = pptResult.Axis.Location - pt.Axis.Location;
            // Signed length: dragging against the axis direction gives a negative value and
            // shortens the nozzle.
            double dLtoNewLen = vecOffset.Dot(vecTemp);

            // A point number other than 1 or 2 falls through both branches, so a direct call with
            // such a point leaves Height unchanged.
            if (pptResult.Number == 1)
            {
                // Point 2 is read before Height changes, so its old location and direction are
                // what get passed to SetCoorSystem, keeping that end where it was while the nozzle
                // grows toward the drag.
                GmPPoint pt2 = GetPoint(2);
                Height += dLtoNewLen;
                SetCoorSystem(2, pt2.Axis.Location, pt2.Axis.Direction); // 设置管嘴2坐标       
            }
            else if (pptResult.Number == 2)
            {
                // Same for the other end: point 1, the branch connection, is captured first and
                // set back after Height changes.
                GmPPoint pt1 = GetPoint(1);
                Height += dLtoNewLen;
                SetCoorSystem(1, pt1.Axis.Location, pt1.Axis.Direction); // 设置分支坐标
            }
        }

        /// <summary>
        /// An update is handled as a full Show into the given space.
        /// </summary>
        public override void Update(IGraphicSpace space)
        {
            Show(space);
        }

        #endregion

        #region Properties
        [RedrawWhenChanged]
        [Category("属性")]
        [DisplayName("角度")]
        [Description("一般不需要设置,默认90")]
        public virtual double Angle
        {
            get { return m_dbAngle; }
            set { m_dbAngle = value; }
        }

        [Browsable(false)]
        public virtual string Bselector
        {
            get { return this.m_strBselector; }
            set { m_strBselector = value; }
        }

        [Description("管嘴连接到的分支ID")]
        [DisplayName("连接的分支")]
        [Category("引用属性")]
        public virtual ObjectId Cref
        {
            get { return m_strCref; }
            set { m_strCref = value; }
        }

        [Description("描述管嘴")]
        [DisplayName("描述")]
        [Category("属性")]
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        [DisplayName("本地名字")]
        [Category("属性")]
        [Description("本地名字，相对于父节点下的一个唯一标识")]
        public virtual string Lname
        {
            get { return this.m_strLname; }
            set { m_strLname = value; }
        }



        /// <summary>
        /// Has no setter; the text is rebuilt from the catalogue component each time it is read.
        /// </summary>
        [Category("属性")]
        [ReadOnly(true)]
        [Pelretec.FrameWork.NoCopyAttribute]
        [DisplayName("公称直径")]
        [Description("依次显示各个端口的公称直径")]
        public virtual string Bore
        {
            // Lists every bore of the catalogue component, each with one decimal and a trailing
            // space. For bores 50 and 80 the text is "50.0 80.0 ", and without a catalogue
            // component it is the empty string. The decimal separator follows the current culture.
            get
            {
                string psz = "";
                CatalogueComponent pCompo = GetScom();
                if (pCompo != null)
                {
                    List<double> vBores = pCompo.GetBoreList();
                    foreach (double dbBore in vBores)
                    {
                        psz += string.Format("{0:F1} ", dbBore);
                    }
                }
                return psz;
            }
        }

        [RedrawWhenChanged]
        [Category("属性")]
        [Description("管嘴的长度")]
        [DisplayName("长度")]
        public virtual double Height
        {
            get { return m_dbHeight; }
            set { m_dbHeight = value; }
        }

        [ReadOnly(true)]
        [DisplayName("关键点")]
        [TypeConverter(typeof(PointSetConverter))]
        [Description("管嘴的关键点")]
        [Category("属性")]
        public virtual GmPPoint[] PointSet
        {
            // Copies the list from GetPointSet into a new array of the same length and order for
            // display through PointSetConverter.
            get
            {
                //得到关键点
                IList<GmPPoint> vecPoint = this.GetPointSet();
                int nSize = vecPoint.Count;
                GmPPoint[] pptArray = new GmPPoint[nSize];
                for (int i = 0; i < nSize; i++)
                {
                    pptArray[i] = vecPoint[i];
                }
                return pptArray;
            }
        }

        [Browsable(false)]
        public virtual string InvfArray
        {
            get { return m_strInvfArray; }
            set { m_strInvfArray = value; }
        }

        [DisplayName("保温等级")]
        [Description("管嘴所使用的保温等级")]
        [Category("物理属性")]
        [RedrawWhenChanged]
        public virtual Pelretec.FrameWork.ObjectId Ispec
        {
            get { return this.m_strIspec; }
            set { m_strIspec = value; }
        }

        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            get { return m_strOrrf; }
            set { m_strOrrf = value; }
        }

        [Description("流体的文本描叙类型")]
        [Category("物理属性")]
        [DisplayName("流动的介质")]
        public virtual string Duty
        {
            get { return this.m_strDuty; }
            set { m_strDuty = value; }
        }

        [DisplayName("温度")]
        [Category("物理属性")]
        [Description("管嘴所能承受的温度")]
        public virtual double Temperature
        {
            get { return m_dbTemperature; }
            set { m_dbTemperature = value; }
        }

        [Category("物理属性")]
        [DisplayName("压力")]
        [Description("管嘴所能承受的压力")]
        public virtual double Pressure
        {
            get { return m_dbPressure; }
            set { m_dbPressure = value; }
        }

        [Browsable(false)]
        public virtual double Radius
        {
            get { return this.m_dRadius; }
            set { m_dRadius = value; }
        }


        [Browsable(false)]
        public virtual int Rseqnumber
        {
            get { return this.m_shortRseqnumber; }
            set { m_shortRseqnumber = value; }
        }

        [Browsable(false)]
        public virtual string Stmf
        {
            get { return this.m_strStmf; }
            set { m_strStmf = value; }
        }
        #endregion

        /// <summary>
        /// Only index 1 gets a nozzle-specific text, naming the nozzle as the branch connection
        /// point; every other index uses the base description.
        /// </summary>
        protected override String GetPointDesc(Int32 nIndex)
        {
            String pcszDesc = null;
            switch (nIndex)
            {
                case 1:
                    pcszDesc = GetNavigationName() + "与分支的连接点";
                    break;
                default:
                    pcszDesc = base.GetPointDesc(nIndex);
                    break;
            }
            return pcszDesc;
        }

        /// <summary>
        /// Offers only key point 1 for connections, and returns an empty list when that point is
        /// missing. The description is written onto the returned point object itself.
        /// </summary>
        public override IList<GmPPoint> GetConnectPointSet()
        {
            IList<GmPPoint> ppts = new List<GmPPoint>();

            GmPPoint ppt = GetPoint(1);
            if (ppt != null)
            {
                ppts.Add(ppt);
                ppt.Description = "管嘴" + GetNavigationName() + "与分支的连接点";
            }
            return ppts;
        }


        /// <summary>
        /// Snapping takes its points from the catalogue data rather than from GetConnectPointSet,
        /// so it is not limited to point 1.
        /// </summary>
        public override IList<GmPPoint> GetSnapPointSet()
        {
            return this.GetPointSetFromCata();
        }

        #region 连接不同的管嘴
        /// <summary>
        /// The old connection is undone first, even when the new target is not a branch end, so a
        /// target of any other type gets no new link. Only a BranchEndComponent is linked, and the
        /// link is two-way: its Cref gets this nozzle's Id and this Cref gets its Id.
        /// </summary>
        public override void ConnectTo(Pelretec.FrameWork.NodeObject connectedComp, Pelretec.FrameWork.NodeObject oldConnectedComp)
        {
            UnConnect(oldConnectedComp);
            if (connectedComp is BranchEndComponent)
            {
                BranchEndComponent pEnd = connectedComp as BranchEndComponent;
                pEnd.Cref = this.Id;
                Cref = pEnd.Id;
            }
        }

        #endregion

        /// <summary>
        /// Height is multiplied by the scale factor and the position is mapped through the
        /// transform; for a factor of 2, a Height of 150 becomes 300. Angle and Radius are left as
        /// they are.
        /// </summary>
        public override void Scale(GeTransformation3d trans)
        {
            m_dbHeight = m_dbHeight * trans.ScaleFactor;
            GePoint3d pnt = trans * GetPos();
            SetPos(pnt);
        }

        /// <summary>
        /// Adds nothing to the base handling.
        /// </summary>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            base.AdjustForMirror(trans, oldTrans);
        }
    }
}
