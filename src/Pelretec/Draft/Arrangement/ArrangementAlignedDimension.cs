/*
 * Works out, from an aligned dimension's two measured points, its DimLine point and its oblique
 * angle, the geometry that text placement needs. That geometry is the midpoint of Start and End
 * (CenterNear), the point where a line from it meets the dimension line (CenterFar), the direction
 * between them with its angle class, the measured length and the text size. The constructor runs
 * Initialize once, so all of these are fixed before a subclass constructor body runs.
 * CreateArrangement picks the subclass from the spec's text alignment, and the ISO subclass then
 * uses these values with an Arrangementor to reserve areas and set TextPos.
 */
using System;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Arrangement
{
    public abstract class ArrangementAlignedDimension : Arrangement
    {
        #region constants
        /// <summary>
        /// Length threshold that IsShortThenFLAG compares Distance against; it switches the outline
        /// shape in AddPersistentArea and several ISO placement choices.
        /// </summary>
        protected const double FLAG = 5.25;
        protected const double PI = System.Math.PI;
        protected const double PI2 = System.Math.PI / 2d;

        /// <summary>
        /// Default gap, settable through DIMGAP, used as the thickness of the dimension-line band,
        /// as padding in text boxes and as the text's offset from the line.
        /// </summary>
        private double m_dDIMGAP = 0.625;
        #endregion

        #region properties
        protected GePoint3d CenterNear
        {
            get { return m_ptCenterNear; }
        }
        protected GePoint3d CenterFar
        {
            get { return m_ptCenterFar; }
        }
        protected GeDirection3d VDir
        {
            get { return m_vDir; }
        }

        protected double VDirAngle
        {
            get { return m_dVDirAngle; }
        }
        protected DirType VDirType
        {
            get { return m_eVDirType; }
        }

        public double DIMGAP
        {
            get { return m_dDIMGAP; }
            set { m_dDIMGAP = value; }
        }

        protected double TextHeight
        {
            get { return m_dTextHeight; }
        }
        protected double TextWidth
        {
            get { return m_dTextWidth; }
        }
        protected GmAlignedDimension Dim
        {
            get { return m_dim; }
        }
        /// <summary>
        /// Uses the dimension's own text when non-empty, else Distance with at most two decimals (7
        /// gives "7", 12.5 gives "12.5"); every '.' is then replaced by ',', so 12.5 is shown as
        /// "12,5".
        /// </summary>
        protected string DimText
        {
            get
            {
                string strText = m_dim.DimText;
                if( strText == null || strText == string.Empty )
                {
                    strText = string.Format( "{0, 1:0.##}", Distance );
                }
                return strText.Replace( '.', ',' );
            }
        }
        protected double Distance
        {
            get { return m_dDistance; }
            set { m_dDistance = value; }
        }
        protected GeLine3d LineV
        {
            get { return m_lineV; }
            set { m_lineV = value; }
        }
        protected GeLine3d LineH
        {
            get { return m_lineH; }
            set { m_lineH = value; }
        }
        #endregion
        
        #region private fileds
        /// <summary>
        /// Set once by Initialize; afterwards only the Distance, LineV and LineH setters can change
        /// any of them.
        /// </summary>
        private double m_dTextHeight;
        private double m_dTextWidth;
        private double m_dDistance;
        private double m_dVDirAngle;
        private DirType m_eVDirType;
        private GePoint3d m_ptCenterNear;
        private GePoint3d m_ptCenterFar;
        private GeDirection3d m_vDir;
        private GeLine3d m_lineV;
        private GeLine3d m_lineH;
        #endregion
        
        #region protected fileds
        protected IsoDimensionSpec DimSpec;
        protected GmAlignedDimension m_dim;
        #endregion

        #region constructors
        protected ArrangementAlignedDimension( GmAlignedDimension dim, IsoDimensionSpec dimSpec ) :
            base( dim )
        {
            this.m_dim = dim;
            this.DimSpec = dimSpec;

            // Initialize runs inside the base constructor, so these values are ready before any
            // derived constructor body runs.
            this.Initialize();
        }
        #endregion

        /// <exception cref="System.ArgumentNullException">当<paramref name="dim"/>或<paramref name="dimSpec"/>为<value>null</value>
        /// 时抛出.</exception>
        public static ArrangementAlignedDimension CreateArrangement( GmAlignedDimension dim, IsoDimensionSpec dimSpec )
        {
            if( dim == null || dimSpec == null ) { throw new System.ArgumentNullException(); }
            // Any DimTextAgint other than ISO or ALIGNED falls through to the throw below.
            if( dimSpec.DimTextAgint == DimTextAgint.ISO )
            {
                return new ArrangementAlignedDimensionISO( dim, dimSpec );
            }
            else if( dimSpec.DimTextAgint == DimTextAgint.ALIGNED )
            {
                return new ArrangementAlignedDimensionAgintDimLine( dim, dimSpec );
            }
            throw new Exception( "If see this message, may some code would add here!" );
        }

        #region private function


        private void Initialize()
        {
            // Distance must be set before DimText is read at the end of this method, because empty
            // dimension text falls back to Distance.
            this.Distance = m_dim.Start.DistanceTo( m_dim.End );

            m_ptCenterNear = new GePoint3d( ( this.Dim.Start.X + this.Dim.End.X ) / 2,
                                        ( this.Dim.Start.Y + this.Dim.End.Y ) / 2, 0 );
            GeDirection3d vAlignDir = new GeDirection3d( new GeVector3d( this.Dim.Start, this.Dim.End ) );

            // A DimOblique of exactly 0 is treated as a right angle, so the extension direction is
            // the measured line turned 90° about Z; any other value turns it by that many radians.
            double dOblique = this.Dim.DimOblique != 0d ? this.Dim.DimOblique : PI2;
            GeTransformation3d rotateTrans = GeTransformation3d.Rotation( GeAxis3d.OZ, dOblique );
            m_vDir = vAlignDir.Transformed( rotateTrans );
            m_lineV = new GeLine3d( CenterNear, m_vDir );
            m_lineH = new GeLine3d( Dim.DimLine, vAlignDir );

            // CenterFar is where the extension line through the midpoint meets the line through
            // Dim.DimLine parallel to Start–End; only the first returned point is used.
            GePoint3d[] pts = m_lineH.IntersectWith( m_lineV );
            m_ptCenterFar = pts[0];

            // When the dimension line lies more than 0.01 away, VDir is re-aimed from CenterNear
            // to CenterFar so that it points toward the dimension line; closer than that, the two
            // points give no usable direction, so the rotated one is kept.
            if( this.CenterNear.DistanceTo( CenterFar ) > 0.01 )
            {
                m_vDir = new GeDirection3d( new GeVector3d( m_ptCenterNear, m_ptCenterFar ) );
                m_lineV = new GeLine3d( m_ptCenterNear, m_vDir );
            }
            // Angle of VDir from the X axis, measured about Z; GetDirectionType classifies the
            // same angle.
            m_dVDirAngle = this.VDir.AngleWithRefTo( GeDirection3d.DX, GeDirection3d.DZ );

            this.m_eVDirType = GetDirectionType( this.VDir );
            // Text width and height are measured once here from the final DimText string.
            TextWidthManager.GetTextSize( this.DimText, out m_dTextWidth, out m_dTextHeight );
        }

        #endregion

        public void AddPersistentArea( Arrangementor arrangementor )
        {
            double dDistance = this.CenterFar.DistanceTo( this.CenterNear );
            GePoint3d[] border;
            GeVector3d offset;
            // When CenterFar is under 0.1 from CenterNear, the dimension line nearly coincides
            // with the measured points, so a four-corner box from Start and End, one unit back
            // along −VDir, is used instead; with a null arrangementor this box is built but never
            // registered.
            if( dDistance < 0.1
                || arrangementor == null )
            {
                border = new GePoint3d[ 4 ];
                offset = this.VDir * 1;
                border[0] = m_dim.Start;
                border[1] = m_dim.End;
                border[2] = m_dim.End - offset;
                border[3] = m_dim.Start - offset;

                if( arrangementor != null )
                {
                    arrangementor.AddPersistent( border );
                }
            }
            else
            {
                // Twelve vertices trace one closed outline: half-unit strips on either side of
                // each extension line, running from one unit before Start and End up to the
                // dimension line, joined there by a band DIMGAP thick.
                GePoint3d[] pts = new GePoint3d[12];
                GeDirection3d vDir = this.VDir;
                GeDirection3d lineDir = this.LineH.Direction;
                offset = vDir * dDistance;
                // Start and End moved along VDir by the CenterNear–CenterFar distance, which puts
                // them at the two ends of the dimension line.
                GePoint3d ptStart2 = m_dim.Start + offset;
                GePoint3d ptEnd2 = m_dim.End + offset;

                // When Distance is under FLAG, the band reaches one unit past each end along the
                // line; for longer dimensions it stops one unit inside, and the strip vertices
                // swap sides to match.
                if( IsShortThenFLAG() )
                {
                    offset = vDir * ( DIMGAP / 2 );
                    pts[0] = ptStart2 + offset + lineDir * 0.5;
                    pts[1] = ptStart2 + offset - lineDir * 1;
                    pts[2] = ptStart2 - offset - lineDir * 1;
                    pts[3] = ptStart2 - offset - lineDir * 0.5;
                    pts[4] = m_dim.Start - vDir * 1 - lineDir * 0.5;
                    pts[5] = m_dim.End - vDir * 1 + lineDir * 0.5;
                    pts[6] = ptEnd2 - offset + lineDir * 0.5;
                    pts[7] = ptEnd2 - offset + lineDir * 1;
                    pts[8] = ptEnd2 + offset + lineDir * 1;
                    pts[9] = ptEnd2 + offset - lineDir * 0.5;
                    pts[10] = m_dim.End + vDir * 1 - lineDir * 0.5;
                    pts[11] = m_dim.Start + vDir * 1 + lineDir * 0.5;
                }
                else
                {
                    offset = vDir * ( DIMGAP / 2 );
                    pts[0] = ptStart2 + offset - lineDir * 0.5;
                    pts[1] = ptStart2 + offset + lineDir * 1;
                    pts[2] = ptStart2 - offset + lineDir * 1;
                    pts[3] = ptStart2 - offset + lineDir * 0.5;
                    pts[4] = m_dim.Start + vDir * 1 + lineDir * 0.5;
                    pts[5] = m_dim.End + vDir * 1 - lineDir * 0.5;
                    pts[6] = ptEnd2 - offset - lineDir * 0.5;
                    pts[7] = ptEnd2 - offset - lineDir * 1;
                    pts[8] = ptEnd2 + offset - lineDir * 1;
                    pts[9] = ptEnd2 + offset + lineDir * 0.5;
                    pts[10] = m_dim.End - vDir * 1 + lineDir * 0.5;
                    pts[11] = m_dim.Start - vDir * 1 - lineDir * 0.5;
                }
                arrangementor.AddPersistent( pts );
            }
        }

        public bool NeedArrange()
        {
            // Example: text 3.5 wide needs arranging for any Distance below 5.5.
            return this.Distance < this.TextWidth + 2;
        }

        #region override functions
        /// <summary>
        /// Returns the text box only when NeedArrange is false and arrangementor is null or does
        /// not report the box as visible; otherwise it returns null.
        /// </summary>
        protected override GePoint3d[] GetBorder( Arrangementor arrangementor )
        {
            GePoint3d[] border = null;
            if( !NeedArrange() )
            {
                border = GetTextBorder();
                if( arrangementor != null && arrangementor.IsVisible( border ) )
                {
                    border = null;
                }
            }
            return border;
        }
        #endregion

        #region protected functions
        protected bool IsShortThenFLAG()
        {
            return this.Distance < FLAG;
        }

        /// <summary>
        /// Classifies the angle from X about Z with a 0.001 rad tolerance: near 0 gives eOX, near
        /// −π/2 eOY, near ±π eO_X and near π/2 eO_Y. Otherwise the open quadrant decides: (−π/2, 0)
        /// gives eXOY, (−π, −π/2) e_XOY, (0, π/2) eXO_Y, and anything left e_XO_Y. For example,
        /// −0.5 rad gives eXOY and 2.0 rad gives e_XO_Y.
        /// </summary>
        protected DirType GetDirectionType( GeDirection3d dir )
        {
            double dAngle = dir.AngleWithRefTo( GeDirection3d.DX, GeDirection3d.DZ );

            if( dAngle >= -0.001 && dAngle <= 0.001 )
            {
                return DirType.eOX;
            }

            if( dAngle >= -PI / 2 - 0.001 && dAngle <= -PI / 2 + 0.001 )
            {
                return DirType.eOY;
            }

            if( dAngle <= -PI + 0.001 || dAngle >= PI - 0.001 )
            {
                return DirType.eO_X;
            }

            if( dAngle >= PI / 2 - 0.001 && dAngle <= PI / 2 + 0.001 )
            {
                return DirType.eO_Y;
            }

            if( dAngle < 0 && dAngle > -PI / 2 )
            {
                return DirType.eXOY;
            }

            if( dAngle < -PI / 2 && dAngle > -PI )
            {
                return DirType.e_XOY;
            }

            if( dAngle > 0 && dAngle < PI / 2 )
            {
                return DirType.eXO_Y;
            }

            return DirType.e_XO_Y;
        }

        protected GePoint3d[] GetTextBorder()
        {
            GePoint3d start = this.Dim.Start;
            GePoint3d end = this.Dim.End;
            GeDirection3d vDir = new GeDirection3d( new GeVector3d( start, end ) );

            // Makes the text direction point right, or up when vertical: (0,−1) becomes (0,1),
            // while (−0.6,0.8) becomes (0.6,−0.8) because the X check runs last and decides.
            if( vDir.Y <= -0.01 ) { vDir = -vDir; }
            if( vDir.X <= -0.01 ) { vDir = -vDir; }

            //将方向向量旋转90度;
            GeDirection3d vRotate = vDir.Rotated( GeAxis3d.OZ, PI2 );

            GePoint3d ptP1, ptP2;
            // Half of the padded length, so the full box is TextWidth + DIMGAP long along vDir.
            double dWidth = ( this.TextWidth + this.DIMGAP ) / 2;
            double dHeight = this.TextHeight / 2;

            //如果是尺寸居中对齐,则文本区域的高比索引尺寸线往外移动文本高度的二分之一,使文本刚好
            //盖住索引尺寸线
            if( DimSpec != null && DimSpec.DimTextStyle == DimTextStyle.INLINE )
            {
                ptP1 = this.CenterFar + vRotate * dHeight;
                ptP2 = this.CenterFar - vRotate * dHeight;
            }
            else
            {
                // Otherwise the box sits on the vRotate side of the line, from DIMGAP to
                // TextHeight + DIMGAP away from it.
                ptP1 = this.CenterFar + vRotate * ( dHeight * 2 + this.DIMGAP );
                ptP2 = this.CenterFar + vRotate * this.DIMGAP;
            }

            // Corners 0 and 1 lie on the ptP2 edge and corners 2 and 3 on the ptP1 edge, so pts[0]
            // and pts[2] are diagonal; the ISO subclass takes their midpoint as the box centre.
            GePoint3d[] pts = new GePoint3d[4];
            pts[0] = ptP2 - vDir * dWidth;
            pts[1] = ptP2 + vDir * dWidth;
            pts[2] = ptP1 + vDir * dWidth;
            pts[3] = ptP1 - vDir * dWidth;

            return pts;
        }

        #endregion
    }
}
