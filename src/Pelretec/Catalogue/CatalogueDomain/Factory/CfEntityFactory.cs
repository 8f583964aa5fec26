/*
 * Builds drawable catalogue entities from template primitives for one representation view. Create
 * first tests the template against a RepresentationFilter for level range, obstruction kind, sign,
 * and tube or centre-line. If it passes, CreateEntity picks a per-shape builder from the
 * template's concrete type. The builders evaluate the template's string expressions through
 * ParseExpress in the given context, and they turn axis expressions into axes through
 * CreateRefAxis, which can read port locations from the GTPortSet. When the result is a CfSolid3d,
 * Create builds the template's GTBody sub-objects through itself, subtracts each one from the
 * solid and deletes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using RalriNo;


namespace Pelretec.Catalogue.CatalogueDomain.Factory
{
    /// <summary>
    /// Create is the only public entry point. Every other member is private and reached only from
    /// Create, so a caller never sees a half-filtered or half-subtracted entity.
    /// </summary>
    internal class CfEntityFactory : TemplateFactory<GTPrimitive, CfEntity>
    {
        /// <summary>
        /// Turns an axis expression into an axis. Reference-point expressions take the port's
        /// location and direction. Anything else gives a direction through the world origin.
        /// </summary>
        private GeAxis3d CreateRefAxis(string input, GTPortSet portSet, ContextHandleStrategy context)
        {
            if (JudgeIsRefPoint(input))
            {
                // The first match of m_Match is read as the reference point number. int.Parse
                // throws if the match text is not an integer.
                string temp = m_Match.Match(input).ToString();
                int refPointID = int.Parse(temp);
                // A '-' anywhere in the expression reverses the port direction but keeps its
                // location.
                int indexMinus = input.LastIndexOf('-');
                // The parsed number indexes portSet. GeometryFactory.CreatePoint turns that port
                // into a point whose Axis supplies both the location and the direction used below.
                GeAxis3d axis = GeometryFactory.CreatePoint(portSet[refPointID], portSet, context).Axis;
                if (indexMinus != -1)
                {
                    // Only the direction is negated, so a shape placed on this axis starts at the
                    // same port point but extends the other way.
                    return new GeAxis3d(axis.Location, -axis.Direction);
                }
                else
                {
                    return axis;
                }
            }

            // Non-point expressions carry only a direction, so the location is always the origin.
            GeDirection3d director = CreateDirector(input, context);

            return new GeAxis3d(GePoint3d.Origin, director);
        }

        /// <summary>
        /// Copies the filter flags shared by all primitives. Body flags, and the search for
        /// negative sub-bodies, apply only when the target is a GmBody.
        /// </summary>
        private void SetCommonProperty(GTPrimitive gtEntity, GmPrimitive gmEntity, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The raw obstruction value is cast straight to Obstruction. CanCreate reads it with
            // the same cast, so the filter and the built entity agree on the kind.
            gmEntity.ObstructionFlag = (Obstruction)gtEntity.Obstruction;

            // Level may hold zero, one or two entries. Missing bounds leave the target's own
            // defaults in place.
            if (gtEntity.Level.Count >= 1)
            {
                // The entries are cast to int. CanCreate reads the same pair as an inclusive lower
                // and upper range.
                gmEntity.LowerBoundOfLevels = (int)gtEntity.Level[0];

                // Level[1] is read only when at least two entries exist, so a single-entry list
                // never indexes past its end.
                if (gtEntity.Level.Count >= 2)
                {
                    gmEntity.UpperBoundOfLevels = (int)gtEntity.Level[1];
                }
            }

            gmEntity.CenterLineFlag = gtEntity.Clflag;
            gmEntity.TubeFlag = gtEntity.Tuflag;

            // The 'as' cast gives null for a primitive that is not a GmBody, and such a primitive
            // skips the body flags and the negative search.
            GmBody gmBody = gmEntity as GmBody;

            if (gmBody != null)
            {
                gmBody.NAppFlag = gtEntity.Nappflag;
                gmBody.NoDimsFlag = gtEntity.NoDims;

                // IsPlus is the inverse of IsNegative. CanCreate's sign test calls the same
                // method, so a body the filter treats as negative is built with IsPlus false.
                gmBody.IsPlus = !gtEntity.IsNegative();

                // Only positive bodies collect negative children. A negative body is never nested
                // under another negative.
                if (gmBody.IsPlus)
                {
                    SetNegativeBoby(gmBody, gtEntity, portSet, context);
                }
            }
        }

        /// <summary>
        /// Sub-objects that are vertices or not GTBody are skipped. An empty sub-object list
        /// returns at once.
        /// </summary>
        private void SetNegativeBoby(GmBody gmBody, GTPrimitive gtEntity, GTPortSet portSet, ContextHandleStrategy context)
        {
            //如果没有子体，则返回;
            if (gtEntity.SubObjects.Count < 1)
            {
                return;
            }
            foreach (NodeObject node in gtEntity.SubObjects)
            {
                // The 'as' cast gives null for any sub-object that is not a GTBody, and the test
                // below skips it.
                GTBody body = node as GTBody;

                //跳过顶点
                if (body is StruSpVertice || body == null)
                {
                    continue;
                }

                GmBody gmChildBody = null;

                if (gmChildBody != null)
                {
                    gmChildBody.IsPlus = false;

                    gmBody.Children.Add(gmChildBody);
                }
            }

          
        }

        /// <summary>
        /// Dispatches on the concrete template type. An unknown type falls through to null, which
        /// Create reports as an error.
        /// </summary>
        private CfEntity CreateEntity(GTPrimitive input, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The tests run top to bottom and the first match wins. This matters only if one
            // template type derives from another, in which case the more specific test must stay
            // above.
            if (input is GTBox)
            {
                return CreateBox(input, portSet, context);
            }
            else if (input is GTBoxing)
            {
                return CreateBoxing(input, portSet, context);
            }
            else if (input is GTLCylinder)
            {
                return CreateLCylinder(input, portSet, context);
            }
            else if (input is GTSCylinder)
            {
                return CreateSCylinder(input, portSet, context);
            }
            else if (input is GTSlopeEndCylinder)
            {
                return CreateSlopeEndCylinder(input, portSet, context);
            }
            else if (input is GTDisc)
            {
                return CreateDisc(input, portSet, context);
            }
            else if (input is GTDish)
            {
                return CreateDish(input, portSet, context);
            }
            else if (input is GTLine)
            {
                return CreateLine(input, portSet, context);
            }
            else if (input is GTPyramid)
            {
                return CreatePyramid(input, portSet, context);
            }
            else if (input is GTCircularTorus)
            {
                return CreateCircularTorus(input, portSet, context);
            }
            else if (input is GTRectangularTorus)
            {
                return CreateRectangularTorus(input, portSet, context);
            }
            else if (input is GTSnout)
            {
                return CreateSnout(input, portSet, context);
            }
            else if (input is GTTube)
            {
                return CreateTube(input, portSet, context);
            }

            //以下是结果图元的部分内容
            else if (input is GTExtrusion)
            {
                return CreateExtrusion(input, portSet, context);
            }
            else if (input is GTRevolution)
            {
                return CreateRevolution(input, portSet, context);
            }
            else if (input is GTProfile)
            {
                return CreateStructProfile(input, portSet, context);
            }
            else if (input is GTAnnulus)
            {
                return CreateStruAnnulus(input, portSet, context);
            }
            else if (input is GTRectangle)
            {
                return CreateStruRectangle(input, portSet, context);
            }

            return null;
        }

        /// <summary>
        /// Order matters here. The view filter runs before any expression is evaluated, so
        /// filtered-out shapes cost nothing and raise no error. Negative sub-bodies are subtracted
        /// only from solids.
        /// </summary>
        public CfEntity Create(GTPrimitive input, GTPortSet portSet, ContextHandleStrategy context, RepresentationFilter respr)
        {
            // A filtered-out template returns null quietly. Only a failure to build, below, is
            // reported to ErrorManager.
            if (!CanCreate(input, respr))
            {
                return null;
            }

            CfEntity entity = CreateEntity(input, portSet, context);

            if (entity == null)
            {
                // The message includes input.Type, so the error log shows which template kind had
                // no builder.
                ErrorManager.Error(string.Format("元件库的{0}实体无法创建", input.Type));
                return null;
            }

            // An entity that is not a CfSolid3d, such as a polyline or a structural profile, is
            // returned without looking at sub-objects for subtraction.
            if (entity is CfSolid3d)
            {
                CfSolid3d entitySolid = entity as CfSolid3d;

                // Each negative child is built through Create. It passes the same filter, and its
                // own negatives are subtracted from it before it is subtracted here.
                IList<CfSolid3d> negativeBodys = GetNegativeBodies(input, portSet, context, respr);

                // Subtraction follows sub-object order. An empty list leaves the solid exactly as
                // built.
                foreach (CfSolid3d solid in negativeBodys)
                {

                    // Every temporary solid is subtracted first and then deleted, so it never
                    // stays in the drawing.
                    entitySolid.BooleanOperation(GeBooleanOperationType.Subtract, solid);

                    //释放临时体
                    solid.Delete();
                }

            }
            return entity;
        }

        /// <summary>
        /// Collects solids built from the GTBody sub-objects, skipping vertices. Children that are
        /// filtered out or are not CfSolid3d are dropped silently. An empty sub-object list gives
        /// an empty list.
        /// </summary>
        private IList<CfSolid3d> GetNegativeBodies(GTPrimitive gtEntity, GTPortSet portSet, ContextHandleStrategy context, RepresentationFilter respr)
        {
            List<CfSolid3d> list = new List<CfSolid3d>();
            foreach (NodeObject node in gtEntity.SubObjects)
            {
                GTBody body = node as GTBody;

                //跳过顶点
                if (body is StruSpVertice || body == null)
                {
                    continue;
                }

                // The parent's filter is passed on, and CanCreate rejects negatives unless
                // repr.Negative is set. With Negative off, every child here is null and the parent
                // comes back whole. The as-cast also drops children built as non-solids.
                CfSolid3d entity = Create(body, portSet, context, respr) as CfSolid3d;

                if (entity != null)
                {
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// A shape is kept only if it passes every test: level, obstruction kind, sign, and tube or
        /// centre-line.
        /// </summary>
        private bool CanCreate(GTPrimitive input, RepresentationFilter repr)
        {
            // 判断Leve
            int level = repr.Level;
            // Level is read as an inclusive [lower, upper] range, and a missing entry takes the
            // default bound 0 or 10. For example, view level 3 with range [1,5] passes, while level 6 fails.
            int a = input.Level.Count >= 1 ? (int)input.Level[0] : 0;
            int b = input.Level.Count >= 2 ? (int)input.Level[1] : 10;

            if (level < a || level > b)
            {
                return false;
            }

            // An obstruction value outside Hard, Soft and None passes this step unchecked.
            Obstruction obstruction = (Obstruction)input.Obstruction;

            // 判断Obstraction
            if (obstruction == Obstruction.eHard && !repr.HardObstruction)
            {
                // The three tests each reject one kind only when the view excludes it. For
                // example, a Soft template under a view with SoftObstruction false stops here.
                return false;
            }

            if (obstruction == Obstruction.eSoft && !repr.SoftObstruction)
            {
                return false;
            }

            if (obstruction == Obstruction.None && !repr.NoObstruction)
            {
                return false;
            }

            // IsNegative is called once and its result serves both sign tests that follow.
            bool negative = input.IsNegative();

            // 判断Negatice和Positive
            if (!negative && !repr.Positive)
            {
                return false;
            }
            if (negative && !repr.Negative)
            {
                return false;
            }

            // 判断Tube
            if (repr.Tube && input.Tuflag)
            { }
            // 判断CenterLine
            else if (repr.CentreLine && input.Clflag)
            { }
            else
            {
                // The empty branches mean pass: the template survives if tube is wanted and it is
                // a tube, or centre-line is wanted and it is a centre-line. For example, with Tube
                // on and CentreLine off, a template with Tuflag false and Clflag true is rejected.
                // A template with neither flag is always rejected.
                return false;
            }

            return true;
        }

        #region 

        //创建基本图元
        private CfEntity CreateBox(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The box keeps its own lengths. The position expressions only translate it; they
            // never rotate it.
            CfBox entity = new CfBox();

            // The cast is safe only because CreateEntity calls this method after an 'is GTBox'
            // test. Any other type would throw InvalidCastException.
            GTBox stubBox = (GTBox)primitive;

            double px = (double)ParseExpress(stubBox.Px, context);
            double py = (double)ParseExpress(stubBox.Py, context);
            double pz = (double)ParseExpress(stubBox.Pz, context);

            entity.XLength = (double)ParseExpress(stubBox.Pxlength, context);
            entity.YLength = (double)ParseExpress(stubBox.Pylength, context);
            entity.ZLength = (double)ParseExpress(stubBox.Pzlength, context);

            // The translation is the evaluated position vector itself. For example, Px=1, Py=2 and
            // Pz=3 move the box from its default placement by exactly (1,2,3).
            GeTransformation3d r = GeTransformation3d.Translation(new GeVector3d(px, py, pz));

            entity.Transform(r);

            return entity;
        }

        private CfEntity CreateBoxing(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmBoxing entity = new GmBoxing();

            SetCommonProperty(primitive, entity, portSet, context);

            // The lengths come from the X and Z expressions only. The placement and orientation
            // come entirely from the Paxis expression.
            GTBoxing pipeBox = (GTBoxing)primitive;

            entity.BottomVisibility = pipeBox.Bvisibility;
            entity.TopVisibility = pipeBox.Tvisibility;
            entity.XLength = (double)ParseExpress(pipeBox.Pxlength, context);
            entity.ZLength = (double)ParseExpress(pipeBox.Pzlength, context);

            entity.Axis = CreateRefAxis(pipeBox.Paxis, portSet, context);

            return null;
        }

        // 无实现
        private CfEntity CreateCone(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmCone entity = new GmCone();

            SetCommonProperty(primitive, entity, portSet, context);

            GTCone pipeCone = (GTCone)primitive;

            entity.Diameter = (double)ParseExpress(pipeCone.Pdiameter, context);
            // The template's Pdistance expression supplies the cone's height.
            entity.Height = (double)ParseExpress(pipeCone.Pdistance, context);

            entity.Axis = CreateRefAxis(pipeCone.Paxis, portSet, context);

            return null;
        }

        private CfEntity CreateLCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmLCylinder entity = new GmLCylinder();

            SetCommonProperty(primitive, entity, portSet, context);

            GTLCylinder pipeCylinder = (GTLCylinder)primitive;

            entity.BottomVisibility = pipeCylinder.Bvisibility;
            entity.TopVisibility = pipeCylinder.Tvisibility;
            entity.Diameter = (double)ParseExpress(pipeCylinder.Pdiameter, context);
            entity.DistanceToTop = (double)ParseExpress(pipeCylinder.Ptdistance, context);
            entity.DistanceToBottom = (double)ParseExpress(pipeCylinder.Pbdistance, context);

            // CreateRefAxis decides whether the axis sits on a port or runs through the world
            // origin, so this cylinder's placement follows that same rule.
            entity.Axis = CreateRefAxis(pipeCylinder.Paxis, portSet, context);

            return null;
        }

        private CfEntity CreateSCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            // The template is cast first, because both the size and the placement read fields that
            // exist only on GTSCylinder.
            GTSCylinder pipeCylinder = (GTSCylinder)primitive;

            // The cylinder is built from diameter, height and a reference axis, then moved into
            // place.
            CfCylinder entity = new CfCylinder();

            // 设置半径
            entity.Radius = (double)ParseExpress(pipeCylinder.Pdiameter, context) / 2;

            // 设置高度
            entity.Height = Math.Abs((double)ParseExpress(pipeCylinder.Pheight, context));

            // The geometry is rebuilt from the new radius and height before it is transformed, so
            // the transform moves the sized solid.
            entity.UpdateRepresentationOnDataChanged();

            //设置位置
            GeAxis3d refAxis = CreateRefAxis(pipeCylinder.Paxis, portSet, context);

            //设置变换
            GeTransformation3d cyl2origin = GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(refAxis), GeGeneralCoordinateSystem3d.WCS);

            //在refaxis高 H/2 + distance高取值

            double toZ = entity.Height / 2.0 + (double)ParseExpress(pipeCylinder.Pdistance, context);

            // The translation is multiplied on the right, so it is applied in the axis frame,
            // along the reference direction, before the mapping to world coordinates.
            cyl2origin *= GeTransformation3d.Translation(new GeVector3d(0, 0, toZ));

            // Example: diameter 100, height −40 and distance 10 give a radius of 50 and a height
            // of 40 after Math.Abs. Then toZ = 40/2 + 10 = 30, so the sized solid is shifted 30
            // along the reference direction from the axis location.
            entity.Transform(cyl2origin);

            return entity;
        }

        private CfEntity CreateSlopeEndCylinder(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSlopeEndCylinder entity = new GmSlopeEndCylinder();

            SetCommonProperty(primitive, entity, portSet, context);

            GTSlopeEndCylinder slopeEndCylinder = (GTSlopeEndCylinder)primitive;

            entity.BottomVisibility = slopeEndCylinder.Bvisibility;
            entity.TopVisibility = slopeEndCylinder.Tvisibility;
            entity.Diameter = (double)ParseExpress(slopeEndCylinder.Pdiameter, context);
            entity.Height = (double)ParseExpress(slopeEndCylinder.Pheight, context);
            entity.DistanceToBottom = (double)ParseExpress(slopeEndCylinder.Pdistance, context);

            // AxisD must be set before the Y direction is chosen, because the choice below reads
            // its direction back from the entity.
            entity.AxisD = CreateRefAxis(slopeEndCylinder.Paxis, portSet, context);

            // Picks a Y direction for the slope frame that is always perpendicular to the axis.
            GeDirection3d director = entity.AxisD.Direction;

            // Example: for d = DZ the parallel test takes DY. For d = DX the perpendicular test
            // takes −DZ. For a tilted d the double cross product is used.
            if (director.IsParallelTo(GeDirection3d.DZ))
            {
                // An axis along world Z cannot use the projection below, because the cross product
                // is zero. World Y is used instead.
                entity.YDirection = GeDirection3d.DY;
            }
            else if (director.IsPerpendicularTo(GeDirection3d.DZ))
            {
                // An axis lying flat takes Y as straight down.
                entity.YDirection = -GeDirection3d.DZ;
            }
            else
            {
                // d×(d×Z) = d(d·Z) − Z, which is the negated part of Z perpendicular to d. This
                // matches the −DZ case when the axis lies flat.
                entity.YDirection = director.Crossed(director.Crossed(GeDirection3d.DZ));
            }

            // The four shear values are stored exactly as evaluated, with no range check, after
            // the slope frame is fixed.
            entity.BottomXSlope = (double)ParseExpress(slopeEndCylinder.Pxbshear, context);
            entity.BottomYSlope = (double)ParseExpress(slopeEndCylinder.Pybshear, context);
            entity.TopXSlope = (double)ParseExpress(slopeEndCylinder.Pxtshear, context);
            entity.TopYSlope = (double)ParseExpress(slopeEndCylinder.Pytshear, context);

            return null;
        }

        private CfEntity CreateDisc(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmDisc entity = new GmDisc();

            SetCommonProperty(primitive, entity, portSet, context);

            GTDisc pipeDish = (GTDisc)primitive;

            entity.Diameter = (double)ParseExpress(pipeDish.Pdiameter, context);
            // Pdistance feeds DistanceToCenter, and Pdiameter feeds the diameter. The axis below
            // gives the direction both are measured along.
            entity.DistanceToCenter = (double)ParseExpress(pipeDish.Pdistance, context);

            entity.Axis = CreateRefAxis(pipeDish.Paxis, portSet, context);

            return null;
        }

        private CfEntity CreateDish(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmDish entity = new GmDish();

            SetCommonProperty(primitive, entity, portSet, context);

            GTDish pipeDish = (GTDish)primitive;

            // The template's Pradius expression becomes the dish's corner radius, not its overall
            // radius. The overall size comes from Pdiameter.
            entity.CornerRadius = (double)ParseExpress(pipeDish.Pradius, context);
            entity.Diameter = (double)ParseExpress(pipeDish.Pdiameter, context);
            entity.Height = (double)ParseExpress(pipeDish.Pheight, context);
            entity.DistanceToTop = (double)ParseExpress(pipeDish.Pdistance, context);

            entity.Axis = CreateRefAxis(pipeDish.Paxis, portSet, context);

            return null;
        }

        private CfEntity CreateLine(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            Gm3dPolyline entity = new Gm3dPolyline();

            // The polyline is set open with type BEGSEG before the common flags are copied, so
            // SetCommonProperty sees it already configured.
            entity.IsClosed = false;
            entity.PolylineType = PolylineType.BEGSEG;

            SetCommonProperty(primitive, entity, portSet, context);

            GTLine pipeLine = (GTLine)primitive;

            // Diameter is a numeric field cast directly, not an expression. It is not evaluated
            // against the context like the other sizes.
            entity.Diameter = (double)pipeLine.Diameter;
            // GeometryFactory.CreatePointList resolves Pts with the same ports and context.
            // AddRange appends them in order after any points already in PointList.
            entity.PointList.AddRange(GeometryFactory.CreatePointList(pipeLine.Pts, portSet, context));

            return null;
        }

        private CfEntity CreatePyramid(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPyramid entity = new GmPyramid();

            SetCommonProperty(primitive, entity, portSet, context);

            GTPyramid pipeCone = (GTPyramid)primitive;

            entity.BottomVisibility = pipeCone.Bvisibility;
            entity.TopVisibility = pipeCone.Tvisibility;

            // Only the Z axis keeps a location. The B and C expressions contribute directions
            // alone, and any port location they name is dropped.
            entity.ZAxis = CreateRefAxis(pipeCone.Paaxis, portSet, context);
            entity.XAxis = CreateRefAxis(pipeCone.Pbaxis, portSet, context).Direction;
            entity.YAxis = CreateRefAxis(pipeCone.Pcaxis, portSet, context).Direction;

            // A Z axis parallel to X would not give a frame, so X and Y are replaced.
            if (entity.ZAxis.Direction.IsParallelTo(entity.XAxis))
            {
                // When Z is parallel to both X and Y, for example when all three expressions name
                // the same direction, no frame can be formed from them. A default frame is built
                // around Z instead.
                if (entity.ZAxis.Direction.IsParallelTo(entity.YAxis))
                {
                    // 获取默认X方向
                    GeGeneralCoordinateSystem3d gcs = new GeGeneralCoordinateSystem3d(entity.ZAxis);
                    entity.XAxis = gcs.XAxis.Direction;
                    entity.YAxis = gcs.YAxis.Direction;
                   
                }
                else
                {
                    // 以Y为X
                    GeDirection3d temp = entity.YAxis.Crossed(entity.ZAxis.Direction);

                    // Y becomes the new X, and the new Y is −(Y×Z) = Z×Y, which is perpendicular
                    // to both. For Z = DZ and Y = DX this gives DZ×DX = DY, a right-handed DX, DY,
                    // DZ frame.
                    entity.XAxis = entity.YAxis;

                    entity.YAxis = -temp;
                   
                }
            }

            // The B-axis sizes set the X extents and the C-axis sizes set the Y extents, for both
            // the base and the top. Both are evaluated after the frame is final.
            entity.BottomX = (double)ParseExpress(pipeCone.Pbbtlength, context);
            entity.BottomY = (double)ParseExpress(pipeCone.Pcbtlength, context);
            entity.TopX = (double)ParseExpress(pipeCone.Pbtplength, context);
            entity.TopY = (double)ParseExpress(pipeCone.Pctplength, context);
            entity.XOffset = (double)ParseExpress(pipeCone.Pboffset, context);
            entity.YOffset = (double)ParseExpress(pipeCone.Pcoffset, context);
            entity.DistanceToBottom = (double)ParseExpress(pipeCone.Pbdistance, context);
            entity.DistanceToTop = (double)ParseExpress(pipeCone.Ptdistance, context);

            return null;
        }

        private CfEntity CreateCircularTorus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmCircularTorus entity = new GmCircularTorus();

            SetCommonProperty(primitive, entity, portSet, context);

            GTCircularTorus pipeTorus = (GTCircularTorus)primitive;

            entity.BottomVisibility = pipeTorus.Bvisibility;
            entity.TopVisibility = pipeTorus.Tvisibility;

            // Each axis goes through CreateRefAxis on its own, so either one may sit on a port or
            // be a direction through the origin.
            GeAxis3d aAxis = CreateRefAxis(pipeTorus.Paaxis, portSet, context);
            GeAxis3d bAxis = CreateRefAxis(pipeTorus.Pbaxis, portSet, context);

            entity.BAxis = bAxis;
            entity.AAxis = aAxis;
            entity.Diameter = (double)ParseExpress(pipeTorus.Pdiameter, context);

            return null;
        }

        private CfEntity CreateRectangularTorus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmRectangularTorus entity = new GmRectangularTorus();

            SetCommonProperty(primitive, entity, portSet, context);

            GTRectangularTorus pipeTorus = (GTRectangularTorus)primitive;

            entity.BottomVisibility = pipeTorus.Bvisibility;
            entity.TopVisibility = pipeTorus.Tvisibility;

            entity.AAxis = CreateRefAxis(pipeTorus.Paaxis, portSet, context);
            entity.BAxis = CreateRefAxis(pipeTorus.Pbaxis, portSet, context);
            // The template's Pdiameter expression supplies the torus's Width, and its Pheight
            // expression supplies the Height.
            entity.Width = (double)ParseExpress(pipeTorus.Pdiameter, context);
            entity.Height = (double)ParseExpress(pipeTorus.Pheight, context);

            return null;
        }

        private CfEntity CreateSnout(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSnout entity = new GmSnout();

            SetCommonProperty(primitive, entity, portSet, context);

            GTSnout pipeSnout = (GTSnout)primitive;

            // Both the primary axis and the offset axis go through CreateRefAxis, so a '-' in
            // either expression reverses only that axis.
            entity.PrimaryAxis = CreateRefAxis(pipeSnout.Paaxis, portSet, context);
            entity.OffsetAxis = CreateRefAxis(pipeSnout.Pbaxis, portSet, context);
            entity.OffsetDis = (double)ParseExpress(pipeSnout.Poffset, context);
            entity.TopDiameter = (double)ParseExpress(pipeSnout.Ptdiameter, context);
            entity.TopToCenter = (double)ParseExpress(pipeSnout.Ptdistance, context);
            entity.BottomDiameter = (double)ParseExpress(pipeSnout.Pbdiameter, context);
            entity.BottomToCenter = (double)ParseExpress(pipeSnout.Pbdistance, context);

            return null;
        }

        private CfEntity CreateSphere(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmSphere entity = new GmSphere();

            SetCommonProperty(primitive, entity, portSet, context);

            GTSphere pipeSphere = (GTSphere)primitive;

            // The axis is resolved before the diameter and distance. An error in the axis
            // expression therefore stops the build before either size is evaluated.
            entity.Axis = CreateRefAxis(pipeSphere.Paxis, portSet, context);
            entity.Diameter = (double)ParseExpress(pipeSphere.Pdiameter, context);
            entity.DistanceToCenter = (double)ParseExpress(pipeSphere.Pdistance, context);

            return null;
        }

        private CfEntity CreateTube(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmTube entity = new GmTube();

            SetCommonProperty(primitive, entity, portSet, context);

            GTTube pipeTube = (GTTube)primitive;

            entity.BottomVisibility = pipeTube.Bvisibility;
            entity.TopVisibility = pipeTube.Tvisibility;
            // Only the visibilities and the diameter are read. No axis or length expression is
            // taken from the tube template.
            entity.Diameter = (double)ParseExpress(pipeTube.Pdiameter, context);

            return null;
        }

        /// <summary>
        /// A null input, for example a sub-object that is not a StruSpVertice, yields a null
        /// vertex.
        /// </summary>
        private GmStructVertex CreateVertex(StruSpVertice gtEntity, ContextHandleStrategy context)
        {
            if (gtEntity == null)
            {
                return null;
            }

            GmStructVertex vertex = new GmStructVertex();

            // All six fields are expressions in the same context. If any evaluation throws, the
            // exception leaves this method and no vertex is returned.
            vertex.X = (double)ParseExpress(gtEntity.Px, context);
            vertex.Y = (double)ParseExpress(gtEntity.Py, context);
            vertex.DRadius = (double)ParseExpress(gtEntity.Dradius, context); ;
            vertex.Radius = (double)ParseExpress(gtEntity.Pradius, context);
            vertex.Dx = (double)ParseExpress(gtEntity.Dx, context);
            vertex.Dy = (double)ParseExpress(gtEntity.Dy, context); ;
            return vertex;
        }

        private GmVertex CreateVertex(GTVertex gtEntity, ContextHandleStrategy context)
        {
            // This overload is chosen by the static type GTVertex, which the extrusion and
            // revolution loops use. It reads only the position and the radius.
            GmVertex vertex = new GmVertex();

            vertex.X = (double)ParseExpress(gtEntity.Px, context);
            vertex.Y = (double)ParseExpress(gtEntity.Py, context);
            vertex.Radius = (double)ParseExpress(gtEntity.PRadius, context);
            return vertex;
        }

        // 创建结构对象的图元
        private CfEntity CreateStructProfile(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalProfile entity = new GmStructalProfile();

            SetCommonProperty(primitive, entity, portSet, context);

            GTProfile gtEntity = (GTProfile)primitive;

            // 结构方向
            entity.Plaxis = CreateRefAxis(gtEntity.Plaxis, portSet, context).Direction;

            // 结构环
            GmLoop loop = entity.Region;

            // 构建环
            foreach (NodeObject node in gtEntity.SubObjects)
            {
                // Vertices are appended in sub-object order, so that order defines the profile
                // loop. A sub-object that is not a StruSpVertice becomes null through the 'as'
                // cast, and CreateVertex returns null for it.
                loop.Append(CreateVertex(node as StruSpVertice, context));
            }
            return null;
        }

        private CfEntity CreateStruAnnulus(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalAnnulus entity = new GmStructalAnnulus();

            SetCommonProperty(primitive, entity, portSet, context);

            GTAnnulus annulus = (GTAnnulus)primitive;

            //表达式赋值
            entity.Px = (double)ParseExpress(annulus.Px, context);
            entity.Py = (double)ParseExpress(annulus.Py, context);
            entity.Dx = (double)ParseExpress(annulus.Dx, context);
            entity.Dy = (double)ParseExpress(annulus.Dy, context);
            entity.Pradius = (double)ParseExpress(annulus.Pradius, context);
            entity.Dradius = (double)ParseExpress(annulus.Dradius, context);
            entity.Pwidth = (double)ParseExpress(annulus.Pwidth, context);
            entity.Dwidth = (double)ParseExpress(annulus.Dwidth, context);
            entity.Pangle = (double)ParseExpress(annulus.Pangle, context);
            // Only the direction of Plaxis is kept. A port location named by the expression plays
            // no part in the annulus.
            entity.Plaxis = CreateRefAxis(annulus.Plaxis, portSet, context).Direction;

            return null;
        }

        private CfEntity CreateStruRectangle(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmStructalRectangle entity = new GmStructalRectangle();

            SetCommonProperty(primitive, entity, portSet, context);

            GTRectangle rectangle = (GTRectangle)primitive;

            //表达式赋值
            entity.Px = (double)ParseExpress(rectangle.Px, context);
            entity.Py = (double)ParseExpress(rectangle.Py, context);
            entity.Dx = (double)ParseExpress(rectangle.Dx, context);
            entity.Dy = (double)ParseExpress(rectangle.Dy, context);
            entity.Pxlength = (double)ParseExpress(rectangle.Pxlength, context);
            entity.Pylength = (double)ParseExpress(rectangle.Pylength, context);
            entity.Dxl = (double)ParseExpress(rectangle.Dxl, context);
            entity.Dyl = (double)ParseExpress(rectangle.Dyl, context);
            // As with the annulus, Plaxis contributes only its direction, and the position comes
            // from the Px and Py expressions.
            entity.Plaxis = CreateRefAxis(rectangle.Plaxis, portSet, context).Direction;

            return null;
        }

        // 创建结果物项图元
        private CfEntity CreateExtrusion(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmExtrusion entity = new GmExtrusion();

            SetCommonProperty(primitive, entity, portSet, context);

            GTExtrusion gtEntity = (GTExtrusion)primitive;

            // The A axis is evaluated once and used twice. Its location becomes the final
            // translation, and its direction becomes ADirection.
            GeAxis3d aAxis = CreateRefAxis(gtEntity.Paaxis, portSet, context);
            // The A axis location is the extrusion's placement. Its direction sets only
            // ADirection.
            GePoint3d position = aAxis.Location;
            // 方向
            entity.ADirection = aAxis.Direction;

            // B方向
            entity.BDirection = CreateRefAxis(gtEntity.Pbaxis, portSet, context).Direction;

            // 高度
            entity.Height = (double)ParseExpress(gtEntity.Pheight, context);

            // 位置
            entity.CartesianXPosition = (double)ParseExpress(gtEntity.Px, context);
            entity.CartesianYPosition = (double)ParseExpress(gtEntity.Py, context);
            entity.CartesianZPosition = (double)ParseExpress(gtEntity.Pz, context);

            GmLoop loop = entity.Region;

            foreach (NodeObject node in gtEntity.SubObjects)
            {
                // Only GTLoop sub-objects contribute. The vertices of every such loop are
                // appended, in order, into the single Region loop.
                if (node is GTLoop)
                {
                    GTLoop gtLoop = node as GTLoop;

                    // A foreach with an explicit GTVertex type casts each child, so a loop child
                    // of any other type throws InvalidCastException.
                    foreach (GTVertex gtVertex in gtLoop.SubObjects)
                    {
                        loop.Append(CreateVertex(gtVertex, context));
                    }
                }
            }

            // 移动到指定位置
            if (!position.IsEqualTo(GePoint3d.Origin))
            {
                // The move runs after the region is filled, so the loop vertices move with it. A
                // location at the origin skips the transform. For example, a port at (100,0,50)
                // shifts the whole extrusion by that vector.
                entity.TransformBy(GeTransformation3d.Translation(position.ToVector()));
            }

            return null;
        }

        private CfEntity CreateRevolution(GTPrimitive primitive, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmRevolution entity = new GmRevolution();

            SetCommonProperty(primitive, entity, portSet, context);

            GTRevolution gtEntity = (GTRevolution)primitive;

            // 方向
            entity.AAxis = CreateRefAxis(gtEntity.Paaxis, portSet, context).Direction;

            // B方向
            entity.BAxis = CreateRefAxis(gtEntity.Pbaxis, portSet, context).Direction;

            // 角度
            entity.Angle = (double)ParseExpress(gtEntity.Pangle, context);

            // 位置
            entity.LocationX = (double)ParseExpress(gtEntity.Px, context);
            entity.LocationY = (double)ParseExpress(gtEntity.Py, context);
            entity.LocationZ = (double)ParseExpress(gtEntity.Pz, context);

            // 结构环
            GmLoop loop = entity.Region;

            // 构建环
            foreach (NodeObject node in gtEntity.SubObjects)
            {
                // As in CreateExtrusion, only GTLoop children are read, and all their vertices go
                // into one Region loop in sub-object order.
                if (node is GTLoop)
                {
                    GTLoop gtLoop = node as GTLoop;

                    foreach (GTVertex gtVertex in gtLoop.SubObjects)
                    {
                        loop.Append(CreateVertex(gtVertex, context));
                    }
                }
            }
            return null;
        }
        #endregion

    }

}
