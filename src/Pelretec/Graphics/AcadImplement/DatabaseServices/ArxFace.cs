using Lib = Autodesk.AutoCAD.DatabaseServices;
using Geo = Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
	/// <summary>
	/// 类 ArxFace 用于定义一个三维面对象。
	/// </summary>
	public class ArxFace : ArxEntity, IFace
    {
        #region 构造函数

        /// <summary>
        /// The host face is wrapped as given, not copied. The protected internal access limits
        /// direct wrapping to this assembly and to derived types.
        /// </summary>
        protected internal ArxFace(Lib.Face wrappee) : base(wrappee) { }

		/// <summary>
		/// 构造函数 ArxFace 创建一个面单元对象。
		/// </summary>
		public ArxFace() : this(new Autodesk.AutoCAD.DatabaseServices.Face()) { }

		/// <summary>
		/// 构造函数 ArxFace 通过给出的三个坐标值创建一个
		/// 三角面单元对象。
		/// </summary>
		/// <param name="pointer1">
		/// pointer1 参数用于指定三角面的第一个点的位置。
		/// </param>
		/// <param name="pointer2">
		/// pointer2 参数用于指定三角面的第二个点的位置。
		/// </param>
		/// <param name="pointer3">
		/// pointer3 参数用于指定三角面的第三个点的位置。
		/// </param>
		/// <param name="value1">
		/// value1 参数用于指定第一条边是否为边界。
		/// </param>
		/// <param name="value2">
		/// value2 参数用于指定第二条边是否为边界。
		/// </param>
		/// <param name="value3">
		/// value3 参数用于指定第三条边是否为边界。
		/// </param>
		/// <param name="value4">
		/// value4 参数用于指定第四条边是否为边界。
		/// </param>
		public ArxFace(GePoint3d pointer1, GePoint3d pointer2,
			GePoint3d pointer3, bool value1, bool value2, bool value3, bool value4) :
				this(new Lib.Face(TranslatorForAcad.ToPoint3d(pointer1),
				TranslatorForAcad.ToPoint3d(pointer2),
				TranslatorForAcad.ToPoint3d(pointer3),
				value1, value2, value3, value4)) { }

		/// <summary>
		/// 构造函数 ArxFace 通过给出的四个坐标值创建一个
		/// 四边形面单元对象。
		/// </summary>
		/// <param name="pointer1">
		/// pointer1 参数用于指定面的第一个点的位置。
		/// </param>
		/// <param name="pointer2">
		/// pointer2 参数用于指定面的第二个点的位置。
		/// </param>
		/// <param name="pointer3">
		/// pointer3 参数用于指定面的第三个点的位置。
		/// </param>
		/// <param name="pointer4">
		/// pointer4 参数用于指定面的第四个点的位置。
		/// </param>
		/// <param name="value1">
		/// value1 参数用于指定第一条边是否为边界。
		/// </param>
		/// <param name="value2">
		/// value2 参数用于指定第二条边是否为边界。
		/// </param>
		/// <param name="value3">
		/// value3 参数用于指定第三条边是否为边界。
		/// </param>
		/// <param name="value4">
		/// value4 参数用于指定第四条边是否为边界。
		/// </param>
		public ArxFace(GePoint3d pointer1, GePoint3d pointer2,
			GePoint3d pointer3, GePoint3d pointer4, bool value1, bool value2, bool value3, bool value4) :
				this(new Lib.Face(TranslatorForAcad.ToPoint3d(pointer1),
				TranslatorForAcad.ToPoint3d(pointer2),
				TranslatorForAcad.ToPoint3d(pointer3),
                TranslatorForAcad.ToPoint3d(pointer4),
				value1, value2, value3, value4)) { }

        #endregion

        #region 公有方法和函数
        #region ICopyable implement

        /// <summary>
		/// 方法 Clone 用于复制当前的对象，该操作存在性能问题。
		/// </summary>
		/// <returns>
		/// 方法 Clone 返回一个新创建的对象，该对象为当前对象的拷贝。
		/// </returns>
		public override object Clone()
		{
			// This creates a new host face, so the copy does not share vertices or edge flags with
			// this face.
			return new ArxFace(
				this.CloneAcadObject() as Lib.Face);
		}

        #endregion
        #region IFace implement 

        /// <summary>
		/// 方法 GetVertexAt 用于获得面中指定的顶点的坐标。
		/// </summary>
		/// <param name="value">
		/// value 参数用于指定所求的顶点的索引。
		/// </param>
		/// <returns>
		/// 方法 GetVertexAt 返回所求顶点的坐标。
		/// </returns>
		public GePoint3d GetVertexAt(short value)
		{
			// The index is passed to the host unchecked. An out-of-range index raises the host's
			// exception to the caller.
			return TranslatorForAcad.ToPoint3d(WrappedFace.GetVertexAt(value));
		}

		/// <summary>
		/// 方法 IsEdgeVisibleAt 用于判断指定的边是否为可见。
		/// </summary>
		/// <param name="vertexIndex">
		/// vertexIndex 参数用于指定边的索引。
		/// </param>
		/// <returns>
		/// 方法 IsEdgeVisibleAt 如果边为可见则返回 true；
		/// 否则返回 false。
		/// </returns>
		public bool IsEdgeVisibleAt(short vertexIndex)
		{
			// The host numbers edges by their starting vertex, so edge n runs from vertex n to the
			// next vertex.
			return WrappedFace.IsEdgeVisibleAt(vertexIndex);
		}

		/// <summary>
		/// 方法 MakeEdgeInvisibleAt 用于设置边为不可见。
		/// </summary>
		/// <param name="vertexIndex">
		/// vertexIndex 参数用于指定边的索引。
		/// </param>
		public void MakeEdgeInvisibleAt(short vertexIndex)
		{
			WrappedFace.MakeEdgeInvisibleAt(vertexIndex);
		}


		/// <summary>
		/// 方法 MakeEdgeVisibleAt 用于设置具有从指定的顶点位置
		/// 开始到结束的边的可见性。
		/// </summary>
		/// <param name="vertexIndex">
		/// vertexIndex 参数用于指定边得索引。
		/// </param>
		public void MakeEdgeVisibleAt(short vertexIndex)
		{
			WrappedFace.MakeEdgeVisibleAt(vertexIndex);
		}

		/// <summary>
		/// 方法 SetVertexAt 用于设置具有指定索引的顶点的位置。
		/// </summary>
		/// <param name="vertexIndex">
		/// vertexIndex 参数用于指定顶点所具有的索引。
		/// </param>
		/// <param name="vertexPosition">
		/// vertexPosition 参数用于指定顶点的位置。
		/// </param>
		public void SetVertexAt(short vertexIndex, GePoint3d vertexPosition)
		{
			// Setting a vertex changes both edges that meet there. The index is not checked before
			// the host call.
			WrappedFace.SetVertexAt(vertexIndex,
				TranslatorForAcad.ToPoint3d(vertexPosition));
		}

        #endregion

        #endregion

        #region 属性

        private Autodesk.AutoCAD.DatabaseServices.Face WrappedFace
		{
			get
			{
				// The result is null when the wrapped entity is not a host face. Every vertex and
				// edge method above would then throw.
				return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Face;
			}
		}

        #endregion
	}
}
