/*
 * Structural fitting that scales its own offset position along with the component and hides the
 * inherited position and directions from property grids. Its display entity comes from two sources
 * in turn: child templates, each moved by its own transform, then the primitives in the catalogue
 * fitting's NGeometrySet. Mirroring negates Bangle.
 */
using System;
using System.ComponentModel;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Design.Template;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;

namespace Pelretec.Design.StructDomain {
	/// <summary>
	/// 配件
	/// </summary>
	public class StructFitting : StructComponent, IScaleable {
		#region 构造函数
		public StructFitting(){}
		#endregion

		/// <summary>
		/// 缩放
		/// </summary>
		/// <param name="trans"></param>
		public override void Scale(GeTransformation3d trans)
		{
			// ScaleData runs before base.Scale, so the offset is scaled first, and subclasses can
			// override ScaleData to scale more data.
			ScaleData(trans);
			base.Scale(trans);
		}
		/// <summary>
		/// 缩放数据
		/// </summary>
		/// <param name="trans"></param>
		protected virtual void ScaleData(GeTransformation3d trans)
		{
			// Only the offset is changed here; with a scale factor of 2, an offset of (100, 0, 50)
			// becomes (200, 0, 100).
			m_ptDelPosition *= trans.ScaleFactor;
		}

		/// <summary>
		/// 结构位置
		/// </summary>
		[Browsable(false)]
		public override GePoint3d Pos {
			get { return base.Pos; }
			set { base.Pos = value; }
		}
		/// <summary>
		/// 结构方向
		/// </summary>
		[Browsable(false)]
		public override GeDirection3d DirY
		{
			get { return base.DirY; }
			set { base.DirY = value; }
		}
		/// <summary>
		/// 结构方向
		/// </summary>
		[Browsable(false)]
		public override GeDirection3d DirZ
		{
			get { return base.DirZ; }
			set { base.DirZ = value; }
		}

		/// <summary>
		/// Description:位置
		/// </summary>
		protected GePoint3d m_ptDelPosition;
		/// <summary>
		/// Description:位置
		/// </summary>
		[Description("位置")]
		[Category("方位")]
		[DisplayName("位置")]
		public virtual GePoint3d DelPosition
		{
			get { return m_ptDelPosition; }
			set { m_ptDelPosition = value; }
		}

    #region IScaleable 成员
    /// <summary>
    /// 创建用于界面显示的实体
    /// </summary>
    /// <returns></returns>
    public virtual GmEntity CreateNEntity()
		{
			GmSet set = new GmSet();
      set.IsPlus = false;
			foreach (NodeObject o in SubObjects)
			{
				if (o is DesTemplate)
				{
					DesTemplate temp = (o as DesTemplate);
					GmEntity gm = temp.CreateNEntity();
					if (gm == null)
						continue;
					// Each template entity is moved by the template's transform for this type
					// before it is added to the set.
					gm.TransformBy(temp.GetTransform(GetType()));
					set.Add(gm);
				}
			}


			// If the catalogue component is not a StruFitting or has no NGeometrySet, the result
			// holds only the template entities and may be empty.
			StruFitting s = GetScom() as StruFitting;
			if (s == null)
				return set;

			GeometrySet gs = s.NGeometrySet;

			if (gs == null)
				return set;

			foreach (NodeObject o in gs.SubObjects)
			{
				GTPrimitive primitive = (GTPrimitive)o;
				try
				{
					GmEntity ent = GeometryFactory.CreateEntity(
						primitive, s.PortSet, GetContext());
					if(ent != null)
						set.Add(ent);
				}
				catch (Exception e)
				{
					// A primitive that throws is reported and skipped, and the loop goes on, so
					// the other primitives still reach the set.
					ErrorManager.Error(e);
				}
			}
			return set;
		}
		#endregion

		protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
		{
			// Only the sign of Bangle changes, so 30 becomes -30; neither transform argument is
			// read.
			Bangle = -Bangle;
		}
	}
}
