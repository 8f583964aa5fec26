/*
 * Resolves a dimension point to a position on the referenced design object. It prefers a numbered
 * point, falls back to points 0 and 1, and otherwise uses the object's own position. The lookup is
 * the same as for the "DPBA" point, but this point is tagged "DPPT" and also carries a pick
 * distance and a segment key. The computed position depends only on Ddname and Nppt.
 */
using System;
using ComponentModel = System.ComponentModel;
namespace Pelretec.Draft.Domain
{
    public class DPPoint : DimensionPoint
    {
        /// <summary>
        /// The type code is fixed; assignments are ignored.
        /// </summary>
        public override string Type
        {
            get
            {
                return "DPPT";
            }
            set
            {

            }
        }
        /// <summary>
        /// Defaults to -1, which GetPoint reads as point 0.
        /// </summary>
        private int m_nNppt = -1;
        /// <summary>
        /// //分段点号
        /// </summary>
        public int Nppt
        {
            get { return this.m_nNppt; }
            set { this.m_nNppt = value; }
        }
       
        /// <summary>
        /// Starts at 0.5 until it is set.
        /// </summary>
        private double m_dPkdistance = 0.5;
        /// <summary>
        /// 拾取点到投影段点的距离
        /// </summary>
        public double Pkdistance
        {
            get { return this.m_dPkdistance; }
            set { this.m_dPkdistance = value; }
        }
        private string m_strPkey;
        /// <summary>
        /// //投影到拾取点的那个分段（‘CENT’/‘BACK’/‘FRON’ ）
        /// </summary>
        public string Pkey
        {
            get { return this.m_strPkey; }
            set { this.m_strPkey = value; }
        }

        /// <summary>
        /// Returns the origin when the reference cannot be found or is not a design node.
        /// </summary>
        public override Pelretec.Graphics.GeometricProcessor.GePoint3d GetPoint()
        {
            Design.DesignNodeObject refNode = this.GetRefNode() as Design.DesignNodeObject;
            if (refNode != null)
            {
                int nppt = this.Nppt;
                // Any index below 1 maps to 0; for example, -1 gives 0.
                if (nppt < 1)
                {
                    nppt = 0;
                }
                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
                if ((refNode is Design.IPPointComponent))
                {
                    Design.IPPointComponent comPpt = refNode as Design.IPPointComponent;
                    Pelretec.Graphics.GeometricModel.GmPPoint point = comPpt.GetPoint(nppt);
                    // For a missing point the order is the requested index, then 0, then 1.
                    if( point == null )
                    {
                        point = comPpt.GetPoint(0);
                        if (point == null)
                        {
                            point = comPpt.GetPoint(1);
                        }
                    }
                    pos = point.Axis.Location;
                }
                else
                {
                    // Components without numbered points contribute their own position.
                    pos = refNode.GetPos();
                }

                return pos;
            }
            return Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
        }
    }
}
