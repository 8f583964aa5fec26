/*
 * Converts catalogue template primitives (the GT types) into geometric model entities (the Gm
 * types). The constructor registers one creator per GT type in the table inherited from
 * TemplateFactory. Each creator allocates its Gm entity and copies the shared flags through
 * SetCommonProperty. It then evaluates each parameter expression against the context with
 * ParseExpress, and resolves axes through CreateRefAxis, which reads a port from the port set or
 * turns the text into a direction. Positive bodies convert their sub-bodies by calling Create
 * again and attach them as negative children, so conversion recurses down the sub-object tree.
 * Loop-based shapes append the vertices of their GTLoop children to the entity's Region.
 */
using System;
using Pelretec.Catalogue.CatalogueDomain.GM;
using RalriNo;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using System.Collections.Generic;
namespace Pelretec.Catalogue.CatalogueDomain.Factory
{
    /// <summary>
    /// 几何实体的创建工厂
    /// </summary>
    internal class GmEntityFactory : TemplateFactory<GTPrimitive, GmEntity>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GmEntityFactory()
        {
            //初始化工厂类
            Add(typeof(GTBox), new PerformFun(CreateBox));
            // Each entry pairs a GT type with the private creator that builds its Gm counterpart.
            // All creators share the signature (primitive, port set, context) and cast the
            // primitive to the type they were registered for.
            Add(typeof(GTBoxing), new PerformFun(CreateBoxing));
            Add(typeof(GTCone), new PerformFun(CreateCone));
            Add(typeof(GTLCylinder), new PerformFun(CreateLCylinder));
            Add(typeof(GTSCylinder), new PerformFun(CreateSCylinder));
            Add(typeof(GTSlopeEndCylinder), new PerformFun(CreateSlopeEndCylinder));
            Add(typeof(GTDisc), new PerformFun(CreateDisc));
            Add(typeof(GTDish), new PerformFun(CreateDish));
            Add(typeof(GTLine), new PerformFun(CreateLine));
            Add(typeof(GTPyramid), new PerformFun(CreatePyramid));
            Add(typeof(GTCircularTorus), new PerformFun(CreateCircularTorus));
            Add(typeof(GTRectangularTorus), new PerformFun(CreateRectangularTorus));
            Add(typeof(GTSnout), new PerformFun(CreateSnout));
            Add(typeof(GTSphere), new PerformFun(CreateSphere));
            Add(typeof(GTTube), new PerformFun(CreateTube));            
            Add(typeof(GTExtrusion), new PerformFun(CreateExtrusion)); 
            Add(typeof(GTRevolution), new PerformFun(CreateRevolution));
            // The three structural section types and the path profile are routed to the structural
            // creators further down, not to a creator named after the type.
            Add(typeof(GTProfile), new PerformFun(CreateStructProfile)); 
            Add(typeof(GTAnnulus), new PerformFun(CreateStruAnnulus)); 
            Add(typeof(GTRectangle), new PerformFun(CreateStruRectangle));
            Add(typeof(GTPathProfile), new PerformFun(CreatePathProfile));
        }
        /// <summary>
        /// 创建组合基准对象
        /// </summary>
        private GeAxis3d CreateRefAxis(string input, GTPortSet portSet, ContextHandleStrategy context)
        {
            // 基准名
            if (JudgeIsRefPoint(input))//判断是否参考点模式
            {
                //获取参考点索引
                string matchResult = m_Match.Match(input).ToString();
                // The matched text is used as the index into the port set; if the match is empty
                // or not an integer, int.Parse throws.
                int axisIndex = int.Parse(matchResult);
                //判断是否需要调转方向
                int resultFour = input.LastIndexOf('-');
                //利用工厂实现点坐标创建
                GeAxis3d axis3d = GeometryFactory.CreatePoint(portSet[axisIndex], portSet, context).Axis;

                // A '-' anywhere in the input reverses the port's direction and keeps its
                // location. An input without a minus returns the port axis unchanged.
                if (resultFour != -1)
                    return new GeAxis3d(axis3d.Location, -axis3d.Direction);

                return axis3d;
            }
            // When the input is not a reference point, only a direction is produced and the axis
            // is placed at the origin. Callers that read only .Direction are unaffected, but the
            // Location here is always the origin.
            GeDirection3d cd = CreateDirector(input, context);
            return new GeAxis3d(GePoint3d.Origin, cd);
        }
        /// <summary>
        /// 设置公共属性
        /// </summary>
        private void SetCommonProperty(GTPrimitive gtEntity, GmPrimitive gmEntity, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The template's obstruction value is converted straight to the Obstruction enum.
            gmEntity.ObstructionFlag = (Obstruction)(gtEntity.Obstruction);
            // Level holds up to two entries: the first is the lower bound and the second the
            // upper. A missing entry leaves the corresponding Gm bound as it was.
            if (gtEntity.Level.Count >= 1)
            {
                gmEntity.LowerBoundOfLevels = (int)gtEntity.Level[0];
                if (gtEntity.Level.Count >= 2)
                    gmEntity.UpperBoundOfLevels = (int)gtEntity.Level[1];
            }
            gmEntity.CenterLineFlag = gtEntity.Clflag;
            gmEntity.TubeFlag = gtEntity.Tuflag;
            // Only GmBody results receive the body flags and negative children. For other results,
            // only the flags set above are copied.
            GmBody mmEntity = gmEntity as GmBody;
            if (mmEntity != null)
            {
                mmEntity.NAppFlag = gtEntity.Nappflag;
                mmEntity.NoDimsFlag = gtEntity.NoDims;
                // Only positive bodies collect negative sub-bodies. A negative body's own
                // sub-objects are therefore not converted through this path.
                mmEntity.IsPlus = !gtEntity.IsNegative();
                if (mmEntity.IsPlus)
                    SetNegativeBoby(mmEntity, gtEntity, portSet, context);
            }
        }
        /// <summary>
        /// 设置负实体
        /// </summary>
        private void SetNegativeBoby(GmBody gmBody, GTPrimitive gtEntity, GTPortSet portSet, ContextHandleStrategy context) 
        {
            // With no sub-objects there is nothing to attach.
            if(gtEntity.SubObjects.Count<1)
                return;
            foreach (NodeObject item in gtEntity.SubObjects)
            {
                GTBody gtBody = item as GTBody;
                // Vertices are skipped here because the profile creators consume them as loop
                // points. Sub-objects that are not GTBody are skipped as well.
                if (gtBody is StruSpVertice || gtBody == null)
                    continue;
                // Create dispatches back through this factory's table. The sub-body therefore
                // passes through its own creator and SetCommonProperty, and may gather its own
                // negatives, before it is attached.
                GmBody subGmBody = Create(gtBody, portSet, context) as GmBody;
                if (subGmBody != null)
                {
                    // IsPlus is forced to false after Create returns, so a sub-body is treated as
                    // negative whatever its own negativity flag said.
                    subGmBody.IsPlus = false;
                    gmBody.Children.Add(subGmBody);
                }
            }
        }
        /// <summary>
        /// 创建Box
        /// </summary>
        private GmEntity CreateBox(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmBox gmEntity = new GmBox();
            // Common properties are set before the type-specific values in every creator. For
            // bodies this converts and attaches the negative sub-bodies before this entity's own
            // parameters are evaluated.
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTBox gtEntity = (GTBox)primitive;
            // The box is placed by an explicit centre and lengths, not by an axis, so the port set
            // is used only through SetCommonProperty.
            gmEntity.CenterX = (double)ParseExpress(gtEntity.Px, context);
            gmEntity.CenterY = (double)ParseExpress(gtEntity.Py, context);
            gmEntity.CenterZ = (double)ParseExpress(gtEntity.Pz, context);
            gmEntity.XLength = (double)ParseExpress(gtEntity.Pxlength, context);
            gmEntity.YLength = (double)ParseExpress(gtEntity.Pylength, context);
            gmEntity.ZLength = (double)ParseExpress(gtEntity.Pzlength, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Boxing
        /// </summary>
        private GmEntity CreateBoxing(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmBoxing gmEntity = new GmBoxing();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTBoxing gtEntity = (GTBoxing)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            gmEntity.XLength = (double)ParseExpress(gtEntity.Pxlength, context);
            gmEntity.ZLength = (double)ParseExpress(gtEntity.Pzlength, context);
            // A Boxing has no centre fields; its placement and orientation come entirely from the
            // axis.
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Cone
        /// </summary>
        private GmEntity CreateCone(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmCone gmEntity = new GmCone();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTCone gtEntity = (GTCone)primitive;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            // The cone's height is taken from the template's Pdistance expression.
            gmEntity.Height = (double)ParseExpress(gtEntity.Pdistance, context);
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建LCylinder
        /// </summary>
        private GmEntity CreateLCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmLCylinder gmEntity = new GmLCylinder();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTLCylinder gtEntity = (GTLCylinder)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            // The top and bottom distances are evaluated as two separate expressions.
            gmEntity.DistanceToTop = (double)ParseExpress(gtEntity.Ptdistance, context);
            gmEntity.DistanceToBottom = (double)ParseExpress(gtEntity.Pbdistance, context);
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建SCylinder
        /// </summary>
        private GmEntity CreateSCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSCylinder gmEntity = new GmSCylinder();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTSCylinder gtEntity = (GTSCylinder)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.Height = (double)ParseExpress(gtEntity.Pheight, context);
            // For the SCylinder, Pheight gives the length and Pdistance gives the offset of the
            // bottom.
            gmEntity.DistanceToBottom = (double)ParseExpress(gtEntity.Pdistance, context);
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建SlopeEndCylinder
        /// </summary>
        private GmEntity CreateSlopeEndCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSlopeEndCylinder gmEntity = new GmSlopeEndCylinder();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTSlopeEndCylinder gtEntity = (GTSlopeEndCylinder)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.Height = (double)ParseExpress(gtEntity.Pheight, context);
            gmEntity.DistanceToBottom = (double)ParseExpress(gtEntity.Pdistance, context);
            gmEntity.AxisD = CreateRefAxis(gtEntity.Paxis, portSet, context);
            // The Y direction is derived from the cylinder axis. The cross-product formula yields
            // a zero vector when the axis is parallel to world Z, so that case is handled first.
            GeDirection3d zDir = gmEntity.AxisD.Direction;
            // An axis along plus or minus Z uses world Y. A horizontal axis uses minus Z.
            // Otherwise Y = z × (z × Z). For example, z = (1,0,1)/√2 gives z × Z along (0,-1,0),
            // and z × (0,-1,0) = (1,0,-1)/√2: a Y perpendicular to the axis that points partly
            // downward, like the horizontal case.
            if (zDir.IsParallelTo(GeDirection3d.DZ))
                gmEntity.YDirection = GeDirection3d.DY;
            else if (zDir.IsPerpendicularTo(GeDirection3d.DZ))
                gmEntity.YDirection = -GeDirection3d.DZ;
            else
                gmEntity.YDirection = zDir.Crossed(zDir.Crossed(GeDirection3d.DZ));
            
            // The four shear slopes are read after the axis and Y direction are set, and do not
            // affect them.
            gmEntity.BottomXSlope = (double)ParseExpress(gtEntity.Pxbshear, context);
            gmEntity.BottomYSlope = (double)ParseExpress(gtEntity.Pybshear, context);
            gmEntity.TopXSlope = (double)ParseExpress(gtEntity.Pxtshear, context);
            gmEntity.TopYSlope = (double)ParseExpress(gtEntity.Pytshear, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Disc
        /// </summary>
        private GmEntity CreateDisc(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmDisc gmEntity = new GmDisc();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTDisc gtEntity = (GTDisc)primitive;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.DistanceToCenter = (double)ParseExpress(gtEntity.Pdistance, context);
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Dish
        /// </summary>
        private GmEntity CreateDish(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmDish gmEntity = new GmDish();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTDish gtEntity = (GTDish)primitive;
            // The dish's corner radius is evaluated from Pradius, independently of the diameter
            // and height.
            gmEntity.CornerRadius = (double)ParseExpress(gtEntity.Pradius, context);
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.Height = (double)ParseExpress(gtEntity.Pheight, context);
            gmEntity.DistanceToTop = (double)ParseExpress(gtEntity.Pdistance, context);
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Line 
        /// </summary>
        private GmEntity CreateLine(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            Gm3dPolyline gmEntity = new Gm3dPolyline();
            // The open polyline and its Line type are set before the common properties, so they
            // are in place whatever those properties do.
            gmEntity.IsClosed = false;
            gmEntity.PolylineType = PolylineType.Line;
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTLine gtEntity = (GTLine)primitive;
            // The diameter is copied as a plain value, not evaluated as an expression.
            gmEntity.Diameter = gtEntity.Diameter;
            // Points are resolved by GeometryFactory against the port set and context, in the
            // order of Pts.
            gmEntity.PointList.AddRange(GeometryFactory.CreatePointList(gtEntity.Pts, portSet, context));
            return gmEntity;
        }
        /// <summary>
        /// 创建Pyramid
        /// </summary>
        private GmEntity CreatePyramid(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPyramid gmEntity = new GmPyramid();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTPyramid gtEntity = (GTPyramid)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            // The A axis becomes the main Z axis. The B axis only supplies an X hint, and the C
            // axis is used further down only for the sign of YOffset.
            gmEntity.ZAxis = CreateRefAxis(gtEntity.Paaxis, portSet, context);

            GeAxis3d xaxis = CreateRefAxis(gtEntity.Pbaxis, portSet, context);
            GeDirection3d xDir = xaxis.Direction;
            GeAxis3d zaxis = CreateRefAxis(gtEntity.Pcaxis, portSet, context);
            GeDirection3d zDir = zaxis.Direction;
            GeAxis3d zMainAxis = gmEntity.ZAxis;
            GeDirection3d zMainDir = zMainAxis.Direction;
            // If the X hint is parallel to Z, it cannot fix an orientation. X and Y are then taken
            // from a coordinate system built on the Z axis alone.
            if (zMainDir.IsParallelTo(xDir))
            {
                GeGeneralCoordinateSystem3d coordinateSystem3d = new GeGeneralCoordinateSystem3d(gmEntity.ZAxis);
                gmEntity.XAxis = coordinateSystem3d.XAxis.Direction;
                gmEntity.YAxis = coordinateSystem3d.YAxis.Direction;
            }
            else
            {
                GeDirection3d zd = gmEntity.ZAxis.Direction;
                // X is derived from the hint and Z, and Y is then Z × X, which keeps X, Y and Z
                // mutually perpendicular.
                GeDirection3d xd = zd.CrossCrossed(xDir, zd);
                gmEntity.XAxis = xd;
                gmEntity.YAxis = zd.Crossed(gmEntity.XAxis);
            }
            gmEntity.BottomX = (double)ParseExpress(gtEntity.Pbbtlength, context);
            gmEntity.BottomY = (double)ParseExpress(gtEntity.Pcbtlength, context);
            gmEntity.TopX = (double)ParseExpress(gtEntity.Pbtplength, context);
            gmEntity.TopY = (double)ParseExpress(gtEntity.Pctplength, context);
            gmEntity.XOffset = (double)ParseExpress(gtEntity.Pboffset, context);
            gmEntity.YOffset = (double)ParseExpress(gtEntity.Pcoffset, context);
            // If the derived Y points against the C axis direction, the Y offset is negated so it
            // stays measured along C. For example, a Pcoffset of 50 with a negative dot product
            // becomes -50.
            if (gmEntity.YAxis.Dot(zDir) < 0)
                gmEntity.YOffset = -gmEntity.YOffset;
            gmEntity.DistanceToBottom = (double)ParseExpress(gtEntity.Pbdistance, context);
            gmEntity.DistanceToTop = (double)ParseExpress(gtEntity.Ptdistance, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建CircularTorus
        /// </summary>
        private GmEntity CreateCircularTorus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmCircularTorus gmEntity = new GmCircularTorus();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTCircularTorus gtEntity = (GTCircularTorus)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            // The A and B axes are resolved independently. Only their assignment order differs,
            // which has no effect.
            GeAxis3d paaxis = CreateRefAxis(gtEntity.Paaxis, portSet, context);//a轴
            GeAxis3d pbaxis = CreateRefAxis(gtEntity.Pbaxis, portSet, context);//b轴
            gmEntity.BAxis = pbaxis;
            gmEntity.AAxis = paaxis;
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建RectangularTorus
        /// </summary>
        private GmEntity CreateRectangularTorus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmRectangularTorus gmEntity = new GmRectangularTorus();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTRectangularTorus gtEntity = (GTRectangularTorus)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            gmEntity.AAxis = CreateRefAxis(gtEntity.Paaxis, portSet, context);//a轴
            gmEntity.BAxis = CreateRefAxis(gtEntity.Pbaxis, portSet, context);//b轴
            // The rectangular torus width is evaluated from the template's Pdiameter expression.
            gmEntity.Width = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.Height = (double)ParseExpress(gtEntity.Pheight, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建凸台
        /// </summary>
        private GmEntity CreateSnout(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            // OperandA is the resulting snout and OperandB the source template.
            GmSnout OperandA = new GmSnout();
            SetCommonProperty(primitive, OperandA, portSet, context);
            GTSnout OperandB = (GTSnout)primitive;
            OperandA.PrimaryAxis = CreateRefAxis(OperandB.Paaxis, portSet, context);
            // The offset axis and offset distance are kept separate, together with the top and
            // bottom diameters and their distances to the centre.
            OperandA.OffsetAxis = CreateRefAxis(OperandB.Pbaxis, portSet, context);
            OperandA.OffsetDis = (double)ParseExpress(OperandB.Poffset, context);
            OperandA.TopDiameter = (double)ParseExpress(OperandB.Ptdiameter, context);
            OperandA.TopToCenter = (double)ParseExpress(OperandB.Ptdistance, context);
            OperandA.BottomDiameter = (double)ParseExpress(OperandB.Pbdiameter, context);
            OperandA.BottomToCenter = (double)ParseExpress(OperandB.Pbdistance, context);
            return OperandA;
        }
        /// <summary>
        /// 创建Sphere
        /// </summary>
        private GmEntity CreateSphere(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSphere gmEntity = new GmSphere();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTSphere gtEntity = (GTSphere)primitive;
            gmEntity.Axis = CreateRefAxis(gtEntity.Paxis, portSet, context);
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            gmEntity.DistanceToCenter = (double)ParseExpress(gtEntity.Pdistance, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建Tube
        /// </summary>
        private GmEntity CreateTube(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmTube gmEntity = new GmTube();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTTube gtEntity = (GTTube)primitive;
            gmEntity.BottomVisibility = gtEntity.Bvisibility;
            gmEntity.TopVisibility = gtEntity.Tvisibility;
            // Only the diameter and the end visibilities are set for a tube. No axis is resolved
            // here.
            gmEntity.Diameter = (double)ParseExpress(gtEntity.Pdiameter, context);
            return gmEntity;
        }
        /// <summary>
        /// 创建结构顶点（StruSpVertice）
        /// </summary>
        private GmStructVertex CreateVertex(StruSpVertice gtEntity, ContextHandleStrategy context)
        {
            // Returns null for null input. This happens at the call in CreateStructProfile
            // whenever a sub-object is not a StruSpVertice, because the argument comes from an
            // "as" cast.
            if (gtEntity == null)
                return null;
            GmStructVertex vertex = new GmStructVertex();
            // Each of the six vertex values is an independent expression: position, radii and
            // their D counterparts.
            vertex.X =(double) ParseExpress(gtEntity.Px, context);
            vertex.Y = (double)ParseExpress(gtEntity.Py, context);
            vertex.DRadius = (double)ParseExpress(gtEntity.Dradius,context);
            vertex.Radius = (double)ParseExpress(gtEntity.Pradius, context);
            vertex.Dx = (double)ParseExpress(gtEntity.Dx, context);
            vertex.Dy = (double)ParseExpress(gtEntity.Dy, context);
            return vertex;
        }
        /// <summary>
        /// 创建顶点（GTVertex）
        /// </summary>
        private GmVertex CreateVertex(GTVertex gtEntity, ContextHandleStrategy context)
        {
            // This overload serves the GTLoop vertices of extrusions, revolutions and path
            // profiles, and evaluates only position and radius.
            GmVertex vertex = new GmVertex();
            vertex.X =(double) ParseExpress(gtEntity.Px, context);
            vertex.Y = (double)ParseExpress(gtEntity.Py, context);
            vertex.Radius = (double)ParseExpress(gtEntity.PRadius, context);
            return vertex;
        }
        /// <summary>
        /// 创建结构管实体（Profile）
        /// </summary>
        private GmEntity CreateStructProfile(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalProfile gmEntity = new GmStructalProfile();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTProfile gtEntity = (GTProfile)primitive;
            // Only the direction of the resolved axis is kept, so a port's location has no effect
            // on the profile.
            gmEntity.Plaxis = CreateRefAxis(gtEntity.Plaxis, portSet, context).Direction;
            GmLoop gmLoop = gmEntity.Region;
            // Every sub-object is passed on in order. Items that are not StruSpVertice reach
            // CreateVertex as null.
            foreach (NodeObject item in gtEntity.SubObjects)
            {
                gmLoop.Append(CreateVertex(item as StruSpVertice, context));
            }
            return gmEntity;
        }
        /// <summary>
        /// 创建结构圆环（Annulus）
        /// </summary>
        private GmEntity CreateStruAnnulus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalAnnulus gmEntity = new GmStructalAnnulus();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTAnnulus gtEntity = (GTAnnulus)primitive;
            // The annulus values are evaluated one by one. The axis is resolved last and, as in
            // the profile, only its direction is kept.
            gmEntity.Px = (double)ParseExpress(gtEntity.Px, context);
            gmEntity.Py = (double)ParseExpress(gtEntity.Py, context);
            gmEntity.Dx = (double)ParseExpress(gtEntity.Dx, context);
            gmEntity.Dy = (double)ParseExpress(gtEntity.Dy, context);
            gmEntity.Pradius = (double)ParseExpress(gtEntity.Pradius, context);
            gmEntity.Dradius = (double)ParseExpress(gtEntity.Dradius, context);
            gmEntity.Pwidth = (double)ParseExpress(gtEntity.Pwidth, context);
            gmEntity.Dwidth = (double)ParseExpress(gtEntity.Dwidth, context);
            gmEntity.Pangle = (double)ParseExpress(gtEntity.Pangle, context);
            gmEntity.Plaxis = CreateRefAxis(gtEntity.Plaxis, portSet, context).Direction;
            return gmEntity;
        }
        /// <summary>
        /// 创建结构矩形（Rectangle）
        /// </summary>
        private GmEntity CreateStruRectangle(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalRectangle gmEntity = new GmStructalRectangle();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTRectangle gtEntity = (GTRectangle)primitive;
            // The rectangle is evaluated the same way as the annulus: eight scalar expressions,
            // then the axis direction.
            gmEntity.Px = (double)ParseExpress(gtEntity.Px, context);
            gmEntity.Py = (double)ParseExpress(gtEntity.Py, context);
            gmEntity.Dx = (double)ParseExpress(gtEntity.Dx, context);
            gmEntity.Dy = (double)ParseExpress(gtEntity.Dy, context);
            gmEntity.Pxlength = (double)ParseExpress(gtEntity.Pxlength, context);
            gmEntity.Pylength = (double)ParseExpress(gtEntity.Pylength, context);
            gmEntity.Dxl = (double)ParseExpress(gtEntity.Dxl, context);
            gmEntity.Dyl = (double)ParseExpress(gtEntity.Dyl, context);
            gmEntity.Plaxis = CreateRefAxis(gtEntity.Plaxis, portSet, context).Direction;

            return gmEntity;
        }
        /// <summary>
        /// 创建Extrusion
        /// </summary>
        private GmEntity CreateExtrusion(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmExtrusion gmEntity = new GmExtrusion();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTExtrusion gtEntity = (GTExtrusion)primitive;
            // The location of the A axis is kept aside and applied as a translation at the end. A
            // non-reference input yields the origin here.
            GeAxis3d aDirection = CreateRefAxis(gtEntity.Paaxis, portSet, context);
            GePoint3d locationPoint = aDirection.Location;
            gmEntity.ADirection = aDirection.Direction;
            gmEntity.BDirection = CreateRefAxis(gtEntity.Pbaxis, portSet, context).Direction;
            gmEntity.Height = (double)ParseExpress(gtEntity.Pheight, context);
            gmEntity.CartesianXPosition = (double)ParseExpress(gtEntity.Px, context);
            gmEntity.CartesianYPosition = (double)ParseExpress(gtEntity.Py, context);
            gmEntity.CartesianZPosition = (double)ParseExpress(gtEntity.Pz, context);
            GmLoop gmLoop = gmEntity.Region;
            // Only GTLoop children contribute. The vertices of every loop go into the single
            // Region in order, and a loop element that is not a GTVertex makes the foreach cast
            // throw.
            foreach (NodeObject item in gtEntity.SubObjects)
            {
                if (item is GTLoop)
                {
                    GTLoop gmTLoop = item as GTLoop;
                    foreach (GTVertex vertex in gmTLoop.SubObjects)
                        gmLoop.Append(CreateVertex(vertex, context));
                }
            }
            // The translation is applied only when the A axis location differs from the origin.
            // For example, a port at (100,0,0) shifts the whole extrusion by that vector after its
            // region and positions are set.
            if (!locationPoint.IsEqualTo(GePoint3d.Origin))
                gmEntity.TransformBy(GeTransformation3d.Translation(locationPoint.ToVector()));
            return gmEntity;
        }
        /// <summary>
        /// 创建葫芦管
        /// </summary>
        private GmEntity CreatePathProfile(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The result wraps a path and a structural profile. The common properties are applied
            // to the inner profile, not to the wrapper.
            GmGensecStructBody result = new GmGensecStructBody();
            GTPathProfile gtEntity = (GTPathProfile)primitive;
            //取路径
            List<List<double>> w2pointList = (List<List<double>>)ParseExpress(gtEntity.Path, context).Value;// 路径的值
            // A null or empty path stops the conversion with an exception instead of producing an
            // empty path.
            if (w2pointList == null || w2pointList.Count == 0)
                throw new Exception("GTPathProfile的路径值不正确");
            GmSet pathLoops = new GmSet();
            Gm3dPolyline path = new Gm3dPolyline();
            path.PolylineType = PolylineType.Path;
            foreach (List<double> plin in w2pointList)
                path.PointList.Add(new GePoint3d(plin[0], 0, plin[1]));
            pathLoops.Add(path);
            result.PathLoops = pathLoops;
            GmStructalProfile gmEntity = new GmStructalProfile();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            // The profile loop is filled from the GTLoop children in the same way as in
            // CreateExtrusion.
            GmLoop gmLoop = gmEntity.Region;
            foreach (NodeObject item in gtEntity.SubObjects)
            {
                if (item is GTLoop)
                {
                    GTLoop gmTLoop = item as GTLoop;
                    foreach (GTVertex vertex in gmTLoop.SubObjects)
                        gmLoop.Append(CreateVertex(vertex, context));
                }
            }
            // The path and the profile are joined only here, so the returned wrapper holds both
            // parts.
            result.StructalBody = gmEntity;
            return result;
        }
        /// <summary>
        /// 创建Revolution
        /// </summary>
        private GmEntity CreateRevolution(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmRevolution gmEntity = new GmRevolution();
            SetCommonProperty(primitive, gmEntity, portSet, context);
            GTRevolution gtEntity = (GTRevolution)primitive;
            // Only the directions of the two axes are kept. The revolution's location comes from
            // the separate Px, Py and Pz expressions.
            gmEntity.AAxis = CreateRefAxis(gtEntity.Paaxis, portSet, context).Direction;
            gmEntity.BAxis = CreateRefAxis(gtEntity.Pbaxis, portSet, context).Direction;
            gmEntity.Angle = (double)ParseExpress(gtEntity.Pangle, context);
            gmEntity.LocationX = (double)ParseExpress(gtEntity.Px, context);
            gmEntity.LocationY = (double)ParseExpress(gtEntity.Py, context);
            gmEntity.LocationZ = (double)ParseExpress(gtEntity.Pz, context);
            // The region is filled from every GTLoop child in turn, in the order of the
            // sub-objects.
            GmLoop gmLoop = gmEntity.Region;
            foreach (NodeObject item in gtEntity.SubObjects)
            {
                if (item is GTLoop)
                {
                    GTLoop gmTLoop = item as GTLoop;
                    foreach (GTVertex vertex in gmTLoop.SubObjects)
                        gmLoop.Append(CreateVertex(vertex, context));
                }
            }
            return gmEntity;
        }
    }
}
