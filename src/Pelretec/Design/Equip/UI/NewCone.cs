/*
 * Creates a cone primitive for the form. NewPrimitive builds the negative or positive cone class
 * according to IsNegative. GetValue copies the three distances into the cone, offsets the chosen
 * coordinate system along its direction by half the height, and attaches the cone under the
 * reference node or beside it.
 */
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricProcessor;
using System;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
	public partial class NewCone : global::Pelretec.Design.Equip.UI.EquipTransBaseForm
	{
		public NewCone()
		{
			this.InitializeComponent();
		}

		protected override NodeObject NewPrimitive()
		{
			NodeObject result;
			if (base.IsNegative)
			{
				result = new GTNDesCone();
			}
			else
			{
				result = new GTDesCone();
			}
			return result;
		}

		protected override bool GetValue()
		{
			bool result;
			try
			{
				GTDesCone gTDesCone = this.m_primitive as GTDesCone;
				gTDesCone.Dbottom = (double)this.DbottomText.GetPelretecText();
				gTDesCone.Dtop = (double)this.DtopText.GetPelretecText();
				gTDesCone.Height = (double)this.HeightText.GetPelretecText();
				GeCoordinateSystem3d geCoordinateSystem3d = this.selectWCSControl_PrimiveWCS.Value.ToCoordinateSystem();
				// Example: with a height of 200 the origin shifts 100 along the selected
				// direction, so the picked location lies half a height from the cone's own origin.
				geCoordinateSystem3d.Location += new GeVector3d(geCoordinateSystem3d.Direction) * (gTDesCone.Height / 2.0);
				// The parent relation is checked first, so when the cone can be a child it is
				// never placed as a sibling.
				if (ClassRelationManager.Instance.IsParent(gTDesCone, this.m_NodeRef))
				{
					gTDesCone.Owner = this.m_NodeRef;
					gTDesCone.SetCoordinateSystemByWCS(geCoordinateSystem3d);
				}
				else if (ClassRelationManager.Instance.IsBrother(gTDesCone, this.m_NodeRef))
				{
					gTDesCone.Owner = this.m_NodeRef.Owner;
					gTDesCone.SetCoordinateSystemByWCS(geCoordinateSystem3d);
				}
				else
				{
					// Returns false silently when the cone can be neither a child nor a sibling of
					// the reference node.
					result = false;
					return result;
				}
			}
			catch (Exception ex)
			{
				// Parse or cast failures from the lines above are shown to the user and reported
				// as false.
				MessageBox.Show(ex.Message.ToString());
				result = false;
				return result;
			}
			result = true;
			return result;
		}
	}
}
