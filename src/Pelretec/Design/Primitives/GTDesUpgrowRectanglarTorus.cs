/*
 * A rectangular torus primitive with differing start and end faces. It holds an inner radius, an
 * outer radius and a height for each end, alongside a sweep angle. Scaling multiplies the six
 * lengths, and the type code is fixed by a getter-only override.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.PropertyEditor.Attributes;


namespace Pelretec.Design.Primitives
{
    public class GTDesUpgrowRectanglarTorus:DesPrimitive,IStretchable
    {
        private double m_dbStartRinside;//起始面内径
	    private double m_dbStartRoutside;//起始面外径
	    private double m_dbEndRinside;//结束面内径
	    private double m_dbEndRoutside;//结束面外径
	    private double m_dbStartHieght;//起始面的高度
	    private double m_dbEndHeight;//结束面的高度
	    private double m_dbAngle;//角度

	    /// <summary>
	    /// All six lengths are scaled, so with factor 2 a start height of 15 becomes 30 and start
	    /// radii 40/80 become 80/160; the angle is kept.
	    /// </summary>
	    protected override void ScaleData(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans)
	    {
		    double dbScale = trans.ScaleFactor;
		    m_dbStartRinside *= dbScale;
		    m_dbStartRoutside *= dbScale;
		    m_dbEndRinside *= dbScale;
		    m_dbEndRoutside *= dbScale;
		    m_dbStartHieght *= dbScale;
		    m_dbEndHeight *= dbScale;
	    }

	        //起始面内径
	        public double StartRinside { get { return m_dbStartRinside; } set { m_dbStartRinside = value; } }
	    //起始面外径
	        public double StartRoutside { get { return m_dbStartRoutside; } set { m_dbStartRoutside = value; } }
	    //结束面内径
	        public double EndRinside { get { return m_dbEndRinside; } set { m_dbEndRinside = value; } }
	    //结束面外径
	        public double EndRoutside { get { return m_dbEndRoutside; } set { m_dbEndRoutside = value; } }
	    //起始面的高度
	        public double StartHieght { get { return m_dbStartHieght; } set { m_dbStartHieght = value; } }
	    //结束面的高度
	        public double EndHeight { get { return m_dbEndHeight; } set { m_dbEndHeight = value; } }
	    //角度
	        public double Angle { get { return m_dbAngle; } set { m_dbAngle = value; } }


	        /// <summary>
	        /// This override has only a getter, so every instance reports "UPRTOR".
	        /// </summary>
	        public override string Type { get { return "UPRTOR"; } }

	    #region IStretchable成员
		    public override void Stretch(Pelretec.Graphics.GeometricModel.GmPPoint pptResult)
		    {
			
		    }

		    public override void Stretch(double scale)
		    {
		    }
	    #endregion
    }
}
