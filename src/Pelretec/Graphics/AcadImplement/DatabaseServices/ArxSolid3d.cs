using System;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 类 ArxSolid3d 用于定义在 AutoCAD 环境下的三维实体，
	/// 支持布尔三维实体运算。
	/// </summary>
	public class ArxSolid3d : ArxEntity, IGeneralSolid3d
	{
        #region 构造函数

        /// <summary>
		/// 构造函数 ArxSolid3d 用于缺省创建一个三维
		/// 实体对象，该对象为当前 AutoCAD 环境下可
		/// 识别的三维实体。
		/// </summary>
		public ArxSolid3d() : base(new AcDb.Solid3d()) { }
		
		/// <summary>
		/// 构造函数 ArxSolid3d 用于创建一个三维实体
		/// 并指定该三维实体在 AutoCAD 环境下的关联
		/// 体 acadSolid3d 。
		/// </summary>
		/// <param name="acadSolid3d">
		/// acadSolid3d 参数用于指定当前将创建的三维
		/// 实体在当前 AutoCAD 环境下所关连的体。
		/// </param>
		public ArxSolid3d(AcDb.Solid3d acadSolid3d) : base(acadSolid3d) { }

        #endregion

        #region 静态方法

        public static ArxSolid3d ConvertFrom(
            AcDb.Solid3d wrappee)
        {
            // Returns an ArxSolid3dImp rather than a plain ArxSolid3d, so callers get that type
            // behind the base-class signature.
            return new ArxSolid3dImp(wrappee);
        }

        #endregion

        #region 公有方法和函数
        #region ICopyable implement

        /// <summary>
		/// 方法 Clone 用于在 AutoCAD 环境下拷贝一个
		/// 已存在的三维实体。
		/// </summary>
		/// <returns>
		/// 方法 Clone 返回一个新创建的三维物体。
		/// </returns>
		public override object Clone()
		{
			return new ArxSolid3d(
				this.CloneAcadObject() as AcDb.Solid3d);
		}

        #endregion
        #region ISolid3d implement

        /// <summary>
        /// 方法 BooleanOperation 用于对三维实体进行布尔运算
        /// 。
        /// </summary>
        /// <param name="operation">
        /// operation 参数用于指定布尔运算类型。
        /// </param>
        /// <param name="solid">
        /// solid 参数用于指定一个三维实体对象，该三维实体将
        /// 作为布尔运算的输入。
        /// </param>
        /// <returns>
        /// 方法 BooleanOperation 返回一个布尔值，当布尔运算
        /// 成功时返回 true ，否则返回 false 。
        /// </returns>
        public bool BooleanOperation(GeBooleanOperationType operation, ArxSolid3d solid)
        {
            // Any exception from the host, including a null solid argument, is turned into false.
            // Unlike the Create methods, nothing is passed to ErrorManager.
            try
            {
                this.AcadSolid3d.BooleanOperation(
                    (AcDb.BooleanOperationType)operation,
                    solid.AcadSolid3d);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CheckInterference 用于计算当前三维实体是 
        /// 否与目标三维实实体相交。
        /// </summary>
        /// <param name="solid">
        /// 参数 solid 用于指定用于计算相交的目标三维实体。
        /// </param>
        /// <returns>
        /// 方法 CheckInterference 返回一个布尔值，该值
        /// 用于标识三维实体之间是否相交。
        /// </returns>
        public bool CheckInterference(ArxSolid3d solid)
        {
            // A null solid argument throws here; there is no guard in this method.
            return AcadSolid3d.CheckInterference(
                solid.AcadSolid3d);
        }

        /// <summary>
        /// 方法 CleanBody 用于去除三维实体拓扑中的不应被
        /// 创建的结构。
        /// </summary>
        public void CleanBody()
        {
            AcadSolid3d.CleanBody();
        }

        /// <summary>
        /// 方法 CreateBox 用于根据指定的参数创建一个立方
        /// 体三维实体。
        /// </summary>
        /// <param name="lengthAlongX">
        /// lengthAlongX 参数用于指定所创建立方体的沿 X
        /// 轴方向的长度。
        /// </param>
        /// <param name="lengthAlongY">
        /// lengthAlongY 参数用于指定所创建立方体的沿 Y
        /// 轴方向的长度。
        /// </param>
        /// <param name="lengthAlongZ">
        /// lengthAlongZ 参数用于指定所创建立方体的沿 Z
        /// 轴方向的长度。
        /// </param>
        /// <returns>
        /// 方法 CreateBox 返回一个布尔值，用于标识立方体
        /// 是否已成功创建，当已不在当前创建的立方体位置
        /// 创建时返回 false 。
        /// </returns>
        public bool CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // All three edges must pass the modeling length limit before the host is called, so
            // out-of-range sizes return false without raising an exception.
            if (!ModelingLimit.IsValidLength(lengthAlongX) ||
                !ModelingLimit.IsValidLength(lengthAlongY) ||
                !ModelingLimit.IsValidLength(lengthAlongZ)) return false;
            try
            {
                this.AcadSolid3d.CreateBox(lengthAlongX,
                    lengthAlongY,
                    lengthAlongZ);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateFrustum 用于依据指定的参数创建一个
        /// 圆台三维实体。
        /// </summary>
        /// <param name="height">
        /// height 参数用于指定所创建图台的高度。
        /// </param>
        /// <param name="radiusAlongX">
        /// radiusAlongX 参数用于指定所创建图台的沿 X
        /// 轴的圆半径。
        /// </param>
        /// <param name="radiusAlongY">
        /// radiusAlongY 参数用于指定所创建图台的沿 Y
        /// 轴的圆半径。
        /// </param>
        /// <param name="topRadius">
        /// topRadius 参数用于指定所创建图台的顶圆半径。
        /// </param>
        /// <returns>
        /// 方法 CreateFrustum 返回一个布尔值，用于标识
        /// 圆台是否已成功创建，当已在当前圆台位置或数据
        /// 指定的位置创建时返回 false 。
        /// </returns>
        public bool CreateFrustum(double height,
            double radiusAlongX, double radiusAlongY, double topRadius)
        {
            // && binds tighter than ||, so this rejects when height is invalid, or when topRadius
            // is invalid and at least one base radius is invalid. An invalid topRadius is accepted
            // while both base radii are valid, and the reverse also holds.
            if (!ModelingLimit.IsValidLength(height) ||
                (!ModelingLimit.IsValidLength(radiusAlongX) ||
                 !ModelingLimit.IsValidLength(radiusAlongY)) &&
                !ModelingLimit.IsValidLength(topRadius)) return false;
            try
            {
                this.AcadSolid3d.CreateFrustum(height,
                    radiusAlongX, radiusAlongY, topRadius);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreatePyramid 用于根据指定的参数创建一个
        /// 棱锥体。
        /// </summary>
        /// <param name="height">
        /// height 参数用于指定所创建的棱锥体的高度。
        /// </param>
        /// <param name="sides">
        /// sides 参数用于指定所创建的棱锥体的面数，
        /// 该参数的值必须大于 2 。
        /// </param>
        /// <param name="radius">
        /// radius 参数用于指定所创建的棱锥体的底圆半径。
        /// </param>
        /// <param name="topRadius">
        /// topRadius 参数用于指定所创建的棱锥体的顶圆半
        /// 径。参数 topRadius 的指定值可以改变所创建图
        /// 锥的半径。
        /// </param>
        /// <returns>
        /// 方法 CreatePyramid 返回一个布尔值，用于标示
        /// 是否成功创建棱锥体，当棱锥体已在当前位置或数
        /// 据指定位置被创建时返回 false 。
        /// </returns>
        public bool CreatePyramid(double height, int sides, double radius, double topRadius)
        {
            // Fewer than three sides cannot enclose a base, so 0, 1 and 2 are rejected before the
            // length checks run.
            if (sides < 3) return false;
            if (!ModelingLimit.IsValidLength(height) ||
                !ModelingLimit.IsValidLength(radius) ||
                !ModelingLimit.IsValidLength(topRadius)) return false;
            try
            {
                // The host call is made through a protected method so that derived types can
                // change how the pyramid is built while keeping this validation.
                CreatePyramidDirectly(height,
                    sides, radius, topRadius);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateSphere 用于依据指定的参数创建一个
        /// 球体三维实体。
        /// </summary>
        /// <param name="radius">
        /// radius 参数用于指定所创建的球体的球半径。
        /// </param>
        /// <returns>
        /// 方法 CreateSphere 返回一个布尔值，用于标识
        /// 球体是否已成功创建，当已在当前球体位置或数据
        /// 指定的位置创建时返回 false 。
        /// </returns>
        public bool CreateSphere(double radius)
        {
            if (!ModelingLimit.IsValidLength(radius)) return false;
            try
            {
                this.AcadSolid3d.CreateSphere(radius);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateTorus 用于根据指定的参数创建一个
        /// 椭圆体三维实体。
        /// </summary>
        /// <param name="majorRadius">
        /// majorRadius 参数用于指定所创建椭圆体
        /// 围绕 X 轴的圆半径。
        /// </param>
        /// <param name="minorRadius">
        /// minorRadius 参数用于指定所创建椭圆体沿 Z 轴
        /// 的圆半径。
        /// </param>
        /// <returns>
        /// 方法 CreateTorus 返回一个布尔值，用于标识
        /// 椭圆体是否已成功创建，当已在当期椭圆体位置或
        /// 数据指定的位置创建时返回 false 。
        /// </returns>
        public bool CreateTorus(double majorRadius, double minorRadius)
        {
            // The minor radius must be valid in every case. The sign of the major radius decides
            // which radius must exceed the other.
            if (!ModelingLimit.IsValidLength(minorRadius)) return false;
            // For a negative major radius, the minor radius must exceed its magnitude by more than
            // LengthPrecision. For example, major -2 with minor 5 passes, and major -2 with minor
            // 2 fails.
            if (majorRadius < 0)
            {
                if (!ModelingLimit.IsValidLength(Math.Abs(majorRadius)) ||
                 minorRadius <= Math.Abs(majorRadius) + ModelingLimit.LengthPrecision)
                    return false;
            }
            else if (!ModelingLimit.IsValidLength(majorRadius) ||
                 majorRadius <= minorRadius + ModelingLimit.LengthPrecision)
                return false;
            try
            {
                this.AcadSolid3d.CreateTorus(majorRadius, minorRadius);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateWedge 用于依据指定的参数创建一个
        /// 楔体三维实体。
        /// </summary>
        /// <param name="lengthAlongX">
        /// lengthAlongX 参数用于指定所创建楔体的沿 X 轴方向
        /// 的长度。
        /// </param>
        /// <param name="lengthAlongY">
        /// lengthAlongY 参数用于指定所创建楔体的沿 Y 轴方向
        /// 的长度。
        /// </param>
        /// <param name="lengthAlongZ">
        /// lengthAlongZ 参数用于指定所创建楔体的沿 Z 轴方向
        /// 的长度。
        /// </param>
        /// <returns>
        /// 方法 CreateWedge 返回一个布尔值，用于标识
        /// 楔体是否已成功创建，当已在当期楔体位置或
        /// 数据指定的位置创建时返回 false 。
        /// </returns>
        public bool CreateWedge(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            if (!ModelingLimit.IsValidLength(lengthAlongX) ||
                !ModelingLimit.IsValidLength(lengthAlongY) ||
                !ModelingLimit.IsValidLength(lengthAlongZ)) return false;
            try
            {
                this.AcadSolid3d.CreateWedge(lengthAlongX,
                    lengthAlongY,
                    lengthAlongZ);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 Extrude 用于根据指定的二维区域以参数
        /// 指定的高度生成一个在当前三维实体中。
        /// </summary>
        /// <param name="region">
        /// region 参数用于指定用于生成当前实体的二维区域，
        /// 函数的返回值标识是否成功生成。
        /// </param>
        /// <param name="height">
        /// height 参数用于指定新生成体的高度。
        /// </param>
        /// <param name="taperAngle">
        /// taperAngle 参数用于指定新生成体的锥角。
        /// </param>
        public bool Extrude(ArxRegion region,
            double height, double taperAngle)
        {
            // A null wrapper or an empty wrapped region returns false before any geometry is
            // touched.
            if (region == null || region.WrappedRegion == null) return false;

            // A height within LengthPrecision of zero would give a flat body, so it is rejected
            // whatever its sign.
            if (Math.Abs(height) <= ModelingLimit.LengthPrecision ||
                !ModelingLimit.IsValidTaperAngle(taperAngle)) return false;

            // The sign of the requested height is dropped here. Direction comes only from the
            // region normal in the next lines.
            height = Math.Abs(height);
            double heightSign = 1.0;
            // A region facing exactly -Z is extruded with a negative height. Any other normal uses
            // a positive height.
            if (region.Normal == -GeVector3d.ZAxis) heightSign = -1.0;
            // Heights up to MaxExtrusionHeight go straight to the host. Larger heights take the
            // scaled branch below.
            if (height <= ModelingLimit.MaxExtrusionHeight)
            {
                try
                {
                    this.AcadSolid3d.Extrude(region.WrappedRegion,
                        height * heightSign,
                        taperAngle);
                }
                catch(Exception ex)
                {
                    ErrorManager.Error(ex);
                    return false;
                }
            }
            else
            {
                // The scaling is applied to a clone, so the caller's region keeps its geometry.
                ArxRegion newRegion = region.Clone() as ArxRegion;
                try
                {
                    // The host extrudes at most MaxExtrusionHeight. The region is scaled by
                    // MaxExtrusionHeight / height about the world origin; for example, a limit of
                    // 1000 with a height of 3000 gives a factor of 1/3.
                    double extrusionHeight = ModelingLimit.MaxExtrusionHeight;
                    GeTransformation3d scaleMatrix = GeTransformation3d.Scaling(
                        GePoint3d.Origin,
                        extrusionHeight / height);
                    newRegion.Transform(scaleMatrix);
                    this.AcadSolid3d.Extrude(newRegion.WrappedRegion,
                        extrusionHeight * heightSign,
                        taperAngle);
                    // The finished solid is scaled back by the inverse factor, about the world
                    // origin, after the extrusion.
                    Transform(GeTransformation3d.Scaling(
                        GePoint3d.Origin,
                        height / extrusionHeight));
                }
                catch(Exception ex)
                {
                    // Errors in this branch are logged and false is returned.
                    ErrorManager.Error(ex);
                    return false;
                }
                finally
                {
                    // The clone is always disposed, whether or not the extrusion succeeded.
                    newRegion.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// 方法 ExtrudeAlongPath 用于根据指定的二维区域沿
        /// 指定的路径生成一个在当前实体中。
        /// </summary>
        /// <param name="region">
        /// region 参数用于指定用于生成当前实体的二维区域，
        /// 函数的返回值标识是否成功生成。
        /// </param>
        /// <param name="path">
        /// path 参数用于指定沿该路径生成实体， path 不
        /// 能与参数 closedCurve 定义的曲线相交，并且
        /// path 的起点必须结束于参数 closedCurve 
        /// 所定义曲线平面的垂直方向。在实际绘图过程中，尽量
        /// 不在二维曲线平面内定义 path 。
        /// </param>
        /// <param name="taperAngle">
        /// taperAngle 参数用于指定新生成体的锥角。
        /// </param>
        public bool ExtrudeAlongPath(ArxRegion region,
            ArxCurve path, double taperAngle)
        {
            // A null path is not checked here. Its dereference throws inside the try and returns
            // false.
            if (region == null || region.WrappedRegion == null) return false;
            if (!ModelingLimit.IsValidTaperAngle(taperAngle)) return false;

            try
            {
                this.AcadSolid3d.ExtrudeAlongPath(region.WrappedRegion,
                    path.WrappedCurve,
                    taperAngle);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 Revolve 用于以三维空间坐标轴为中心旋转
        /// 当前区域生成一个立体当前三维实体中。
        /// </summary>
        /// <param name="region">
        /// region 参数用于指定用于生成当前实体的二维区域。
        /// </param>
        /// <param name="axis">
        /// axis 参数用于指定旋转中心轴。
        /// </param>
        /// <param name="angleOfRevolution">
        /// angleOfRevolution 参数用于指定旋转角度。
        /// </param>
        /// <returns>
        /// 方法 Revolve 返回一个布尔值，用于标识是否成功
        /// 生成立体。函数的返回值标识是否成功生成。
        /// </returns>
        public bool Revolve(ArxRegion region,
            GeAxis3d axis, double angleOfRevolution)
        {
            // The angle is checked before the region, so an invalid angle returns false even when
            // the region is null.
            if (!ModelingLimit.IsValidResolutionAngle(angleOfRevolution)) return false;
            if (region == null || region.WrappedRegion == null) return false;

            try
            {
                // The axis is translated to host types inside the try, so a failed translation is
                // logged and returns false.
                this.AcadSolid3d.Revolve(region.WrappedRegion,
                    TranslatorForAcad.ToPoint3d(axis.Location),
                    TranslatorForAcad.ToVector3d(axis.Direction),
                    angleOfRevolution);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 方法 CreateBox 用于根据指定的参数考虑指定位置
        /// 创建一个立方体三维实体。
        /// </summary>
        /// <param name="pos">
        /// pos 参数用于指定创建立方体的位置。
        /// </param>
        /// <param name="lengthAlongX">
        /// lengthAlongX 参数用于指定所创建立方体的沿 X 轴
        /// 方向的长度。
        /// </param>
        /// <param name="lengthAlongY">
        /// lengthAlongY 参数用于指定所创建立方体的沿 Y 轴
        /// 方向的长度。
        /// </param>
        /// <param name="lengthAlongZ">
        /// lengthAlongZ 参数用于指定所创建立方体的沿 Z 轴
        /// 方向的长度。
        /// </param>
        /// <returns>
        /// 方法 CreateBox 返回一个布尔值，用于标识立方体
        /// 是否已成功创建，当已不在当前创建的立方体位置盒数据指定
        /// 位置创建时返回 false 。
        /// </returns>
        public bool CreateBox(GeGeneralCoordinateSystem3d pos,
            double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            // This overload does no length validation. Invalid sizes reach the host, and the
            // exception it raises is logged and turns into false.
            try
            {
                AcGe.Matrix3d transform = TranslatorForAcad.ToMatrix3d(
                    GeTransformation3d.Transformation(pos,
                    GeGeneralCoordinateSystem3d.WCS));
                // The host builds the primitive about the world origin, replacing any earlier
                // body. The move into pos must therefore come after creation, or the new body
                // would undo it.
                this.AcadSolid3d.CreateBox(lengthAlongX,
                    lengthAlongY, lengthAlongZ);
                this.AcadSolid3d.TransformBy(transform);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateFrustum 用于依据指定的参数在位置指定的
        /// 位置创建一个圆台三维实体。
        /// </summary>
        /// <param name="pos">
        /// pos 参数用于指定新创建圆台的位置。
        /// </param>
        /// <param name="height">
        /// height 参数用于指定所创建图台的高度。
        /// </param>
        /// <param name="radiusAlongX">
        /// radiusAlongX 参数用于指定所创建图台的沿 X 轴方向
        /// 的半径。 radiusAlongX 不能为 0.0 。
        /// </param>
        /// <param name="radiusAlongY">
        /// radiusAlongY 参数用于指定所创建图台的沿 Y 轴方向
        /// 的半径。 radiusAlongY 不能为 0.0 。
        /// </param>
        /// <param name="topRadius">
        /// topRadius 参数用于指定所创建图台的顶圆的半径。
        /// </param>
        /// <returns>
        /// 方法 CreateFrustum 返回一个布尔值，用于标识
        /// 图台是否已成功创建，当已在当前图台位置或数据指定
        /// 位置创建时返回 false 。
        /// </returns>
        public bool CreateFrustum(GeGeneralCoordinateSystem3d pos,
            double height, double radiusAlongX, double radiusAlongY,
            double topRadius)
        {
            // No validation is done here either. The transform is computed first, so a bad pos
            // fails before the current body is replaced.
            try
            {
                AcGe.Matrix3d transform = TranslatorForAcad.ToMatrix3d(
                    GeTransformation3d.Transformation(pos,
                    GeGeneralCoordinateSystem3d.WCS));
                this.AcadSolid3d.CreateFrustum(height,
                    radiusAlongX, radiusAlongY, topRadius);
                this.AcadSolid3d.TransformBy(transform);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateSphere 用于依据指定的参数在位置指定
        /// 的位置创建一个球体三维实体。
        /// </summary>
        /// <param name="pos">
        /// pos 参数用于指定创建球体的位置。
        /// </param>
        /// <param name="radius">
        /// radius 参数用于指定新创建球体的半径。
        /// </param>
        /// <returns>
        /// 方法 CreateSphere 返回一个布尔值，用于标识
        /// 球体是否已成功创建，当已在当前球体位置或数据指定
        /// 位置创建时返回 false 。
        /// </returns>
        public bool CreateSphere(GePoint3d pos, double radius)
        {
            try
            {
                // Only a translation is needed, because a sphere looks the same under any
                // rotation.
                AcGe.Matrix3d transform = TranslatorForAcad.ToMatrix3d(
                    GeTransformation3d.Translation(pos - GePoint3d.Origin));
                this.AcadSolid3d.CreateSphere(radius);
                this.AcadSolid3d.TransformBy(transform);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateTorus 用于依据指定的参数在位置指定
        /// 的位置创建一个椭圆体三维实体。
        /// </summary>
        /// <param name="pos">
        /// pos 参数用于指定创建椭圆体的位置。
        /// </param>
        /// <param name="majorRadius">
        /// majorRadius 参数用于指定所创建椭圆体围绕 X 轴
        /// 的圆半径。
        /// </param>
        /// <param name="minorRadius">
        /// minorRadius 参数用于指定所创建椭圆体沿 Z 轴的
        /// 圆半径。
        /// </param>
        /// <returns>
        /// 方法 CreateTorus 返回一个布尔值，用于标识
        /// 椭圆体是否已成功创建，当已在当前球体位置或数据
        /// 指定位置创建时返回 false 。
        /// </returns>
        public bool CreateTorus(GeAxis3d pos,
            double majorRadius, double minorRadius)
        {
            try
            {
                // The torus axis is expanded into a full coordinate system so the body built about
                // the world Z axis can be carried onto it.
                GeGeneralCoordinateSystem3d posSys = new GeGeneralCoordinateSystem3d(pos);
                AcGe.Matrix3d transform = TranslatorForAcad.ToMatrix3d(
                    GeTransformation3d.Transformation(posSys,
                    GeGeneralCoordinateSystem3d.WCS));
                this.AcadSolid3d.CreateTorus(majorRadius, minorRadius);
                this.AcadSolid3d.TransformBy(transform);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 CreateWedge 用于依据指定的参数在位置指定的
        /// 位置创建一个楔体三维实体。
        /// </summary>
        /// <param name="pos">
        /// pos 参数用于指定创建楔体的位置。
        /// </param>
        /// <param name="lengthAlongX">
        /// lengthAlongX 参数用于指定所创建楔体的沿 X 轴方向
        /// 的长度。
        /// </param>
        /// <param name="lengthAlongY">
        /// lengthAlongY 参数用于指定所创建楔体的沿 Y 轴方向
        /// 的长度。
        /// </param>
        /// <param name="lengthAlongZ">
        /// lengthAlongZ 参数用于指定所创建楔体的沿 Z 轴方向
        /// 的长度。
        /// </param>
        /// <returns>
        /// 方法 CreateWedge 返回一个布尔值，用于标识楔体
        /// 是否已成功创建，当已在当前楔体位置或数据指定的
        /// 位置创建时返回 false 。
        /// </returns>
        public bool CreateWedge(GeGeneralCoordinateSystem3d pos,
            double lengthAlongX,
            double lengthAlongY,
            double lengthAlongZ)
        {
            try
            {
                // The wedge is built in world coordinates and then carried into pos. Because a
                // wedge is not symmetric, the axes of pos decide which way its slope faces.
                AcGe.Matrix3d transform = TranslatorForAcad.ToMatrix3d(
                    GeTransformation3d.Transformation(pos,
                    GeGeneralCoordinateSystem3d.WCS));
                this.AcadSolid3d.CreateWedge(lengthAlongX,
                    lengthAlongY,
                    lengthAlongZ);
                this.AcadSolid3d.TransformBy(transform);
            }
            catch(Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 方法 Extrude 用于根据指定的二维闭合曲线以参数
        /// 指定的高度生成一个在当前三维实体中。
        /// </summary>
        /// <param name="closedCurve">
        /// closedCurve 函数用于指定用于生成当前实体的
        /// 二维闭合曲线。
        /// </param>
        /// <param name="height">
        /// height 参数用于指定新生成体的高度。
        /// </param>
        /// <param name="taperAngle">
        /// taperAngle 参数用于指定新生成体的锥角。
        /// </param>
        public bool Extrude(ArxCurve closedCurve,
            double height, double taperAngle)
        {
            // A temporary region is built from the single curve. A null result means the curve did
            // not form a region, and false is returned.
            ArxRegion region = ArxRegion.CreateFromCurves(new ArxDBObject[] { closedCurve });
            if (region == null) return false;
            bool result = Extrude(region, height, taperAngle);
            // The temporary region belongs to this method and is disposed before returning. If
            // Extrude throws, this line is skipped.
            region.Dispose();
            return result; ;
        }

        /// <summary>
        /// 方法 ExtrudeAlongPath 用于根据指定的二维闭合曲线沿
        /// 指定的路径生成一个在当前实体中。
        /// </summary>
        /// <param name="closedCurve">
        /// closedCurve 函数用于指定用于生成当前实体的
        /// 二维闭合曲线。
        /// </param>
        /// <param name="path">
        /// path 参数用于指定沿该路径生成实体， path 不
        /// 能与参数 closedCurve 定义的曲线相交，并且
        /// path 的起点必须结束于参数 closedCurve 
        /// 所定义曲线平面的垂直方向。在实际绘图过程中，尽量
        /// 不在二维曲线平面内定义 path 。
        /// </param>
        /// <param name="taperAngle">
        /// taperAngle 参数用于指定新生成体的锥角。
        /// </param>
        public bool ExtrudeAlongPath(ArxCurve closedCurve,
            ArxCurve path, double taperAngle)
        {
            // This follows the same pattern as Extrude: a one-curve temporary region, disposed
            // after the region-based overload returns.
            ArxRegion region = ArxRegion.CreateFromCurves(new ArxDBObject[] { closedCurve });
            if (region == null) return false;
            bool result = ExtrudeAlongPath(region, path, taperAngle);
            region.Dispose();
            return result; ;
        }

        /// <summary>
        /// 方法 Revolve 用于以三维空间坐标轴为中心旋转的
        /// 二维闭合曲线生成一个立体当前三维实体中。
        /// </summary>
        /// <param name="closedCurve">
        /// closedCurve 参数用于指定用于生成旋转立体公二维
        /// 闭合曲线。
        /// </param>
        /// <param name="axis">
        /// axis 参数用于指定旋转中心轴。
        /// </param>
        /// <param name="angleOfRevolution">
        /// angleOfRevolution 参数用于指定旋转角度。
        /// </param>
        /// <returns>
        /// 方法 Revolve 返回一个布尔值，用于标识是否成功
        /// 生成立体。函数的返回值标识是否成功生成。
        /// </returns>
        public bool Revolve(ArxCurve closedCurve,
            GeAxis3d axis, double angleOfRevolution)
        {
            // This follows the same pattern: a one-curve temporary region, disposed after the
            // region-based overload returns.
            ArxRegion region = ArxRegion.CreateFromCurves(new ArxDBObject[] { closedCurve });
            if (region == null) return false;
            bool result = Revolve(region, axis, angleOfRevolution);
            region.Dispose();
            return result; ;

        }

        /// <summary>
        /// 方法 GetSection 用于获得当前三维实体的指定
        /// 截面的内公面所围成的区域。
        /// </summary>
        /// <param name="plane">
        /// plane 参数用于指定计算内公面的位置。
        /// </param>
        /// <returns>
        /// 方法 GetSection 返回一个用于记录计算后的截
        /// 面的区域对象。
        /// </returns>
        public ArxRegion GetSection(GePlane plane)
        {
            // The host may return no region when the plane misses the body. In that case null is
            // passed through unwrapped.
            AcDb.Region region = AcadSolid3d.GetSection(
                TranslatorForAcad.ToPlane(plane));
            if (region != null) return new ArxRegion(region);
            return null;
        }

        /// <summary>
        /// 方法 Slice 用于根据指定的截面剖切当前的三维
        /// 实体为剖分的两部分，并保存当前实体与指定的截
        /// 取方向和位置。
        /// </summary>
        /// <param name="plane">
        /// plane 参数用于指定用于剖切当前三维实体的截
        /// 面。
        /// </param>
        public void Slice(GePlane plane)
        {
            // The work is forwarded to a protected method so derived types can replace how slicing
            // is done.
            SliceDirectly(plane);
        }

        /// <summary>
        /// 方法 OffsetBody 用于将当前三维实体相交某一指
        /// 定的距离偏移一段距离，并保存当前实体的偏移的距离。
        /// </summary>
        /// <param name="offsetDistance">
        /// offsetDistance 参数用于指定当前三维实体偏移的
        /// 距离，如果参数的值为负数，则表示沿当前实体的法向
        /// 方向偏移。
        /// </param>
        public void OffsetBody(double offsetDistance)
        {
            // This method has no try/catch, so exceptions from the host reach the caller.
            this.AcadSolid3d.OffsetBody(offsetDistance);
        }

        /// <summary>
        /// 方法 SeparateBody 用于将当前三维实体由一的对象
        /// 分离为多个三维实体。
        /// </summary>
        /// <returns>
        /// 方法 SeparateBody 返回分离后的三维实体对象数组。
        /// </returns>
        public ArxSolid3d[] SeparateBody()
        {
            AcDb.Solid3d[] solids = null;
            solids = AcadSolid3d.SeparateBody();
            // Both a null result and an empty result from the host become null. Callers never
            // receive an empty array.
            if (solids == null || solids.Length < 1) return null;
            ArxSolid3d[] arxSolids = new ArxSolid3d[solids.Length];
            int i = 0;
            foreach (AcDb.Solid3d solid in solids)
                arxSolids.SetValue(new ArxSolid3d(solid), i++);
            return arxSolids;
        }

        #endregion

        #endregion

        #region 保护方法和函数

        protected void SliceDirectly(GePlane plane)
        {
            // An empty body has empty extents and nothing to cut, so slicing is skipped.
            if (IsNull) return;

            ArxSolid3d cutPlaneSolid = new ArxSolid3d();
            try
            {
                GeExtents3d extents = GeomExtents;
                // The diagonal of the extents plus the distance from the plane location to the
                // extents is used as the half-size of the cutting box, so the box is larger than
                // the whole solid in every direction.
                double radius = extents.MinPoint.DistanceTo(extents.MaxPoint) +
                    plane.Location.DistanceTo(extents.MinPoint);
                // The box centre is placed one radius behind the plane, against the normal, and
                // the box is 2·radius on each edge. It therefore spans from the plane back to
                // 2·radius behind it. For example, with radius 10 it reaches 20 units behind the
                // plane.
                GeGeneralCoordinateSystem3d dim = new GeGeneralCoordinateSystem3d(
                    plane.Location - plane.Normal * radius,
                    plane.Normal,
                    plane.XAxis.Direction
                    );
                cutPlaneSolid.CreateBox(dim, radius * 2, radius * 2, radius * 2);

                // Subtracting the box removes the part of the solid that lies behind the plane.
                // The part on the side of the normal is kept.
                this.BooleanOperation(
                    GeBooleanOperationType.Subtraction,
                    cutPlaneSolid);
            }
            catch { }
            finally
            {
                // The cutting box is a temporary object and is always disposed.
                cutPlaneSolid.Dispose();
            }
        }

        protected void CreatePyramidDirectly(double height, int sides, double radius, double topRadius)
        {
            this.AcadSolid3d.CreatePyramid(height, sides, radius, topRadius);
        }

        #endregion

        #region 属性

        public double Area
        {
            get
            {
                return this.AcadSolid3d.Area;
            }
        }

        /// <summary>
        /// Reads the host state directly. A solid created by the default constructor reports IsNull
        /// until a body is built.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return this.AcadSolid3d.IsNull;
            }
        }

        /// <summary>
        /// 属性 GeomExtents 用于获得实体对象的几何范围。
        /// </summary>
        public override GeExtents3d GeomExtents
        {
            get
            {
                // An empty body returns the empty extents instead of asking the base class.
                // Slicing depends on this check.
                if (this.IsNull) return GeExtents3d.Empty;
                else return base.GeomExtents;
            }
        }

        internal AcDb.Solid3d AcadSolid3d
        {
            get
            {
                // The result is null when the wrapped object is not a host Solid3d, for example
                // after CreateBrep stores a different object type.
                return this.WrappedDBObject as AcDb.Solid3d;
            }
        } 

        #endregion
        #region ISolid3d 成员

        /// <summary>
        /// The interface argument is cast with as. Any ISolid3d that is not an ArxSolid3d becomes
        /// null, which makes the operation return false.
        /// </summary>
        public bool BooleanOperation(GeBooleanOperationType operation, ISolid3d solid)
        {
            return BooleanOperation(operation, solid as ArxSolid3d);
        }

        /// <summary>
        /// A non-ArxSolid3d argument becomes null here and throws in the overload it forwards to.
        /// </summary>
        public bool CheckInterference(ISolid3d otherSolid)
        {
            return CheckInterference(otherSolid as ArxSolid3d);
        }

        ISolid3d[] ISolid3d.SeparateBody()
        {
            ArxSolid3d[] solids = this.SeparateBody();
            // A null result is passed through, keeping the meaning "nothing to separate".
            if (solids == null) return null;
            ISolid3d[] iSolids = new ISolid3d[solids.Length];
            for (int i = 0; i < iSolids.Length; i++)
            {
                iSolids[i] = solids[i];
            }
            return iSolids;
        }

        /// <summary>
        /// A curve that is not an ArxCurve becomes null, and building the region from it fails.
        /// </summary>
        public bool Extrude(IDBCurve closedCurve, double height, double taperAngle)
        {
            return Extrude(closedCurve as ArxCurve, height, taperAngle);
        }

        public bool ExtrudeAlongPath(IDBCurve closedCurve, IDBCurve path, double taperAngle)
        {
            return ExtrudeAlongPath(closedCurve as ArxCurve, path as ArxCurve, taperAngle);
        }

        public bool Revolve(IDBCurve closedCurve, GeAxis3d axis, double angleOfRevolution)
        {
            return Revolve(closedCurve as ArxCurve, axis, angleOfRevolution);
        }

        public bool CreateBrep(object brepData)
        {
            try
            {
                // Only body data held as a string is accepted. Any other object, or null, returns
                // false.
                string asicStr = brepData as string;
                if (asicStr == null) return false;
                // The string is read by the host, which may give back several objects.
                AcDb.DBObjectCollection objs = AcDb.Body.AcisIn(asicStr);
                // An empty result leaves the current body untouched.
                if (objs.Count < 1) return false;
                // The first object replaces the wrapped object only if it is a Solid3d. Otherwise
                // the current body is kept and false is returned.
                Autodesk.AutoCAD.DatabaseServices.Solid3d solid3d = objs[0] as AcDb.Solid3d;
                if (solid3d == null)
                {
                    return false;
                }
                this.WrappedDBObject = solid3d;
                // The remaining objects are merged into the first by union. Objects that are not
                // solids are skipped.
                for (int i = 1; i < objs.Count; i++)
                {
                    AcDb.DBObject objSolid = objs[i];
                    if (objSolid is AcDb.Solid3d)
                    {
                        AcadSolid3d.BooleanOperation(
                        AcDb.BooleanOperationType.BoolUnite,
                        objSolid as AcDb.Solid3d);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
            return true;
        }

        #endregion
    }
}
