/*
 * Defines the extrusion primitive, a set of negative-solid variants, and a static factory that
 * turns design primitives into geometric-model entities. Each negative variant reuses a solid base
 * class, sets IsPlus to false and gives itself a four-letter type code. DesPrimitiveFactory.Create
 * picks a builder by runtime type in CreateSolidEntity. It copies the primitive's sign,
 * obstruction and level bounds onto any GmBody result, and for a positive body it recurses into
 * the DesPrimitive children and attaches them, transformed, as child bodies. The builders place
 * each solid about the world origin with fixed X, Y and Z directions, while polyhedra become GmSet
 * collections of 0.1-thick extrusions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.IO;
using Pelretec;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Equip = Pelretec.Design.Equip;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;
using Pelretec.PropertyEditor.Attributes;
using System.Collections.Generic;


namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// 拉伸体图元
    /// </summary>
    [Serializable]
    public class DesExtrusion : DesSweptSolid
    {
        #region 定义变量
        /// <summary>
        /// Extrusion height, scaled by ScaleData and passed to GmExtrusion.Height when the factory
        /// builds the entity.
        /// </summary>
        protected double m_dbHeight;
        #endregion

        #region 对修改后的几何实体的数据重新计算
        /// <summary>
        /// 按照指定的参数来变化属性
        /// </summary>
        /// <param name="trans">三维坐标系之间变化的数据</param>
        protected override void ScaleData(GeTransformation3d trans)
        {
            //获取坐标系之间的比例
            double dbScale = trans.ScaleFactor;
            //几何图元拉伸高度的缩放
            m_dbHeight *= dbScale;

            // Height is scaled before the base call, so a Height of 100 under a ScaleFactor of 2
            // becomes 200, and the base class then handles its own data.
            base.ScaleData(trans);
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DesExtrusion()
        {
            // "EXTR" marks a positive extrusion; NDesExtrusion replaces it with "NXTR" after this
            // constructor has run.
            this.Type = "EXTR";
        }
        #endregion

        #region 改变镜像对组成成分的影响
        /// <summary>
        /// 改变镜像对组成部分的影响
        /// </summary>
        /// <param name="trans">三维坐标系变化信息</param>
        /// <param name="oldTrans">当前三维坐标系</param>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            //对每个直线环调整顶点
            foreach (NodeObject node in this.SubObjects)
            {
                // Exact type comparison, so a subclass of Equip.DesLoop is not matched and its
                // vertices are left unchanged.
                if (node.GetType() == typeof(Equip.DesLoop))
                {
                    // Every child of a matched loop is cast to DesVertex, and its X is negated
                    // while Y and Z are kept: (3, 4, 0) becomes (−3, 4, 0), which mirrors the
                    // profile across the YZ plane.
                    foreach (Equip.DesVertex vert in node.SubObjects)
                        vert.Pos = new GePoint3d(-vert.Pos.X, vert.Pos.Y, vert.Pos.Z);
                }
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 拉伸体的拉伸高度
        /// </summary>
        [Description("拉伸体的拉伸高度")]
        [RedrawWhenChanged]
        [Category("几何尺寸")]
        [DisplayName("高度")]
        public virtual double Height
        {
            get
            {
                return m_dbHeight;
            }
            set
            {
                // No range check is made; the value is stored as given and used directly as the
                // extrusion height.
                m_dbHeight = value;
            }
        }
        #endregion
    }

#region NDesExtrusion
    /// <summary>
    /// NDesExtrusion
    /// </summary>
    [Serializable]
    public class NDesExtrusion : DesExtrusion
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public NDesExtrusion()
        {
            // IsPlus false makes this a negative body in the factory's sense: Create copies the
            // flag to GmBody.IsPlus and does not attach child primitives to it.
            this.IsPlus = false;
            this.Type = "NXTR";
        }
    }
#endregion

#region NDesRevolution
    /// <summary>
    /// NDesRevolution
    /// </summary>
    [Serializable]
    public class NDesRevolution : DesRevolution
    {
        /// <summary>
        /// NDesRevolution
        /// </summary>
        public NDesRevolution()
        {

            // Because this class derives from DesRevolution, CreateSolidEntity builds it through
            // the DesRevolution branch even though its own type code is "NREV".
            this.IsPlus = false;
            this.Type = "NREV";
        }
    }
#endregion

#region GTNDesBox
    /// <summary>
    /// 实体长方体图元类
    /// </summary>
    [Serializable]
    public class GTNDesBox : GTDesBox
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTNDesBox()
        {
            // GTNDesBox derives from GTDesBox, so the first test in CreateSolidEntity already
            // matches it and the cast to GTDesBox succeeds.
            this.IsPlus = false;
            this.Type = "NBOX";
        }
    }
#endregion

#region GTNDesSnout
    /// <summary>
    /// 实体棱台图元类
    /// </summary>
    [Serializable]
    public class GTNDesSnout : GTDesSnout
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTNDesSnout()
        {
            this.IsPlus = false;
            // "NSNO" is its own code, but the geometry is built exactly as for GTDesSnout.
            this.Type = "NSNO";
        }
    }
#endregion

#region GTNDesCylinder
    /// <summary>
    /// 圆柱体图元类
    /// </summary>
    [Serializable]
    public class GTNDesCylinder : GTDesCylinder
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTNDesCylinder()
        {
            this.IsPlus = false;
            this.Type = "NCYL";
        }
    }

#endregion

#region GTNDesCone
    /// <summary>
    /// 圆台图元类
    /// </summary>
    [Serializable]
    public class GTNDesCone : GTDesCone
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTNDesCone()
        {
            this.IsPlus = false;
            this.Type = "NCON";
        }
    }

#endregion

#region GTNDesDish
    /// <summary>
    /// 碟型体图元类
    /// </summary>
    [Serializable]
    public class GTNDesDish : GTDesDish
    {
        /// <summary>
        /// GTNDesDish
        /// </summary>
        public GTNDesDish()
        {
            this.IsPlus = false;
            this.Type = "NDIS";
        }
    }

#endregion

#region GTNDesPyramid
    /// <summary>
    /// 立体图元类
    /// </summary>
    [Serializable]
    public class GTNDesPyramid : GTDesPyramid
    {
        /// <summary>
        /// GTNDesPyramid
        /// </summary>
        public GTNDesPyramid()
        {
            this.IsPlus = false;
            this.Type = "NPYR";
        }
    }

#endregion

#region GTNDesSLCylinder
    /// <summary>
    /// 斜切圆柱图元类
    /// </summary>
    [Serializable]
    public class GTNDesSLCylinder : GTDesSLCylinder
    {
        /// <summary>
        /// GTNDesSLCylinder
        /// </summary>
        public GTNDesSLCylinder()
        {
            this.IsPlus = false;
            this.Type = "NSLC";
        }
    }

#endregion

#region GTNDesCircularTorus
    /// <summary>
    /// 实体圆弧形管道13.1
    /// </summary>
    [Serializable]
    public class GTNDesCircularTorus : GTDesCircularTorus
    {
        /// <summary>
        /// GTNDesCircularTorus
        /// </summary>
        public GTNDesCircularTorus()
        {
            this.IsPlus = false;
            this.Type = "NCTO";
        }
    }

#endregion

#region GTNDesRectangularTorus
    /// <summary>
    /// 实体长方形弧形管道13.2
    /// </summary>
    [Serializable]
    public class GTNDesRectangularTorus : GTDesRectangularTorus
    {
        /// <summary>
        /// GTNDesRectangularTorus
        /// </summary>
        public GTNDesRectangularTorus()
        {
            this.IsPlus = false;
            // As with the other negative variants, only the sign and the type code differ from the
            // base torus; the dimensions are read through GTDesRectangularTorus.
            this.Type = "NRTO";
        }
    }
#endregion


    /// <summary>
    /// 用于生成系统的图元生成类;
    /// </summary>
    static class DesPrimitiveFactory
    {
        /// <summary>
        /// Entry point for building an entity, and also the target of the recursive calls from
        /// SetNegativeBoby for each child primitive. Results that are not GmBody, such as a GmSet
        /// for polyhedra or null, are returned without any flags being copied.
        /// </summary>
        public static GmEntity Create(DesPrimitive primitive)
        {
            GmEntity entity = CreateSolidEntity(primitive);

            if (entity != null && entity is GmBody)
            {
                GmBody obj = entity as GmBody;
                obj.IsPlus = primitive.IsPlus;
                // Obstruct is converted by a direct cast to Obstruction with no mapping, so its
                // numeric value carries over as it is.
                obj.ObstructionFlag = (Obstruction)primitive.Obstruct;
                obj.UpperBoundOfLevels = primitive.UpperBoundOfLevels;
                obj.LowerBoundOfLevels = primitive.LowerBoundOfLevels;
                // Only positive bodies collect their child primitives as attached bodies; the
                // children of a negative body are not visited here.
                if (obj.IsPlus)
                {
                    //设置粒子的负实体
                    SetNegativeBoby(obj, primitive);
                }
            }
            return entity;
        }

        /// <summary>
        /// 设置当前图元的负实体
        /// </summary>
        /// <param name="gmBody">当前加载的图元的几何实体</param>
        /// <param name="gtEntity">当前的图元值</param>
        static void SetNegativeBoby(GmBody gmBody, DesPrimitive gtEntity)
        {
            //图元不包含负实体则直接返回 
            if (gtEntity.SubObjects.Count < 1)
                return;

            //加载当前的负实体
            foreach (FrameWork.NodeObject node in gtEntity.SubObjects)
            {
                // Children that are not DesPrimitive, or whose Create result is not a GmBody (for
                // example a GmSet or null), are skipped.
                DesPrimitive gtPrimitive = node as DesPrimitive;
                if (gtPrimitive != null)
                {
                    // This is recursion through Create, so each child gets its own flags copied
                    // and, if its IsPlus is true, has its own children attached in turn.
                    GmBody gmBodyTmp = Create(gtPrimitive) as GmBody;
                    if (gmBodyTmp != null)
                    {
                        // Each builder creates its solid at the origin, so the child is moved by
                        // the transform it computes relative to the parent's type before it is
                        // added to Children.
                        gmBodyTmp.TransformBy(gtPrimitive.GetTransform(gtEntity.GetType()));
                        gmBody.Children.Add(gmBodyTmp);
                    }
                }
            }
        }

        /// <summary>
        /// 根据几何结构对象生成图形几何实体;
        /// </summary>
        /// <param name="primitive">几何结构对象</param>      
        /// <returns>图形几何实体</returns>
        static GmEntity CreateSolidEntity(DesPrimitive primitive)
        {
            // Branches are tried in order and the first match wins. Each N class derives from the
            // class on the left of its test, so the left test already catches it and the cast to
            // the base type succeeds.
            if (primitive is GTDesBox || primitive is GTNDesBox)
                return CreateEntity(primitive as GTDesBox);
            else if (primitive is GTDesSnout || primitive is GTNDesSnout)
                return CreateEntity(primitive as GTDesSnout);
            else if (primitive is GTDesCylinder || primitive is GTNDesCylinder)
                return CreateEntity(primitive as GTDesCylinder);
            else if (primitive is GTDesCone || primitive is GTNDesCone)
                return CreateEntity(primitive as GTDesCone);
            else if (primitive is GTDesDish || primitive is GTNDesDish)
                return CreateEntity(primitive as GTDesDish);
            else if (primitive is GTDesPyramid || primitive is GTNDesPyramid)
                return CreateEntity(primitive as GTDesPyramid);
            else if (primitive is GTDesSLCylinder || primitive is GTNDesSLCylinder)
                return CreateEntity(primitive as GTDesSLCylinder);
            else if (primitive is GTDesCircularTorus || primitive is GTNDesCircularTorus)
                return CreateEntity(primitive as GTDesCircularTorus);
            else if (primitive is GTDesRectangularTorus || primitive is GTNDesRectangularTorus)
                return CreateEntity(primitive as GTDesRectangularTorus);
            else if (primitive is DesRevolution || primitive is NDesRevolution)
                return CreateEntity(primitive as DesRevolution);
            else if (primitive is DesExtrusion || primitive is NDesExtrusion)
                return CreateEntity(primitive as DesExtrusion);
            else if (primitive is DesBrepSolid)
                return CreateEntity(primitive as DesBrepSolid);
            else if (primitive is DesFileSolid)
                return CreateEntity(primitive as DesFileSolid);
            else if (primitive is EquipSolidPolyhedron)
                return CreateEntity(primitive as EquipSolidPolyhedron);
            else if (primitive is EquipPolyhedron)
                return CreateEntity(primitive as EquipPolyhedron);
            else if (primitive is EquipDrawnLine)
                return null;
            else
                ErrorManager.Error("不能创建" + primitive.Type + "基本体对象");

            // Reached only after ErrorManager.Error for an unrecognised type; the caller gets null
            // here, just as it does for EquipDrawnLine.
            return null;
        }

        /// <summary>
        /// The three edge lengths come straight from the primitive and Location is the world
        /// origin; positioning is left to transforms that callers apply, such as the one in
        /// SetNegativeBoby.
        /// </summary>
        static GmEntity CreateEntity(GTDesBox solid)
        {
            GmBox gmBox = new GmBox();
            gmBox.XLength = solid.Xlength;
            gmBox.YLength = solid.Ylength;
            gmBox.ZLength = solid.Zlength;
            gmBox.Location = GePoint3d.Origin;
            return gmBox;
        }

#region General Snout
        // 如果顶部直径和底部直径设置成为一样可以获得圆柱体;
        // 为了保证棱台和棱锥的顶部与底部是平行的;
        static GmEntity CreateEntity(GTDesSnout solid)
        {
            GmSnout gmSnout = new GmSnout();
            //获取偏心率; -- 棱锥和圆锥的主要区别之处
            GePoint3d axisPoint = GePoint3d.Origin;
            GeVector3d axisDirZ = GeVector3d.ZAxis;
            GeVector3d axisDirY = GeVector3d.YAxis;
            GeVector3d axisDirX = GeVector3d.XAxis;
            double xOffset = solid.Xoffset;
            double yOffset = solid.Yoffset;
            // Combines the lateral offsets with the height. For example, Xoffset 2, Yoffset 0 and
            // Height 10 give distanceOffset (2, 0, 10), and subtracting half of it moves axisPoint
            // to (−1, 0, −5).
            GeVector3d distanceOffset = axisDirX * xOffset + axisDirY * yOffset + axisDirZ * solid.Height;
            axisPoint -= (distanceOffset / 2);
            GeVector3d offsetVec = axisDirX * xOffset + axisDirY * yOffset;
            // The length of the lateral offset becomes OffsetDis; in the example above it is 2.
            double offsetDis = offsetVec.Magnitude;
            axisDirZ.Normalize();
            // With no lateral offset the vector is zero and has no direction, so the X axis is
            // used instead to give OffsetAxis a valid direction while OffsetDis stays 0.
            if (offsetDis == 0)
                offsetVec = axisDirX;
            gmSnout.BottomDiameter = solid.Dbottom;
            gmSnout.TopDiameter = solid.Dtop;
            // The primary axis always runs along world Z from the shifted point whatever the
            // offsets are; the offset is carried only by OffsetAxis and OffsetDis.
            gmSnout.PrimaryAxis = new GeAxis3d(axisPoint, GeDirection3d.DZ);
            gmSnout.OffsetAxis = new GeAxis3d(axisPoint, new GeDirection3d(offsetVec));
            gmSnout.OffsetDis = offsetDis;
            // Distances are measured along the primary axis from axisPoint, with the bottom at 0
            // and the top at Height.
            gmSnout.BottomToCenter = 0;
            gmSnout.TopToCenter = solid.Height; // 棱台实际高度
            return gmSnout;
        }
#endregion


#region General Cylinder
        static GmEntity CreateEntity(GTDesCylinder solid)
        {
            GmAxisBasedBody gmCylinder = new GmLCylinder();
            // The axis point sits Height/2 below the origin along Z, with the bottom at 0 and the
            // top at Height along the axis; Height 10 puts the axis point at z = −5.
            gmCylinder.Axis = new GeAxis3d(GePoint3d.Origin - GeVector3d.ZAxis * solid.Height / 2, GeDirection3d.DZ);
            gmCylinder.Diameter = solid.Diameter;
            (gmCylinder as GmLCylinder).DistanceToBottom = 0;
            (gmCylinder as GmLCylinder).DistanceToTop = solid.Height;
            return gmCylinder;
        }
#endregion

#region General Cone
        static GmEntity CreateEntity(GTDesCone solid)
        {
            // The cone is built as a GmSnout whose OffsetDis is 0, with its top and bottom
            // diameters taken from the primitive; both of its axes start Height/2 below the
            // origin.
            GmBody gmCone = new GmSnout();
            (gmCone as GmSnout).OffsetAxis = new GeAxis3d(GePoint3d.Origin - GeVector3d.ZAxis * solid.Height / 2, GeDirection3d.DY);
            (gmCone as GmSnout).OffsetDis = 0;
            (gmCone as GmSnout).PrimaryAxis = new GeAxis3d(GePoint3d.Origin - GeVector3d.ZAxis * solid.Height / 2, GeDirection3d.DZ);
            (gmCone as GmSnout).TopDiameter = solid.Dtop;
            (gmCone as GmSnout).BottomDiameter = solid.Dbottom;
            (gmCone as GmSnout).TopToCenter = solid.Height;
            (gmCone as GmSnout).BottomToCenter = 0;
            return gmCone;
        }
#endregion

#region General Pyramid
        static GmEntity CreateEntity(GTDesPyramid solid)
        {
            GmPyramid gmPyr = new GmPyramid();
            gmPyr.BottomVisibility = true;
            gmPyr.BottomX = solid.Xbottom;
            gmPyr.BottomY = solid.Ybottom;
            gmPyr.TopVisibility = true;
            gmPyr.TopX = solid.Xtop;
            gmPyr.TopY = solid.Ytop;
            GeVector3d distanceOffset;
            GeDirection3d dirTemp = GeDirection3d.DY;
            // Y crossed with Z gives X, so this is the same offset-plus-height vector as in the
            // snout builder. Xoffset 4, Yoffset 2 and Height 6 give (4, 2, 6) and an axis point at
            // (−2, −1, −3).
            distanceOffset = dirTemp.Crossed(GeDirection3d.DZ) * solid.Xoffset + GeDirection3d.DY * solid.Yoffset + GeDirection3d.DZ * solid.Height;
            gmPyr.ZAxis = new GeAxis3d(GePoint3d.Origin - distanceOffset / 2, GeDirection3d.DZ);
            gmPyr.YAxis = GeDirection3d.DY;
            gmPyr.XAxis = GeDirection3d.DX;
            gmPyr.XOffset = solid.Xoffset;
            gmPyr.YOffset = solid.Yoffset;
            gmPyr.TopVisibility = true;
            gmPyr.BottomVisibility = true;
            gmPyr.DistanceToBottom = 0;
            gmPyr.DistanceToTop = solid.Height;
            return gmPyr;
        }
#endregion

#region Create entity: Dish
        static GmEntity CreateEntity(GTDesDish solid)
        {
            GmDish gmDish = new GmDish();
            // Unlike the cylinder and the snout, the axis point is a full Height below the origin,
            // so Height 4 puts it at z = −4.
            gmDish.Axis = new GeAxis3d(GePoint3d.Origin - GeVector3d.ZAxis * solid.Height, GeDirection3d.DZ);
            gmDish.Diameter = solid.Diameter;
            // The primitive's Radius is passed as the corner radius; nothing here checks it
            // against Diameter or Height.
            gmDish.CornerRadius = solid.Radius;
            gmDish.DistanceToTop = solid.Height;
            gmDish.Height = solid.Height;
            return gmDish;
        }
#endregion

#region General Slope-end Cylinder
        static GmEntity CreateEntity(GTDesSLCylinder solid)
        {
            GmSlopeEndCylinder gmSlopeCyl = new GmSlopeEndCylinder();
            // The axis point is Height/2 below the origin, and the four shear values are copied
            // unchanged into the bottom and top slopes in X and Y.
            gmSlopeCyl.AxisD = new GeAxis3d(GePoint3d.Origin - GeVector3d.ZAxis * solid.Height / 2, GeDirection3d.DZ);
            gmSlopeCyl.BottomXSlope = solid.Xbshear;
            gmSlopeCyl.BottomYSlope = solid.Ybshear;
            gmSlopeCyl.TopXSlope = solid.Xtshear;
            gmSlopeCyl.TopYSlope = solid.Ytshear;
            gmSlopeCyl.Height = solid.Height;
            gmSlopeCyl.Diameter = solid.Diameter;
            gmSlopeCyl.DistanceToBottom = 0;
            gmSlopeCyl.YDirection = GeDirection3d.DY;
            return gmSlopeCyl;
        }
#endregion

#region Circular Torus
        static GmEntity CreateEntity(GTDesCircularTorus solid)
        {
            GmCircularTorus gmCircTorus = new GmCircularTorus();
            GePoint3d orgAxis = GePoint3d.Origin;
            GeVector3d dirAxisZ = GeVector3d.ZAxis;
            double rInside = solid.Rinside; // 内半径
            // A negative inner radius is treated as 0 before any of the derived values are
            // computed.
            if (rInside < 0)
                rInside = 0;
            double rOutside = solid.Routside; // 外半径
            // r is half the radial thickness, and r + rInside is the radius of the tube's centre
            // line. Rinside 2 and Routside 6 give r = 2 and a centre radius of 4.
            double r = (rOutside - rInside) / 2; // 中心在内外半径中间
            double angle = solid.Angle; // 角度
            GeVector3d dirAxisX = GeVector3d.XAxis;
            GePoint3d pntA = orgAxis + dirAxisX * (r + rInside);
            // Angle is taken in degrees and converted to radians for the rotation about Z, so 90
            // gives π/2. pntB is then computed from dirAxisX at the same centre radius as pntA.
            dirAxisX.Rotate(new GeAxis3d(GePoint3d.Origin, new GeDirection3d(dirAxisZ)),
                            angle / 180 * Math.PI); // 绕Z轴旋转角度
            GePoint3d pntB = orgAxis + dirAxisX * (r + rInside); // 第二个点
            dirAxisZ.Cross(dirAxisX);

            // The start axis at pntA points along −Y; the end axis at pntB takes its direction
            // from dirAxisZ after the Cross call with the rotated X direction.
            gmCircTorus.AAxis = new GeAxis3d(pntA, -GeDirection3d.DY);
            gmCircTorus.BAxis = new GeAxis3d(pntB, new GeDirection3d(dirAxisZ));
            // The diameter equals Routside − Rinside after the clamp; in the example that is 6 − 2
            // = 4.
            gmCircTorus.Diameter = r * 2;
            return gmCircTorus;
        }
#endregion

#region Rectangular Torus
        static GmEntity CreateEntity(GTDesRectangularTorus solid)
        {
            GmRectangularTorus gmRectTorus = new GmRectangularTorus();
            GePoint3d orgAxis = GePoint3d.Origin;
            GeVector3d dirAxisZ = GeVector3d.ZAxis;
            double rInside = solid.Rinside; // 内半径
            if (rInside < 0)
                rInside = 0;
            double rOutside = solid.Routside; // 外半径
            double r = (rOutside - rInside) / 2; // 中心在内外半径中间
            double angle = solid.Angle; // 角度
            GeVector3d dirAxisX = GeVector3d.XAxis;
            GePoint3d pntA = orgAxis + dirAxisX * (r + rInside);
            dirAxisX.Rotate(new GeAxis3d(GePoint3d.Origin, new GeDirection3d(dirAxisZ)),
                            angle / 180 * Math.PI); // 绕Z轴旋转角度
            GePoint3d pntB = orgAxis + dirAxisX * (r + rInside);
            dirAxisZ.Cross(dirAxisX);

            gmRectTorus.AAxis = new GeAxis3d(pntA, -GeDirection3d.DY);
            gmRectTorus.BAxis = new GeAxis3d(pntB, new GeDirection3d(dirAxisZ));
            gmRectTorus.Height = solid.Height;
            // Built the same way as the circular torus: Width is the radial thickness and Height
            // is copied from the primitive. Rinside 1 and Routside 5 give a Width of 4 and a
            // centre radius of 3.
            gmRectTorus.Width = r * 2;
            return gmRectTorus;
        }
        #endregion

#region Generic revolution
        static GmEntity CreateEntity(DesRevolution solid)
        {
            GmRevolution gmRevolution = new GmRevolution();

            // The profile plane is fixed to world X and Y at the origin, and Angle is passed on
            // unchanged, with none of the degree conversion the torus builders apply.
            gmRevolution.AAxis = GeDirection3d.DX;
            gmRevolution.BAxis = GeDirection3d.DY;
            gmRevolution.Location = GePoint3d.Origin;
            gmRevolution.Angle = solid.Angle;
            foreach (NodeObject node in solid.SubObjects)
            {
                //是直线环;
                if (node is Equip.DesLoop)
                {
                    GmLoop gmLoop = new GmLoop();
                    //处理顶点;
                    foreach (NodeObject child in node.SubObjects)
                    {
                        // Children that are not DesVertex are skipped.
                        Equip.DesVertex vert = child as Equip.DesVertex;
                        if (vert != null)
                        {
                            GmVertex gmVert = new GmVertex();
                            // Only X and Y of each vertex position go into the profile, so Z is
                            // dropped; Fradius becomes the vertex's Radius.
                            gmVert.Radius = vert.Fradius;
                            gmVert.X = vert.Pos.X;
                            gmVert.Y = vert.Pos.Y;
                            gmLoop.Append(gmVert);
                        }
                    }
                    // Region is assigned once for each DesLoop child, so when there are several
                    // loops the last one is kept.
                    gmRevolution.Region = gmLoop;
                }
            }
            return gmRevolution;
        }
        #endregion

#region Generic Extrusion
        static GmEntity CreateEntity(DesExtrusion solid)
        {
            GmExtrusion gmExtrusion = new GmExtrusion();

            gmExtrusion.ADirection = GeDirection3d.DX;
            gmExtrusion.BDirection = GeDirection3d.DY;
            gmExtrusion.Location = GePoint3d.Origin;
            // Height is read from the primitive as it stands, so a value already multiplied by
            // DesExtrusion.ScaleData is used as scaled.
            gmExtrusion.Height = solid.Height;
            foreach (NodeObject node in solid.SubObjects)
            {
                //是直线两环;
                if (node is Equip.DesLoop)
                {
                    GmLoop gmLoop = new GmLoop();
                    //处理加载顶点;
                    foreach (NodeObject child in node.SubObjects)
                    {
                        Equip.DesVertex vert = child as Equip.DesVertex;
                        if (vert != null)
                        {
                            GmVertex gmVert = new GmVertex();
                            gmVert.Radius = vert.Fradius;
                            gmVert.X = vert.Pos.X;
                            gmVert.Y = vert.Pos.Y;
                            gmLoop.Append(gmVert);
                        }
                    }
                    // As in the revolution builder, only X and Y are used, and each later DesLoop
                    // replaces the Region set by the one before it.
                    gmExtrusion.Region = gmLoop;
                }
            }
            return gmExtrusion;
        }
        #endregion

#region Create entity:EquipSolidPolyhedron
        /// <summary>
        /// 设计系统自带的多面体图元类
        /// </summary>
        static GmEntity CreateEntity(EquipSolidPolyhedron solid)
        {
            // Each accepted set of loop points becomes its own thin extrusion in this set; faces
            // and loops add nothing else.
            GmSet gmSet = new GmSet();

            foreach (NodeObject node in solid.SubObjects)
            {
                if (node is EquipPolyhedronFace)
                {
                    foreach (NodeObject nodeTmp in node.SubObjects)
                    {
                        if (nodeTmp is EquipPolyhedronLoop)
                        {
                            foreach (NodeObject child in nodeTmp.SubObjects)
                            {
                                if (child is EquipPolyhedronLoopPoint)
                                {
                                    EquipPolyhedronLoopPoint gtPoints = child as EquipPolyhedronLoopPoint;
                                    StdArrayList arrayPoints = new StdArrayList();

                                    // Vxrefs holds the vertex references. Only ObjectId entries
                                    // that resolve to an EquipPoint are used, but the Count tests
                                    // below count every entry.
                                    arrayPoints = gtPoints.Vxrefs;
                                    //顶点数目要在[3,4]
                                    if (arrayPoints.Count > 2 && arrayPoints.Count <= 4)
                                    {
                                        GmExtrusion gmSolid = new GmExtrusion();
                                        gmSolid.LowerBoundOfLevels = solid.LowerBoundOfLevels;
                                        gmSolid.UpperBoundOfLevels = solid.UpperBoundOfLevels;
                                        gmSolid.ADirection = GeDirection3d.DX;
                                        gmSolid.BDirection = GeDirection3d.DY;
                                        // A fixed thickness of 0.1 turns the flat face into a thin
                                        // solid; in this case of three or four points the
                                        // positions are used in world coordinates with no change
                                        // of frame.
                                        gmSolid.Height = 0.1;

                                        foreach (object pointId in arrayPoints)
                                        {
                                            if (pointId is Pelretec.FrameWork.ObjectId)
                                            {
                                                // References that do not resolve to an EquipPoint
                                                // are skipped, so the region can end up with fewer
                                                // vertices than Count.
                                                EquipPoint gtPoint = child.Accessor.Get(pointId as ObjectId) as EquipPoint;
                                                if (gtPoint != null)
                                                {
                                                    GmVertex vert = new GmVertex(gtPoint.Pos,0.0);
                                                    gmSolid.Region.Append(vert);
                                                }
                                            }
                                        }
                                        gmSet.Add(gmSolid);
                                    }
                                    //当顶点数目大于4时把底面看成矩形，由于可能存在底面不在同一个平面的情况，所以进行如下的处理，把底面边投影到一个平面上形成一个新的底面
                                    else if (arrayPoints.Count > 4)
                                    {
                                        // Flags for finding the start point, the X direction and
                                        // the Y direction, set in that order as the points are
                                        // read.
                                        bool[] boolFind = { false, false, false };
                                        GePoint3d posStart = GePoint3d.Origin;
                                        GeDirection3d dirX = GeDirection3d.DX;
                                        GeDirection3d dirY = GeDirection3d.DY;
                                        //投影矩形
                                        IList<GePoint3d> points = new List<GePoint3d>();
                                        foreach (object obj in arrayPoints)
                                        {
                                            if (obj is Pelretec.FrameWork.ObjectId)
                                            {
                                                EquipPoint gtPoint = child.Accessor.Get(obj as ObjectId) as EquipPoint;
                                                if (gtPoint != null)
                                                {
                                                    GePoint3d posTmp = gtPoint.Pos;
                                                    if (!boolFind[0])
                                                    {
                                                        //寻找起点
                                                        posStart = posTmp;
                                                        boolFind[0] = true;
                                                    }
                                                    else if (!boolFind[1])
                                                    {
                                                        //寻找X轴
                                                        if (!posTmp.IsEqualTo(posStart))
                                                        {
                                                            // The first point that differs from posStart defines
                                                            // X; points equal to the start are still added to
                                                            // the list.
                                                            dirX = (GeDirection3d)(posTmp - posStart);
                                                            boolFind[1] = true;
                                                        }
                                                    }
                                                    else if (!boolFind[2])
                                                    {
                                                        //寻找Y轴
                                                        dirY = (GeDirection3d)(posTmp - posStart);
                                                        // dirY is computed again from each later point until
                                                        // one is not parallel to dirX. Points (0,0,0),
                                                        // (2,0,0), (4,0,0), (4,3,0) give dirX along X,
                                                        // reject the third point as parallel, and take dirY
                                                        // from the fourth.
                                                        if (!dirY.IsParallelTo(dirX))
                                                        {
                                                            boolFind[2] = true;
                                                        }
                                                    }
                                                    // Every resolved point is collected, whether or not
                                                    // it set a direction.
                                                    points.Add(posTmp);
                                                }
                                            }
                                        }
                                        // If all the points coincide or lie on one line, no plane
                                        // is found and this face adds nothing to the set.
                                        if (boolFind[2])
                                        {
                                            GmExtrusion gmSolid = new GmExtrusion();
                                            gmSolid.Height = 0.1;
                                            // dirZ is the normal of the plane through posStart
                                            // spanned by dirX and dirY; in the example above it is
                                            // world Z.
                                            GeDirection3d dirZ = dirX.Crossed(dirY);
                                            // trans and its inverse convert between world
                                            // coordinates and the frame built from posStart, dirZ
                                            // and dirX; points are converted with trans, and the
                                            // finished solid is moved with transInvert.
                                            GeTransformation3d trans = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS,
                                                                        new GeGeneralCoordinateSystem3d(posStart, dirZ, dirX));
                                            GeTransformation3d transInvert = trans.Inverted();
                                            foreach (GePoint3d point in points)
                                            {
                                                // Each point is converted with trans before it is
                                                // appended, so the region is built in the face's own
                                                // frame.
                                                gmSolid.Region.Append(new GmVertex(trans * point, 0.0));
                                            }

                                            // Moving the solid by the inverse takes it out of the
                                            // face frame back into world coordinates, so it sits
                                            // on the face's points.
                                            gmSolid.TransformBy(transInvert);
                                            gmSet.Add(gmSolid);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return gmSet;
        }
        #endregion

        #region Create entity: DesBRepSolid
        /// <summary>
        /// 设计系统的Brep图元
        /// </summary>
        static GmEntity CreateEntity(DesBrepSolid solid)
        {
            string strFileFullName = solid.BrepFilePath;
            // The file is written only when nothing exists at BrepFilePath; an existing file is
            // used as it is, without being rewritten.
            if (!File.Exists(strFileFullName))
            {
                solid.WriteBrepFile(strFileFullName); 
            }
            GmBrepSolid gmBrepSolid = new GmBrepSolid();
            // The entity stores only the path and none of the data.
            gmBrepSolid.BrepData = strFileFullName;
            return gmBrepSolid;
        }

        /// <summary>
        /// 文件形式的Solid
        /// </summary>
        static GmEntity CreateEntity(DesFileSolid solid)
        {
            //求取文件的路径
            string strFileFullName = solid.FilePath;
            if (!File.Exists(strFileFullName))
            {
                // The same write-if-missing rule as in the BRep case, using FilePath and the same
                // WriteBrepFile call; the result is a block reference to that file.
                solid.WriteBrepFile(strFileFullName);
            }
            GmBlockRef gmBlock = new GmBlockRef();
            gmBlock.DwgFilePath = strFileFullName;

            return gmBlock;
        }
        #endregion

        #region Create Entity:Polyhedron
        /// <summary>
        /// 将具有许多多边型面的多面片体转化为具有多个体型多边形GmSet类;
        /// </summary>
        /// <param name="solid">多面体solid</param>
        /// <returns>体集合GmSet</returns>
        static GmEntity CreateEntity(EquipPolyhedron solid)
        {
            // Each polygon becomes a 0.1-thick extrusion built from its vertex positions in world
            // coordinates.
            GmSet gmSet = new GmSet();

            foreach (EquipPolygon polygon in solid.SubObjects)
            {
                GmExtrusion gmSolid = new GmExtrusion();
                gmSolid.LowerBoundOfLevels = solid.LowerBoundOfLevels;
                gmSolid.UpperBoundOfLevels = solid.UpperBoundOfLevels;
                gmSolid.ADirection = GeDirection3d.DX;
                gmSolid.BDirection = GeDirection3d.DY;
                gmSolid.Height = 0.1;
                // A single polygon with fewer than three children makes the whole method return
                // null, which drops the polygons already added to the set.
                if (polygon.SubObjects.Count < 3)
                    return null;
                // Every child is cast to DesignVertex and appended in order, so the child order
                // sets the outline of the region.
                foreach (DesignVertex point in polygon.SubObjects)
                {
                    GmVertex vert = new GmVertex(point.Pos, 0.0);
                    gmSolid.Region.Append(vert);
                }
                gmSet.Add(gmSolid);
            }

            return gmSet;
        }
        #endregion
    }
}
