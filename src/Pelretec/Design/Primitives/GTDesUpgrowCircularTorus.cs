/*
 * A circular torus primitive whose section differs between its ends. It holds separate inner and
 * outer radii for the start and end faces plus an angle, all as plain get/set properties. Its type
 * code comes from a getter-only override rather than from an assignment in a constructor.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.PropertyEditor.Attributes;


namespace Pelretec.Design.Primitives
{
    public class GTDesUpgrowCircularTorus:DesPrimitive,IStretchable
    {
        /// <summary>
	    /// 起始面内径
	    /// </summary>
	    private double m_dbStartRinside;
	    /// <summary>
	    /// 起始面外径
	    /// </summary>
	    private double m_dbStartRoutside;
	    /// <summary>
	    /// 结束面内径
	    /// </summary>
	    private double m_dbEndRinside;
	    /// <summary>
	    /// 结束面外径
	    /// </summary>
	    private double m_dbEndRoutside;
	    /// <summary>
	    /// 角度
	    /// </summary>
	    private double m_Angle;

	    /// <summary>
	    /// All four radii follow the scale factor, so factor 0.5 turns start radii 40/80 into
	    /// 20/40; Angle is not a length and is left as is.
	    /// </summary>
	    protected override void ScaleData(Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans)
	    {
	        double dbScale = trans.ScaleFactor;
	        m_dbStartRinside *= dbScale;
	        m_dbStartRoutside *= dbScale;
	        m_dbEndRinside *= dbScale;
	        m_dbEndRoutside *= dbScale;
	    }
	    
	    /// <summary>
	    /// 起始面内径
	    /// </summary>
	    public virtual double StartRinside { get { return m_dbStartRinside; } set { m_dbStartRinside = value; } }
	    /// <summary>
	    /// 起始面外径
	    /// </summary>
	    public virtual double StartRoutside { get { return m_dbStartRoutside; } set { m_dbStartRoutside = value; } }
	    /// <summary>
	    /// 结束面内径
	    /// </summary>
	    public virtual double EndRinside { get { return m_dbEndRinside; } set { m_dbEndRinside = value; } }
	    /// <summary>
	    /// 结束面外径
	    /// </summary>
	    public virtual double EndRoutside { get { return m_dbEndRoutside; } set { m_dbEndRoutside = value; } }
	    /// <summary>
	    /// 角度
	    /// </summary>
	    public virtual double Angle { get { return m_Angle; } set { m_Angle = value; } }

        /// <summary>
        /// This override has only a getter, so every instance reports "UPCTOR".
        /// </summary>
        public override string Type { get { return "UPCTOR"; } } 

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
