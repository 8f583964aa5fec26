/*
 * Spine turns its ordered list of child objects into a GmSet of straight and arc segments.
 * CreatePaths walks SubObjects in order: a plain SpinePoint gets a GmLine from the previous point,
 * and a Curve (read as a SpinePoint, then tested for Curve) uses the child after it as its end
 * point. The Curve's CurType then picks one builder, which adds lines and/or a GmArc between the
 * two neighbouring points. Most builders first test whether the two defining vectors are parallel
 * and, if so, add two lines through curve.Pos instead of an arc. Otherwise they move into a local
 * frame whose XY plane holds the arc, work in 2D there, and map the results back with the inverted
 * transform.
 */
namespace Pelretec.Design.StructDomain
{
    using System;
    using System.ComponentModel;
    using Pelretec.FrameWork;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;

    /// <summary>
    /// 骨架对象.
    /// </summary>
    public class Spine : NodeObject
    {
        #region 构造函数
        public Spine() { }
        #endregion

        #region 属性
        //备注: 较好的做法是让Spine继承NetNrGroup, 这样可以就直接拥有了Description和各种方向的属性.
        // 但是, 为了便于移植, 在功能简化后还是没有这样做.
        protected string m_strDescription;
        /// <summary>
        /// These three directions are only stored and exposed through the properties below; none of
        /// the path builders in this class read them.
        /// </summary>
        protected GeDirection3d m_vStartDrn;
        protected GeDirection3d m_vEndDrn;
        protected GeDirection3d m_vYDirection;

        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// The System.ComponentModel attributes only set the category, description and label shown
        /// for this property in a property grid.
        /// </summary>
        [Category("属性"), Description("起点切割面方向"), DisplayName("起点切割面方向")]
        public virtual GeDirection3d StartDrn
        {
            get { return m_vStartDrn; }
            set { m_vStartDrn = value; }
        }
        [Category("属性"), Description("终点切割面方向"), DisplayName("终点切割面方向")]
        public virtual GeDirection3d EndDrn
        {
            get { return m_vEndDrn; }
            set { m_vEndDrn = value; }
        }
        [Category("属性"), Description("Y方向"), DisplayName("Y方向")]
        public virtual GeDirection3d YDirection
        {
            get { return m_vYDirection; }
            set { m_vYDirection = value; }
        }

        #endregion

        #region 方法
        /// <summary>
        /// Returns null when there are fewer than two children or when the first or last child is a
        /// Curve, since a curve needs a point on each side. Example: children [A, C, B, D] with C a
        /// Curve: at i=1 the curve builder gets (A, C, B) and i moves to 2, then at i=3 a line B–D
        /// is added.
        /// </summary>
        public virtual GmSet CreatePaths()
        {
            int n = SubObjects.Count;

            if (n < 2)
                return null;

            if (SubObjects[0] is Curve || SubObjects[n - 1] is Curve)
                return null;

            GmSet paths = new GmSet();
            // If the first child is not a SpinePoint, prevPoint is null here.
            SpinePoint prevPoint = SubObjects[0] as SpinePoint;

            for (int i = 1; i < n; i++)
            {
                SpinePoint curPoint = SubObjects[i] as SpinePoint;

                // The ++i below uses the next child as the curve's end point and skips it in the
                // loop. If two Curves are adjacent, the second one is used only as that end point,
                // and its own CurType is never applied.
                if (curPoint is Curve)
                {
                    CreatePaths(paths, prevPoint, curPoint as Curve, SubObjects[++i] as SpinePoint);
                    // The next segment starts where the curve ended, not at the curve's control
                    // position.
                    prevPoint = SubObjects[i] as SpinePoint;
                }
                else
                {
                    paths.Add(new GmLine(prevPoint.Pos, curPoint.Pos));
                    prevPoint = curPoint;
                }
            }

            return paths;
        }

        /// <summary>
        /// CurType is matched exactly. "LINE", any other string and null all fall through to
        /// CreateLinePaths.
        /// </summary>
        private void CreatePaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            switch (curve.CurType)
            {
                case "RADI":
                    CreateRadiPaths(paths, prevPoint, curve, nextPoint); break;
                case "THRU":
                    CreateThruPaths(paths, prevPoint, curve, nextPoint); break;
                case "BULG":
                    CreateBulgPaths(paths, prevPoint, curve, nextPoint); break;
                case "FILL":
                    CreateFillPaths(paths, prevPoint, curve, nextPoint); break;
                case "CENT":
                    CreateCentPaths(paths, prevPoint, curve, nextPoint); break;
                case "LINE":
                default:
                    CreateLinePaths(paths, prevPoint, curve, nextPoint); break;
            }
        }

        /// <summary>
        /// Builds an arc from prevPoint to nextPoint. curve.Cpos is used only to test for parallel
        /// vectors and to decide which side of the chord the arc goes on. curve.Pos is used only in
        /// the straight-line fallback.
        /// </summary>
        private void CreateRadiPaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            GeVector3d prevVector = prevPoint.Pos - curve.Cpos;
            GeVector3d nextVector = nextPoint.Pos - curve.Cpos;

            // 如果两个向量平行, 则连接成一条线:
            if (prevVector.IsParallelTo(nextVector))
            {
                paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
                paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
                return;
            }

            // Since the parallel case has already returned, the cross product is non-zero and
            // gives the arc plane's normal.
            GeVector3d normal = prevVector.Crossed(nextVector);           // 这个是圆弧所在平面的法线.
            GeDirection3d nrmDrn = normal.Direction;                     // 这个是圆弧所在平面的法线方向.

            // 计算变换矩阵
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(prevPoint.Pos, nrmDrn), GeGeneralCoordinateSystem3d.WCS);

            // 变换其他内容:
            GePoint3d tgtNextPos = trans * nextPoint.Pos;
            // The chord length below is read as the distance of tgtNextPos from the origin, so
            // this code relies on the transform putting prevPoint.Pos at the local origin.
            GePoint3d tgtCentPos = trans * curve.Cpos;

            // The radius is half the chord by default, which gives a semicircle. With Radsetflag
            // it is raised to curve.Radius, but never lowered. Example: prev and next 10 apart
            // give chorLength 5; Radius 3 is ignored, and Radius 13 is used.
            double chorLength = tgtNextPos.XYZ.Modulus / 2, radius = chorLength;
            if (curve.Radsetflag && radius < curve.Radius) radius = curve.Radius;
            // acos(halfChord / radius) is the angle between the chord and the line from prevPoint
            // to the center. For chord 10 and radius 13 this is acos(5/13), about 1.176 rad. For
            // radius equal to half the chord it is 0, and the center lands on the chord midpoint.
            double sinVal = Math.Acos(chorLength / radius);                 // 从y轴正半轴起算到圆弧结束角度的角度
            // 判断该圆弧方向
            //（逆时针方向弧，逆时针方向旋转(点的始点到圆弧终点)向量，使其与始点向该圆心的方向平行，若该向量模量变小，旋转方向与z方向一致；否则，方向相反）
            // 如果判定方法不合理，也可按照逆时针方向弧的作用来判定：若始点到圆心的向量绕Z轴顺时针旋转，该向量与Z轴的夹角变大，则为顺时针，否则，为逆时针。
            GeVector3d ptConVec = tgtNextPos.ToVector();
            // The sign of this signed angle from the chord to Cpos about local Z tells which side
            // of the chord Cpos lies on.
            double dRadAngle = ptConVec.AngleWithRefTo(tgtCentPos.ToVector(), GeVector3d.ZAxis);
            GeVector3d vec;
            double startAngle, endAngle;
            // The two branches mirror each other. They rotate the chord direction by -sinVal or
            // +sinVal to get the prev-to-center vector, and they swap which endpoint supplies the
            // start angle.
            if (dRadAngle > 0.0)
            {
                ptConVec = tgtNextPos.ToVector();
                GeVector3d originPtZAxis = ptConVec.Normalized();
                // 以坐标原点为起点，绕z轴逆时针旋转sinVal，代表以y轴正方向起算到圆弧起点的向量
                // 这个向量是为了确定以prevPoint.Pos为坐标原点, 绕z轴逆时针旋转后的坐标位置：
                vec = originPtZAxis.Rotated(GeAxis3d.OZ, -sinVal) * radius;

                // ptConVec - vec is the center-to-next vector and -vec is the center-to-prev
                // vector, both measured from local X about local Z.
                startAngle = GeDirection3d.DX.AngleWithRefTo((ptConVec - vec).Direction, GeDirection3d.DZ);
                endAngle = GeDirection3d.DX.AngleWithRefTo((-1 * vec).Direction, GeDirection3d.DZ);
            }
            else
            {
                ptConVec = tgtNextPos.ToVector();
                GeVector3d originPtZAxis = ptConVec.Normalized();
                vec = originPtZAxis.Rotated(GeAxis3d.OZ, sinVal) * radius;

                startAngle = GeDirection3d.DX.AngleWithRefTo((-1 * vec).Direction, GeDirection3d.DZ);
                endAngle = GeDirection3d.DX.AngleWithRefTo((ptConVec - vec).Direction, GeDirection3d.DZ);
            }
            GmArc arc = new GmArc();
            arc.Normal = nrmDrn;

            // 下面这个的意思是点vec, 绕Normal方向 轴平移一小段 prevPost->0000的反向方; 求圆心位置:
            arc.CenterPos = prevPoint.Pos + trans.Inverted() * vec;

            arc.StartAngle = startAngle;
            arc.EndAngle = endAngle;
            arc.Radius = radius;

            paths.Add(arc);
        }

        /// <summary>
        /// Fits the circle through the three points prevPoint, curve.Pos and nextPoint. The local
        /// frame has its origin at prevPoint and its X axis along prev→curve.
        /// </summary>
        private void CreateThruPaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            GeVector3d prevVector = curve.Pos - prevPoint.Pos;
            GeVector3d nextVector = nextPoint.Pos - prevPoint.Pos;

            // 如果两个向量平行, 则连接成一条线:
            if (prevVector.IsParallelTo(nextVector))
            {
                paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
                paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
                return;
            }

            GeVector3d normal = prevVector.Crossed(nextVector);
            GeDirection3d nrmDrn = normal.Direction;

            // 计算变换矩阵
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(prevPoint.Pos, nrmDrn, prevVector.Direction), GeGeneralCoordinateSystem3d.WCS);

            // 变换向量
            prevVector.Transform(trans);
            // Only the in-plane X and Y of these vectors are read below. They lie in the plane
            // normal to nrmDrn, so their local Z is expected to be zero.
            nextVector.Transform(trans);

            // 变换prevPos:
            GePoint3d tgtPrevPos = trans * prevPoint.Pos;

            //要求变换后prevPos的坐标为(0,0,0), 求圆弧(x-bx)*(x-bx)+(y-by)*(y-by)=r2 已知点（0，0），点（cx,cy）,点（dx,dy）求圆弧圆心(X,Y)
            double bx = 0.0, by = 0.0;
            double cx = prevVector.X, cy = prevVector.Y;
            double dx = nextVector.X, dy = nextVector.Y;
            // Circumcenter of the origin, C and D. The parallel check above keeps k1 non-zero.
            // Example: C=(2,0), D=(0,2) give k1=2, k2=k3=4, x=1, y=1 and r=√2, and each point is
            // √2 from (1,1).
            double k1 = (cx * dy - dx * cy) / 2.0;
            double k2 = cx * cx + cy * cy;
            double k3 = dx * dx + dy * dy;
            double x = (dy * k2 - cy * k3) / (4 * k1), X = bx + x;
            double y = (cx * k3 - dx * k2) / (4 * k1), Y = by + y;
            double r = Math.Sqrt(x * x + y * y);

            // 起始轴向:
            GePoint3d center = trans.Inverted() * new GePoint3d(X, Y, 0.0);
            GeDirection3d baseVector;
            // Angles from here on are measured in world space about nrmDrn, from the DX direction
            // carried into a frame built from that normal.
            baseVector = GeTransformation3d.Transformation(GePoint3d.Origin, nrmDrn) * GeDirection3d.DX;

            //开始角度
            GeVector3d prsVector = prevPoint.Pos - center;
            double startAngle = baseVector.AngleWithRefTo(prsVector.Direction, nrmDrn);
            if (startAngle < 0) startAngle += 2 * Math.PI;

            //终点角度
            GeVector3d nextVector2 = nextPoint.Pos - center;
            double endAngle = baseVector.AngleWithRefTo(nextVector2.Direction, nrmDrn);
            // The end angle is kept in (0, 2π] while the start angle is in [0, 2π), so a zero end
            // angle becomes 2π rather than equalling a zero start.
            if (endAngle <= 0) endAngle += 2 * Math.PI;     //起始角度不能等于终止角度

            //中间角度
            double center2 = baseVector.AngleWithRefTo((curve.Pos - center).Direction, nrmDrn);
            if (center2 < 0) center2 += 2 * Math.PI;

            //有可能这个圆弧并不是以Y起始方向递增的。
            if (center2 > endAngle)
            {
                double temp = startAngle;
                startAngle = endAngle;
                endAngle = temp;
            }

            GmArc arc = new GmArc();
            arc.Normal = nrmDrn;
            arc.CenterPos = center;
            arc.StartAngle = startAngle;
            arc.EndAngle = endAngle;
            arc.Radius = r;
            paths.Add(arc);
        }

        /// <summary>
        /// Same construction as CreateRadiPaths, but the radius and center offset come from
        /// curve.Bulge instead of a radius. A zero bulge gives two straight lines.
        /// </summary>
        private void CreateBulgPaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            GeVector3d prevVector = prevPoint.Pos - curve.Cpos;
            GeVector3d nextVector = nextPoint.Pos - curve.Cpos;

            // 如果两个向量平行, 则连接成一条线:
            if (prevVector.IsParallelTo(nextVector) || curve.Bulge == 0)
            {
                paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
                paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
                return;
            }

            GeVector3d normal = prevVector.Crossed(nextVector);           // 这个是圆弧所在平面的法线.
            GeDirection3d nrmDrn = normal.Direction;                    // 这个是圆弧所在平面的法线方向.

            // 计算变换矩阵
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(prevPoint.Pos, nrmDrn), GeGeneralCoordinateSystem3d.WCS);

            // 变换其他内容:
            GePoint3d tgtNextPos = trans * nextPoint.Pos;
            GePoint3d tgtCentPos = trans * curve.Cpos;

            // With t = |2b/(1+b²)|, the radius is halfChord / t. When b is the tangent of a
            // quarter of the included angle, t is the sine of half that angle. Example: b=0.5
            // gives t=0.8, so chord 10 gives radius 6.25. b=1 gives a semicircle on the chord
            // midpoint.
            double chorLength = tgtNextPos.XYZ.Modulus / 2, radius = chorLength / Math.Abs(2 * curve.Bulge / (1 + curve.Bulge * curve.Bulge));
            // This is the same angle as sinVal in CreateRadiPaths, since halfChord / radius equals
            // t. Because t is the same for b and 1/b, those two bulges give the same radius and
            // offset.
            double sinVal = Math.Acos(Math.Abs(2 * curve.Bulge / (1 + curve.Bulge * curve.Bulge)));               // 从y轴正半轴起算到圆弧结束角度的角度
            // 判断该圆弧方向
            //（逆时针方向弧，逆时针方向旋转(点的始点到圆弧终点)向量，使其与始点向该圆心的方向平行，若该向量模量变小，旋转方向与z方向一致；否则，方向相反）
            // 如果判定方法不合理，也可按照逆时针方向弧的作用来判定：若始点到圆心的向量绕Z轴顺时针旋转，该向量与Z轴的夹角变大，则为顺时针，否则，为逆时针。
            GeVector3d ptConVec = tgtNextPos.ToVector();
            double dRadAngle = ptConVec.AngleWithRefTo(tgtCentPos.ToVector(), GeVector3d.ZAxis);
            GeVector3d vec;
            double startAngle, endAngle;
            // Multiplying by Bulge means a negative bulge picks the opposite branch for the same
            // Cpos side.
            if (dRadAngle * curve.Bulge > 0)
            {//与旋转方向相同
                ptConVec = tgtNextPos.ToVector();
                GeVector3d originPtZAxis = ptConVec.Normalized();
                // 以坐标原点为起点，绕z轴逆时针旋转sinVal，代表以y轴正方向起算到圆弧起点的向量
                // 这个向量是为了确定以prevPoint.Pos为坐标原点, 绕z轴逆时针旋转后的坐标位置：
                vec = originPtZAxis.Rotated(GeAxis3d.OZ, -sinVal) * radius;

                startAngle = GeDirection3d.DX.AngleWithRefTo((ptConVec - vec).Direction, GeDirection3d.DZ);
                endAngle = GeDirection3d.DX.AngleWithRefTo((-1 * vec).Direction, GeDirection3d.DZ);
            }
            else
            {
                ptConVec = tgtNextPos.ToVector();
                GeVector3d originPtZAxis = ptConVec.Normalized();
                vec = originPtZAxis.Rotated(GeAxis3d.OZ, sinVal) * radius;

                startAngle = GeDirection3d.DX.AngleWithRefTo((-1 * vec).Direction, GeDirection3d.DZ);
                endAngle = GeDirection3d.DX.AngleWithRefTo((ptConVec - vec).Direction, GeDirection3d.DZ);
            }

            GmArc arc = new GmArc();
            arc.Normal = nrmDrn;

            // 下面这个的意思是点vec, 绕Normal方向 轴平移一小段 prevPost->0000的反向方; 求圆心位置:
            arc.CenterPos = prevPoint.Pos + trans.Inverted() * vec;

            arc.StartAngle = startAngle;
            arc.EndAngle = endAngle;
            arc.Radius = radius;

            paths.Add(arc);
        }

        /// <summary>
        /// Rounds the corner at curve.Pos with an arc of about curve.Radius that is tangent to the
        /// legs toward prevPoint and nextPoint. It adds trimmed lines on either side of the arc. A
        /// radius ≤ 0 gives two straight lines.
        /// </summary>
        private void CreateFillPaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            GeVector3d prevVector = prevPoint.Pos - curve.Pos;
            GeVector3d nextVector = nextPoint.Pos - curve.Pos;

            // 如果两个向量平行, 则连接成一条线:
            if (prevVector.IsParallelTo(nextVector) || curve.Radius <= 0)
            {
                paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
                paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
                return;
            }

            GeVector3d normal = prevVector.Crossed(nextVector);
            GeDirection3d nrmDrn = normal.Direction;

            // 计算变换矩阵
            GeTransformation3d d2w = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(curve.Pos, nrmDrn), GeGeneralCoordinateSystem3d.WCS);

            // 变换其他内容:
            prevVector.Transform(d2w);
            nextVector.Transform(d2w);

            //圆内切弧的实现: nextVector->zAxis<0 顺时针-2PI Small
            //                            >0 逆时针    Big
            double crossAngle = prevVector.AngleWithRefTo(nextVector, GeVector3d.ZAxis);
            GeVector3d workingVector = prevVector;
            bool bFlag = true;
            if (crossAngle > 0)
            {
                workingVector = nextVector;
                bFlag = false;
            }
            else
            {
                crossAngle += 2 * Math.PI;
                bFlag = true;
            }

            double radius = curve.Radius;
            // maxNorm holds the smaller of the two leg lengths.
            double maxNorm = prevVector.Magnitude > nextVector.Magnitude ? nextVector.Magnitude : prevVector.Magnitude;
            double limitedValue = maxNorm * Math.Tan(crossAngle / 2);
            // Tangent points lie radius/tan(θ/2) from the corner, so the radius is clamped to keep
            // them on the shorter leg. Example: θ=π/2, legs 4 and 6, Radius 10 give a limit of
            // 4·tan(π/4)=4, so the radius becomes 4.
            if (radius > limitedValue) radius = limitedValue;

            // This vector runs from the corner to the arc center along the bisector, with length
            // r/sin(θ/2). For θ=π/2 and r=4 that is about 5.66.
            GeVector3d centerToCutStart = workingVector.Normalized().Rotated(GeAxis3d.OZ, -crossAngle / 2) * radius / Math.Sin(crossAngle / 2);
            GeVector3d centerToTanStart = workingVector.Normalized().Rotated(GeAxis3d.OZ, Math.PI / 2) * radius;
            // The center-to-tangent offsets are perpendicular to the working leg. The second is
            // the first turned by π−θ, which is the span of the arc.
            GeVector3d centerToTanEnd = centerToTanStart.Rotated(GeAxis3d.OZ, Math.PI - crossAngle);
            GeTransformation3d w2d = d2w.Inverted();
            GmArc arc = new GmArc();
            arc.Normal = nrmDrn;
            GePoint3d cutStart, cutEnd;
            arc.CenterPos = (w2d * (centerToCutStart).ToPoint());
            double startAngle = GeDirection3d.DX.AngleWithRefTo(new GeDirection3d(centerToTanStart.XYZ), GeDirection3d.DZ);  //算角度时 (-PI,PI]
            if (startAngle < 0) startAngle += 2 * Math.PI;                 //转化为 [0,2PI)
            double EndAngle = GeDirection3d.DX.AngleWithRefTo(new GeDirection3d(centerToTanEnd.XYZ), GeDirection3d.DZ);  //算角度时 (-PI,PI]
            if (EndAngle <= 0) EndAngle += 2 * Math.PI;                 //转化为 (0,2PI]
            arc.StartAngle = startAngle;
            arc.EndAngle = EndAngle;
            arc.Radius = radius;

            if (bFlag)
            {
                cutStart = (centerToCutStart + centerToTanStart).ToPoint();
                cutEnd = (centerToCutStart + centerToTanEnd).ToPoint();
            }
            else
            {
                cutEnd = (centerToCutStart + centerToTanStart).ToPoint();
                cutStart = (centerToCutStart + centerToTanEnd).ToPoint();
            }

            // The cut points were built relative to the corner, which is the local origin, so w2d
            // returns them to world coordinates.
            cutStart.Transform(w2d);
            cutEnd.Transform(w2d);
            // The exact comparison skips a zero-length line, for example when the radius was
            // clamped so that the tangent point falls on this leg's end point.
            if (prevPoint.Pos != cutStart)
                paths.Add(new GmLine(prevPoint.Pos, cutStart));
            paths.Add(arc);
            if (nextPoint.Pos != cutEnd)
                paths.Add(new GmLine(cutEnd, nextPoint.Pos));
        }

        /// <summary>
        /// Draws an arc centered on curve.Pos itself, plus lines from prevPoint and nextPoint that
        /// are tangent to that circle. curve.Cpos, flattened into the arc plane, only steers which
        /// tangent side is used.
        /// </summary>
        private void CreateCentPaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            GeVector3d prevVector = prevPoint.Pos - curve.Pos;
            GeVector3d nextVector = nextPoint.Pos - curve.Pos;

            // 如果两个向量平行, 则连接成一条线:
            if (prevVector.IsParallelTo(nextVector))
            {
                paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
                paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
                return;
            }

            GeDirection3d nrmDrn = prevVector.Crossed(nextVector).Direction;                    // 这个是圆弧所在平面的法线方向.

            // 计算变换矩阵
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(curve.Pos, nrmDrn), GeGeneralCoordinateSystem3d.WCS);
            // 变换其他内容:
            prevVector.Transform(trans);
            nextVector.Transform(trans);

            double radius1 = prevVector.Magnitude;
            double radius2 = nextVector.Magnitude;
            // The radius defaults to the distance to the nearer neighbour. Radsetflag can only
            // shrink it, which keeps it at or below both distances, as GetTanPointsBy needs.
            double radius = radius1 > radius2 ? radius2 : radius1;
            if (curve.Radsetflag && curve.Radius < radius)
                radius = curve.Radius;
            GePoint3d tgtCentPos = trans * curve.Cpos;
            tgtCentPos.Z = 0;
            bool flag = false;

            GePoint3d tanPos1 = GePoint3d.Origin, tanPos2 = GePoint3d.Origin;
            // The tangent points come back relative to curve.Pos in the local frame. flag reports
            // that the clockwise pair was chosen.
            GetTanPointsBy(new GePoint3d(prevVector.XYZ), new GePoint3d(nextVector.XYZ), tgtCentPos, radius, ref tanPos1, ref tanPos2, ref flag);
            GmArc cent = new GmArc();
            cent.Normal = nrmDrn;
            cent.CenterPos = curve.Pos;
            //起始角度计算
            double startAngle = GeDirection3d.DX.AngleWithRefTo(new GeDirection3d(tanPos1.XYZ), GeDirection3d.DZ);
            if (startAngle < 0) startAngle += Math.PI * 2;
            double endAngle = GeDirection3d.DX.AngleWithRefTo(new GeDirection3d(tanPos2.XYZ), GeDirection3d.DZ);
            if (endAngle <= 0) endAngle += Math.PI * 2;
            // When the clockwise tangent pair was used, the angles are swapped so the arc still
            // runs the short way between the tangent points.
            if (flag == true)
            {
                double temp = startAngle;
                startAngle = endAngle;
                endAngle = temp;
            }
            cent.StartAngle = startAngle;
            cent.EndAngle = endAngle;
            cent.Radius = radius;

            GeTransformation3d w2d = trans.Inverted();
            tanPos1.Transform(w2d);
            tanPos2.Transform(w2d);
            // Exact comparison: with the default radius, the nearer neighbour lies on the circle,
            // so its tangent point equals it and no line is drawn.
            if (tanPos1 != prevPoint.Pos)//同实际的起始点画线，否则不画
                paths.Add(new GmLine(prevPoint.Pos, tanPos1));
            paths.Add(cent);
            if (tanPos2 != nextPoint.Pos)//同实际的终止点画线，否则不画
                paths.Add(new GmLine(tanPos2, nextPoint.Pos));
        }

        /// <summary>
        /// 计算小圆外切两点的坐标:
        /// </summary>
        private void GetTanPointsBy(GePoint3d ptPass1, GePoint3d ptPass2, GePoint3d ptConPos, double dRadius, ref GePoint3d ptTan1, ref GePoint3d ptTan2, ref bool bClockWise)
        {
            // From an outside point at distance d, the tangent touches the circle at that point's
            // direction turned by acos(r/d). Example: d=10, r=5 gives 60°. dRadius must not exceed
            // either distance, or Acos returns NaN.
            bClockWise = false;
            GeVector3d vectCon1 = ptPass1.ToVector();
            GeVector3d vectCon2 = ptPass2.ToVector();
            double dSin1 = Math.Acos(dRadius / vectCon1.Magnitude);
            double dSin2 = Math.Acos(dRadius / vectCon2.Magnitude);
            GeDirection3d v1wise, v2wise;
            GeDirection3d v1 = vectCon1.Direction;
            // The default pair turns the first point's direction counter-clockwise and the
            // second's clockwise.
            v1wise = v1.Rotated(GeAxis3d.OZ, dSin1); ;
            GeDirection3d v2 = vectCon2.Direction;
            v2wise = v2.Rotated(GeAxis3d.OZ, -dSin2);
            // A zero ptConPos keeps the default pair. Otherwise, if either tangent of the mirrored
            // pair lies closer in angle to ptConPos than the nearest default tangent, the mirrored
            // pair is used and the result is marked clockwise.
            if (ptConPos.ToVector().Magnitude != 0)
            {
                GeDirection3d pPosDir = new GeDirection3d(ptConPos.XYZ);
                double _dRotAngle1, _dRotAngle2, _dMinSin;
                _dRotAngle1 = pPosDir.AngleTo(v1wise);
                _dRotAngle2 = pPosDir.AngleTo(v2wise);
                _dMinSin = _dRotAngle1 < _dRotAngle2 ? _dRotAngle1 : _dRotAngle2;
                //判断是否按顺时针旋转, 起点向量的向量旋转方向
                GeDirection3d v1tempwise = vectCon1.Direction.Rotated(GeAxis3d.OZ, -dSin1);
                GeDirection3d v2tempwise = vectCon2.Direction.Rotated(GeAxis3d.OZ, dSin2);
                _dRotAngle1 = pPosDir.AngleTo(v1tempwise);
                _dRotAngle2 = pPosDir.AngleTo(v2tempwise);
                if (_dMinSin > _dRotAngle1 || _dMinSin > _dRotAngle2)
                {
                    v1wise = v1tempwise;
                    v2wise = v2tempwise;
                    bClockWise = true;
                }
            }

            // The tangent points are offsets from the local origin, which is the circle's center,
            // at distance dRadius.
            ptTan1.XYZ = v1wise.XYZ * dRadius;
            ptTan2.XYZ = v2wise.XYZ * dRadius;
        }

        /// <summary>
        /// This is the fallback used for "LINE" and for every unrecognised CurType: a straight
        /// corner through curve.Pos.
        /// </summary>
        private void CreateLinePaths(GmSet paths, SpinePoint prevPoint, Curve curve, SpinePoint nextPoint)
        {
            paths.Add(new GmLine(prevPoint.Pos, curve.Pos));
            paths.Add(new GmLine(curve.Pos, nextPoint.Pos));
        }
        #endregion
    }
}
