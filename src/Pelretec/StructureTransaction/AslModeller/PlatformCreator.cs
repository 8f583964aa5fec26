/*
 * Builds platform structures out of design primitives and inserts them into the document's model
 * tree. It makes three kinds: rectangular-side handrails with kick plates, circular ring
 * platforms, and polygonal platforms. Each public Creat* builder fills a fresh SubStruct held in
 * m_hand_Kick with cylinders, tori, boxes, dishes, cones and snouts, sized from ASLDefaultDatas
 * and the ring/polygon fields. The private SavePlatform then maps that sub-structure into
 * m_Struct's frame and attaches it under m_Struct. Rail end points recorded per rectangular side
 * in two shared lists feed CreatRectConnCtor and AutoConnHeadTail, so sides must exist before
 * those run. SavePlatform(owner) places the finished m_Struct under or beside a node, and
 * DeleteStruct removes it using the same parent/sibling test.
 */
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System;
using Pelretec.Design.StructureTransaction.PanelsPlates;
using Pelretec.CommonTransaction;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Design;
using Pelretec.Graphics.EditorInput;
using RalriNo;

namespace Pelretec.StructureTransaction.AslModeller
{
    /// <summary>
    /// A singleton that holds one platform being assembled (m_Struct) and the sub-structure
    /// currently being filled (m_hand_Kick). The parameter properties read ASLDefaultDatas.Instance
    /// on every access, so a change there affects the next primitive created.
    /// </summary>
    class PlatformCreator : PaneCreator
    {
        /// <summary>
        /// Returns the instance made by the static initializer. The constructor reads the current
        /// document's editor, so a current document must exist when the class is first used.
        /// </summary>
        public static PlatformCreator Instance
        {
            get
            {
                return m_Instance;
            }
        }

        #region 支持配置参数对象的类成员变量
        /// <summary>
        /// Floor thickness. Rectangular-side parts are lifted by it, while circular and polygonal
        /// floors are centred at -FloorThic/2 so that their top face lies at z = 0.
        /// </summary>
        public double FloorThic { get { return ASLDefaultDatas.Instance.FT; } }
        public double Hand_KicThick { get { return ASLDefaultDatas.Instance.KPT; } }
        /// <summary>
        /// Full rail height is twice the configured HC value. The middle rail sits at Hand_Hei/2
        /// and the top rail at Hand_Hei; for example, HC 550 gives a top rail at 1100 and a middle
        /// rail at 550.
        /// </summary>
        public double Hand_Hei { get { return 2 * ASLDefaultDatas.Instance.HC; } }
        public double Hand_Diameter { get { return ASLDefaultDatas.Instance.HD; } }
        public double Hand_ElbowRadiu { get { return ASLDefaultDatas.Instance.HER; } }
        public double HandInsFromEdge { get { return ASLDefaultDatas.Instance.HI; } }
        /// <summary>
        /// Reads KPT, the same setting as Hand_KicThick. This value sizes the kick plates;
        /// Hand_KicThick sizes the post base plates.
        /// </summary>
        public double KickPlateThick { get { return ASLDefaultDatas.Instance.KPT; } }
        public double KickPlateDepth { get { return ASLDefaultDatas.Instance.KPD; } }
        /// <summary>
        /// Joint style text, compared with "BALL", "CONE" and "TEE" when posts are built. Any other
        /// value gives posts with only a base plate.
        /// </summary>
        public string Hand_Joint { get { return ASLDefaultDatas.Instance.HJ; } }
        #endregion

        #region 没有配置参数对象的类成员变量
        // 保存挡脚的起始矩形管半径。        
        private double dCtorRin = 69;
        /// <summary>
        /// Inner radius of the last connector elbow. The two-argument CreatRectConnCtor overwrites
        /// it with the computed elbow radius minus half the rail diameter.
        /// </summary>
        public double CtorRin
        {
            get
            {
                return dCtorRin;
            }
            set
            {
                dCtorRin = value;
            }
        }

        private double dCtorRout = 31;
        /// <summary>
        /// Outer radius of the last connector elbow. The two-argument CreatRectConnCtor sets it to
        /// the computed elbow radius plus half the rail diameter.
        /// </summary>
        public double CtorRout
        {
            get
            {
                return dCtorRout;
            }
            set
            {
                dCtorRout = value;
            }
        }

        private double dFloorplateSide_len;
        /// <summary>
        /// Length of the current rectangular side. It sets the kick-plate length, the rail length
        /// and the ± positions of the end closures, so it must be set before CreatHandAndKick.
        /// </summary>
        public double FloorplateSide_len
        {
            get
            {
                return dFloorplateSide_len;
            }
            set
            {
                dFloorplateSide_len = value;
            }
        }

        private double dEndCrossAngle = 0.5 * Math.PI;
        /// <summary>
        /// Angle in radians; the default 0.5π is a quarter turn.
        /// </summary>
        public double EndCrossAngle
        {
            get
            {
                return dEndCrossAngle;
            }
            set
            {
                dEndCrossAngle = value;
            }
        }

        private double dBeginCrossAngle = 0.5 * Math.PI;
        public double BeginCrossAngle
        {
            get
            {
                return dBeginCrossAngle;
            }
            set
            {
                dBeginCrossAngle = value;
            }
        }

        /// <summary>
        /// Gap left between a side's end and where its rail stops: elbow radius plus the inset,
        /// which makes room for the closing elbow. For example, radius 100 and inset 50 leave 150
        /// at each end, so a 3000 side gets a 2700 rail.
        /// </summary>
        private double dEndOffset
        {
            get
            {
                return this.Hand_ElbowRadiu + this.HandInsFromEdge;
            }
        }

        private double dBeginOffset
        {
            get
            {
                return this.Hand_ElbowRadiu + this.HandInsFromEdge;
            }
        }
        

        // 以下为圆形平台的参数
        private double dCirclePlatRinside = 1000;

        /// <summary>
        /// Inner radius of the ring, shared by the circular and the polygonal builders.
        /// </summary>
        public double CirclePlatRinside
        {
            get
            {
                return dCirclePlatRinside;
            }
            set
            {
                dCirclePlatRinside = value;
            }
        }


        /// <summary>
        /// Outer radius. For polygons it is the distance from the centre to the middle of each
        /// side, because the half side is computed as Routside·tan(half side angle).
        /// </summary>
        private double dCirclePlatRoutside = 2000;

        public double CirclePlatRoutside
        {
            get
            {
                return dCirclePlatRoutside;
            }
            set
            {
                dCirclePlatRoutside = value;
            }
        }

        private double dCirclePlatAngle = 360;

        /// <summary>
        /// Sweep of the circular platform in degrees; it is converted with π/180 where radians are
        /// needed, and 360 closes the ring.
        /// </summary>
        public double CirclePlatAngle
        {
            get
            {
                return dCirclePlatAngle;
            }
            set
            {
                dCirclePlatAngle = value;
            }
        }

        private double dSideNumber = 6;

        /// <summary>
        /// Side count of the polygonal platform. It is kept as double, so 360 / SideNumber is a
        /// floating division (7 sides give about 51.43°).
        /// </summary>
        public double SideNumber
        {
            get
            {
                return dSideNumber;
            }
            set
            {
                dSideNumber = value;
            }
        }
        #endregion

        // 以下两个列表用来保存圆柱体两个端点的位置，供自动连接段使用。
        public List<GePoint3d> m_CylP1_PosList = new List<GePoint3d>();
        /// <summary>
        /// Second-end positions, paired by index with m_CylP1_PosList. Each
        /// CreatHorizonHandrailConn call appends one entry to both lists, so the last entries
        /// belong to the most recent side.
        /// </summary>
        public List<GePoint3d> m_CylP2_PosList = new List<GePoint3d>();

        /// <summary>
        /// Starts an empty Struct for the platform and sets the base Height to the floor thickness.
        /// The editor and graphic space are captured from the document that is current at
        /// construction.
        /// </summary>
        public PlatformCreator()
        {
            m_Struct = new Struct();
            Height = FloorThic;
            Editor = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
            graphicSpace = Editor.Document.GraphicSpace;
        }

        /// <summary>
        /// Moves cyl1_P1 by disP1_ctorPos along the unit direction from cyl2_P2 toward cyl2_P1.
        /// Only the direction of cyl2_P1 − cyl2_P2 matters, not its length. For example, cyl1_P1 =
        /// (0,0,0), cyl2_P2 = (0,0,0), cyl2_P1 = (0,10,0) and distance 5 give (0,5,0).
        /// </summary>
        private GePoint3d GetCtorPos(GePoint3d cyl1_P1, GePoint3d cyl2_P2, GePoint3d cyl2_P1, double disP1_ctorPos)
        {
            GeDirection3d ctor_Dir3d = new GeDirection3d(cyl2_P1 - cyl2_P2);
            return cyl1_P1 + disP1_ctorPos * ctor_Dir3d;

        }
       

        /// <summary>
        /// Places the finished m_Struct into the tree. If the class relations allow it as a child
        /// of owner, it is mapped into owner's local frame and created under owner. If it may only
        /// be a sibling, it is mapped into the frame of owner's parent and inserted next to owner.
        /// If neither holds, nothing is inserted.
        /// </summary>
        public void SavePlatform(NodeObject owner)
        {
            // 需要按需创建Struct或者Struct的容器
            if (ClassRelationManager.Instance.IsParent(this.m_Struct, owner))
            {                
                GeTransformation3d trans = (owner as DesignNodeObject).GetTransform();
                GeTransformation3d transInv = trans.Inverted();
                // Applying the inverse first means that once the owner's transform is composed on
                // top, the struct keeps its current world placement.
                this.m_Struct.TransformBy(transInv);
                CommonTransInterface.CreateNodeToParent(this.m_Struct, owner, true);
            }
            else if (ClassRelationManager.Instance.IsBrother(this.m_Struct, owner))
            {
                // The sibling case uses the parent's transform, because m_Struct will share
                // owner's parent.
                GeTransformation3d trans = (owner.Owner as DesignNodeObject).GetTransform().Inverted();
                // 先转变，然后插入结构。
                this.m_Struct.TransformBy(trans);
                CommonTransInterface.InsertNodeByReference(this.m_Struct, owner.Owner, owner, true);
            }
        }

        /// <summary>
        /// Removes m_Struct using the same child/sibling test as SavePlatform(owner), so it needs
        /// the owner that was used when inserting. A null m_Struct is skipped.
        /// </summary>
        public void DeleteStruct(NodeObject owner)
        {
            if (this.m_Struct != null)
            {
                if (ClassRelationManager.Instance.IsParent(this.m_Struct, owner))
                {
                    CommonTransInterface.DeleteNodeFromParent(this.m_Struct, owner, true);
                }
                else if (ClassRelationManager.Instance.IsBrother(this.m_Struct, owner))
                {
                    CommonTransInterface.DeleteNodeFromParent(this.m_Struct, owner.Owner, true);
                }
            }
        }

        // 将当前子结构转换到平台结构坐标系下并加入平台结构
        private void SavePlatform()
        {
            // Every Creat* builder ends here. m_hand_Kick is mapped by the inverse of m_Struct's
            // transform and then becomes a child of m_Struct, so its world placement stays as
            // built.
            GeTransformation3d trans = this.m_Struct.GetTransform().Inverted();
            this.m_hand_Kick.TransformBy(trans);
            CommonTransInterface.CreateNodeToParent(this.m_hand_Kick, this.m_Struct, true);
        }

        public override void Save(NodeObject owner)
        {
            base.Save(m_Struct);
        }

        // 返回临界状态时的数目
        public int HandrilNumber( double dDistance, int nClearance )
        {
            // Ceiling of dDistance / nClearance, i.e. how many segments no longer than nClearance
            // cover dDistance. For example, 2500 over 1000 gives 2 with remainder 500, so 3; 3000
            // gives exactly 3; 0 gives 0. The callers in this class pass 1000.
            int nHandrailNumber;
            nHandrailNumber = (int)(dDistance / nClearance);
            double remainder = dDistance % nClearance;
            if (remainder != 0)
            {
                nHandrailNumber++;
            }
            return nHandrailNumber;
        }

        #region 对象变量
        /// <summary>
        /// The platform being assembled. Each SavePlatform() call adds one SubStruct to it, so
        /// SubObjects are in creation order.
        /// </summary>
        public Struct m_Struct;

        private static PlatformCreator m_Instance = new PlatformCreator();

        private readonly IEditor Editor;
        private IGraphicSpace graphicSpace;

        private Transform m_tran = new Transform();

        public bool isNeedEnd;
        public bool isNeedBegin;
        #endregion
        

        // 采用部件平台创建的方式。m_Struct为创建的平台结构。
        public SubStruct m_hand_Kick;

        /// <summary>
        /// Removes the most recently added sub-structure from m_Struct. With fewer than two
        /// sub-objects present, the platform graphic is erased from the graphic space first.
        /// </summary>
        public void RemoveLastHandAndKick()
        {
            if (m_Struct.SubObjects.Count < 2)
            {
                m_Struct.Erase(graphicSpace);
            }
                       
            if (m_Struct.SubObjects.Count > 0)
                m_Struct.RemoveAt(m_Struct.SubObjects.Count - 1);       
            else
                m_Struct.Show(graphicSpace);
            
        }

        public void IfCanCreatRectPlat()
        {
            // A rectangular platform needs at least three input points, counted by the base
            // creator's PointCount. With fewer, a message is written, the side sub-structures
            // already added are deleted from m_Struct, and the platform graphic is erased.
            if (this.PointCount < 3)
            {
                Editor.WriteMessage("创建的点少于3个,无法创建平台！");
                foreach ( SubStruct subStruct in m_Struct.SubObjects )
                {
                    CommonTransInterface.DeleteNodeFromParent(subStruct,m_Struct, true);
                }
                m_Struct.Erase(graphicSpace);
            }
        }

       

        /*********************************************************************************
               *自动连接扶手段*
       
                          P2<----------------P2_end
                             \              /
                          P1->>         <<-P1_end
        **********************************************************************************/
        // 自动连接扶手段
        public void AutoConnHeadTail()
        {
            //输入的结构的首尾段扶手
            GePoint3d P1 = m_CylP2_PosList[0];
            // P1 is the second recorded end of the first side's middle rail and P2 its first end.
            // P1_end and P2_end are the first and second ends of the last side's rail, as in the
            // sketch. Both lists must hold at least one entry, or List indexing throws.
            GePoint3d P2 = m_CylP1_PosList[0];
            GePoint3d P1_end = m_CylP1_PosList[m_CylP1_PosList.Count - 1];
            GePoint3d P2_end = m_CylP2_PosList[m_CylP2_PosList.Count - 1];

            // 输入结构的首尾方板段
            GePoint3d p1 = GetIndexPoint( 0 );
            // p1 and p2 come from the base class's GetIndexPoint(0) and GetLastPoint(), the two
            // ends of the point run.
            GePoint3d p2 = GetLastPoint();

            // 获取需要连接段的首尾端坐标
            GeDirection3d dir_P2_P1 = new GeDirection3d(P1 - P2);
            GeDirection3d dir_P1_end_P2_end = new GeDirection3d(P2_end - P1_end);
            GeDirection3d dir_P1_P1_end = new GeDirection3d(P1 - P1_end);
            // dir_p1_p2 points from p2 toward p1, so subtracting it moves toward p2. Both closing
            // elbow pairs below use -(dir_P2_P1 × dir_P1_P1_end) as DirZ and differ only in DirY
            // and position.
            GeDirection3d dir_p1_p2 = new GeDirection3d(p1 - p2);

            // 连接段头尾端的坐标
            GePoint3d p1_conn = p1 - ( this.Hand_ElbowRadiu + this.HandInsFromEdge ) * dir_p1_p2 - ( this.Hand_ElbowRadiu + this.HandInsFromEdge ) * dir_P2_P1;
            // p1_conn is p1 moved inward by elbow radius plus inset toward p2 and against
            // dir_P2_P1; p1_conn_end is the mirror of this at p2. ctorPos_start is P1 advanced
            // Hand_ElbowRadiu toward p1_conn_end, and ctorPos_end is P1_end advanced the same
            // distance toward p1_conn. Each gets a lower and an upper elbow from
            // CreatRectConnCtor.
            GePoint3d p1_conn_end = p2 + ( this.Hand_ElbowRadiu + this.HandInsFromEdge ) * dir_p1_p2 + ( this.Hand_ElbowRadiu + this.HandInsFromEdge ) * dir_P1_end_P2_end;

            // 平台1的挡脚起始管道的坐标
            GePoint3d ctorPos_start = GetCtorPos(P1, p1_conn, p1_conn_end, this.Hand_ElbowRadiu);


            // 另一个平台的挡脚结束管道的坐标
            GePoint3d ctorPos_end = GetCtorPos(P1_end, p1_conn_end, p1_conn, this.Hand_ElbowRadiu);



            // 创建挡脚起始端的连接管道
            CreatRectConnCtor(dir_P2_P1, -dir_P2_P1.Crossed(dir_P1_P1_end), ctorPos_start, this.Hand_ElbowRadiu);

            // 创建挡脚终始端的连接管道
            CreatRectConnCtor(-dir_P1_P1_end, -dir_P2_P1.Crossed(dir_P1_P1_end), ctorPos_end, this.Hand_ElbowRadiu);
        }

        // 设置图元的阻碍属性和显示层级
        private static void InitPrimitive(DesPrimitive primitive)
        {
            // Fixed obstruction value and level band, applied to primitives right after they are
            // constructed. The connector elbows in CreatRectConnCtor are built without this call.
            primitive.Obstruct = 0;
            primitive.UpperBoundOfLevels = 7;
            primitive.LowerBoundOfLevels = 5;
        }

        // 创建圆形平台外侧扶手
        private void CreatCircleOutHand()
        {
            // The two tori share one rail cross-section: their radii differ by Hand_Diameter
            // around a centre line at Routside − inset. For example, Routside 2000, inset 50 and
            // diameter 50 give 1925–1975 around 1950. The middle torus sits at Hand_Hei/2 and its
            // clone at Hand_Hei.
            GTDesCircularTorus midTorus = new GTDesCircularTorus();
            m_hand_Kick.AddSub(midTorus);
            InitPrimitive(midTorus);
            midTorus.Rinside = dCirclePlatRoutside - HandInsFromEdge - Hand_Diameter / 2;
            midTorus.Routside = dCirclePlatRoutside - HandInsFromEdge + Hand_Diameter / 2;
            midTorus.Angle = CirclePlatAngle;
            midTorus.Pos = new GePoint3d(0, 0, Hand_Hei / 2);
            midTorus.DirY = -GeDirection3d.DX;

            GTDesCircularTorus topTorus = midTorus.Clone() as GTDesCircularTorus;
            topTorus.Pos = new GePoint3d(0, 0, Hand_Hei);
            m_hand_Kick.AddSub(topTorus);

            // Posts are spread along the rail's centre arc: arc length = angle/360·2πr, split into
            // HandrilNumber segments. For example, r = 1950 over 360° gives about 12252, so 13
            // segments of about 27.7°. The loop runs from 0 to nNumber inclusive, placing nNumber
            // + 1 posts.
            double dRadius = CirclePlatRoutside - HandInsFromEdge;
            double dArcLen = CirclePlatAngle * Math.PI * dRadius * 2 / 360;
            int nNumber = HandrilNumber(dArcLen, 1000);
            for (int i = 0; i <= nNumber; i++)
            {
                double dStepAngle = CirclePlatAngle / nNumber;
                double dStepRad = dStepAngle * Math.PI / 180;
                // The +HandInsFromEdge in x and the -FloorThic in z cancel the offsets
                // CreatHandrail builds into each post. The post axis therefore lands on (-r·sinθ,
                // r·cosθ), with its centre at Hand_Hei/2.
                GePoint3d handrailPos = new GePoint3d(-dRadius * Math.Sin(i * dStepRad) + HandInsFromEdge, dRadius * Math.Cos(i * dStepRad), -FloorThic);
                CreatHandrail(handrailPos);
            }
        }

        // 创建圆形平台内侧扶手
        private void CreatCircleInHand(bool isNeedInsideHandrail)
        {
            if (!isNeedInsideHandrail)
            {
                GTDesCircularTorus midTorus = new GTDesCircularTorus();
                m_hand_Kick.AddSub(midTorus);
                InitPrimitive(midTorus);
                // The inner rail copies the outer layout but is measured outward from the inner
                // edge: its centre radius is Rinside + inset (for example 1000 + 50 = 1050), and
                // posts follow the same spacing rule.
                midTorus.Rinside = dCirclePlatRinside + HandInsFromEdge - Hand_Diameter / 2;
                midTorus.Routside = dCirclePlatRinside + HandInsFromEdge + Hand_Diameter / 2;
                midTorus.Angle = CirclePlatAngle;
                midTorus.Pos = new GePoint3d(0, 0, Hand_Hei / 2);
                midTorus.DirY = -GeDirection3d.DX;

                GTDesCircularTorus topTorus = midTorus.Clone() as GTDesCircularTorus;
                topTorus.Pos = new GePoint3d(0, 0, Hand_Hei);
                m_hand_Kick.AddSub(topTorus);

                double dRadius = CirclePlatRinside + HandInsFromEdge;
                double dArcLen = CirclePlatAngle * Math.PI * dRadius * 2 / 360;
                int nNumber = HandrilNumber(dArcLen, 1000);
                for (int i = 0; i <= nNumber; i++)
                {
                    double dStepAngle = CirclePlatAngle / nNumber;
                    double dStepRad = dStepAngle * Math.PI / 180;
                    GePoint3d handrailPos = new GePoint3d(-dRadius * Math.Sin(i * dStepRad) + HandInsFromEdge, dRadius * Math.Cos(i * dStepRad), -FloorThic);
                    CreatHandrail(handrailPos);
                }
            }
        }

        // 创建圆形平台两端的封闭段
        private void CreatCircleCloseSection(bool isNeedRightClose, bool isNeedLeftClose)
        {
            // The post count uses the ring width less both insets, but post positions divide the
            // full width. For example, Rin 1000, Rout 2000 and inset 50 give 900, so 1 segment,
            // and the 1-to-nNumber−1 loops add no post. A width of 2500 gives 2400, so 3 segments,
            // with posts at Rin + 833.3 and Rin + 1666.7.
            double dWidth = CirclePlatRoutside - CirclePlatRinside;
            int nNumber = HandrilNumber(dWidth - 2 * HandInsFromEdge, 1000);
            // The start closure lies on the +Y axis at x = 0, where the ring posts begin at angle
            // 0. Its rails run along Y (DirZ = DY), centred at mid-width, with length width −
            // 2·inset.
            if (isNeedRightClose)
            {
                for (int i = 1; i < nNumber; i++)
                {
                    GePoint3d handrailPos = new GePoint3d(HandInsFromEdge, CirclePlatRinside + i * dWidth / nNumber, -FloorThic);
                    CreatHandrail(handrailPos);
                }

                GTDesCylinder midCyl = new GTDesCylinder();
                midCyl.Diameter = Hand_Diameter;
                midCyl.Height = dWidth - 2 * HandInsFromEdge;
                InitPrimitive(midCyl);
                midCyl.Pos = new GePoint3d(0, CirclePlatRinside + dWidth / 2, Hand_Hei / 2);
                midCyl.DirY = GeDirection3d.DZ;
                midCyl.DirZ = GeDirection3d.DY;

                GTDesCylinder topCyl = midCyl.Clone() as GTDesCylinder;
                topCyl.Pos = new GePoint3d(0, CirclePlatRinside + dWidth / 2, Hand_Hei);
                m_hand_Kick.AddSub(midCyl);
                m_hand_Kick.AddSub(topCyl);
            }
            if (isNeedLeftClose)
            {
                // The end closure sits on the radius at CirclePlatAngle and uses the same
                // (-r·sinθ, r·cosθ) placement as the ring posts, here with θ fixed and r stepping
                // across the width.
                double dRad = CirclePlatAngle * Math.PI / 180;
                for (int i = 1; i < nNumber; i++)
                {
                    double dRadius = CirclePlatRinside + i * dWidth / nNumber;
                    GePoint3d handrailPos = new GePoint3d(-dRadius * Math.Sin(dRad) + HandInsFromEdge, dRadius * Math.Cos(dRad), -FloorThic);
                    CreatHandrail(handrailPos);
                }

                double dMidRadius = CirclePlatRinside + dWidth / 2;
                GTDesCylinder midCyl = new GTDesCylinder();
                midCyl.Diameter = Hand_Diameter;
                midCyl.Height = dWidth - 2 * HandInsFromEdge;
                InitPrimitive(midCyl);
                midCyl.Pos = new GePoint3d(-dMidRadius * Math.Sin(dRad), dMidRadius * Math.Cos(dRad), Hand_Hei / 2);
                midCyl.DirY = GeDirection3d.DZ;
                // The direction text is built from Y, the platform angle and -X, matching the end
                // radius at which the positions above are computed.
                midCyl.DirZ = DirectionParse.ParseStringToVector("Y" + CirclePlatAngle + "-X");

                GTDesCylinder topCyl = midCyl.Clone() as GTDesCylinder;
                topCyl.Pos = new GePoint3d(-dMidRadius * Math.Sin(dRad), dMidRadius * Math.Cos(dRad), Hand_Hei);
                m_hand_Kick.AddSub(midCyl);
                m_hand_Kick.AddSub(topCyl);
            }
        }

        // 创建圆形平台的地板和挡脚板
        private void CreatCircleFloor()
        {
            GTDesPyramid pyramid = new GTDesPyramid();
            InitPrimitive(pyramid);
            pyramid.Height = 1;
            pyramid.Xbottom = 1;
            pyramid.Xtop = 1;
            pyramid.Ybottom = FloorThic;
            pyramid.Ytop = FloorThic;
            pyramid.Pos = new GePoint3d(-1, CirclePlatRinside + 2, -FloorThic / 2);
            pyramid.DirY = GeDirection3d.DZ;
            pyramid.DirZ = -GeDirection3d.DY;
            m_hand_Kick.AddSub(pyramid);

            // The floor ring spans Rinside to Routside with thickness FloorThic and is centred at
            // -FloorThic/2, so its top face is at z = 0.
            GTDesRectangularTorus floorTorus = new GTDesRectangularTorus();
            m_hand_Kick.AddSub(floorTorus);
            floorTorus.Rinside = CirclePlatRinside;
            floorTorus.Routside = CirclePlatRoutside;
            floorTorus.Height = FloorThic;
            floorTorus.Angle = CirclePlatAngle;
            InitPrimitive(floorTorus);
            floorTorus.Pos = new GePoint3d(0, 0, -FloorThic / 2);
            floorTorus.DirY = -GeDirection3d.DX;

            // The outer kick plate is cloned from the floor, then reset to a KickPlateThick-wide
            // band at the outer edge of height KickPlateDepth. It is centred at KickPlateDepth/2,
            // so it stands on the floor's top face.
            GTDesRectangularTorus outKick = floorTorus.Clone() as GTDesRectangularTorus;
            m_hand_Kick.AddSub(outKick);
            outKick.Height = KickPlateDepth;
            outKick.Rinside = CirclePlatRoutside - KickPlateThick;
            outKick.Routside = CirclePlatRoutside;
            outKick.Pos = new GePoint3d(0, 0, KickPlateDepth / 2);

            // The inner kick plate clones the outer one and only moves its radii to the inner
            // edge.
            GTDesRectangularTorus inKick = outKick.Clone() as GTDesRectangularTorus;
            m_hand_Kick.AddSub(inKick);
            inKick.Rinside = CirclePlatRinside;
            inKick.Routside = CirclePlatRinside + KickPlateThick;
        }

        // 创建扶手起始端的封闭段
        private void CreatBeginHandCloseSection()
        {
            // Closes the rail at the start end, y = -side/2 + dBeginOffset. The lower elbow is
            // centred R above the middle rail and the upper elbow R below the top rail; a vertical
            // cylinder between them sits R further toward the end. Its height Hand_Hei/2 − 2R
            // fills the gap between the elbow centres, and it is centred at 3/4·Hand_Hei. For
            // example, Hand_Hei 1100 and R 100 give 350, centred 825 above the floor.
            GTDesCircularTorus lowElbow = new GTDesCircularTorus();
            InitPrimitive(lowElbow);
            lowElbow.Rinside = Hand_ElbowRadiu - Hand_Diameter / 2;
            lowElbow.Routside = Hand_ElbowRadiu + Hand_Diameter / 2;
            lowElbow.Angle = 90;
            lowElbow.Pos = new GePoint3d(-HandInsFromEdge, -FloorplateSide_len / 2 + dBeginOffset, Hand_Hei / 2 + Hand_ElbowRadiu + FloorThic);
            lowElbow.DirY = -GeDirection3d.DY;
            lowElbow.DirZ = -GeDirection3d.DX;

            GTDesCircularTorus topElbow = lowElbow.Clone() as GTDesCircularTorus;
            topElbow.DirY = -GeDirection3d.DY;
            topElbow.DirZ = GeDirection3d.DX;
            topElbow.Pos = new GePoint3d(-HandInsFromEdge, -FloorplateSide_len / 2 + dBeginOffset, Hand_Hei - Hand_ElbowRadiu + FloorThic);

            GTDesCylinder vertCyl = new GTDesCylinder();
            InitPrimitive(vertCyl);
            vertCyl.Diameter = Hand_Diameter;
            vertCyl.Height = Hand_Hei / 2 - Hand_ElbowRadiu * 2;
            vertCyl.Pos = new GePoint3d(-HandInsFromEdge, -FloorplateSide_len / 2 + dBeginOffset - Hand_ElbowRadiu, Hand_Hei * 3 / 4 + FloorThic);

            m_hand_Kick.AddSub(topElbow);
            m_hand_Kick.AddSub(vertCyl);
            m_hand_Kick.AddSub(lowElbow);
        }

        // 创建扶手终止端的封闭段
        private void CreatEndHandCloseSection()
        {
            // Mirror of the begin closure at y = side/2 − dEndOffset. Here the vertical cylinder
            // is offset +R instead of −R, and the elbows use DirZ = DX with their own DirY
            // choices.
            GTDesCircularTorus lowElbow = new GTDesCircularTorus();
            InitPrimitive(lowElbow);
            lowElbow.Rinside = Hand_ElbowRadiu - Hand_Diameter / 2;
            lowElbow.Routside = Hand_ElbowRadiu + Hand_Diameter / 2;
            lowElbow.Angle = 90;
            lowElbow.Pos = new GePoint3d(-HandInsFromEdge, FloorplateSide_len / 2 - dEndOffset, Hand_Hei / 2 + Hand_ElbowRadiu + FloorThic);
            lowElbow.DirZ = GeDirection3d.DX;

            GTDesCircularTorus topElbow = lowElbow.Clone() as GTDesCircularTorus;
            topElbow.DirY = GeDirection3d.DZ;
            topElbow.DirZ = GeDirection3d.DX;
            topElbow.Pos = new GePoint3d(-HandInsFromEdge, FloorplateSide_len / 2 - dEndOffset, Hand_Hei - Hand_ElbowRadiu + FloorThic);

            GTDesCylinder vertCyl = new GTDesCylinder();
            InitPrimitive(vertCyl);
            vertCyl.Diameter = Hand_Diameter;
            vertCyl.Height = Hand_Hei / 2 - Hand_ElbowRadiu * 2;
            vertCyl.Pos = new GePoint3d(-HandInsFromEdge, FloorplateSide_len / 2 - dEndOffset + Hand_ElbowRadiu, Hand_Hei * 3 / 4 + FloorThic);

            m_hand_Kick.AddSub(lowElbow);
            m_hand_Kick.AddSub(topElbow);
            m_hand_Kick.AddSub(vertCyl);
        }

        // 在指定位置创建一根立柱及其连接件
        private void CreatHandrail(GePoint3d handrailPos)
        {
            // Builds one post and its fittings around a local origin at x = -HandInsFromEdge,
            // lifted by FloorThic, and collects them in a list. Only at the end is each part
            // shifted by handrailPos, so callers give positions relative to this local setup.
            List<DesPrimitive> primitives = new List<DesPrimitive>();

            GTDesCylinder post = new GTDesCylinder();
            InitPrimitive(post);
            post.Diameter = Hand_Diameter;
            post.Height = Hand_Hei;
            post.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);
            primitives.Add(post);

            // A round base plate of thickness Hand_KicThick, centred half its thickness above
            // FloorThic so that it rests on that level.
            GTDesCylinder basePlate = new GTDesCylinder();
            InitPrimitive(basePlate);
            basePlate.Diameter = 114;
            basePlate.Height = Hand_KicThick;
            basePlate.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_KicThick / 2 + FloorThic);
            primitives.Add(basePlate);

            // Fittings go at the middle and top rail heights. The branch is chosen by exact,
            // case-sensitive string equality.
            if (Hand_Joint == "BALL")
            {
                // Per rail height, two dishes of twice the rail diameter face +Y and −Y.
                GTDesDish midDish = new GTDesDish();
                InitPrimitive(midDish);
                midDish.Diameter = Hand_Diameter * 2;
                midDish.Height = Hand_Diameter;
                midDish.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);
                midDish.DirZ = GeDirection3d.DY;
                midDish.DirY = GeDirection3d.DX;
                primitives.Add(midDish);

                GTDesDish midDishBack = midDish.Clone() as GTDesDish;
                midDishBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);
                midDishBack.DirZ = -GeDirection3d.DY;
                midDishBack.DirY = GeDirection3d.DX;
                primitives.Add(midDishBack);

                GTDesDish topDish = midDish.Clone() as GTDesDish;
                topDish.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic);
                primitives.Add(topDish);

                GTDesDish topDishBack = midDishBack.Clone() as GTDesDish;
                topDishBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic);
                primitives.Add(topDishBack);
            }
            else if (Hand_Joint == "CONE")
            {
                // Per rail height, two cones sit 28.5 to either side of the post axis along X,
                // with axes pointing −DX and +DX.
                GTDesCone midLeftCone = new GTDesCone();
                InitPrimitive(midLeftCone);
                midLeftCone.Height = 57;
                midLeftCone.Dtop = Hand_Diameter;
                midLeftCone.Dbottom = Hand_Diameter * 2;
                midLeftCone.Pos = new GePoint3d(-HandInsFromEdge - 28.5, 0, Hand_Hei / 2 + FloorThic);
                midLeftCone.DirZ = -GeDirection3d.DX;
                primitives.Add(midLeftCone);

                GTDesCone midRightCone = midLeftCone.Clone() as GTDesCone;
                primitives.Add(midRightCone);
                midRightCone.DirZ = GeDirection3d.DX;
                midRightCone.Pos = new GePoint3d(-HandInsFromEdge + 28.5, 0, Hand_Hei / 2 + FloorThic);

                GTDesCone topLeftCone = midLeftCone.Clone() as GTDesCone;
                primitives.Add(topLeftCone);
                topLeftCone.Pos = new GePoint3d(-HandInsFromEdge - 28.5, 0, Hand_Hei + FloorThic);

                GTDesCone topRightCone = midRightCone.Clone() as GTDesCone;
                primitives.Add(topRightCone);
                topRightCone.Pos = new GePoint3d(-HandInsFromEdge + 28.5, 0, Hand_Hei + FloorThic);
            }
            else if (Hand_Joint == "TEE")
            {
                // Per rail height there is a snout along X plus a vertical one. The top stem is
                // shortened to Hand_Diameter/2 and lowered by Hand_Diameter.
                GTDesSnout topSnout = new GTDesSnout();
                primitives.Add(topSnout);
                InitPrimitive(topSnout);
                topSnout.Height = Hand_Diameter * 2;
                topSnout.Dtop = 57;
                topSnout.Dbottom = 57;
                topSnout.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic);
                topSnout.DirZ = GeDirection3d.DX;

                GTDesSnout topStem = topSnout.Clone() as GTDesSnout;
                primitives.Add(topStem);
                topStem.Height = Hand_Diameter / 2;
                topStem.DirZ = GeDirection3d.DZ;
                topStem.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei - Hand_Diameter + FloorThic);

                GTDesSnout midSnout = topSnout.Clone() as GTDesSnout;
                primitives.Add(midSnout);
                midSnout.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);

                GTDesSnout midStem = topSnout.Clone() as GTDesSnout;
                primitives.Add(midStem);
                midStem.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);
                midStem.DirZ = GeDirection3d.DZ;
            }

            // The shift runs after the branches, so every collected part moves by the same vector
            // whatever the joint style.
            GeVector3d offset = handrailPos.ToVector();
            foreach (DesPrimitive primitive in primitives)
            {
                primitive.Pos = primitive.Pos + offset;
                m_hand_Kick.AddSub(primitive);
            }
        }

        // 创建矩形平台的挡脚板
        private void CreatKickPlate()
        {
            // A box with its thickness along X and its length along Y equal to the side. Centring
            // it at -KickPlateThick/2 puts its face on x = 0 and its bottom at FloorThic.
            GTDesBox kickPlate = new GTDesBox();
            InitPrimitive(kickPlate);
            kickPlate.Xlength = KickPlateThick;
            kickPlate.Ylength = FloorplateSide_len;
            kickPlate.Zlength = KickPlateDepth;
            kickPlate.Pos = new GePoint3d(-KickPlateThick / 2, 0, KickPlateDepth / 2 + FloorThic);
            m_hand_Kick.AddSub(kickPlate);
        }

        // 在指定位置创建上下两层的连接弯管
        public void CreatRectConnCtor(GeDirection3d dirY, GeDirection3d dirZ, GePoint3d pos, double dCtorRad)
        {
            // Replaces m_hand_Kick, so it must not run while another piece is being assembled
            // there. One 90° elbow in a new sub-structure is saved; then a deep clone raised by
            // Hand_Hei/2 is saved as a second sub-structure, giving a lower and an upper elbow.
            m_hand_Kick = new SubStruct();
            m_hand_Kick.DirY = dirY;
            m_hand_Kick.DirZ = dirZ;
            m_hand_Kick.Pos = pos;

            GTDesCircularTorus elbow = new GTDesCircularTorus();
            m_hand_Kick.AddSub(elbow);
            elbow.Rinside = dCtorRad - Hand_Diameter / 2;
            elbow.Routside = dCtorRad + Hand_Diameter / 2;
            elbow.Angle = 90;
            SavePlatform();

            GeVector3d offset = new GeVector3d(0, 0, Hand_Hei / 2);
            m_hand_Kick = m_hand_Kick.DeepClone() as SubStruct;
            m_hand_Kick.Pos = m_hand_Kick.Pos + offset;
            SavePlatform();
        }

        // 在最后两段扶手之间创建上下两层的连接弯管
        public void CreatRectConnCtor(GeDirection3d dirY, GeDirection3d dirZ)
        {
            // Joins the last two sides using the previous side's first rail end and the last
            // side's ends, so at least two sides must be recorded. The elbow radius is
            // distance·cos45°, i.e. distance/√2; for example, points 200 apart give about 141.4,
            // which also updates CtorRin and CtorRout.
            GePoint3d prevP1 = m_CylP1_PosList[m_CylP1_PosList.Count - 2];
            GePoint3d lastP2 = m_CylP2_PosList[m_CylP1_PosList.Count - 1];
            GePoint3d lastP1 = m_CylP1_PosList[m_CylP1_PosList.Count - 1];
            double dRadius = prevP1.DistanceTo(lastP2) * Math.Cos(0.25 * Math.PI);
            GePoint3d ctorPos = GetCtorPos(prevP1, lastP2, lastP1, dRadius);
            CtorRin = dRadius - Hand_Diameter / 2;
            CtorRout = dRadius + Hand_Diameter / 2;

            m_hand_Kick = new SubStruct();
            m_hand_Kick.DirY = dirY;
            m_hand_Kick.DirZ = dirZ;
            m_hand_Kick.Pos = ctorPos;

            GTDesCircularTorus elbow = new GTDesCircularTorus();
            m_hand_Kick.AddSub(elbow);
            elbow.Rinside = CtorRin;
            elbow.Routside = CtorRout;
            elbow.Angle = 90;
            elbow.DirY = -GeDirection3d.DY;
            SavePlatform();

            GeVector3d offset = new GeVector3d(0, 0, Hand_Hei / 2);
            m_hand_Kick = m_hand_Kick.DeepClone() as SubStruct;
            m_hand_Kick.Pos = m_hand_Kick.Pos + offset;
            SavePlatform();
        }

        // 创建水平扶手，并记录中层扶手两端的位置
        private void CreatHorizonHandrailConn(bool isNeedEndCloseSec, bool isNeedBeginCloseSec)
        {
            // The middle rail's length is the side less both end offsets, and it is centred at y =
            // 0 along Y. Its two end locations are appended to the shared lists before the top
            // rail is cloned, so only the middle rail's ends are recorded.
            GTDesCylinder midRail = new GTDesCylinder();
            m_hand_Kick.AddSub(midRail);
            InitPrimitive(midRail);
            midRail.Diameter = Hand_Diameter;
            midRail.Height = FloorplateSide_len - dEndOffset - dBeginOffset;
            midRail.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic);
            midRail.DirY = -GeDirection3d.DZ;
            midRail.DirZ = GeDirection3d.DY;
            m_CylP1_PosList.Add(midRail.GetPoint(1).Axis.Location);
            m_CylP2_PosList.Add(midRail.GetPoint(2).Axis.Location);

            GTDesCylinder topRail = midRail.Clone() as GTDesCylinder;
            m_hand_Kick.AddSub(topRail);
            topRail.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic);

            if (isNeedEndCloseSec)
            {
                CreatEndHandCloseSection();
            }
            if (isNeedBeginCloseSec)
            {
                CreatBeginHandCloseSection();
            }
        }

        // 创建多边形平台一条边上的挡脚板、扶手和立柱
        private void CreatMultiPlatFloorHand()
        {
            // Each side subtends 360/n degrees, and half its length is Routside·tan(half angle).
            // For example, 6 sides with Routside 2000 give 60° and a half side of about 1154.7, so
            // the kick plate is about 2309.4 long at y = Routside − thickness/2.
            double dSideAngle = 360 / SideNumber;
            double dSideRad = dSideAngle * Math.PI / 180;
            double dHalfSide = CirclePlatRoutside * Math.Tan(dSideAngle * Math.PI / 360);

            GTDesBox kickPlate = new GTDesBox();
            InitPrimitive(kickPlate);
            kickPlate.Zlength = KickPlateDepth;
            kickPlate.Ylength = KickPlateThick;
            kickPlate.Xlength = 2 * dHalfSide;
            kickPlate.Pos = new GePoint3d(0, CirclePlatRoutside - KickPlateThick / 2, KickPlateDepth / 2);
            m_hand_Kick.AddSub(kickPlate);

            GTDesCylinder midRail = new GTDesCylinder();
            InitPrimitive(midRail);
            midRail.Diameter = Hand_Diameter;
            // The rail is shortened at both ends by (inset + elbow radius)·tan(half angle) to
            // leave room for the corner elbow, whose sweep equals the side angle. The elbow centre
            // sits at the rail's +X end, one elbow radius inside the rail line.
            midRail.Height = 2 * dHalfSide - 2 * (HandInsFromEdge + Hand_ElbowRadiu) * Math.Tan(dSideRad / 2);
            midRail.Pos = new GePoint3d(0, CirclePlatRoutside - HandInsFromEdge, Hand_Hei / 2);
            midRail.DirZ = GeDirection3d.DX;

            GTDesCylinder topRail = midRail.Clone() as GTDesCylinder;
            topRail.Pos = new GePoint3d(0, CirclePlatRoutside - HandInsFromEdge, Hand_Hei);

            GTDesCircularTorus midElbow = new GTDesCircularTorus();
            InitPrimitive(midElbow);
            midElbow.Rinside = Hand_ElbowRadiu - Hand_Diameter / 2;
            midElbow.Routside = Hand_ElbowRadiu + Hand_Diameter / 2;
            midElbow.Angle = 360 / SideNumber;
            midElbow.Pos = new GePoint3d(midRail.Height / 2, CirclePlatRoutside - HandInsFromEdge - Hand_ElbowRadiu, Hand_Hei / 2);
            midElbow.DirY = DirectionParse.ParseStringToVector("y" + (90 - 360 / SideNumber) + "-x");

            GTDesCircularTorus topElbow = midElbow.Clone() as GTDesCircularTorus;
            topElbow.Pos = new GePoint3d(midRail.Height / 2, CirclePlatRoutside - HandInsFromEdge - Hand_ElbowRadiu, Hand_Hei);

            m_hand_Kick.AddSub(midRail);
            m_hand_Kick.AddSub(topRail);
            m_hand_Kick.AddSub(midElbow);
            m_hand_Kick.AddSub(topElbow);

            // i starts at 1, so n segments give n posts, the last at x = +dHalfSide before the
            // −HandInsFromEdge shift. For example, a side of 2309.4 gives 3 posts at about −384.9,
            // 384.9 and 1154.7. Parts go straight into m_hand_Kick, with a box base plate instead
            // of CreatHandrail's round one.
            int nNumber = HandrilNumber(2 * dHalfSide, 1000);
            for (int i = 1; i <= nNumber; i++)
            {
                GePoint3d handrailPos = new GePoint3d(-dHalfSide + 2 * dHalfSide * i / nNumber, CirclePlatRoutside - HandInsFromEdge, -FloorThic);
                GeVector3d offset = handrailPos.ToVector();

                GTDesCylinder post = new GTDesCylinder();
                InitPrimitive(post);
                post.Diameter = Hand_Diameter;
                post.Height = Hand_Hei;
                post.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;
                m_hand_Kick.AddSub(post);

                GTDesBox basePlate = new GTDesBox();
                InitPrimitive(basePlate);
                basePlate.Xlength = 76;
                basePlate.Ylength = 114;
                basePlate.Zlength = Hand_KicThick;
                basePlate.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_KicThick / 2 + FloorThic) + offset;
                m_hand_Kick.AddSub(basePlate);

                if (Hand_Joint == "BALL")
                {
                    GTDesDish midDish = new GTDesDish();
                    InitPrimitive(midDish);
                    midDish.Diameter = Hand_Diameter * 2;
                    midDish.Height = Hand_Diameter;
                    midDish.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;
                    midDish.DirZ = GeDirection3d.DY;
                    midDish.DirY = GeDirection3d.DX;
                    m_hand_Kick.AddSub(midDish);

                    GTDesDish midDishBack = midDish.Clone() as GTDesDish;
                    midDishBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;
                    midDishBack.DirZ = -GeDirection3d.DY;
                    midDishBack.DirY = GeDirection3d.DX;
                    m_hand_Kick.AddSub(midDishBack);

                    GTDesDish topDish = midDish.Clone() as GTDesDish;
                    topDish.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic) + offset;
                    m_hand_Kick.AddSub(topDish);

                    GTDesDish topDishBack = midDishBack.Clone() as GTDesDish;
                    topDishBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic) + offset;
                    m_hand_Kick.AddSub(topDishBack);
                }
                else if (Hand_Joint == "CONE")
                {
                    GTDesCone midCone = new GTDesCone();
                    InitPrimitive(midCone);
                    midCone.Height = 57;
                    midCone.Dtop = Hand_Diameter;
                    midCone.Dbottom = Hand_Diameter * 2;
                    midCone.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;
                    midCone.DirZ = GeDirection3d.DX;
                    m_hand_Kick.AddSub(midCone);

                    GTDesCone midConeBack = midCone.Clone() as GTDesCone;
                    m_hand_Kick.AddSub(midConeBack);
                    midConeBack.DirZ = -GeDirection3d.DX;
                    midConeBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;

                    GTDesCone topCone = midCone.Clone() as GTDesCone;
                    m_hand_Kick.AddSub(topCone);
                    topCone.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic) + offset;

                    GTDesCone topConeBack = midConeBack.Clone() as GTDesCone;
                    m_hand_Kick.AddSub(topConeBack);
                    topConeBack.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic) + offset;
                }
                else if (Hand_Joint == "TEE")
                {
                    GTDesSnout topSnout = new GTDesSnout();
                    m_hand_Kick.AddSub(topSnout);
                    InitPrimitive(topSnout);
                    topSnout.Height = Hand_Diameter * 2;
                    topSnout.Dtop = 57;
                    topSnout.Dbottom = 57;
                    topSnout.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei + FloorThic) + offset;
                    topSnout.DirZ = GeDirection3d.DX;

                    GTDesSnout topStem = topSnout.Clone() as GTDesSnout;
                    m_hand_Kick.AddSub(topStem);
                    topStem.Height = Hand_Diameter / 2;
                    topStem.DirZ = GeDirection3d.DZ;
                    topStem.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei - Hand_Diameter + FloorThic) + offset;

                    GTDesSnout midSnout = topSnout.Clone() as GTDesSnout;
                    m_hand_Kick.AddSub(midSnout);
                    midSnout.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;

                    GTDesSnout midStem = topSnout.Clone() as GTDesSnout;
                    m_hand_Kick.AddSub(midStem);
                    midStem.Pos = new GePoint3d(-HandInsFromEdge, 0, Hand_Hei / 2 + FloorThic) + offset;
                    midStem.DirZ = GeDirection3d.DZ;
                }
            }
        }

        // 创建多边形平台一条边对应的地板
        private void CreatMultiPlatFloor()
        {
            // Each side's floor is a trapezoid (a pyramid with equal Y sizes): outer width is the
            // full side, inner width is 2·Rinside·tan(half angle), spanning the radial depth and
            // centred at mid-radius. For example, 6 sides with Rin 1000 and Rout 2000 give 2309.4
            // outer, 1154.7 inner, and depth 1000 centred at y = 1500.
            double dSideAngle = 360 / SideNumber;
            double dHalfSide = CirclePlatRoutside * Math.Tan(dSideAngle * Math.PI / 360);

            GTDesPyramid floorPlate = new GTDesPyramid();
            InitPrimitive(floorPlate);
            floorPlate.Height = CirclePlatRoutside - CirclePlatRinside;
            floorPlate.Xbottom = 2 * dHalfSide;
            floorPlate.Xtop = 2 * CirclePlatRinside * Math.Tan(dSideAngle * Math.PI / 360);
            floorPlate.Ybottom = FloorThic;
            floorPlate.Ytop = FloorThic;
            floorPlate.Pos = new GePoint3d(0, (CirclePlatRoutside + CirclePlatRinside) / 2, -FloorThic / 2);
            floorPlate.DirY = GeDirection3d.DZ;
            floorPlate.DirZ = -GeDirection3d.DY;

            // A sector ring of the same angle, turned by the parsed direction from the side angle,
            // is added alongside the trapezoid.
            GTDesRectangularTorus sector = new GTDesRectangularTorus();
            InitPrimitive(sector);
            sector.Rinside = CirclePlatRinside;
            sector.Routside = CirclePlatRoutside;
            sector.Height = FloorThic;
            sector.Angle = dSideAngle;
            sector.Pos = new GePoint3d(0, 0, -FloorThic / 2);
            sector.DirY = DirectionParse.ParseStringToVector("Y" + (90 - dSideAngle / 2) + "-X");

            m_hand_Kick.AddSub(floorPlate);
            m_hand_Kick.AddSub(sector);
        }

        // 创建多边形平台内侧的环形挡脚板
        private void CreatMultiInsideKick()
        {
            // One full 360° kick-plate ring at the inner edge, shared by all sides; its position
            // is left at the default.
            GTDesRectangularTorus insideKick = new GTDesRectangularTorus();
            InitPrimitive(insideKick);
            insideKick.Rinside = CirclePlatRinside;
            insideKick.Angle = 360;
            insideKick.Routside = CirclePlatRinside + KickPlateThick;
            insideKick.Height = KickPlateDepth;
            m_hand_Kick.AddSub(insideKick);
        }

        // 创建矩形平台一条边上的扶手和挡脚板
        public void CreatHandAndKick(GePoint3d HandAndKickPos, GeDirection3d HandAndKickDir, bool isNeedEndCloseSec, bool isNeedBeginCloseSec)
        {
            // The side sub-structure is placed at HandAndKickPos, with local Y along
            // HandAndKickDir; the side runs along local Y, centred at 0.
            m_hand_Kick = new SubStruct();
            m_hand_Kick.DirY = HandAndKickDir;
            m_hand_Kick.Pos = HandAndKickPos;

            // The post layout depends on the usable length, side − 2·inset. Below 195 + inset
            // there are no posts; in the middle band there is one centre post. Longer sides get
            // posts 150 + inset + R in from each end, plus intermediate posts. For example, side
            // 3000, inset 50 and R 100 give a span of 2400, so 3 segments, with posts at y =
            // −1200, −400, 400 and 1200.
            double dNetLen = FloorplateSide_len - HandInsFromEdge * 2;
            if (dNetLen >= 195 + HandInsFromEdge && dNetLen <= 390 + 2 * HandInsFromEdge)
            {
                CreatHandrail(GePoint3d.Origin);
            }
            else if (dNetLen > 390 + 2 * HandInsFromEdge)
            {
                double dRailLen = FloorplateSide_len - 300 - 2 * (HandInsFromEdge + Hand_ElbowRadiu);
                int nNumber = HandrilNumber(dRailLen, 1000);
                GePoint3d beginPos = new GePoint3d(0, -FloorplateSide_len / 2 + 150 + HandInsFromEdge + Hand_ElbowRadiu, 0);
                GePoint3d endPos = new GePoint3d(0, FloorplateSide_len / 2 - 150 - HandInsFromEdge - Hand_ElbowRadiu, 0);
                CreatHandrail(endPos);
                CreatHandrail(beginPos);
                for (int i = 1; i < nNumber; i++)
                {
                    GePoint3d handrailPos = new GePoint3d(0, -FloorplateSide_len / 2 + 150 + HandInsFromEdge + Hand_ElbowRadiu + i * dRailLen / nNumber, 0);
                    CreatHandrail(handrailPos);
                }
            }

            // The kick plate, rails and optional closures all go in before the single SavePlatform
            // that attaches this side. The rail call also appends this side's rail ends to the
            // position lists.
            CreatKickPlate();
            CreatHorizonHandrailConn(isNeedEndCloseSec, isNeedBeginCloseSec);
            SavePlatform();
        }

        // 创建圆形平台
        public void CreatCirclePlat(GePoint3d CirclePos, GeDirection3d CircleDir, bool isNeedInsideHandrail, bool isNeedRightClose, bool isNeedLeftClose)
        {
            // The circular platform's outer rail, inner rail (depending on isNeedInsideHandrail),
            // end closures, floor and kick plates all go into one sub-structure, which is saved
            // once at the end.
            m_hand_Kick = new SubStruct();
            m_hand_Kick.Pos = CirclePos;
            m_hand_Kick.DirY = CircleDir;
            CreatCircleOutHand();
            CreatCircleInHand(isNeedInsideHandrail);
            CreatCircleCloseSection(isNeedRightClose, isNeedLeftClose);
            CreatCircleFloor();
            SavePlatform();
        }

        // 创建多边形平台，每条边作为一个子结构
        public void CreatMultiSidePlat(GePoint3d ptMultiPos, GeDirection3d vMultiDir)
        {
            // The inner ring kick plate is saved first as its own sub-structure, then one
            // sub-structure per side. Each side's geometry is built in the same local frame around
            // +Y and then rotated by dSideAngle·i through a parsed direction text.
            double dSideAngle = 360 / SideNumber;
            m_hand_Kick = new SubStruct();
            m_hand_Kick.Pos = ptMultiPos;
            m_hand_Kick.DirY = vMultiDir;
            CreatMultiInsideKick();
            SavePlatform();

            for (int i = 0; i < SideNumber; i++)
            {
                m_hand_Kick = new SubStruct();
                m_hand_Kick.Pos = ptMultiPos;
                m_hand_Kick.DirY = vMultiDir;
                m_hand_Kick.DirY = DirectionParse.ParseStringToVector("y" + (dSideAngle * i) + "-x");
                CreatMultiPlatFloor();
                CreatMultiPlatFloorHand();
                SavePlatform();
            }
        }
    }
}
