/*
 * Models a rectangular box whose dimensions along local X, Y and Z are held as three full lengths,
 * with its local origin at the box centre. GetPoint builds seven handle points in local
 * coordinates and converts them to world space with GetTransform: the centre, plus one point at
 * the middle of each face pointing outward. GetPointSet gathers all seven. Stretch(GmPPoint) and
 * Lengthen both move one face to follow a dragged handle, change the matching length and shift Pos
 * by half that change along the handle's direction. Stretch(double) and ScaleData resize all three
 * lengths at once.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics;
using Pelretec.PropertyEditor.Attributes;
using System.ComponentModel;

namespace Pelretec.Design.Primitives
{
	public class GTDesBox : DesPrimitive, IStretchable, IScaleable
	{
		/// <summary>
		/// Full edge lengths, not half-lengths: the face handles sit at plus or minus half of each
		/// value from the centre.
		/// </summary>
		protected double m_dbXlength;
		protected double m_dbYlength;
		protected double m_dbZlength;

		public GTDesBox()
		{
			Type = "BOX";
		}
		public override IList<GmPPoint> GetPointSet()
		{
			IList<GmPPoint> lstSet = new List<GmPPoint>();

			// Indexes 0 to 6 match the range GetPoint accepts, so this list always holds seven
			// non-null points.
			for(int i=0; i<7; i++)
			{
				lstSet.Add(GetPoint(i));
			}
			return lstSet;
		}
		public override GmPPoint GetPoint(int nIndex)
		{
			// Any index outside 0–6 yields null rather than a point, so callers passing a handle
			// number must handle that.
			if(nIndex < 0 || nIndex > 6)
				return null;

			GeDirection3d vecX = GeDirection3d.DX;
			GeDirection3d vecY = GeDirection3d.DY;
			GeDirection3d vecZ = GeDirection3d.DZ;
			
			GmPPoint tempPoint = new GmPPoint();
			// Index 0 is the centre with a +Z axis. Points 1–3 sit half a length out along +X, +Y
			// and +Z, and points 4–6 the same distance along the negative axes, each axis pointing
			// away from the centre. For Xlength 100, point 1 is at local (50, 0, 0) facing +X and
			// point 4 is at (-50, 0, 0) facing -X.
			switch(nIndex)
			{
				case 0:
					tempPoint.Axis =new GeAxis3d( GePoint3d.Origin, vecZ);
					break;
				case 1:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + vecX * (m_dbXlength / 2), vecX);
					break;
				case 2:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + vecY * (m_dbYlength / 2), vecY);
					break;
				case 3:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin + vecZ * (m_dbZlength / 2), vecZ);
					break;
				case 4:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin - vecX * (m_dbXlength / 2), -vecX);
					break;
				case 5:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin - vecY * (m_dbYlength / 2), -vecY);
					break;
				case 6:
					tempPoint.Axis = new GeAxis3d(GePoint3d.Origin - vecZ * (m_dbZlength / 2), -vecZ);
					break;
				default:
					break;
			}
			tempPoint.Number = nIndex;
			tempPoint.Description = string.Format("P{0} OF {1}",nIndex,GetPdmsName());
			// Points are built in the box's own frame and only moved into world coordinates here,
			// so every later comparison in Stretch works in world space.
			tempPoint.TransformBy(GetTransform());

			return tempPoint;
		}

		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("宽度")]
		[Description("盒子的宽度即XLength")]
		public virtual double Xlength 
		{
			get { return m_dbXlength; }
			set { m_dbXlength = value; }
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("长度")]
		[Description("盒子的长度即YLength")]
		public virtual double Ylength   
		{
			get { return m_dbYlength; } 
			set { m_dbYlength = value; } 
		}
		[RedrawWhenChanged]
		[Category("几何尺寸")]
		[DisplayName("高度")]
		[Description("盒子的高度即ZLength")]
		public virtual double Zlength    
		{
			get { return m_dbZlength; }
			set { m_dbZlength = value; } 
		}
		public override void Stretch(GmPPoint pptResult)
		{
			// Re-reads the current handle with the same number and projects the dragged location
			// onto that handle's axis line. The distance from the handle to that projection is how
			// far the face moves.
			GmPPoint pptStretch = GetPoint(pptResult.Number);

			GeLine3d line = new GeLine3d(pptStretch.Axis);

			GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
			double dbDistance = ptResult.DistanceTo(pptStretch.Axis.Location);
			GeVector3d pt = ptResult - pptStretch.Axis.Location;
			// A projection lying opposite the outward axis direction means the face is pushed
			// inward, so the distance becomes negative.
			if (pptStretch.Axis.Direction != new GeDirection3d(pt))
			{
				dbDistance = -dbDistance;
			}

			// Opposite faces 1/4, 2/5 and 3/6 drive the same length. A change that would make that
			// length negative is dropped, and point 0 or any other number returns without changes.
			if (1 == pptResult.Number || 4 == pptResult.Number)
			{
				if (Xlength + dbDistance < 0)
					return;
				Xlength += dbDistance;
			}
			else if (2 == pptResult.Number || 5 == pptResult.Number)
			{
				if (Ylength + dbDistance < 0)
					return;
				Ylength += dbDistance;
			}
			else if (3 == pptResult.Number || 6 == pptResult.Number)
			{
				if (Zlength + dbDistance < 0)
					return;
				Zlength += dbDistance;
			}
			else return;

			// Moving Pos by half the change along the handle's direction offsets the growth. For
			// example, Xlength 100 dragged out 20 at point 1 becomes 120, and Pos moves 10 along
			// that handle's direction.
			Pos = Pos + pptStretch.Axis.Direction * (dbDistance / 2);
		}
		public override void Stretch(double scale)
		{
			// All three checks run before any length changes, so a negative scale that would flip
			// any dimension leaves the box untouched. Pos is not moved.
			if (Xlength + scale < 0)
				return;
			if (Ylength + scale < 0)
				return;
			if (Zlength + scale < 0)
				return;
			Xlength += scale;
			Ylength += scale;
			Zlength += scale;
		}
		protected override void ScaleData(GeTransformation3d trans)
		{
			// Writes the fields directly, multiplying every length by the transformation's scale
			// factor; for example, factor 2 turns 100 x 50 x 30 into 200 x 100 x 60.
			double dbScale = trans.ScaleFactor;
			m_dbXlength *= dbScale;
			m_dbYlength *= dbScale;
			m_dbZlength *= dbScale;
		}
        public override void Lengthen(GmPPoint pptResult)
        {
            // Uses the same projection, sign rule, length update and half-step Pos shift as
            // Stretch(GmPPoint).
            GmPPoint pptLengthen = GetPoint(pptResult.Number);

            GeLine3d line = new GeLine3d(pptLengthen.Axis);

            GePoint3d ptResult = line.GetOrthogonalProjection(pptResult.Axis.Location);
            double dbDistance = ptResult.DistanceTo(pptLengthen.Axis.Location);
            GeVector3d pt = ptResult - pptLengthen.Axis.Location;
            if (pptLengthen.Axis.Direction != new GeDirection3d(pt))
            {
                dbDistance = -dbDistance;
            }

            if (1 == pptResult.Number || 4 == pptResult.Number)
            {
                if (Xlength + dbDistance < 0)
                    return;
                Xlength += dbDistance;
            }
            else if (2 == pptResult.Number || 5 == pptResult.Number)
            {
                if (Ylength + dbDistance < 0)
                    return;
                Ylength += dbDistance;
            }
            else if (3 == pptResult.Number || 6 == pptResult.Number)
            {
                if (Zlength + dbDistance < 0)
                    return;
                Zlength += dbDistance;
            }
            else return;

            Pos = Pos + pptLengthen.Axis.Direction * (dbDistance / 2);
        }
    }
}
