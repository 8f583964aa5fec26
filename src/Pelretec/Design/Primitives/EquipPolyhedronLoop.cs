/*
 * EquipPolyhedronFace subtype with type "POLOOP" that only adds the LMirror flag as a plain
 * virtual property; everything else is inherited.
 */
using Pelretec.FrameWork;
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Equip;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;

namespace Pelretec.Design.Primitives
{
	public class EquipPolyhedronLoop : EquipPolyhedronFace
	{
		protected bool m_bLMirror;

		public EquipPolyhedronLoop() { }

		public override string Type
		{
			get
			{
				return "POLOOP";
			}
		}

		public virtual bool LMirror
		{
			get { return m_bLMirror; }
			set { m_bLMirror = value; }
		}
    }
}
