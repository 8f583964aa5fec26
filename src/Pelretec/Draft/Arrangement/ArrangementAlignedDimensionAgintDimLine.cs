/*
 * Places the text of an aligned dimension during layout and stores the result in m_dim.TextPos.
 * ArrangeLocation picks one of two strategies. ArranageOnDirection steps outward from CenterFar
 * along a direction found by intersecting a line with a circle, and stops at the first spot for
 * which Arrangementor.IsVisible returns false. ArrangeNormal grows a claim radius until
 * Arrangementor.ClaimPolygon returns a polygon. Both strategies call AddPersistent before setting
 * TextPos, and the direction-based one falls back to ArrangeNormal once its distance passes 18.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Arrangement
{
    public class ArrangementAlignedDimensionAgintDimLine : ArrangementAlignedDimension
    {
        public ArrangementAlignedDimensionAgintDimLine(GmAlignedDimension dim, Specification.IsoDimensionSpec dimSpec)
            : base(dim, dimSpec)
        {
        }

        /// <summary>
        /// The direction-based placement is used only when LineH is parallel to the Y axis and
        /// DimOblique is more than 0.01 from both 0 and -PI2; every other case goes to
        /// ArrangeNormal.
        /// </summary>
        protected override void ArrangeLocation(Arrangementor arrangementor)
        {
            //水平方向偏移不为零的情况下，知需要按照对象方向进行摆放
            if (LineH.Direction.IsParallelTo(GeDirection3d.DY) && Math.Abs(m_dim.DimOblique) > 0.01 && Math.Abs(m_dim.DimOblique + PI2) > 0.01)
            {
                ArranageOnDirection(arrangementor);
                return;
            }

            //否则按照水平标注摆放原则
            ArrangeNormal(arrangementor);
        }

        #region 按照水平标注排布标注
        protected void ArrangeNormal(Arrangementor arrangementor)
        {
            double dWidth = TextWidth;
            double dHeight = TextHeight;
            // Five degrees in radians, about 0.0873, passed to ClaimPolygon as the border offset.
            double dBolderOffset = 5.0 / 180.0 * Math.PI;

            double radii = GetClaimMinRadii(dWidth, dHeight);
            GeDirection3d claimDir = GetClaimDrection();

            GePoint3d[] ptsTextRect = GetTextBorder();
            // Corners 0 and 2 are treated as opposite corners, so their midpoint is the
            // rectangle's center.
            GePoint3d ptTextCenter = new GePoint3d((ptsTextRect[0].X + ptsTextRect[2].X) / 2, (ptsTextRect[0].Y + ptsTextRect[2].Y) / 2, 0);
            GePoint3d[] textRect;
            for (; ; )
            {
                double minAngle, maxAngle;
                // The angle window depends on the radius, so it is recomputed on every pass.
                GetRotationPale(radii, dWidth, dHeight, out minAngle, out maxAngle);
                textRect = arrangementor.ClaimPolygon(CenterFar, ptsTextRect, ptTextCenter, claimDir, radii, minAngle, maxAngle, dBolderOffset);
                if (textRect != null)
                    break;

                // Each failed claim widens the radius by 1.5 and tries again.
                radii += 1.5;
            }

            // The claimed polygon is recorded with the arrangementor before TextPos is derived
            // from its center.
            arrangementor.AddPersistent(textRect);
            m_dim.TextPos = GetTextPos(textRect, dWidth, dHeight);
        }

        /// <summary>
        /// 计算当前标注所需要的最小空白半径以容纳标注文字（垂直标注方向）
        /// </summary>
        protected double GetClaimMinRadii(double dWidth, double dHeight)
        {
            // Returns the diagonal of a box whose width is half the text width plus DIMGAP and
            // whose height is 1.5 text heights plus DIMGAP for eOX, eO_Y, eXO_Y and e_XO_Y, or 2
            // text heights plus DIMGAP otherwise. For example, with width 8, height 2 and DIMGAP
            // 1, the default gives sqrt(5²+5²) ≈ 7.07 and the listed types give sqrt(5²+4²) ≈
            // 6.40.
            double dClaimWidth;
            double dClaimHeight;
            switch (VDirType)
            {
                case DirType.eOX:
                case DirType.eO_Y:
                case DirType.eXO_Y:
                case DirType.e_XO_Y:
                    dClaimWidth = dWidth / 2 + DIMGAP;
                    dClaimHeight = dHeight * 1.5 + DIMGAP;
                    break;
                default:
                    dClaimWidth = dWidth / 2 + DIMGAP;
                    dClaimHeight = dHeight * 2 + DIMGAP;
                    break;
            }
            return Math.Pow(dClaimWidth * dClaimWidth + dClaimHeight * dClaimHeight, 0.5);
        }
        /// <summary>
        /// 获取标注所在器件的方向
        /// </summary>
        protected GeDirection3d GetClaimDrection()
        {
            // Projects the DimLine point onto the Start–End line. If the point lies more than 0.01
            // off that line, the direction points from the projection to it; otherwise VDir is
            // used.
            GeLine3d line = new GeLine3d(m_dim.Start, m_dim.End);
            GePoint3d ptDimLine = m_dim.DimLine;
            GePoint3d ptLineHorizontal = line.GetOrthogonalProjection(ptDimLine);
            if (ptDimLine.DistanceTo(ptLineHorizontal) > 0.01)
            {
                return new GeDirection3d(new GeVector3d(ptLineHorizontal, ptDimLine));
            }
            else
            {
                return VDir;
            }
        }
        /// <summary>
        /// 获取标注所在器件的旋转矩阵中可用的角度范围（垂直标注方向）
        /// </summary>
        protected void GetRotationPale(double dRadii, double dWidth, double dHeight, out double dMinAngle, out double dMaxAngle)
        {
            // Each bound is the angle whose sine is dY/dRadii, computed as atan2(dY, sqrt(r² −
            // dY²)). The lower bound uses half the width plus DIMGAP, and the upper bound is PI2
            // minus the angle for twice the height plus DIMGAP. With width 8, height 2, DIMGAP 1
            // and r = sqrt(50), both dY are 5, so the range is π/4 to PI2 − π/4. An r smaller than
            // dY makes Math.Pow return NaN.
            double dY;
            double dX;

            double dPow2Radii = dRadii * dRadii;

            dY = dWidth / 2 + DIMGAP;
            dX = Math.Pow(dPow2Radii - dY * dY, 0.5);
            dMinAngle = Math.Atan2(dY, dX);

            dY = dHeight * 2 + DIMGAP;
            dX = Math.Pow(dPow2Radii - dY * dY, 0.5);
            dMaxAngle = PI2 - Math.Atan2(dY, dX);
        }
        /// <summary>
        /// 根据文字中心点计算文字实际所在位置对象中心点（垂直标注方向）
        /// </summary>
        protected GePoint3d GetTextPos(GePoint3d[] textRect, double dWidth, double dHeight)
        {
            GePoint3d ptTextCenter = new GePoint3d((textRect[0].X + textRect[2].X) / 2, (textRect[0].Y + textRect[2].Y) / 2, 0);
            return GetTextPos(ptTextCenter, dWidth, dHeight);
        }
        /// <summary>
        /// 根据文字中心点计算文字实际所在位置对象中心点（垂直标注方向）
        /// </summary>
        protected GePoint3d GetTextPos(GePoint3d ptTextCenter, double dWidth, double dHeight)
        {
            //此处尺寸需要按照标注方向调整
            dWidth /= 2;
            dHeight /= 2;

            // Recomputes the claim direction the same way GetClaimDrection does.
            GePoint3d ptDimLine = m_dim.DimLine;
            GeLine3d line = new GeLine3d(m_dim.Start, m_dim.End);
            GePoint3d ptLineHorizontal = line.GetOrthogonalProjection(ptDimLine);
            GeDirection3d claimDir;
            if (ptDimLine.DistanceTo(ptLineHorizontal) > 0.01)
            {
                claimDir = new GeDirection3d(new GeVector3d(ptLineHorizontal, ptDimLine));
            }
            else
            {
                claimDir = VDir;
            }

            double dOffset;
            double dRadii;
            // The case is chosen by the direction type of the claim direction, not of VDir.
            DirType dt = GetDirectionType(claimDir);
            switch (dt)
            {
                case DirType.eOX:
                case DirType.eO_X:
                    // X moves by half the height plus DIMGAP, and Y moves half the width toward
                    // CenterFar: down when the center is at or above CenterFar.Y, up otherwise.
                    dOffset = ptTextCenter.X + dHeight + DIMGAP;
                    double dThis = ptTextCenter.Y >= CenterFar.Y ? -dWidth : dWidth;
                    dRadii = ptTextCenter.Y + dThis;
                    return new GePoint3d(dOffset, dRadii, 0);
                case DirType.eOY:
                case DirType.eO_Y:
                    // X moves half the width toward CenterFar, and Y drops by half the height plus
                    // DIMGAP.
                    double dThis1 = ptTextCenter.X >= CenterFar.X ? -dWidth : dWidth;
                    dOffset = ptTextCenter.X + dThis1;

                    dRadii = ptTextCenter.Y - dHeight - DIMGAP;
                    return new GePoint3d(dOffset, dRadii, 0);
                case DirType.eXOY:
                case DirType.e_XOY:
                case DirType.eXO_Y:
                case DirType.e_XO_Y:
                    {
                        // dir runs along Start–End, oriented toward increasing Y.
                        GePoint3d start = m_dim.Start;
                        GePoint3d end = m_dim.End;
                        GeDirection3d dir;
                        if (start.Y < end.Y)
                        {
                            dir = new GeDirection3d(new GeVector3d(start, end));
                        }
                        else
                        {
                            dir = new GeDirection3d(new GeVector3d(end, start));
                        }

                        GeLine3d baseLine = new GeLine3d(CenterFar, claimDir);
                        // dRadii is the perpendicular distance from the text center to the line
                        // through CenterFar along claimDir. dPow2_distanceToCenterFar holds the
                        // unsquared distance and is squared on the next line, so ptOn is the foot
                        // of that perpendicular when the center lies ahead of CenterFar.
                        dRadii = baseLine.DistanceTo(ptTextCenter);
                        double dPow2_distanceToCenterFar = ptTextCenter.DistanceTo(CenterFar);
                        GePoint3d ptOn = CenterFar + claimDir * Math.Pow(dPow2_distanceToCenterFar * dPow2_distanceToCenterFar - dRadii * dRadii, 0.5);

                        switch (dt)
                        {
                            case DirType.eXOY:
                            case DirType.e_XOY:
                                // Steps back against claimDir by half the height plus DIMGAP, and
                                // along dir by half the width, negated when the center is above
                                // ptOn.
                                return ptTextCenter - claimDir * (dHeight + DIMGAP) + dir * (ptTextCenter.Y > ptOn.Y ? -dWidth : dWidth);//水平偏移量
                            case DirType.eXO_Y:
                            case DirType.e_XO_Y:
                                // Same as the previous case, but steps forward along claimDir.
                                return ptTextCenter + claimDir * (dHeight + DIMGAP) + dir * (ptTextCenter.Y > ptOn.Y ? -dWidth : dWidth);//水平偏移量
                        }
                        throw new Exception("This message will never show!");
                    }
            }
            // Direction types not listed above reach this exception.
            throw new Exception("This message will never show!");
        }
        #endregion

        #region 按照对象方向摆放器件
        protected void ArranageOnDirection(Arrangementor arrangementor)
        {
            double dWidth = TextWidth;
            double dHeight = TextHeight;

            // Candidate centers lie dDistance from CenterFar, starting at the minimum claim radius
            // and growing by 1.5 per pass.
            double dDistance = GetClaimMinRadii(dWidth, dHeight);

            GePoint3d ptTextCenter = GePoint3d.Origin;
            do
            {
                // Breaking here skips the IsVisible test. If the starting radius already exceeds
                // 18, ptTextCenter stays at the origin and the code switches to ArrangeNormal
                // below.
                if (dDistance > 18)
                    break;

                GeDirection3d gd3 = GetClaimDirection(dWidth, dHeight, dDistance);
                ptTextCenter = CenterFar + gd3 * dDistance;

                // The increment comes before IsVisible is checked, so after the loop dDistance is
                // 1.5 beyond the accepted candidate's distance.
                dDistance += 1.5;
            } while (arrangementor.IsVisible(ptTextCenter, dHeight, dWidth));

            if (dDistance > 18)
            {
                ArrangeNormal(arrangementor);
                return;
            }

            arrangementor.AddPersistent(ptTextCenter, dHeight, dWidth);
            m_dim.TextPos = GetTextPos(ptTextCenter, dWidth, dHeight);
        }

        private GeDirection3d GetClaimDirection(double dWidth, double dHeight, double dDistance)
        {
            // Any other VDirType uses the eXOY solution.
            switch (VDirType)
            {
                case DirType.eXOY:
                    return GetClaimDirectionXOY(dWidth, dHeight, dDistance);
                case DirType.eXO_Y:
                    return GetClaimDirectionXO_Y(dWidth, dHeight, dDistance);
                case DirType.e_XOY:
                    return GetClaimDirection_XOY(dWidth, dHeight, dDistance);
                case DirType.e_XO_Y:
                    return GetClaimDirection_XO_Y(dWidth, dHeight, dDistance);
            }
            return GetClaimDirectionXOY(dWidth, dHeight, dDistance);
        }
        private GeDirection3d GetClaimDirectionXOY(double dWidth, double dHeight, double dDistance)
        {
            // Finds where the line y = k(x + hh) + hw, through (−hh, hw) with slope k, meets the
            // circle x² + y² = d². Substituting gives (k²+1)x² + 2k(hh·k + hw)x + (hh·k + hw)² −
            // d² = 0, and the larger root is taken. Example: k = 0, hw = 5 and d = 13 give x1 = 12
            // and y1 = 5.
            double hh = dHeight / 2 + DIMGAP;
            double hw = dWidth / 2 + DIMGAP;
            double k = Math.Tan(-VDirAngle);
            double d = dDistance;
            double a = k * k + 1;
            double b = 2 * k * (hh * k + hw);
            double c = hh * k + hw;
            c *= c;
            c -= d * d;

            double k1 = b * b - 4 * a * c;
            double x1 = (-b + Math.Pow(k1, 0.5)) / (2 * a);
            double y1 = k * x1 + hh * k + hw;

            return new GeDirection3d(x1, y1, 0);
        }
        /// <summary>
        /// Same solution as GetClaimDirectionXOY but with k = tan(VDirAngle), mirrored across the X
        /// axis by negating y.
        /// </summary>
        private GeDirection3d GetClaimDirectionXO_Y(double dWidth, double dHeight, double dDistance)
        {
            double hh = dHeight / 2 + DIMGAP;
            double hw = dWidth / 2 + DIMGAP;
            double k = Math.Tan(VDirAngle);
            double d = dDistance;
            double a = k * k + 1;
            double b = 2 * k * (hh * k + hw);
            double c = hh * k + hw;
            c *= c;
            c -= d * d;

            double k1 = b * b - 4 * a * c;
            double x1 = (-b + Math.Pow(k1, 0.5)) / (2 * a);
            double y1 = k * x1 + hh * k + hw;

            return new GeDirection3d(x1, -y1, 0);
        }
        /// <summary>
        /// Here the line is y = k(x − hh) + hw, through (hh, hw), and the result is mirrored across
        /// the Y axis by negating x.
        /// </summary>
        private GeDirection3d GetClaimDirection_XOY(double dWidth, double dHeight, double dDistance)
        {
            double hh = dHeight / 2 + DIMGAP;
            double hw = dWidth / 2 + DIMGAP;
            double k = Math.Tan(VDirAngle + PI);
            double d = dDistance;
            double a = k * k + 1;
            double b = 2 * k * (hw - hh * k);
            double c = hw - hh * k;
            c *= c;
            c -= d * d;

            double k1 = b * b - 4 * a * c;
            double x1 = (-b + Math.Pow(k1, 0.5)) / (2 * a);
            double y1 = k * x1 + hw - hh * k;

            return new GeDirection3d(-x1, y1, 0);
        }
        /// <summary>
        /// Same line as GetClaimDirection_XOY but with k = tan(VDirAngle − PI2), and both
        /// coordinates are negated.
        /// </summary>
        private GeDirection3d GetClaimDirection_XO_Y(double dWidth, double dHeight, double dDistance)
        {
            double hh = dHeight / 2 + DIMGAP;
            double hw = dWidth / 2 + DIMGAP;
            double k = Math.Tan(VDirAngle - PI2);
            double d = dDistance;
            double a = k * k + 1;
            double b = 2 * k * (hw - hh * k);
            double c = hw - hh * k;
            c *= c;
            c -= d * d;

            double k1 = b * b - 4 * a * c;
            double x1 = (-b + Math.Pow(k1, 0.5)) / (2 * a);
            double y1 = k * x1 + hw - hh * k;

            return new GeDirection3d(-x1, -y1, 0);
        }
        #endregion
    }
}
