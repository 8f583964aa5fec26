/*
 * Places the text of an aligned dimension under the ISO alignment rule by searching outward from
 * CenterFar for a spot the Arrangementor accepts. ArrangeLocation sends the vertical types, and
 * horizontal ones shorter than FLAG, to a polygon-claim search, and all other cases to a search
 * that steps a text-box centre outward along a direction chosen per DirType. Both searches add 1.5
 * to the distance on each try, register the accepted area with AddPersistent and write
 * Dim.TextPos. The per-direction formulas sit in an eight-entry delegate table built in the
 * constructor and indexed by VDirType.
 */
using System;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Arrangement
{
    public class ArrangementAlignedDimensionISO : ArrangementAlignedDimension
    {

        #region constructors
        public ArrangementAlignedDimensionISO( GmAlignedDimension dim, IsoDimensionSpec dimSpec ) :
            base( dim, dimSpec )
        {
            // The order here must match the numeric values of DirType, because GetClaimDrection
            // indexes this table with (int)VDirType.
            m_getClaimDirections = new GetClaimDirection[ 8 ];
            m_getClaimDirections[ 0 ] = new GetClaimDirection( GetClaimDirectionOX );
            m_getClaimDirections[ 1 ] = new GetClaimDirection( GetClaimDirectionO_X );
            m_getClaimDirections[ 2 ] = new GetClaimDirection( GetClaimDirectionOY );
            m_getClaimDirections[ 3 ] = new GetClaimDirection( GetClaimDirectionO_Y );
            m_getClaimDirections[ 4 ] = new GetClaimDirection( GetClaimDirectionXOY );
            m_getClaimDirections[ 5 ] = new GetClaimDirection( GetClaimDirectionXO_Y );
            m_getClaimDirections[ 6 ] = new GetClaimDirection( GetClaimDirection_XOY );
            m_getClaimDirections[ 7 ] = new GetClaimDirection( GetClaimDirection_XO_Y );
        }
        #endregion

        protected override void ArrangeLocation( Arrangementor arrangementor )
        {
            // eOY and eO_Y, plus eOX and eO_X when Distance is under FLAG, use the polygon search;
            // every other case, including all four oblique types, uses the normal search.
            if( this.VDirType == DirType.eOY
                || this.VDirType == DirType.eO_Y
                || ( this.IsShortThenFLAG() && ( this.VDirType == DirType.eOX ||
                        this.VDirType == DirType.eO_X ) ) )
            {
                ArrangeLocationAgintDimLine( arrangementor );
            }
            else
            {
                ArrangeLocationNormal( arrangementor );
            }
        }

        /// <summary>
        /// Keeps asking arrangementor.ClaimPolygon for the text box at a growing distance from
        /// CenterFar until it returns a polygon, registers that polygon, then works out TextPos
        /// from its centre.
        /// </summary>
        private void ArrangeLocationAgintDimLine( Arrangementor arrangementor )
        {
            double dWidth = this.TextWidth;
            double dHeight = this.TextHeight;
            // 15° in radians, passed as the last ClaimPolygon argument.
            double dAngle = 15 / 180.0 * PI;

            double dWidthH = dWidth / 2 + this.DIMGAP;
            // The start distance is the hypotenuse of half the text width plus DIMGAP and of 1.5
            // text heights (for eOX and eO_Y; 2 otherwise) plus DIMGAP. With width 4, height 2.5,
            // gap 0.625 and eOX, the sides 2.625 and 4.375 give about 5.10, and asin(2.625/5.10)
            // is about 0.54 rad.
            double dHeightV = ( this.VDirType == DirType.eOX || this.VDirType == DirType.eO_Y ? 3 / 2.0 : 2 ) * dHeight + this.DIMGAP;

            double dDistance = System.Math.Pow( dWidthH * dWidthH + dHeightV * dHeightV, 0.5 ); ;

            GePoint3d[] pts = this.GetTextBorder();
            GePoint3d ptCenter = new GePoint3d( (pts[0].X + pts[2].X)/2, (pts[0].Y + pts[2].Y)/2, 0 );
            GePoint3d[] pts2;
            // The loop ends only when ClaimPolygon returns non-null; each failed try adds 1.5,
            // which also narrows the asin angle passed on the next try.
            do
            {
                double dangle = System.Math.Asin( dWidthH / dDistance );
                pts2 = arrangementor.ClaimPolygon( CenterFar, pts, ptCenter, this.VDir, dDistance, dangle, dangle, dAngle );
                dDistance += 1.5;

            }while( pts2 == null );

            arrangementor.AddPersistent( pts2 );
            // Centre of the claimed polygon, taken from its diagonal corners 0 and 2.
            ptCenter = new GePoint3d( ( pts2[0].X + pts2[2].X ) / 2, ( pts2[0].Y + pts2[2].Y ) / 2, 0 );
            // dWidthH and dHeightV are reused as the X and Y of TextPos. For eOX and eO_X, X moves
            // right of the centre by half a text height plus DIMGAP, and Y moves half a width
            // toward CenterFar.Y. For eOY and eO_Y, X moves half a width toward CenterFar.X, and Y
            // moves down by half a height plus DIMGAP.
            switch( this.VDirType )
            {
                case DirType.eOX:
                case DirType.eO_X:
                    dWidthH = ptCenter.X + dHeight / 2 + this.DIMGAP;
                    dHeightV = ptCenter.Y + ( ptCenter.Y >= this.CenterFar.Y ? -dWidth : +dWidth ) / 2;
                    this.Dim.TextPos = new GePoint3d( dWidthH, dHeightV, 0 );
                    break;
                case DirType.eOY:
                case DirType.eO_Y:
                    dWidthH = ptCenter.X + ( ptCenter.X >= this.CenterFar.X ? -dWidth : +dWidth ) / 2;
                    dHeightV = ptCenter.Y - dHeight / 2 - this.DIMGAP;
                    this.Dim.TextPos = new GePoint3d( dWidthH, dHeightV, 0 );
                    break;
                // ArrangeLocation only sends the four axis types here, so this branch is not
                // reached from it.
                default:
                    throw new System.Exception( "If see this, there may have logic error in somewhere." );
            }
        }

        /// <summary>
        /// Starts at GetClaimDistance, and on each pass turns the current distance into a direction
        /// and a centre at CenterFar + dir × dDistance. It repeats while arrangementor.IsVisible
        /// reports that box (text width by text height plus DIMGAP), then reserves the same box.
        /// </summary>
        private void ArrangeLocationNormal( Arrangementor arrangementor )
        {
            double dWidth = this.TextWidth;
            double dHeight = this.TextHeight;

            GeDirection3d dir;

            double dDistance = GetClaimDistance( this.VDirType, dWidth, dHeight );
            GePoint3d ptCenter;
            do
            {
                dir = GetClaimDrection( dWidth, dHeight, dDistance );
                ptCenter = CenterFar + dir * dDistance;
                // The increment comes after the centre is computed, so the kept ptCenter uses the
                // last pass's distance, not the incremented one.
                dDistance += 1.5;
            } while( arrangementor.IsVisible( ptCenter, dWidth, dHeight + this.DIMGAP ) );

            arrangementor.AddPersistent( ptCenter, dWidth, dHeight + this.DIMGAP );

            this.Dim.TextPos = GetTextPos( ptCenter, dWidth, dHeight );
        }

        /// <summary>
        /// Moves from the box centre half a width toward CenterFar on X, and down by half a height
        /// plus DIMGAP on Y. With centre (10,5), CenterFar.X 12, width 4, height 2.5 and gap 0.625,
        /// this gives X 12 and Y 5 − 1.25 − 0.625 = 3.125.
        /// </summary>
        private GePoint3d GetTextPos( GePoint3d ptCenter, double dWidth, double dHeight )
        {
            GePoint3d pt = GePoint3d.Origin;
            pt.X = ptCenter.X + ( ptCenter.X < this.CenterFar.X ? dWidth / 2 : -dWidth / 2 );
            pt.Y = ptCenter.Y - dHeight / 2 - this.DIMGAP;

            return pt;
        }

        /// <summary>
        /// The base distance for each type is the hypotenuse of a term along the axis and a term
        /// across it, both built from the text size and DIMGAP; the default branch covers the four
        /// oblique types and never goes below 4. With width 4, height 2.5 and gap 0.625, eOX gives
        /// sqrt(6.625² + 1.875²) ≈ 6.89 and the default gives sqrt(7.8125² + 2.625²) ≈ 8.24.
        /// </summary>
        private double GetClaimDistance( DirType eDirType, double dWidth, double dHeight )
        {
            double dDistance = 0;
            switch( eDirType )
            {
                case DirType.eOX:
                    dDistance = ( ( dWidth * 3 / 2 ) + this.DIMGAP );
                    dDistance *= dDistance;
                    dDistance += ( dHeight / 2 + this.DIMGAP ) * ( dHeight / 2 + this.DIMGAP );
                    dDistance = System.Math.Pow( dDistance, 0.5 );
                    break;
                case DirType.eO_X:
                    // For eO_X, short dimensions start at twice (width + DIMGAP) along the axis
                    // instead of once.
                    if( this.IsShortThenFLAG() )
                    {
                        dDistance = 2 * ( dWidth + this.DIMGAP );
                        dDistance *= dDistance;
                        dDistance += ( dHeight / 2 + this.DIMGAP ) * ( dHeight / 2 + this.DIMGAP );
                        dDistance = System.Math.Pow( dDistance, 0.5 );
                    }
                    else
                    {
                        dDistance = dWidth + this.DIMGAP;
                        dDistance *= dDistance;
                        dDistance += ( dHeight / 2 + this.DIMGAP ) * ( dHeight / 2 + this.DIMGAP );
                        dDistance = System.Math.Pow( dDistance, 0.5 );
                    }
                    break;
                case DirType.eOY:
                    dDistance = 2 * ( dHeight + this.DIMGAP );
                    dDistance *= dDistance;
                    dDistance += ( dWidth / 2 + this.DIMGAP ) * ( dWidth / 2 + this.DIMGAP );
                    dDistance = System.Math.Pow( dDistance, 0.5 );
                    break;
                case DirType.eO_Y:
                    dDistance = ( ( dHeight * 3 / 2 ) + this.DIMGAP );
                    dDistance *= dDistance;
                    dDistance += ( dWidth / 2 + this.DIMGAP ) * ( dWidth / 2 + this.DIMGAP );
                    dDistance = System.Math.Pow( dDistance, 0.5 );
                    break;
                default:
                    dDistance = 2.5 * ( dHeight + this.DIMGAP );
                    dDistance *= dDistance;
                    dDistance += ( dWidth / 2 + this.DIMGAP ) * ( dWidth / 2 + this.DIMGAP );
                    dDistance = System.Math.Pow( dDistance, 0.5 );
                    if( dDistance < 4 )
                    {
                        dDistance = 4;
                    }
                    break;
            }
            // dAngle is folded into [0, π/2], so cos × sin is 0 for a line parallel to X or Y and
            // peaks at 0.5 at 45°; for example, Distance 10 at 45° adds 5.
            double dAngle = this.LineH.Direction.AngleTo( GeDirection3d.DY );
            if( dAngle > PI / 2 ) { dAngle = PI - dAngle; }

            return dDistance + Distance * System.Math.Cos( dAngle ) * System.Math.Sin( dAngle );
        }

        /// <summary>
        /// Dispatches through the delegate table by VDirType; each entry's formula relies on
        /// VDirAngle lying in the range that GetDirectionType gives for that type.
        /// </summary>
        private GeDirection3d GetClaimDrection( double dWidth, double dHeight, double dDistance )
        {
            return ClaimDrections[ (int)VDirType ]( dWidth, dHeight, dDistance );
        }

        /// <summary>
        /// Returns (x, ±h), where h is half the text height plus DIMGAP and x = sqrt(dDistance² −
        /// h²), so the unscaled vector is dDistance long; y is +h when Distance ≥ FLAG and −h when
        /// shorter.
        /// </summary>
        private GeDirection3d GetClaimDirectionOX( double dWidth, double dHeight, double dDistance )
        {
            double dDistance2 = dDistance * dDistance;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dWidth2 = System.Math.Pow( dDistance2 - dHeight2 * dHeight2, 0.5 );

            return new GeDirection3d( dWidth2, this.Distance >= FLAG ? dHeight2 : -dHeight2, 0 );
        }

        /// <summary>
        /// Same as the eOX case, with x negated.
        /// </summary>
        private GeDirection3d GetClaimDirectionO_X( double dWidth, double dHeight, double dDistance )
        {
            double dDistance2 = dDistance * dDistance;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dWidth2 = System.Math.Pow( dDistance2 - dHeight2 * dHeight2, 0.5 );

            return new GeDirection3d( -dWidth2, this.Distance >= FLAG ? dHeight2 : -dHeight2, 0 );
        }

        /// <summary>
        /// Fixes x at half the text width plus DIMGAP and solves y so that the unscaled vector is
        /// dDistance long; dDistance2 here holds the distance itself and is squared inside Pow.
        /// </summary>
        private GeDirection3d GetClaimDirectionOY( double dWidth, double dHeight, double dDistance )
        {
            double dDistance2 = dDistance;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = System.Math.Pow( dDistance2 * dDistance2 - dWidth2 * dWidth2, 0.5 );

            return new GeDirection3d( dWidth2, dHeight2, 0 );
        }

        /// <summary>
        /// Same as the eOY case, with y negated.
        /// </summary>
        private GeDirection3d GetClaimDirectionO_Y( double dWidth, double dHeight, double dDistance )
        {
            double dDistance2 = dDistance;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = System.Math.Pow( dDistance2 * dDistance2 - dWidth2 * dWidth2, 0.5 );

            return new GeDirection3d( dWidth2, -dHeight2, 0 );
        }

        /// <summary>
        /// Finds a point (x, y) at dDistance from the origin that lies on the line x = w + (y −
        /// h)/tanV, where w and h are half the text width and half the height, each plus DIMGAP,
        /// and tanV = tan(−VDirAngle). a, b and c come from putting that line into x² + y² =
        /// dDistance², and the larger root is taken. Example: VDirAngle −π/4, w 2.625, h 1.875 and
        /// dDistance 8 give y ≈ 5.27 and x ≈ 6.02, and 6.02² + 5.27² ≈ 64.
        /// </summary>
        private GeDirection3d GetClaimDirectionXOY( double dWidth, double dHeight, double dDistance )
        {
            double dAngle = -this.VDirAngle;
            double tanV = System.Math.Tan( dAngle );
            double tanV2 = tanV * tanV;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dDistance2 = dDistance;
            double a = ( 1 + tanV2 ) / tanV2;
            double b = 2 * dWidth2 / tanV - 2 * dHeight2 / tanV2;
            double c = -dDistance2 * dDistance2
                        + dWidth2 * dWidth2
                        - 2 * dWidth2 * dHeight2 / tanV
                        + dHeight2 * dHeight2 / tanV2;
            double d = b * b - 4 * a * c;
            double dHeight3 = ( -b + System.Math.Pow( d, 0.5 ) ) / ( 2 * a );
            double dWidth3 = dWidth2 + ( dHeight3 - dHeight2 ) / tanV;

            return new GeDirection3d( dWidth3, dHeight3, 0 );
        }

        /// <summary>
        /// Same construction using the line x = w + (h − y)/tanV with tanV = tan(VDirAngle); the
        /// root is returned negated as y.
        /// </summary>
        private GeDirection3d GetClaimDirectionXO_Y( double dWidth, double dHeight, double dDistance )
        {
            double dAngle = this.VDirAngle;
            double tanV = System.Math.Tan( dAngle );
            double tanV2 = tanV * tanV;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dDistance2 = dDistance;
            double a = ( 1 + tanV2 ) / tanV2;
            double b = 2 * dWidth2 / tanV + 2 * dHeight2 / tanV2;
            double c = -dDistance2 * dDistance2
                        + dWidth2 * dWidth2
                        + 2 * dWidth2 * dHeight2 / tanV
                        + dHeight2 * dHeight2 / tanV2;
            double d = b * b - 4 * a * c;
            double dHeight3 = ( -b + System.Math.Pow( d, 0.5 ) ) / ( 2 * a );
            double dWidth3 = dWidth2 + ( dHeight3 + dHeight2 ) / tanV;

            return new GeDirection3d( dWidth3, -dHeight3, 0 );
        }

        /// <summary>
        /// Same as the eXOY construction with tanV = tan(VDirAngle + π), which equals
        /// tan(VDirAngle); x is negated in the result.
        /// </summary>
        private GeDirection3d GetClaimDirection_XOY( double dWidth, double dHeight, double dDistance )
        {
            double dAngle = this.VDirAngle + PI;
            double tanV = System.Math.Tan( dAngle );
            double tanV2 = tanV * tanV;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dDistance2 = dDistance;
            double a = ( 1 + tanV2 ) / tanV2;
            double b = 2 * dWidth2 / tanV - 2 * dHeight2 / tanV2;
            double c = -dDistance2 * dDistance2
                        + dWidth2 * dWidth2
                        - 2 * dWidth2 * dHeight2 / tanV
                        + dHeight2 * dHeight2 / tanV2;
            double d = b * b - 4 * a * c;
            double dHeight3 = ( -b + System.Math.Pow( d, 0.5 ) ) / ( 2 * a );
            double dWidth3 = dWidth2 + ( dHeight3 - dHeight2 ) / tanV;

            return new GeDirection3d( -dWidth3, dHeight3, 0 );
        }

        /// <summary>
        /// Same as the eXO_Y construction with tanV = tan(π − VDirAngle); both components are
        /// negated in the result.
        /// </summary>
        private GeDirection3d GetClaimDirection_XO_Y( double dWidth, double dHeight, double dDistance )
        {
            double dAngle = PI - this.VDirAngle;
            double tanV = System.Math.Tan( dAngle );
            double tanV2 = tanV * tanV;
            double dWidth2 = dWidth / 2 + this.DIMGAP;
            double dHeight2 = dHeight / 2 + this.DIMGAP;
            double dDistance2 = dDistance;
            double a = ( 1 + tanV2 ) / tanV2;
            double b = 2 * dWidth2 / tanV + 2 * dHeight2 / tanV2;
            double c = -dDistance2 * dDistance2
                        + dWidth2 * dWidth2
                        + 2 * dWidth2 * dHeight2 / tanV
                        + dHeight2 * dHeight2 / tanV2;
            double d = b * b - 4 * a * c;
            double dHeight3 = ( -b + System.Math.Pow( d, 0.5 ) ) / ( 2 * a );
            double dWidth3 = dWidth2 + ( dHeight3 + dHeight2 ) / tanV;

            return new GeDirection3d( -dWidth3, -dHeight3, 0 );
        }

        protected GetClaimDirection[] ClaimDrections
        {
            get { return m_getClaimDirections; }
        }

        /// <summary>
        /// Each entry takes the text width, text height and current claim distance, and returns the
        /// direction from CenterFar to the text-box centre.
        /// </summary>
        protected delegate GeDirection3d GetClaimDirection( double dWidth, double dHeight, double dDistance );
        #region field
        /// <summary>
        /// Eight entries, one per DirType, filled in the constructor in DirType's numeric order.
        /// </summary>
        protected GetClaimDirection[] m_getClaimDirections;
        #endregion
    }
}
