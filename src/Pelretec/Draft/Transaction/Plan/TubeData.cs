/*
 * Prepares one tube segment for plan drawing. From the tube's drawing direction it picks whether
 * the segment is ordered along X or along Y, ascending or descending, and then swaps the two
 * endpoints into that order. Pretreatment runs these two steps in sequence and must be called
 * after PipeDraftDirection, PointDraftStart and PointDraftEnd are set, because both steps read
 * them and the swap writes the points back. The chosen IsByX and IsASC flags are state that later
 * steps share: the endpoint swap, CreateWiderPort, which pushes the endpoints apart by a fixed
 * margin, and CreatePolygon, which builds a four-corner outline around the segment offset by a
 * radius. The remaining properties carry plain tube attributes such as color, radius, length and
 * extended data.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 内部用的管数据
    /// </summary>
    public class TubeData
    {
        /// <summary>
        /// CreatePolygon compares angles against this value in radians, treating a direction within
        /// 0.01 of an axis-aligned angle as exactly on that axis.
        /// </summary>
        public const double SPACE = 0.01;

        private GeDirection3d m_dirTubeDraft;
        private GeDirection3d m_dirView;
        private Color m_Color;
        private GePoint3d m_ptDraftStart;
        private GePoint3d m_ptDraftEnd;
        private double m_dDraftRadii;
        private double m_dDraftLength;
        private string m_strXData;
        private bool m_bIsSingle;

        private bool m_bPipeSingle;
        private bool m_bPipeCenterLine;

        /// <summary>
        /// Set by CreateSortOreder. True means the segment is ordered by its X coordinate, false
        /// means by Y.
        /// </summary>
        private bool m_bIsByX;
        /// <summary>
        /// Set together with m_bIsByX. True means the start point should hold the smaller
        /// coordinate on the chosen axis, false the larger.
        /// </summary>
        private bool m_bIsASC;


        public bool PipeSingle
        {
            get { return m_bPipeSingle; }
            set { m_bPipeSingle = value; }
        }

        public bool PipeCenterLine
        {
            get { return m_bPipeCenterLine; }
            set { m_bPipeCenterLine = value; }
        }

        /// <summary>
        /// 管的方向
        /// </summary>
        public GeDirection3d PipeDraftDirection
        {
            get { return m_dirTubeDraft; }
            set { m_dirTubeDraft = value; }
        }

        /// <summary>
        /// 视向
        /// </summary>
        public GeDirection3d ViewDirection
        {
            get { return m_dirView; }
            set { m_dirView = value; }
        }

        /// <summary>
        /// 开始的起点
        /// </summary>
        public GePoint3d PointDraftStart
        {
            get { return m_ptDraftStart; }
            set { m_ptDraftStart = value; }
        }

        /// <summary>
        /// 结束点
        /// </summary>
        public GePoint3d PointDraftEnd
        {
            get { return m_ptDraftEnd; }
            set { m_ptDraftEnd = value; }
        }

        /// <summary>
        /// 管子的颜色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// 管的半径
        /// </summary>
        public double DraftPipeRadii
        {
            get { return m_dDraftRadii; }
            set { m_dDraftRadii = value; }
        }

        /// <summary>
        /// 管的长度
        /// </summary>
        public double DraftLength
        {
            get { return m_dDraftLength; }
            set { m_dDraftLength = value; }
        }

        /// <summary>
        /// 扩展数据
        /// </summary>
        public string XData
        {
            get { return m_strXData; }
            set { m_strXData = value; }
        }

        /// <summary>
        /// 是否单线
        /// </summary>
        public bool IsSingle
        {
            get { return m_bIsSingle; }
            set { m_bIsSingle = value; }
        }

        /// <summary>
        /// 是否按X排序
        /// </summary>
        public bool IsByX
        {
            get { return m_bIsByX; }
            set { m_bIsByX = value; }
        }

        public bool IsASC
        {
            get { return m_bIsASC; }
            set { m_bIsASC = value; }
        }

        /// <summary>
        /// 在本坐标体系内，判断管线的绘制方向
        /// </summary>
        /// <param name="dbAngle"></param>
        private void CreateSortOreder(double dbAngle)
        {
            // 这一组是按X排序的
            #region
            double angel45Degree = Math.PI / 4.0;

            // Splits the angle into four quarter-turn sectors centred on the axis angles. Within
            // ±π/4 the order is X ascending, so 0.5 rad gives IsByX true and IsASC true. The
            // boundary values ±π/4 fall into this X group because its test runs first.
            if (dbAngle >= -angel45Degree && dbAngle <= angel45Degree)
            {
                IsByX = true;
                IsASC = true;
                return;

            }
            else if ((dbAngle >= -Math.PI && dbAngle <= -3.0 * angel45Degree) ||
                (dbAngle >= 3.0 * angel45Degree && dbAngle <= Math.PI))
            {
                // Angles from 3π/4 to π, or from -π to -3π/4, keep X ordering but descending. For
                // example, 3.0 rad gives IsByX true and IsASC false.
                IsByX = true;
                IsASC = false;
                return;
            }

            // 这一组是按Y排序的
            if (dbAngle > -3.0 * angel45Degree && dbAngle < -angel45Degree)
            {
                // Angles strictly between -3π/4 and -π/4, such as -π/2, give Y ascending.
                IsByX = false;
                IsASC = true;
                return;
            }
            else
            {
                // Everything else gives Y descending. That covers the open range from π/4 to 3π/4,
                // such as π/2, and any value outside [-π, π].
                IsByX = false;
                IsASC = false;
                return;
            }
            #endregion
        }

        /// <summary>
        /// Adds four corners in turn, start side then end side, each offset by dbRadii across the
        /// direction and then by dbSpace outward. The list is appended to and never cleared.
        /// </summary>
        private void CreatePolygon(List<GePoint3d> listPoints, GePoint3d ptStart, GePoint3d ptEnd, double dbRadii, double dbAngle, double dbSpace)
        {
            // 按着顺序（顺时针或者逆时针）将其四个端点生成在列表中
            GePoint3d pt = new GePoint3d();
            GePoint3d ptTemp, ptTempN;
            double cosAngle, sinAngle;

            // Reference angle for the two Y-ordered branches below.
            double halfPi = Math.PI / 2.0;

            // Each corner is moved a further dbSpace on both axes, with the sign set per corner.
            double outset = dbSpace;

            if (IsByX && IsASC)
            {
                #region By X IsASC
                // In this branch the first two corners are built around ptStart and the last two
                // around ptEnd.
                ptTemp = ptStart;
                ptTempN = ptEnd;
                // Negative angles and angles within SPACE of zero use the negated angle, so sin is
                // not negative for the negative angles in this sector.
                if (dbAngle < 0 || Math.Abs(dbAngle) < SPACE)
                {
                    if (Math.Abs(dbAngle) < SPACE)
                    {
                        // The end corners take the start's Y, so their Y values match the start
                        // corners. Example: angle 0, dbRadii 0.5, dbSpace 0.01, start (0,0), end
                        // (10,0.003). The end Y becomes 0, cos is 0.5 and sin is 0, giving corners
                        // (-0.01,0.51), (-0.01,-0.51), (10.01,-0.51), (10.01,0.51).
                        ptTempN.Y = ptTemp.Y;
                    }
                    cosAngle = Math.Cos(-dbAngle) * dbRadii;
                    sinAngle = Math.Sin(-dbAngle) * dbRadii;

                    pt.X = ptTemp.X - sinAngle - outset;
                    pt.Y = ptTemp.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    pt.X = ptTemp.X + sinAngle - outset;
                    pt.Y = ptTemp.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X + sinAngle + outset;
                    pt.Y = ptTempN.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X - sinAngle + outset;
                    pt.Y = ptTempN.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    return;
                }
                // Positive angles use the angle as is. Because sin(-a) equals -sin(a) and cos(-a)
                // equals cos(a), the swapped sin signs give the same corner formulas as the branch
                // above, without the Y alignment.
                cosAngle = Math.Cos(dbAngle) * dbRadii;
                sinAngle = Math.Sin(dbAngle) * dbRadii;
                pt.X = ptTemp.X + sinAngle - outset;
                pt.Y = ptTemp.Y + cosAngle + outset;
                listPoints.Add(pt);
                pt.X = ptTemp.X - sinAngle - outset;
                pt.Y = ptTemp.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X - sinAngle + outset;
                pt.Y = ptTempN.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X + sinAngle + outset;
                pt.Y = ptTempN.Y + cosAngle + outset;
                listPoints.Add(pt);
                return;
                #endregion
            }
            else if (IsByX && !IsASC)
            {
                #region By X IsDSC
                // Descending X: the first two corners come from ptEnd and the last two from
                // ptStart.
                ptTempN = ptStart;
                ptTemp = ptEnd;
                // Negative angles and angles within SPACE of ±π use π + angle. No endpoint
                // alignment is done in this branch.
                if (dbAngle < 0 || (Math.PI - Math.Abs(dbAngle)) < SPACE)
                {
                    cosAngle = Math.Cos(Math.PI + dbAngle) * dbRadii;
                    sinAngle = Math.Sin(Math.PI + dbAngle) * dbRadii;
                    pt.X = ptTemp.X + sinAngle - outset;
                    pt.Y = ptTemp.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    pt.X = ptTemp.X - sinAngle - outset;
                    pt.Y = ptTemp.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X - sinAngle + outset;
                    pt.Y = ptTempN.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X + sinAngle + outset;
                    pt.Y = ptTempN.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    return;
                }
                // Positive angles away from π use π − angle, with the sin signs flipped to match.
                cosAngle = Math.Cos(Math.PI - dbAngle) * dbRadii;
                sinAngle = Math.Sin(Math.PI - dbAngle) * dbRadii;
                pt.X = ptTemp.X - sinAngle - outset;
                pt.Y = ptTemp.Y + cosAngle + outset;
                listPoints.Add(pt);
                pt.X = ptTemp.X + sinAngle - outset;
                pt.Y = ptTemp.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X + sinAngle + outset;
                pt.Y = ptTempN.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X - sinAngle + outset;
                pt.Y = ptTempN.Y + cosAngle + outset;
                listPoints.Add(pt);
                #endregion
            }
            else if (!IsByX && IsASC)
            {
                #region By Y IsASC
                // Ascending Y: the corners start around ptStart and finish around ptEnd.
                ptTempN = ptEnd;
                ptTemp = ptStart;
                // Angles at or below -π/2, or within SPACE of -π/2, use π + angle.
                if (dbAngle <= -halfPi || Math.Abs(halfPi + dbAngle) < SPACE)
                {
                    if (Math.Abs(halfPi + dbAngle) < SPACE)
                    {
                        // Near -π/2 the end corners take the start's X, so a nearly vertical
                        // segment lines up in X.
                        ptTempN.X = ptTemp.X;
                    }
                    cosAngle = Math.Cos(Math.PI + dbAngle) * dbRadii;
                    sinAngle = Math.Sin(Math.PI + dbAngle) * dbRadii;
                    pt.X = ptTemp.X - sinAngle - outset;
                    pt.Y = ptTemp.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTemp.X + sinAngle + outset;
                    pt.Y = ptTemp.Y + cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X + sinAngle + outset;
                    pt.Y = ptTempN.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X - sinAngle - outset;
                    pt.Y = ptTempN.Y - cosAngle + outset;
                    listPoints.Add(pt);

                    return;
                }

                // Angles above -π/2 use the negated angle.
                sinAngle = Math.Sin(-dbAngle) * dbRadii;
                cosAngle = Math.Cos(-dbAngle) * dbRadii;
                pt.X = ptTemp.X - sinAngle - outset;
                pt.Y = ptTemp.Y + cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTemp.X + sinAngle + outset;
                pt.Y = ptTemp.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X + sinAngle + outset;
                pt.Y = ptTempN.Y - cosAngle + outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X - sinAngle - outset;
                pt.Y = ptTempN.Y + cosAngle + outset;
                listPoints.Add(pt);
                #endregion
            }
            else
            {
                // Descending Y: the corners start around ptStart and finish around ptEnd, with no
                // endpoint alignment.
                ptTemp = ptStart;
                ptTempN = ptEnd;
                // By Y IsDSC
                if (dbAngle <= halfPi || Math.Abs(halfPi - dbAngle) < SPACE)
                {
                    // Angles up to π/2, or within SPACE of it, use the angle directly.
                    cosAngle = Math.Cos(dbAngle) * dbRadii;
                    sinAngle = Math.Sin(dbAngle) * dbRadii;
                    pt.X = ptTemp.X + sinAngle + outset;
                    pt.Y = ptTemp.Y + cosAngle + outset;
                    listPoints.Add(pt);
                    pt.X = ptTemp.X - sinAngle - outset;
                    pt.Y = ptTemp.Y - cosAngle + outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X - sinAngle - outset;
                    pt.Y = ptTempN.Y - cosAngle - outset;
                    listPoints.Add(pt);
                    pt.X = ptTempN.X + sinAngle + outset;
                    pt.Y = ptTempN.Y + cosAngle - outset;
                    listPoints.Add(pt);
                    return;
                }
                // Angles above π/2 use π − angle, with the cos signs flipped to match.
                cosAngle = Math.Cos(Math.PI - dbAngle) * dbRadii;
                sinAngle = Math.Sin(Math.PI - dbAngle) * dbRadii;
                pt.X = ptTemp.X + sinAngle + outset;
                pt.Y = ptTemp.Y - cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTemp.X - sinAngle - outset;
                pt.Y = ptTemp.Y + cosAngle + outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X - sinAngle - outset;
                pt.Y = ptTempN.Y + cosAngle - outset;
                listPoints.Add(pt);
                pt.X = ptTempN.X + sinAngle + outset;
                pt.Y = ptTempN.Y - cosAngle - outset;
                listPoints.Add(pt);
            }
        }

        /// <summary>
        /// 创建直管的起始点和终止点
        /// </summary>
        private void CreateStartAndEndPort()
        {
            // 将点调整到标准的顺序
            bool bIsSwap = false;
            // Swaps when the start is on the wrong side for the chosen order: ascending wants
            // start ≤ end on the axis, descending wants start ≥ end. Example with IsByX and IsASC,
            // start (5,0) and end (2,0): 5 > 2 equals IsASC, so the points swap to start (2,0) and
            // end (5,0). When the axis coordinates are equal, the points swap only in descending
            // order.
            if (IsByX)
            {
                bIsSwap = (IsASC == (PointDraftStart.X > PointDraftEnd.X));
            }
            else
            {
                bIsSwap = (IsASC == (PointDraftStart.Y > PointDraftEnd.Y));
            }
            if (bIsSwap)
            {
                // Writes back through the properties, so after Pretreatment PointDraftStart and
                // PointDraftEnd follow the chosen order.
                GePoint3d ptTemp = PointDraftStart;
                PointDraftStart = PointDraftEnd;
                PointDraftEnd = ptTemp;
            }
        }

        /// <summary>
        /// Gives endpoints moved 0.02 apart on both axes along the sort direction. Ascending moves
        /// the start down and the end up; descending does the reverse. Example, ascending with
        /// start (0,0) and end (1,0): the result is (-0.02,-0.02) and (1.02,0.02). IsByX is not
        /// read, so both axes shift in every case.
        /// </summary>
        private void CreateWiderPort(out GePoint3d ptStart,out GePoint3d ptEnd)
        {
            ptStart = PointDraftStart;
            ptEnd = PointDraftEnd;
            double dbDist = 0.02;

            // 产生较长较宽的范围
            ptStart.X += (IsASC ? -dbDist : dbDist);
            ptStart.Y += (IsASC ? -dbDist : dbDist);
            ptEnd.X += (IsASC ? dbDist : -dbDist);
            ptEnd.Y += (IsASC ? dbDist : -dbDist);
        }

        /// <summary>
        /// 准备工作
        /// </summary>
        public void Pretreatment()
        {
            // Measures the tube direction's angle to DX with DZ as the reference axis. The sector
            // tests in CreateSortOreder cover [-π, π].
            double dbAngle = PipeDraftDirection.AngleWithRefTo(GeDirection3d.DX, GeDirection3d.DZ);
            CreateSortOreder(dbAngle);
            // Must follow CreateSortOreder, because the swap reads the IsByX and IsASC values it
            // sets.
            CreateStartAndEndPort();
        }
    };

}
