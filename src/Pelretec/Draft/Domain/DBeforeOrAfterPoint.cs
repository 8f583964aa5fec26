/*
 * Resolves a dimension point to a position on the referenced design object. It uses a numbered
 * point of that object when the object has numbered points, and otherwise the object's own
 * position. The type code is fixed as "DPBA".
 */
using System;

namespace Pelretec.Draft.Domain
{
    public class DBeforeOrAfterPoint : DimensionPoint
    {
        /// <summary>
        /// -1 means no point number has been chosen; GetPoint treats any value below 1 as point 0.
        /// </summary>
        private int m_nNppt = -1;
        private string m_strBaindicator;
        /// <summary>
        /// The setter discards the value, so the type code cannot be changed.
        /// </summary>
        public override string Type
        {
            get
            {
                return "DPBA";
            }
            set
            {

            }
        }

        public int Nppt
        {
            get { return this.m_nNppt; }
            set { this.m_nNppt = value; }
        }
        /// <summary>
        /// ‘BEAD’ = 前，‘AFTE’ = 后
        /// </summary>
        public string Baindicator
        {
            get { return this.m_strBaindicator; }
            set { this.m_strBaindicator = value; }
        }

        /// <summary>
        /// Looks up the node named by Ddname; if it is not a design node, the result is the origin.
        /// </summary>
        public override Pelretec.Graphics.GeometricProcessor.GePoint3d GetPoint()
        {
            Design.DesignNodeObject refNode = this.GetRefNode() as Design.DesignNodeObject;
            if (refNode != null)
            {
                int nppt = this.Nppt;
                // Clamps the index: the default -1 and 0 both become 0, while 3 stays 3.
                if (nppt < 1)
                {
                    nppt = 0;
                }
                Pelretec.Graphics.GeometricProcessor.GePoint3d pos = Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
                if ((refNode is Design.IPPointComponent))
                {
                    Design.IPPointComponent comPpt = refNode as Design.IPPointComponent;
                    Pelretec.Graphics.GeometricModel.GmPPoint point = comPpt.GetPoint(nppt);
                    // If the requested point does not exist, tries point 0 and then point 1 before
                    // reading the axis location.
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
                    // Objects without numbered points give their own position.
                    pos = refNode.GetPos();
                }

                return pos;
            }
            return Pelretec.Graphics.GeometricProcessor.GePoint3d.Origin;
        }
    }
}
