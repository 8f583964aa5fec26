using Lib = Autodesk.AutoCAD.DatabaseServices;
using Geo = Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 类 ArxDBPoint 用于定义一个实体类型的点对象。
	/// </summary>
	public class ArxDBPoint : ArxEntity, IDBPoint
    {
        #region 构造函数

        /// <summary>
		/// 构造方法 ArxDBPoint 用于根据当前 AutoCAD
		/// 环境下已有的点对象创建一个当前坐标点对象。
		/// </summary>
		/// <param name="wrappee">
		/// wrapppee 参数用于指定当前坐标点引用的 AutoCAD
		/// 环境下已有的点对象。
		/// </param>
		protected internal ArxDBPoint(Lib.DBPoint wrappee) : base(wrappee) { }
		
		/// <summary>
		/// 构造方法 ArxDBPoint 用于创建一个新的点对象。
		/// </summary>
		public ArxDBPoint() : this(new Lib.DBPoint()) { }

		/// <summary>
		/// 构造方法 ArxDBPoint 用于创建一个新的点对象并
		/// 指定新创建的点的位置。
		/// </summary>
		/// <param name="position">
		/// position 参数用于定义新创建点的位置。
		/// </param>
		public ArxDBPoint(GePoint3d position) : 
			this(new Lib.DBPoint(TranslatorForAcad.ToPoint3d(position))) { }

        #endregion

        #region 公有方法和函数
        #region ICopyable implement

        /// <summary>
		/// 方法 Clone 用于复制一个已经存在在当前
		/// AutoCAD 环境下的点对象。
		/// </summary>
		/// <returns>
		/// 方法 Clone 函数返回一个新创建的点对象。
		/// </returns>
		public override object Clone()
		{
			// The copy wraps a new host point, so changes to the clone do not affect this object.
			return new ArxDBPoint(
				this.CloneAcadObject() as Lib.DBPoint);
		}

        #endregion
        #region IDBPoint implement

        /// <summary>
		/// 属性 EcsRotation 用于设置/获得当前点的 ECS 旋转角度。
		/// </summary>
		public double EcsRotation
		{
			get
			{
				return WrappedDBPoint.EcsRotation;
			}
			set
			{
				// The value is passed to the host point unchanged. Units and range follow the
				// host's rules.
				WrappedDBPoint.EcsRotation = value;
			}
		}


		/// <summary>
		/// 属性 Normal 用于设置/获得当前点的法向。
		/// </summary>
		public GeVector3d Normal
		{
			get
			{
				return TranslatorForAcad.ToVector3d(WrappedDBPoint.Normal);
			}
			set
			{
				WrappedDBPoint.Normal = TranslatorForAcad.ToVector3d(value);
			}
		}


		/// <summary>
		/// 属性 Position 用于设置/获得当前点的位置。
		/// </summary>
		public GePoint3d Position
		{
			get
			{
				return TranslatorForAcad.ToPoint3d(WrappedDBPoint.Position);
			}
			set
			{
				WrappedDBPoint.Position = TranslatorForAcad.ToPoint3d(value);
			}
		}


		/// <summary>
		/// 属性 Thickness 用于设置/获得当前点的厚度。
		/// </summary>
		public double Thickness
		{
			get
			{
				return WrappedDBPoint.Thickness;
			}
			set
			{
				WrappedDBPoint.Thickness = value;
			}
		}

        #endregion

        #endregion

		#region 属性

		/// <summary>
		/// 属性 GeomExtents 用于获得对象的几何边界范围。
		/// </summary>
		public override GeExtents3d GeomExtents
		{
			get
			{
				// A point has no size, so its extents are a single point: the minimum and maximum
				// corners are both the position.
				return new GeExtents3d(this.Position);
			}
		}

		#endregion

		#region 私有函数

		/// <summary>
		/// 属性 WrappedDBPoint 用于获得对象所引用的 AutoCAD
		/// 环境下的点对象。
		/// </summary>
		private Lib.DBPoint WrappedDBPoint
		{
			get
			{
				// The result is null when the wrapped entity is not a host point. The properties
				// above then throw on access.
				return this.WrappedEntity as Lib.DBPoint;
			}
		}

        #endregion
	}
}
