/*
 * Turns catalogue primitive nodes, whose points, sizes and directions are held as expression
 * strings, into design nodes such as boxes, cylinders, cones, dishes, tori and loop-based
 * extrusions. The constructor fills a table that maps each exact node type to a private builder.
 * Process looks up the node's runtime type in that table and runs the matching builder. Each
 * builder evaluates its strings through ExpParser.ParseExp against the handle given at
 * construction, derives positions, axes and sizes, and returns a new list of nodes. The two
 * pattern builders call Process again on each sub-object, so nested patterns recurse, and then
 * rotate or copy what comes back.
 */
#region 命名空间
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Primitives;
#endregion
namespace Pelretec.Design.Equip
{
    public class DesignProcessor
    {
        #region 成员变量
        /// <summary>
        /// Evaluation context passed to every ExpParser.ParseExp call, so all expression strings
        /// handled by one processor are resolved against the same handle. It is set once in the
        /// constructor and never reassigned.
        /// </summary>
        private ContextHandleStrategy m_Handle;
        /// <summary>
        /// Signature shared by every builder: it takes the source node and returns the generated
        /// nodes. In some cases it returns null instead of a list.
        /// </summary>
        private delegate IList<NodeObject> pFounction(NodeObject curNode);

        /// <summary>
        /// Dispatch table keyed by exact runtime type. Keys are compared by Type equality, so a
        /// subclass of a registered type finds no entry unless it is registered itself. Only Add
        /// fills it, during construction.
        /// </summary>
        private Dictionary<Type, pFounction> m_funcs = new Dictionary<Type, pFounction>();
        #endregion
        #region 构造函数
        /// <summary>
        /// Stores the handle first and then registers the builders, so Process can be used as soon
        /// as the constructor returns.
        /// </summary>
        public DesignProcessor(ContextHandleStrategy handle)
        {
            m_Handle = handle;
            // Add must run before any call to Process. On an empty table Process would return null
            // for every node.
            Add();
        }
        #endregion
        #region 私有成员函数
        /// <summary>
        /// Registers one builder per source type, eighteen in all. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each type may appear only once here. Because
        /// this runs once per instance, the table never needs clearing.
        /// </summary>
        private void Add()
        {
            m_funcs.Add(typeof(PelretecAngularPtRectanglar), createBoxPtAnglar);
            m_funcs.Add(typeof(PelretecCenterPtRectanglar), createBoxCenterPt);
            m_funcs.Add(typeof(PelretecCylinder), createCylinder);
            m_funcs.Add(typeof(PelretecAngularPtGengon), createPrismAnglarPt);
            m_funcs.Add(typeof(PelretecCenterPtGengon), createPrismCenterPt);
            m_funcs.Add(typeof(PelretecCone), createCone);

            m_funcs.Add(typeof(PelretecSnout), createSnout);
            m_funcs.Add(typeof(PelretecSlopedCylinder), createSlopedCylinder);
            m_funcs.Add(typeof(PelretecPyramid), createPyramid);
            m_funcs.Add(typeof(PelretecCuniform), createCuniform);
            m_funcs.Add(typeof(PelretecDish), createDish);

            // createBccy here and createBlcy below are the only entries that call back into
            // Process for their sub-objects.
            m_funcs.Add(typeof(PelretecCircularCyclePrimitives), createBccy);
            m_funcs.Add(typeof(PelretecAnglarPtSaddle), createSaddle);
            m_funcs.Add(typeof(PelretecDirectCircularTorus), createCirularTorusDirect);
            m_funcs.Add(typeof(PelretecSphere), createSphere);

            m_funcs.Add(typeof(PelretecDirectRectanglarTorus), createRectanglarTorusDirect);
            m_funcs.Add(typeof(PelretecLinerCyclePrimitives), createBlcy);
            m_funcs.Add(typeof(PelretecCenterPtSaddle), createcenterPtSaddle);
        }
        #endregion
        #region 公共成员函数
        /// <summary>
        /// Entry point, and also the recursion step used by the pattern builders. A null node
        /// throws on GetType. A node whose exact type is not registered yields null rather than an
        /// empty list, so callers must test for null, as createBccy and createBlcy do. Each
        /// successful call builds new output objects.
        /// </summary>
        public IList<NodeObject> Process(NodeObject curNode)
        {
            pFounction func = null;
            if (!m_funcs.TryGetValue(curNode.GetType(), out func))
            {//没有发现处理定义
                return null;
            }
            // The builder receives the same node and converts it with as, relying on the table
            // entry matching the type.
            return func(curNode);
        }

        #endregion
        #region 私有成员函数
        /// <summary>
        /// Builds a box from a corner point, three sizes and two direction strings. Each direction
        /// string holds three comma-separated expressions. Fewer than three parts throws
        /// IndexOutOfRangeException when vals[2] is read, and extra parts are ignored.
        /// </summary>
        private IList<NodeObject> createBoxPtAnglar(NodeObject curObj)
        {
            //顶点法box构建
            PelretecAngularPtRectanglar pBox = curObj as PelretecAngularPtRectanglar;
            GTDesBox pNewBox = new GTDesBox();
            //起始点
            double x = (double)ExpParser.ParseExp(pBox.PtBaseX, m_Handle);
            double y = (double)ExpParser.ParseExp(pBox.PtBaseY, m_Handle);
            double z = (double)ExpParser.ParseExp(pBox.PtBaseZ, m_Handle);
            //尺寸
            double xLength = (double)ExpParser.ParseExp(pBox.Width, m_Handle);
            double yLength = (double)ExpParser.ParseExp(pBox.Length, m_Handle);
            double zLength = (double)ExpParser.ParseExp(pBox.Height, m_Handle);
            //方位
            string dir = pBox.DirectY;
            string[] vals = dir.Split(',');
            double vdy_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdy_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdy_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            dir = pBox.DirectZ;
            vals = dir.Split(',');
            double vdz_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdz_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdz_z = (double)ExpParser.ParseExp(vals[2], m_Handle);

            GeDirection3d pdirY = new GeDirection3d(vdy_x, vdy_y, vdy_z);
            GeDirection3d pdirZ = new GeDirection3d(vdz_x, vdz_y, vdz_z);
            // Because pdirZ is negated here, the later minus-pdirZ term moves the centre along the
            // original DirectZ by half the width. The derived pdirX is taken from the reversed
            // axis, so moving this negation changes both results.
            pdirZ = -pdirZ;
            GeDirection3d pdirX = pdirZ.Crossed(pdirY);
            // Moves from the corner to the box centre by half of each size along the local axes.
            // Note that zLength is applied along pdirX and xLength along pdirZ.
            pNewBox.Pos = new GePoint3d(x, y, z) + pdirY * (yLength / 2) + pdirX * (zLength / 2) - pdirZ * (xLength / 2);
            // The output keeps DirectY as its Y axis but takes the derived X axis as its Z axis.
            // Xlength, Ylength and Zlength stay width, length and height.
            pNewBox.DirY = pdirY;
            pNewBox.DirZ = pdirX;
            pNewBox.Xlength = xLength;
            pNewBox.Ylength = yLength;
            pNewBox.Zlength = zLength;

            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewBox);
            return lst;
        }
        /// <summary>
        /// Builds a box from a base point that is moved only along the derived X axis, by half the
        /// height, so the point stays centred in the other two directions.
        /// </summary>
        private IList<NodeObject> createBoxCenterPt(NodeObject curObj)
        {
            // 中心点法box构建
            PelretecCenterPtRectanglar pBox = curObj as PelretecCenterPtRectanglar;
            GTDesBox pNewBox = new GTDesBox();
            double x = (double)ExpParser.ParseExp(pBox.PtBaseX, m_Handle);
            double y = (double)ExpParser.ParseExp(pBox.PtBaseY, m_Handle);
            double z = (double)ExpParser.ParseExp(pBox.PtBaseZ, m_Handle);

            double x1 = (double)ExpParser.ParseExp(pBox.Width, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pBox.Length, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pBox.Height, m_Handle);

            string dir = pBox.DirectY;
            string[] vals = dir.Split(',');
            double vdy_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdy_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdy_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            dir = pBox.DirectZ;
            vals = dir.Split(',');
            double vdz_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdz_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdz_z = (double)ExpParser.ParseExp(vals[2], m_Handle);

            GeDirection3d pdirY = new GeDirection3d(vdy_x, vdy_y, vdy_z);
            GeDirection3d pdirZ = new GeDirection3d(vdz_x, vdz_y, vdz_z);
            // Here X is DirectY crossed with DirectZ, with no negation, so the axis order differs
            // from createBoxPtAnglar.
            GeDirection3d pdirX = pdirY.Crossed(pdirZ);
            pNewBox.Pos = new GePoint3d(x, y, z) + pdirX * (z1 / 2);
            // Axes and sizes are rearranged relative to the input: DirectZ becomes the output Y
            // axis and the derived X becomes its Z axis. Length and Width are swapped into Xlength
            // and Ylength.
            pNewBox.DirY = pdirZ;
            pNewBox.DirZ = pdirX;
            pNewBox.Xlength = y1;
            pNewBox.Ylength = x1;
            pNewBox.Zlength = z1;
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewBox);
            return lst;
        }
        /// <summary>
        /// Builds a cylinder from two axis end points and a diameter. The axis direction, height
        /// and frame origin all come from the two points, so their order fixes the sense of the
        /// axis.
        /// </summary>
        private IList<NodeObject> createCylinder(NodeObject curObj)
        {
            // 圆柱 构建
            PelretecCylinder pCylinder = curObj as PelretecCylinder;
            GTDesCylinder pCone = new GTDesCylinder();
            //起始端基点
            double x1 = (double)ExpParser.ParseExp(pCylinder.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pCylinder.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pCylinder.PtBaseZ, m_Handle);
            //第二点圆心
            double x2 = (double)ExpParser.ParseExp(pCylinder.PtHeadX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pCylinder.PtHeadY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pCylinder.PtHeadZ, m_Handle);
            //直径
            double dia = (double)ExpParser.ParseExp(pCylinder.Diameter, m_Handle);

            GePoint3d smallPoint = new GePoint3d(x1, y1, z1);
            GePoint3d bigPoint = new GePoint3d(x2, y2, z2);
            GeDirection3d pd = new GeDirection3d(bigPoint - smallPoint);
            double height = smallPoint.DistanceTo(bigPoint);
            // The frame origin is half the height from the base point along pd. For points (0,0,0)
            // and (0,0,10) the height is 10 and the origin is the base point plus pd scaled by 5.
            GePoint3d pp = smallPoint + pd * (height / 2);
            // The frame is built from an origin and a single axis direction, so no other
            // orientation input is used for this node.
            pCone.SetCoordinateSystem(new GeCoordinateSystem3d(pp, pd));
            pCone.Height = height;
            pCone.Diameter = dia;
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pCone);
            return lst;
        }
        /// <summary>
        /// Builds a regular n-sided prism from three points. PtBase is where the polygon axis
        /// starts, PtEnd is the far end of that axis, and PtHead gives the first vertex. The height
        /// is the PtBase-to-PtEnd distance, and the profile loop holds exactly n vertices.
        /// </summary>
        private IList<NodeObject> createPrismAnglarPt(NodeObject curObj)
        {
            //多边形构建
            PelretecAngularPtGengon pGengon = curObj as PelretecAngularPtGengon;
            double x1 = (double)ExpParser.ParseExp(pGengon.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pGengon.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pGengon.PtBaseZ, m_Handle);

            double x2 = (double)ExpParser.ParseExp(pGengon.PtEndX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pGengon.PtEndY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pGengon.PtEndZ, m_Handle);

            double x3 = (double)ExpParser.ParseExp(pGengon.PtHeadX, m_Handle);
            double y3 = (double)ExpParser.ParseExp(pGengon.PtHeadY, m_Handle);
            double z3 = (double)ExpParser.ParseExp(pGengon.PtHeadZ, m_Handle);

            // Number is the side count. A value of zero makes fa infinite, but the vertex loop
            // then runs no times and leaves an empty profile loop.
            int n = (int)ExpParser.ParseExp(pGengon.Number, m_Handle);
            GePoint3d prismPosY = new GePoint3d(x3, y3, z3);
            GePoint3d prismBasePoint = new GePoint3d(x2, y2, z2);
            GePoint3d prismPoint1 = new GePoint3d(x1, y1, z1);

            DesExtrusion pTankprism = new DesExtrusion();
            pTankprism.Height = prismPoint1.DistanceTo(prismBasePoint);
            pTankprism.DirZ = new GeDirection3d(prismBasePoint - prismPoint1);
            pTankprism.DirY = new GeDirection3d(prismPosY - prismPoint1);  //y向量

            // Angular step in radians. For n = 6 it is pi/3, so the vertices are placed at 0, 60,
            // and so on up to 300 degrees from the head point around the axis.
            double fa = Math.PI * 2 / n;
            GeAxis3d pAxis = new GeAxis3d(prismPoint1, pTankprism.DirZ);
            pTankprism.Pos = prismPoint1;

            // Mapping into the frame at the axis start, built from the axis and from DirY crossed
            // with DirZ. Every vertex passes through it, so the loop stores the mapped positions
            // rather than the raw rotated points.
            GeTransformation3d t = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(prismPoint1, pTankprism.DirZ, pTankprism.DirY.Crossed(pTankprism.DirZ)));

            DesLoop pline = new DesLoop();
            // The loop is attached to the extrusion before it is filled. The AddSub calls on the
            // extrusion and on the loop build the profile hierarchy.
            pTankprism.AddSub(pline);
            for (int i = 0; i < n; i++)
            {
                DesVertex v = new DesVertex();
                // Each vertex is the head point turned about the axis by i steps. The first vertex
                // therefore comes from the head point itself, and its distance from the axis is
                // the circumradius.
                GePoint3d r = prismPosY.Rotated(new GeAxis3d(prismPoint1, pTankprism.DirZ), i * fa);
                v.Pos = r.Transformed(t);
                pline.AddSub(v);
            }
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pTankprism);
            return lst;
        }
        /// <summary>
        /// Builds the same prism as createPrismAnglarPt, except that PtHead marks the middle of an
        /// edge rather than a vertex. The given distance becomes the apothem, and the corner
        /// positions are derived from it.
        /// </summary>
        private IList<NodeObject> createPrismCenterPt(NodeObject curObj)
        {
            PelretecCenterPtGengon pGengon = curObj as PelretecCenterPtGengon;
            double x1 = (double)ExpParser.ParseExp(pGengon.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pGengon.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pGengon.PtBaseZ, m_Handle);

            double x2 = (double)ExpParser.ParseExp(pGengon.PtEndX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pGengon.PtEndY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pGengon.PtEndZ, m_Handle);

            double x3 = (double)ExpParser.ParseExp(pGengon.PtHeadX, m_Handle);
            double y3 = (double)ExpParser.ParseExp(pGengon.PtHeadY, m_Handle);
            double z3 = (double)ExpParser.ParseExp(pGengon.PtHeadZ, m_Handle);

            int n = (int)ExpParser.ParseExp(pGengon.Number, m_Handle);
            double fa = Math.PI * 2 / n;
            GePoint3d prismBasePoint = new GePoint3d(x2, y2, z2);
            GePoint3d prismPoint1 = new GePoint3d(x1, y1, z1);
            GePoint3d prismBaseLinePoint = new GePoint3d(x3, y3, z3);

            DesExtrusion pTankprism = new DesExtrusion();
            pTankprism.Height = prismPoint1.DistanceTo(prismBasePoint);
            pTankprism.DirZ = new GeDirection3d(prismBasePoint - prismPoint1);
            pTankprism.DirY = new GeDirection3d(prismBaseLinePoint - prismPoint1);  //y向量
            // Converts the apothem to the circumradius. For n = 6, fa/2 is 30 degrees and its
            // cosine is about 0.866, so an apothem of 10 puts the vertices 11.547 from the axis.
            double xa = prismPoint1.DistanceTo(prismBaseLinePoint) / Math.Cos(fa / 2);
            GeVector3d xp = prismBaseLinePoint - prismPoint1;//调整方位
            // The mid-edge direction is turned by half a step so that the first vertex sits at a
            // corner. Normalising before the scale by xa lets xa alone set its length.
            xp.Rotate(new GeAxis3d(prismPoint1, pTankprism.DirZ), fa / 2);
            xp.Normalize();
            // prismBaseLinePoint is overwritten with the first corner. The vertex loop below
            // rotates this corner, not the input point.
            prismBaseLinePoint = prismPoint1 + xp * xa;

            GeAxis3d pAxis = new GeAxis3d(prismPoint1, pTankprism.DirZ);
            pTankprism.Pos = prismPoint1;
            GeTransformation3d t = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(prismPoint1, pTankprism.DirZ, pTankprism.DirY.Crossed(pTankprism.DirZ)));
            DesLoop pline = new DesLoop();
            pTankprism.AddSub(pline);

            for (int i = 0; i < n; i++)
            {
                DesVertex v = new DesVertex();
                GePoint3d r = prismBaseLinePoint.Rotated(new GeAxis3d(prismPoint1, pTankprism.DirZ), i * fa);
                v.Pos = r.Transformed(t);
                pline.AddSub(v);
            }
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pTankprism);
            return lst;

        }
        /// <summary>
        /// Builds a cone frustum from two axis points and two diameters. TopDiam goes to Dtop and
        /// BottomDiam to Dbottom. The frame origin is half the height from the base point along the
        /// base-to-end direction, as in createCylinder.
        /// </summary>
        private IList<NodeObject> createCone(NodeObject curObj)
        {

            // 顶心锥 构建
            PelretecCone pCone = curObj as PelretecCone;
            GTDesCone pNewCone = new GTDesCone();
            //起始端基点
            double x1 = (double)ExpParser.ParseExp(pCone.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pCone.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pCone.PtBaseZ, m_Handle);
            //第二点圆心
            double x2 = (double)ExpParser.ParseExp(pCone.PtEndX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pCone.PtEndY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pCone.PtEndZ, m_Handle);
            //直径
            double topDiam = (double)ExpParser.ParseExp(pCone.TopDiam, m_Handle);
            double bottomDiam = (double)ExpParser.ParseExp(pCone.BottomDiam, m_Handle);
            GePoint3d smallPoint = new GePoint3d(x1, y1, z1);
            GePoint3d bigPoint = new GePoint3d(x2, y2, z2);
            GeDirection3d pd = new GeDirection3d(bigPoint - smallPoint);
            double height = smallPoint.DistanceTo(bigPoint);
            GePoint3d pp = smallPoint + pd * (height / 2);
            pNewCone.SetCoordinateSystem(new GeCoordinateSystem3d(pp, pd));
            pNewCone.Height = height;
            pNewCone.Dbottom = bottomDiam;
            pNewCone.Dtop = topDiam;
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewCone);
            return lst;
        }
        /// <summary>
        /// Builds an offset snout. DirectY gives a reference axis, and the centre line runs from
        /// the base point to the end point, possibly tilted from that axis. The node stores both
        /// diameters, the straight distance between the points as its height, two offsets, and the
        /// midpoint of the points as its position.
        /// </summary>
        private IList<NodeObject> createSnout(NodeObject curObj)
        {
            PelretecSnout pSnout = curObj as PelretecSnout;
            //长轴方向
            string dir = pSnout.DirectY;
            string[] vals = dir.Split(',');
            double vdy_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdy_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdy_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            GeDirection3d directionLength = new GeDirection3d(vdy_x, vdy_y, vdy_z);

            // 位置信息
            //起始端基点
            double x1 = (double)ExpParser.ParseExp(pSnout.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pSnout.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pSnout.PtBaseZ, m_Handle);
            GePoint3d startPoint = new GePoint3d(x1, y1, z1);
            //结束点
            double x2 = (double)ExpParser.ParseExp(pSnout.PtEndX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pSnout.PtEndY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pSnout.PtEndZ, m_Handle);
            GePoint3d endPoint = new GePoint3d(x2, y2, z2);
            //直径
            double topDiam = (double)ExpParser.ParseExp(pSnout.TopDiam, m_Handle);
            double bottomDiam = (double)ExpParser.ParseExp(pSnout.BottomDiam, m_Handle);

            GeDirection3d lengthdire = new GeDirection3d(endPoint - startPoint);
            double height = startPoint.DistanceTo(endPoint);

            // tmp is normal to the plane holding DirectY and the centre line. widthdire, crossed
            // back with DirectY, lies in that plane at right angles to DirectY and later becomes
            // the node's Z axis.
            GeDirection3d tmp = directionLength.Crossed(lengthdire);
            GeDirection3d widthdire = tmp.Crossed(directionLength);

            GePlane pplane = new GePlane(startPoint, widthdire);//得到轴线所在平面

            //下部江一点投影到平面
            GePoint3d pp = pplane.GetOrthogonalProjection(endPoint);

            //轴线
            GeLine3d paxis = new GeLine3d(new GeAxis3d(startPoint, directionLength));
            //下部投影到轴上
            GePoint3d pp1 = paxis.GetOrthogonalProjection(pp);

            // The end point is projected onto the plane and then onto the DirectY axis. The
            // distance from that foot to the base point becomes Yoffset.
            double offset = pp1.DistanceTo(startPoint); //得到y方向偏置值

            GeLine3d pnormalLine = new GeLine3d(new GeAxis3d(startPoint, tmp));

            GePoint3d pp2 = paxis.GetOrthogonalProjection(startPoint);
            double offset1 = pp2.DistanceTo(startPoint); //得到x方向偏置值


            GTDesSnout pNewCone = new GTDesSnout();
            pNewCone.Dbottom = bottomDiam;
            pNewCone.Dtop = topDiam;

            // The offsets and axes are set in the node's own terms: Xoffset from offset1, Yoffset
            // from offset, DirZ from widthdire and DirY from DirectY.
            pNewCone.Xoffset = offset1;
            pNewCone.Yoffset = offset;
            pNewCone.DirZ = widthdire;
            pNewCone.DirY = directionLength;
            pNewCone.Height = height;
            // Position is the midpoint of the base and end points. For example, base (0,0,0) and
            // end (4,0,3) give height 5 and position (2,0,1.5).
            pNewCone.Pos = startPoint + (endPoint - startPoint) / 2;
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewCone);
            return lst;
        }
        /// <summary>
        /// Builds a cylinder with a sheared top. The axis runs from PtBase to PtEnd, and Direct
        /// gives a second direction whose angle to the axis sets the top shear. Only Ytshear can be
        /// non-zero; the other three shears are fixed at zero.
        /// </summary>
        private IList<NodeObject> createSlopedCylinder(NodeObject curObj)
        {
            PelretecSlopedCylinder pSlopedCylinder = curObj as PelretecSlopedCylinder;

            string str = pSlopedCylinder.Direct;
            string[] vals = str.Split(',');
            double vSz_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vSz_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vSz_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            double dia = (double)ExpParser.ParseExp(pSlopedCylinder.Diameter, m_Handle);

            double sx = (double)ExpParser.ParseExp(pSlopedCylinder.PtBaseX, m_Handle);
            double sy = (double)ExpParser.ParseExp(pSlopedCylinder.PtBaseY, m_Handle);
            double sz = (double)ExpParser.ParseExp(pSlopedCylinder.PtBaseZ, m_Handle);

            double ex = (double)ExpParser.ParseExp(pSlopedCylinder.PtEndX, m_Handle);
            double ey = (double)ExpParser.ParseExp(pSlopedCylinder.PtEndY, m_Handle);
            double ez = (double)ExpParser.ParseExp(pSlopedCylinder.PtEndZ, m_Handle);

            GeDirection3d pSz = new GeDirection3d(vSz_x, vSz_y, vSz_z);
            GePoint3d spos = new GePoint3d(sx, sy, sz);
            GePoint3d epos = new GePoint3d(ex, ey, ez);
            //得到长度
            double height = spos.DistanceTo(epos);
            //新的z方向向量
            GeDirection3d npz = new GeDirection3d(epos - spos);
            // npx is derived from Direct and the axis by two cross products. It serves both as the
            // reference direction for the signed angle and as the output Y axis.
            GeDirection3d tmp = pSz.Crossed(npz);
            //新的x方向
            GeDirection3d npx = npz.Crossed(tmp);

            //求解xy方向夹角
            var angle = pSz.AngleWithRefTo(npz, npx);

            GTDesSLCylinder cylinder = new GTDesSLCylinder();
            cylinder.Height = height;
            cylinder.Diameter = dia;
            // Position is half the height from the start point along the new Z axis.
            cylinder.Pos = spos + npz * (height / 2);
            cylinder.DirZ = npz;
            cylinder.DirY = npx;
            cylinder.Xbshear = 0;
            cylinder.Ybshear = 0;
            cylinder.Xtshear = 0;
            // Converts radians to degrees with the sign reversed, so an angle of pi/6 gives a
            // Ytshear of -30.
            cylinder.Ytshear = -(angle / Math.PI) * 180;
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(cylinder);
            return lst;

        }
        /// <summary>
        /// Builds a pyramid frustum from bottom and top rectangle sizes, a height, and a top offset
        /// given as a distance along OffsetDir. The offset is split into components along DirectY
        /// and across it, using the angle from OffsetDir to DirectY measured with DirectZ as the
        /// reference.
        /// </summary>
        private IList<NodeObject> createPyramid(NodeObject curobj)
        {
            PelretecPyramid pPyramid1 = curobj as PelretecPyramid;

            //长轴方向
            string dir = pPyramid1.DirectY;
            string[] vals = dir.Split(',');
            double vdy_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdy_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdy_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            GeDirection3d directionLength = new GeDirection3d(vdy_x, vdy_y, vdy_z);
            //拉伸方向
            dir = pPyramid1.DirectZ;
            vals = dir.Split(',');
            double vTz_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vTz_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vTz_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            GeDirection3d directionHeight = new GeDirection3d(vTz_x, vTz_y, vTz_z);

            //方向向量
            dir = pPyramid1.OffsetDir;
            vals = dir.Split(',');
            double oV_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double oV_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double oV_z = (double)ExpParser.ParseExp(vals[2], m_Handle);
            GeDirection3d directionOffsetDir = new GeDirection3d(oV_x, oV_y, oV_z);

            //位置偏置
            double offset = (double)ExpParser.ParseExp(pPyramid1.OffsetDist, m_Handle);
            //高度
            double height = (double)ExpParser.ParseExp(pPyramid1.Height, m_Handle);

            double topLength = (double)ExpParser.ParseExp(pPyramid1.TXLength, m_Handle);
            double topWidth = (double)ExpParser.ParseExp(pPyramid1.TYLength, m_Handle);
            double bottomLength = (double)ExpParser.ParseExp(pPyramid1.BXLength, m_Handle);
            double bottomWidth = (double)ExpParser.ParseExp(pPyramid1.BYLength, m_Handle);

            //位置信息
            double x1 = (double)ExpParser.ParseExp(pPyramid1.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pPyramid1.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pPyramid1.PtBaseZ, m_Handle);
            GePoint3d origalPt = new GePoint3d(x1, y1, z1);//原始坐标，另一个点沿着轴向

            double angle1 = directionOffsetDir.AngleWithRefTo(directionLength, directionHeight);//得到夹角
            // An offset of 10 at angle1 = pi/3 gives a yOffset of 5 and an xOffset of about 8.66.
            // When angle1 is zero, the whole offset goes to yOffset.
            double yOffset = offset * Math.Cos(angle1);  //沿长轴偏置值
            double xOffset = offset * Math.Sin(angle1); // 沿x轴方向偏置值

            GTDesPyramid pyramid = new GTDesPyramid();
            pyramid.DirZ = directionHeight;
            pyramid.DirY = directionLength;
            // Pos lies half the height along DirectZ and half the offset along OffsetDir from the
            // base point. That is halfway between the base point and the point reached by the full
            // height and offset.
            pyramid.Pos = origalPt + (directionHeight * height / 2) + directionOffsetDir * (offset / 2);

            pyramid.Xoffset = xOffset;
            pyramid.Yoffset = yOffset;


            // BYLength and TYLength feed the bottom and top Y sizes, and BXLength and TXLength
            // feed the X sizes.
            pyramid.Ybottom = bottomWidth;
            pyramid.Ytop = topWidth;
            pyramid.Xbottom = bottomLength;
            pyramid.Xtop = topLength;
            pyramid.Height = height;

            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pyramid);
            return lst;
        }
        /// <summary>
        /// Builds a triangular extrusion. The three points form the profile, the first point is the
        /// origin, the second fixes the Y axis, and Height is the extrusion length.
        /// </summary>
        private IList<NodeObject> createCuniform(NodeObject curObj)
        {
            PelretecCuniform pShape = curObj as PelretecCuniform;
            //起始点
            double x1 = (double)ExpParser.ParseExp(pShape.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pShape.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pShape.PtBaseZ, m_Handle);
            GePoint3d origalPt = new GePoint3d(x1, y1, z1);//原始坐标，另一个点沿着轴向

            double x2 = (double)ExpParser.ParseExp(pShape.PtSecondX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pShape.PtSecondY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pShape.PtSecondZ, m_Handle);
            GePoint3d p2 = new GePoint3d(x2, y2, z2);//原始坐标，另一个点沿着轴向

            double x3 = (double)ExpParser.ParseExp(pShape.PtThirdX, m_Handle);
            double y3 = (double)ExpParser.ParseExp(pShape.PtThirdY, m_Handle);
            double z3 = (double)ExpParser.ParseExp(pShape.PtThirdZ, m_Handle);
            GePoint3d p3 = new GePoint3d(x3, y3, z3);//原始坐标，另一个点沿着轴向

            double height = (double)ExpParser.ParseExp(pShape.Height, m_Handle);//拉伸值

            GeDirection3d dirY = new GeDirection3d(p2 - origalPt);
            // The profile normal is taken from the two edges leaving the first point, so the order
            // of the second and third points decides its sense.
            GeDirection3d tDir = dirY.Crossed(new GeDirection3d(p3 - origalPt));
            // A negative height reverses the normal and keeps the magnitude, so -5 gives an
            // extrusion of 5 toward the opposite side. Zero passes through unchanged.
            if (height < 0)
            {
                tDir = -tDir;
                height = -height;
            }

            // The X axis depends on the possibly flipped normal, so it must be computed after the
            // sign check.
            GeDirection3d dirX = dirY.Crossed(tDir);
            //变换相关
            GeTransformation3d t = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(origalPt, tDir, dirX));

            DesExtrusion pTankprism = new DesExtrusion();
            pTankprism.DirZ = tDir;
            pTankprism.DirY = dirY;
            pTankprism.Pos = origalPt;
            pTankprism.Height = height;
            DesLoop pline = new DesLoop();
            pTankprism.AddSub(pline);

            // Vertices are added in input order, each passed through t, so the loop always holds
            // three.
            DesVertex d1 = new DesVertex();
            d1.Pos = origalPt.Transformed(t);
            pline.AddSub(d1);

            DesVertex d2 = new DesVertex();
            d2.Pos = p2.Transformed(t);
            pline.AddSub(d2);

            DesVertex d3 = new DesVertex();
            d3.Pos = p3.Transformed(t);
            pline.AddSub(d3);

            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pTankprism);
            return lst;
        }
        /// <summary>
        /// Builds a dished end from an elliptical profile. longRadius and shortRadius are the
        /// semi-axes, and Radius is the rim radius at which the profile is cut. The output takes
        /// the rim diameter and the cut height, and its own Radius is fixed at 1.
        /// </summary>
        private IList<NodeObject> createDish(NodeObject curObj)
        {
            PelretecDish pShape = curObj as PelretecDish;
            double longRadius = (double)ExpParser.ParseExp(pShape.LongRadius, m_Handle);
            double shortRadius = (double)ExpParser.ParseExp(pShape.ShortRadius, m_Handle);
            double radius = (double)ExpParser.ParseExp(pShape.Radius, m_Handle);

            double x1 = (double)ExpParser.ParseExp(pShape.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pShape.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pShape.PtBaseZ, m_Handle);

            GePoint3d basePoint = new GePoint3d(x1, y1, z1);

            string dir = pShape.DirectZ;
            string[] vals = dir.Split(',');
            double vdz_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdz_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdz_z = (double)ExpParser.ParseExp(vals[2], m_Handle);

            GeDirection3d pdirName = new GeDirection3d(vdz_x, vdz_y, vdz_z);

            //椭圆方程短轴方向
            double tmpheight = longRadius - longRadius * Math.Sqrt(shortRadius * shortRadius - radius * radius) / shortRadius;

            GTDesDish pNewDish = new GTDesDish();
            pNewDish.Diameter = radius * 2;
            pNewDish.Height = tmpheight;
            pNewDish.Radius = 1;
            // The frame comes from the base point and DirectZ only.
            pNewDish.SetCoordinateSystem(new GeCoordinateSystem3d(basePoint, pdirName));
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewDish);
            return lst;
        }

        /// <summary>
        /// Polar pattern. For each step it builds the node's sub-objects again and rotates every
        /// result about the axis through PtBase along DirectZ.
        /// </summary>
        private IList<NodeObject> createBccy(NodeObject curObj)
        {
            PelretecCircularCyclePrimitives pCyclePrimitives = curObj as PelretecCircularCyclePrimitives;

            //基点
            double x1 = (double)ExpParser.ParseExp(pCyclePrimitives.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pCyclePrimitives.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pCyclePrimitives.PtBaseZ, m_Handle);
            GePoint3d pBase = new GePoint3d(x1, y1, z1);


            double x2 = (double)ExpParser.ParseExp(pCyclePrimitives.PtStartX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pCyclePrimitives.PtStartY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pCyclePrimitives.PtStartZ, m_Handle);
            GePoint3d pStart = new GePoint3d(x2, y2, z2);
            //数值方向
            string dir = pCyclePrimitives.DirectZ;
            string[] vals = dir.Split(',');
            double vdx_x = (double)ExpParser.ParseExp(vals[0], m_Handle);
            double vdx_y = (double)ExpParser.ParseExp(vals[1], m_Handle);
            double vdx_z = (double)ExpParser.ParseExp(vals[2], m_Handle);

            GeDirection3d pdirName = new GeDirection3d(vdx_x, vdx_y, vdx_z);
            double angle = (double)ExpParser.ParseExp(pCyclePrimitives.TotalAngle, m_Handle);                                    //旋转总角度
            double rotateAngle = (double)ExpParser.ParseExp(pCyclePrimitives.IntervalAngle, m_Handle);                            //旋转角度
            List<NodeObject> lst1 = new List<NodeObject>();
            // The copy count is the total angle divided by the step, truncated. 360 and 45 give 8
            // copies at 0 to 315 degrees, and 100 and 30 give 3 copies at 0, 30 and 60. The first
            // copy always has rotation 0.
            int rotate_Count = (int)(angle / rotateAngle);
            GeAxis3d rotateAx = new GeAxis3d(pBase, pdirName);                                                      //旋转轴
            for (int i = 0; i < rotate_Count; i++)
            {
                // Angles are in degrees and are converted to radians here. Each copy is rotated
                // from its own freshly built result, not from the previous copy.
                GeTransformation3d mat = GeTransformation3d.Rotation(rotateAx, (i * rotateAngle / 180) * Math.PI);
                //子项标注
                foreach (NodeObject node in curObj.SubObjects)
                {
                    // Process is called once per step, so every copy gets new objects and
                    // transforming one copy never moves another. Sub-objects with no builder are
                    // skipped.
                    IList<NodeObject> lst = Process(node);
                    if (lst != null)
                    {
                        foreach (NodeObject ar in lst)
                        {
                            DesignNodeObject dest = ar as DesignNodeObject;
                            //2.进行变换 
                            dest.TransformBy(mat);
                            lst1.Add(dest);
                        }
                    }
                }
            }
            return lst1;
        }

        /// <summary>
        /// Linear pattern along a polyline. The points are PtBase followed by each complete x,y,z
        /// triple in Path, and every result from the sub-objects is copied along each segment at
        /// steps of Diatance.
        /// </summary>
        private IList<NodeObject> createBlcy(NodeObject curObj)
        {
            PelretecLinerCyclePrimitives pLine = curObj as PelretecLinerCyclePrimitives;
            //起始点
            double x1 = (double)ExpParser.ParseExp(pLine.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pLine.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pLine.PtBaseZ, m_Handle);
            GePoint3d pBase = new GePoint3d(x1, y1, z1);                                                       //基点

            double dis = (double)ExpParser.ParseExp(pLine.Diatance, m_Handle);                                  //位置变更距离

            List<GePoint3d> lstPoint = new List<GePoint3d>();
            lstPoint.Add(pBase);
            //原始线路的值
            string paths = pLine.Path;
            string[] vals1 = paths.Split(',');
            // Triples are read only while all three values exist. A Path of 7 values gives two
            // points and ignores the last value. An empty or shorter Path leaves only the base
            // point, so there is no segment and no copy.
            for (int i = 0; i + 2 < vals1.Length; i += 3)                                        //至少还有一组数
            {
                double x = (double)ExpParser.ParseExp(vals1[i], m_Handle);
                double y = (double)ExpParser.ParseExp(vals1[i + 1], m_Handle);
                double z = (double)ExpParser.ParseExp(vals1[i + 2], m_Handle);
                GePoint3d pPos = new GePoint3d(x, y, z);                                                 //原始点
                lstPoint.Add(pPos);
            }
            List<NodeObject> lst1 = new List<NodeObject>();
            //子项标注
            foreach (NodeObject node in curObj.SubObjects)
            {
                // The sub-objects are built once, and the copies along the path are clones of
                // those results.
                IList<NodeObject> lst = Process(node);
                if (lst != null)
                {
                    foreach (NodeObject ar in lst)
                    {
                        // A null plst, returned for a near-zero distance or for a result that is
                        // not a DesignNodeObject, adds nothing.
                        IList<NodeObject> plst = createEntitiesBetweenPoints(ar as DesignNodeObject, dis, lstPoint);
                        if (plst != null)
                        {
                            lst1.AddRange(plst);
                        }
                    }
                }
            }
            return lst1;
        }

        /// <summary>
        /// Clones desNode along each segment of list, starting from the second point. Returns null
        /// when dist is within 0.0001 of zero or the node is missing, so callers receive null
        /// instead of an empty list.
        /// </summary>
        private IList<NodeObject> createEntitiesBetweenPoints(DesignNodeObject desNode, double dist, IList<GePoint3d> list)
        {
            if (Math.Abs(dist) < 0.0001 || desNode == null)
            {
                return null;
            }
            List<NodeObject> temLst = new List<NodeObject>();
            // Seeds prePosition, but the first pass of the loop only replaces it with list[0].
            GePoint3d prePosition = desNode.Pos;
            for (int i = 0; i < list.Count; i++)
            {
                GePoint3d curPosition = list[i];
                if (i != 0)
                {//计算两个点之间的
                    // Copies per segment are the length divided by dist, truncated, plus one,
                    // because j runs up to count inclusive. A segment 10 long with dist 3 gets
                    // copies at 0, 3, 6 and 9. When the length is an exact multiple of dist, the
                    // segment's last copy and the next segment's first copy have the same offset.
                    int count = (int)(curPosition.DistanceTo(prePosition) / dist);
                    GeDirection3d distDir = new GeDirection3d(curPosition - prePosition);

                    for (int j = 0; j <= count; j++)
                    {
                        DesignNodeObject newNode = desNode.Clone() as DesignNodeObject;
                        // Each copy is offset from the template's own Pos, shifted by the segment
                        // start relative to the first point, along the segment direction.
                        newNode.Pos = newNode.Pos + (prePosition - list[0]) + distDir * (j * dist);
                        temLst.Add(newNode);
                    }
                }

                prePosition = curPosition;
            }
            return temLst;
        }
        /// <summary>
        /// Builds a saddle as a box with a cylinder attached to it as a sub-node. The length axis
        /// is world X turned by Angle degrees about world Z, and the box stands on world Z.
        /// </summary>
        private IList<NodeObject> createSaddle(NodeObject curObj)
        {
            //顶点法
            PelretecAnglarPtSaddle pSaddle = curObj as PelretecAnglarPtSaddle;

            double len = (double)ExpParser.ParseExp(pSaddle.Length, m_Handle);
            double width = (double)ExpParser.ParseExp(pSaddle.Width, m_Handle);
            double height = (double)ExpParser.ParseExp(pSaddle.Height, m_Handle);
            //起始点
            double x1 = (double)ExpParser.ParseExp(pSaddle.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pSaddle.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pSaddle.PtBaseZ, m_Handle);
            GePoint3d pBase = new GePoint3d(x1, y1, z1);
            //角度
            double angle = (double)ExpParser.ParseExp(pSaddle.Angle, m_Handle);
            double radius = (double)ExpParser.ParseExp(pSaddle.Radius, m_Handle);

            GeDirection3d pLength = GeDirection3d.DX;
            pLength = pLength.Rotated(new GeAxis3d(pBase, GeDirection3d.DZ), angle / 180 * Math.PI);  //顶点法需要旋转生成的向量（通常长轴不是3方向上的） 
            GeDirection3d pWidth;
            pWidth = GeDirection3d.DZ.Crossed(pLength);

            GTDesBox pNewBox = new GTDesBox();
            pNewBox.Xlength = len;
            pNewBox.Ylength = width;
            pNewBox.Zlength = height;
            pNewBox.DirZ = GeDirection3d.DZ;
            pNewBox.DirY = pWidth;
            // The centre is the corner moved half of each size along Z, length and width, so
            // PtBase is a bottom corner of the box.
            pNewBox.Pos = pBase + GeDirection3d.DZ * (height / 2) + pLength * (len / 2) + pWidth * (width / 2);


            GTNDesCylinder pnCylinder = new GTNDesCylinder();
            pnCylinder.Diameter = 2 * radius;
            pnCylinder.Height = len;
            pnCylinder.DirZ = pLength;
            // Distance from the cylinder axis to a chord of the given width. With radius 5 and
            // width 6 it is sqrt(25 - 9) = 4. A radius under half the width makes Math.Sqrt return
            // NaN.
            double angle1 = Math.Sqrt(radius * radius - (width / 2) * (width / 2));
            // The cylinder is placed from GePoint3d.Origin, not from PtBase, at half the box
            // height plus the chord distance along Z. It is then attached to the box by AddSub.
            pnCylinder.Pos = GePoint3d.Origin + GeDirection3d.DZ * (height / 2 + angle1);

            //建立层级关系
            pNewBox.AddSub(pnCylinder);

            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewBox);
            return lst;
        }

        /// <summary>
        /// Builds the same saddle as createSaddle, except that PtBase is the centre of the box
        /// bottom and the box height is adjusted by the radius minus the chord distance.
        /// </summary>
        private IList<NodeObject> createcenterPtSaddle(NodeObject curObj)
        {
            // 中心法
            PelretecCenterPtSaddle pSaddle = curObj as PelretecCenterPtSaddle;
            double len = (double)ExpParser.ParseExp(pSaddle.Length, m_Handle);
            double width = (double)ExpParser.ParseExp(pSaddle.Width, m_Handle);
            double height = (double)ExpParser.ParseExp(pSaddle.Height, m_Handle);
            //起始点
            double x1 = (double)ExpParser.ParseExp(pSaddle.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pSaddle.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pSaddle.PtBaseZ, m_Handle);
            GePoint3d pBase = new GePoint3d(x1, y1, z1);
            //角度
            double angle = (double)ExpParser.ParseExp(pSaddle.Angle, m_Handle);
            double radius = (double)ExpParser.ParseExp(pSaddle.Radius, m_Handle);

            GeDirection3d pLength = GeDirection3d.DX;
            pLength = pLength.Rotated(new GeAxis3d(pBase, GeDirection3d.DZ), angle / 180 * Math.PI);  //顶点法需要旋转生成的向量（通常长轴不是3方向上的） 
            GeDirection3d pWidth;
            pWidth = GeDirection3d.DZ.Crossed(pLength);
            double angle1 = Math.Sqrt(radius * radius - (width / 2) * (width / 2));
            // With radius 5, width 6 and height 10, the chord distance is 4 and the box height
            // becomes 5 + 10 - 4 = 11. The cylinder position below uses this adjusted height.
            height = radius + height - angle1;                     //中心法高度调整
            GTDesBox pNewBox = new GTDesBox();
            pNewBox.Xlength = len;
            pNewBox.Ylength = width;
            pNewBox.Zlength = height;
            pNewBox.DirZ = GeDirection3d.DZ;
            pNewBox.DirY = pWidth;
            // Only a vertical shift is applied, so the base point stays centred in length and
            // width.
            pNewBox.Pos = pBase + GeDirection3d.DZ * (height / 2);
            GTNDesCylinder pnCylinder = new GTNDesCylinder();
            pnCylinder.Diameter = 2 * radius;
            pnCylinder.Height = len;
            pnCylinder.DirZ = pLength;
            pnCylinder.Pos = GePoint3d.Origin + GeDirection3d.DZ * (height / 2 + angle1);
            //建立层级关系
            pNewBox.AddSub(pnCylinder);
            List<NodeObject> lst = new List<NodeObject>();
            lst.Add(pNewBox);
            return lst;
        }

        /// <summary>
        /// Builds a circular torus bend from a centre point PtBase, a start point and an end point.
        /// The start point's distance from the centre sets the bend radius, and StartDiam sets the
        /// tube diameter. ShapeFlag picks one of four layouts; any other value matches no case and
        /// yields an empty list.
        /// </summary>
        private IList<NodeObject> createCirularTorusDirect(NodeObject curObj)
        {
            PelretecDirectCircularTorus pCircularTorusDirect = curObj as PelretecDirectCircularTorus;
            double startDiam = (double)ExpParser.ParseExp(pCircularTorusDirect.StartDiam, m_Handle);

            //基点
            double x1 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtBaseZ, m_Handle);
            GePoint3d bp = new GePoint3d(x1, y1, z1);
            //起始点
            double x2 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtStartX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtStartY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtStartZ, m_Handle);
            GePoint3d sp = new GePoint3d(x2, y2, z2);
            //终点
            double x3 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtEndX, m_Handle);
            double y3 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtEndY, m_Handle);
            double z3 = (double)ExpParser.ParseExp(pCircularTorusDirect.PtEndZ, m_Handle);
            GePoint3d ep = new GePoint3d(x3, y3, z3);
            //方位
            GeDirection3d pWidth = new GeDirection3d(ep - bp);
            //参考点
            //位置1
            int pos = (int)ExpParser.ParseExp(pCircularTorusDirect.ShapeFlag, m_Handle);

            GeDirection3d pSv = new GeDirection3d(sp - bp);
            GeDirection3d pEv = new GeDirection3d(ep - bp);
            // Parallel start and end directions with flag 0 or 1 give null, which Process passes
            // on and the pattern builders skip. Flags 2 and 3 continue.
            if (pEv.IsParallelTo(pSv) && pos <= 1) 		//同方向
                return null;            //暂不考虑						
            // A start point 100 from the centre with a diameter of 20 gives an inside radius of 90
            // and an outside radius of 110.
            double temp_radInside = sp.DistanceTo(bp) - startDiam / 2;		  //内半径
            double temp_radOutside = sp.DistanceTo(bp) + startDiam / 2;		  //外半径

            GeDirection3d ppW = pSv.Crossed(pEv);
            // The angle from the start direction to the end direction, measured about ppW,
            // converted to degrees.
            double ppAngle = pSv.AngleWithRefTo(pEv, ppW) / Math.PI * 180;                               //获得角度
            List<NodeObject> lstNodeRes = new List<NodeObject>();
            GTDesCircularTorus temp_res = new GTDesCircularTorus();
            temp_res.Rinside = temp_radInside;					 //设置内半径
            temp_res.Routside = temp_radOutside; 			 //设置外半径
            temp_res.Pos = bp;
            // Angles over 180 are folded, so 270 becomes 90, and the start and end directions swap
            // so the sweep still begins at pSv. ppW is not recomputed after the swap.
            if (ppAngle > 180)
            {
                //根据方向布置
                var tmp = pSv;
                pSv = pEv;
                pEv = tmp;
                ppAngle = 360 - ppAngle;
            }
            switch (pos)
            {
                case 0:	//弧内圆弧
                    // Case 0 is a single torus sweeping the folded angle from the start direction.
                    temp_res.Angle = ppAngle;
                    temp_res.DirY = ppW.Crossed(pSv);
                    temp_res.DirZ = ppW;
                    lstNodeRes.Add(temp_res);
                    break;
                case 1:	//弧内U 
                    // Case 1 makes a half torus oriented from the end direction, plus a clone that
                    // shares its radii and position. The clone is oriented from the reversed end
                    // direction and sweeps 180 minus the angle, so 60 degrees gives parts of 180
                    // and 120.
                    temp_res.Angle = 180;
                    //第一个
                    temp_res.DirY = ppW.Crossed(pEv);
                    temp_res.DirZ = ppW;
                    lstNodeRes.Add(temp_res);

                    //第二个
                    GTDesCircularTorus temp_res1 = temp_res.Clone() as GTDesCircularTorus;
                    temp_res1.DirY = ppW.Crossed(-pEv);
                    temp_res1.Angle = 180 - ppAngle;
                    lstNodeRes.Add(temp_res1);
                    break;
                case 2:	//弧外U
                    // Cases 2 and 3 use the base-to-end direction as the torus axis. Case 2 adds
                    // two half tori facing opposite ways, and case 3 adds one.
                    temp_res.Angle = 180;
                    //第一个
                    temp_res.DirY = pWidth.Crossed(pSv);
                    temp_res.DirZ = pWidth;
                    lstNodeRes.Add(temp_res);
                    GTDesCircularTorus temp_res2 = temp_res.Clone() as GTDesCircularTorus;
                    temp_res2.DirY = pWidth.Crossed(-pSv);
                    lstNodeRes.Add(temp_res2);
                    break;
                case 3:	//弧外圆弧
                    temp_res.Angle = 180;
                    temp_res.DirY = pWidth.Crossed(pSv);
                    temp_res.DirZ = pWidth;
                    lstNodeRes.Add(temp_res);
                    break;
            }
            return lstNodeRes;
        }

        /// <summary>
        /// Rectangular counterpart of createCirularTorusDirect, with the same parallel check and
        /// angle folding. StartLength sets the radial size and StartWidth the height. A Number of 1
        /// gives GTDesRectangularTorus nodes; any other value gives a single faceted extrusion from
        /// createExtrusionTorus.
        /// </summary>
        private IList<NodeObject> createRectanglarTorusDirect(NodeObject curObj)
        {
            PelretecDirectRectanglarTorus pRectangularTorusDirect = curObj as PelretecDirectRectanglarTorus;
            double startLength = (double)ExpParser.ParseExp(pRectangularTorusDirect.StartLength, m_Handle);
            double startWidth = (double)ExpParser.ParseExp(pRectangularTorusDirect.StartWidth, m_Handle);

            //基点
            double x1 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtBaseZ, m_Handle);
            GePoint3d bp = new GePoint3d(x1, y1, z1);
            //起始点
            double x2 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtStartX, m_Handle);
            double y2 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtStartY, m_Handle);
            double z2 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtStartZ, m_Handle);
            GePoint3d sp = new GePoint3d(x2, y2, z2);
            //终点
            double x3 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtEndX, m_Handle);
            double y3 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtEndY, m_Handle);
            double z3 = (double)ExpParser.ParseExp(pRectangularTorusDirect.PtEndZ, m_Handle);
            GePoint3d ep = new GePoint3d(x3, y3, z3);
            //方位
            GeDirection3d pWidth = new GeDirection3d(ep - bp);
            //参考点
            //位置1
            int pos = (int)ExpParser.ParseExp(pRectangularTorusDirect.ShapeFlag, m_Handle);
            //分段数
            int np = (int)ExpParser.ParseExp(pRectangularTorusDirect.Number, m_Handle);

            GeDirection3d pSv = new GeDirection3d(sp - bp);
            GeDirection3d pEv = new GeDirection3d(ep - bp);
            if (pEv.IsParallelTo(pSv) && pos <= 1) 		//同方向
                return null;            //暂不考虑						
            double temp_radInside = sp.DistanceTo(bp) - startLength / 2;		  //内半径
            double temp_radOutside = sp.DistanceTo(bp) + startLength / 2;		  //外半径

            GeDirection3d ppW = pSv.Crossed(pEv);
            double ppAngle = pSv.AngleWithRefTo(pEv, ppW) / Math.PI * 180;                               //获得角度

            if (ppAngle > 180)
            {
                //根据方向布置
                var tmp = pSv;
                pSv = pEv;
                pEv = tmp;
                ppAngle = 360 - ppAngle;
            }

            List<NodeObject> lstNodeRes = new List<NodeObject>();
            GTDesRectangularTorus temp_res = new GTDesRectangularTorus();


            temp_res.Rinside = temp_radInside;					 //设置内半径
            temp_res.Routside = temp_radOutside; 			 //设置外半径
            temp_res.Height = startWidth;
            temp_res.Pos = bp;

            switch (pos)
            {
                case 0:	//弧内
                    if (np == 1)
                    {
                        temp_res.Angle = ppAngle;
                        temp_res.DirY = ppW.Crossed(pSv);
                        temp_res.DirZ = ppW;
                        lstNodeRes.Add(temp_res);
                    }
                    else
                    {
                        // When np is not 1, case 0 is built as an extrusion sweeping the folded
                        // angle from pSv about ppW.
                        lstNodeRes.Add(createExtrusionTorus(new GeAxis3d(bp, ppW), temp_radInside, temp_radOutside, startWidth, pSv, ppAngle, np));
                    }
                    break;
                case 1:	//弧内
                    if (np == 1)
                    {
                        temp_res.Angle = 180;
                        temp_res.DirY = ppW.Crossed(pEv);
                        temp_res.DirZ = ppW;
                        lstNodeRes.Add(temp_res);

                        GTDesRectangularTorus temp_res1 = temp_res.Clone() as GTDesRectangularTorus;
                        temp_res1.DirY = ppW.Crossed(-pEv);
                        temp_res1.Angle = 180 - ppAngle; ;
                        lstNodeRes.Add(temp_res1);
                    }
                    else
                    {
                        // Case 1 passes pEv with the folded angle as one extrusion, instead of the
                        // two-part result used when np is 1.
                        lstNodeRes.Add(createExtrusionTorus(new GeAxis3d(bp, ppW), temp_radInside, temp_radOutside, startWidth, pEv, ppAngle, np));
                    }

                    break;
                case 2:	//弧外
                    if (np == 1)
                    {
                        temp_res.Angle = 180;
                        temp_res.DirY = pWidth.Crossed(pSv);
                        temp_res.DirZ = pWidth;
                        lstNodeRes.Add(temp_res);

                        GTDesRectangularTorus temp_res2 = temp_res.Clone() as GTDesRectangularTorus;
                        temp_res2.DirY = pWidth.Crossed(-pSv);
                        lstNodeRes.Add(temp_res2);
                    }
                    else
                    {
                        // Case 2 sweeps a full 360 degrees about ppW from pEv, and case 3 below
                        // sweeps 180. The np 1 branches use the base-to-end direction as their
                        // axis instead.
                        lstNodeRes.Add(createExtrusionTorus(new GeAxis3d(bp, ppW), temp_radInside, temp_radOutside, startWidth, pEv, 360, np));

                    }
                    break;
                case 3:
                    if (np == 1)
                    {
                        temp_res.Angle = 180;
                        temp_res.DirY = pWidth.Crossed(pSv);
                        temp_res.DirZ = pWidth;
                        lstNodeRes.Add(temp_res);
                    }
                    else
                    {
                        lstNodeRes.Add(createExtrusionTorus(new GeAxis3d(bp, ppW), temp_radInside, temp_radOutside, startWidth, pEv, 180, np));
                    }
                    break;
            }
            return lstNodeRes;
        }
        /// <summary>
        /// Builds a faceted ring sector extruded along the axis by height. The loop runs forward
        /// along the outer arc and then back along the inner arc, so consecutive vertices trace one
        /// closed outline. The angle is given in degrees.
        /// </summary>
        private NodeObject createExtrusionTorus(GeAxis3d normal, double rin, double rout, double height, GeDirection3d sDir, double angle, int num)
        {

            DesExtrusion pExtrusion = new DesExtrusion();
            pExtrusion.Height = height;
            GeTransformation3d t = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, new GeGeneralCoordinateSystem3d(normal.Location, normal.Direction, sDir));
            pExtrusion.Pos = normal.Location;
            pExtrusion.DirZ = normal.Direction;
            // DirY is the axis crossed with the start direction, while the mapping t takes sDir
            // directly.
            pExtrusion.DirY = normal.Direction.Crossed(sDir);

            // Step between profile vertices. For example, angle 90 with 3 segments gives 30 degrees
            // per step, and the loops below add num + 1 outer points and num + 1 inner points.
            double fa = angle / num / 180 * Math.PI;
            GePoint3d p1 = normal.Location + sDir * rout; // 起始
            GePoint3d p2 = normal.Location + sDir * rin; // 第二个点
            // The inner start point is first turned to the far end of the sweep, so the second
            // loop, rotating by minus i steps, ends on the start direction.
            p2.Rotate(normal, angle / 180 * Math.PI);
            DesLoop pline = new DesLoop();
            pExtrusion.AddSub(pline);
            for (int i = 0; i <= num; i++)
            {
                GePoint3d r = p1.Rotated(normal, i * fa);
                DesVertex v = new DesVertex();
                v.Pos = r.Transformed(t);
                pline.AddSub(v);
            }
            for (int i = 0; i <= num; i++)
            {
                GePoint3d r = p2.Rotated(normal, -i * fa);
                DesVertex v = new DesVertex();
                v.Pos = r.Transformed(t);
                pline.AddSub(v);
            }
            return pExtrusion;
        }

        /// <summary>
        /// Builds a sphere as two dishes sharing a centre, each with a diameter of twice the radius
        /// and a height equal to the radius, one along +Z and one along -Z. A radius of 50 gives
        /// two dishes 100 across and 50 high at the same point.
        /// </summary>
        private IList<NodeObject> createSphere(NodeObject curNode)
        {
            //直接构建半球建模
            PelretecSphere pSphere = curNode as PelretecSphere;
            double x1 = (double)ExpParser.ParseExp(pSphere.PtBaseX, m_Handle);
            double y1 = (double)ExpParser.ParseExp(pSphere.PtBaseY, m_Handle);
            double z1 = (double)ExpParser.ParseExp(pSphere.PtBaseZ, m_Handle);
            GePoint3d startPoint = new GePoint3d(x1, y1, z1);

            double radius = (double)ExpParser.ParseExp(pSphere.Radius, m_Handle);
            List<NodeObject> resLst = new List<NodeObject>();
            GTDesDish tmpDish = new GTDesDish();
            tmpDish.Diameter = radius * 2;
            tmpDish.Height = radius;

            tmpDish.DirZ = GeDirection3d.DZ;
            tmpDish.Pos = startPoint;
            tmpDish.DirY = GeDirection3d.DY;
            resLst.Add(tmpDish);


            GTDesDish tmpDish1 = new GTDesDish();
            tmpDish1.Diameter = radius * 2;
            tmpDish1.Height = radius;

            tmpDish1.DirZ = -GeDirection3d.DZ;
            tmpDish1.Pos = startPoint;
            // The lower dish takes world X as its Y axis, while the upper dish takes world Y.
            tmpDish1.DirY = GeDirection3d.DX;
            resLst.Add(tmpDish1);
            return resLst;
        }
        #endregion
    }
}
