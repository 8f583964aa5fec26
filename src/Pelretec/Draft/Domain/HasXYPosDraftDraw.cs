/*
 * Stores a drawing's placement as a pure XY translation: SetSelfTransform keeps only the
 * translation part of a transform and GetSelfTransform rebuilds a translation from it, so rotation
 * and scale are not kept. Size is a plain pair of X and Y values.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Draft.Domain
{
	/// <summary>
	/// 有整体变换的(使用draw元数据的)数据库基类,HasXYPosDraftDraw,
	/// 位置保存在XY偏移量中
	/// </summary>
	public class HasXYPosDraftDraw : DraftDraw
	{
		private GePoint3d m_Xyposition = GePoint3d.Origin;

		/// <summary>
		/// x,y方向的偏移量
		/// </summary>
		public GePoint3d Xyposition
		{
			get
			{
				return m_Xyposition;
			}
			set
			{
				m_Xyposition = value;
				// Z is always forced to zero, so (5,3,7) is stored as (5,3,0).
				m_Xyposition.Z = 0;
			}
		}
		protected override void SetSelfTransform(GeTransformation3d form)
		{
			this.Xyposition = new GePoint3d(form.TranslationPart);
		}

		protected override GeTransformation3d GetSelfTransform()
		{
			return GeTransformation3d.Translation(this.Xyposition.ToVector());
		}

	}

	/// <summary>
	/// 画面大小类
	/// </summary>
	public class Size
	{
		private double m_dX;
		private double m_dY;

		public Size(double dx, double dy)
		{
			m_dX = dx;
			m_dY = dy;
		}

		/// <summary>
		/// X
		/// </summary>
		public double X
		{
			get { return m_dX; }
			set { m_dX = value; }
		}

		/// <summary>
		/// Y
		/// </summary>
		public double Y
		{
			get { return m_dY; }
			set { m_dY = value; }
		}
	}
}
