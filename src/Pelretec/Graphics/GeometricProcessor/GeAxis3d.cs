namespace Pelretec.Graphics.GeometricProcessor
{
    using Pelretec.Converters;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// 3D空间轴
    /// </summary>
    [Description("3D空间轴")]
    [TypeConverter(typeof(GeGeAxis3dConverter))]
    public struct GeAxis3d
    {
        /// <summary>
        /// OX轴
        /// </summary>
        public static readonly GeAxis3d OX = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DX);
        /// <summary>
        /// OY轴
        /// </summary>
        public static readonly GeAxis3d OY = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DY);
        /// <summary>
        /// OZ轴
        /// </summary>
        public static readonly GeAxis3d OZ = new GeAxis3d(GePoint3d.Origin, GeDirection3d.DZ);
        private GePoint3d loc;
        private GeDirection3d vdir;

        /// <summary>
        /// 根据原点，方向
        /// </summary>
        /// <param name="P"></param>
        /// <param name="V"></param>
        public GeAxis3d(GePoint3d P, GeDirection3d V)
        {
            this.loc = P;
            this.vdir = V;
        }

        /// <summary>
        /// 根据2个点
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        public GeAxis3d(GePoint3d P1, GePoint3d P2)
        {
            this.loc = P1;
            // The axis runs from P1 toward P2. With equal points the difference is a zero vector,
            // and GeDirection3d's conversion decides what that becomes.
            this.vdir = (GeDirection3d)(P2 - P1);
        }

        /// <summary>
        /// 按位置/方向
        /// </summary>
        /// <param name="loc"></param>
        /// <param name="dir"></param>
        public GeAxis3d(GePoint3d loc, GeVector3d dir)
            : this(loc, dir.Direction)
        {
        }

        /// <summary>
        /// 夹角
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public double AngleTo(GeAxis3d Other)
        {
            return this.vdir.AngleTo(Other.vdir);
        }

        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsEqualTo(GeAxis3d Other)
        {
            // Default tolerances are 1E-10 for the location and 1E-12 for the direction.
            return this.IsEqualTo(Other, 1E-10, 1E-12);
        }

        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsEqualTo(GeAxis3d Other, double linearTolerance, double angularTolerance)
        {
            return (this.loc.IsEqualTo(Other.loc, linearTolerance) && this.vdir.IsEqualTo(Other.vdir, angularTolerance));
        }

        /// <summary>
        /// 是否平行
        /// </summary>
        /// <param name="Other"></param>
        /// <returns></returns>
        public bool IsParallelTo(GeAxis3d Other)
        {
            return this.IsParallelTo(Other, 1E-12);
        }

        /// <summary>
        /// 是否平行
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsParallelTo(GeAxis3d Other, double angularTolerance)
        {
            return this.vdir.IsParallelTo(Other.vdir, angularTolerance);
        }

        /// <summary>
        /// 是否方向相同
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsCodirectionalTo(GeAxis3d Other)
        {
            return this.IsCodirectionalTo(Other, 1E-12);
        }

        /// <summary>
        /// 是否方向相同
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsCodirectionalTo(GeAxis3d Other, double angularTolerance)
        {
            return this.vdir.IsEqualTo(Other.vdir, angularTolerance);
        }

        /// <summary>
        /// 是否相反
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsOppositeTo(GeAxis3d Other)
        {
            return this.IsOppositeTo(Other, 1E-12);
        }

        /// <summary>
        /// 是否相反/
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsOppositeTo(GeAxis3d Other, double angularTolerance)
        {
            return this.vdir.IsOppositeTo(Other.vdir, angularTolerance);
        }

        /// <summary>
        /// 是否垂直
        /// </summary>
        /// <param name="Other"></param>
        /// <returns></returns>
        public bool IsPerpendicularTo(GeAxis3d Other)
        {
            return this.IsPerpendicularTo(Other, 1E-12);
        }

        /// <summary>
        /// 是否垂直
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsPerpendicularTo(GeAxis3d Other, double angularTolerance)
        {
            return this.vdir.IsPerpendicularTo(Other.vdir, angularTolerance);
        }

        /// <summary>
        /// 是否同轴
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsCoaxialTo(GeAxis3d Other)
        {
            // The order here is angular tolerance first, then linear, which is the reverse of
            // IsEqualTo.
            return this.IsCoaxialTo(Other, 1E-12, 1E-10);
        }

        /// <summary>
        /// 是否同轴
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsCoaxialTo(GeAxis3d Other, double angularTolerance, double linearTolerance)
        {
            // The modulus of (this location − other location) × other direction is the distance
            // from this location to the other line when the direction has unit length. Example:
            // locations (0,0,0) and (0,3,0) with the other direction DZ give (0,−3,0) × (0,0,1) =
            // (−3,0,0), distance 3.
            GeXYZ V = this.loc.XYZ;
            V.Subtract(Other.loc.XYZ);
            V.Cross(Other.vdir.XYZ);
            double distance1 = V.Modulus;
            // The distance is measured both ways so that the result does not depend on which axis
            // is this one.
            GeXYZ offset2 = Other.loc.XYZ;
            offset2.Subtract(this.loc.XYZ);
            offset2.Cross(this.vdir.XYZ);
            double distance2 = offset2.Modulus;
            // Directions must be equal, not just parallel, so two axes on the same line but
            // pointing opposite ways are not coaxial.
            return ((this.vdir.IsEqualTo(Other.vdir, angularTolerance) && (distance1 <= linearTolerance)) && (distance2 <= linearTolerance));
        }

        /// <summary>
        /// 反向
        /// </summary>
        public void Reverse()
        {
            this.vdir.Reverse();
        }

        /// <summary>
        /// 据A1旋转
        /// </summary>
        /// <param name="A1"></param>
        /// <param name="angle"></param>
        public void Rotate(GeAxis3d A1, double angle)
        {
            this.loc.Rotate(A1, angle);
            this.vdir.Rotate(A1, angle);
        }

        /// <summary>
        /// 按点缩放
        /// </summary>
        /// <param name="P"></param>
        /// <param name="S"></param>
        public void Scale(GePoint3d P, double S)
        {
            this.loc.Scale(P, S);
            // A negative factor sends every point through P to the other side, so the axis must
            // point the opposite way. With S = 0 the location collapses onto P and the direction
            // is kept.
            if (S < 0.0)
            {
                this.vdir.Reverse();
            }
        }

        /// <summary>
        /// 变换
        /// </summary>
        /// <param name="T"></param>
        public void Transform(GeTransformation3d T)
        {
            this.loc.Transform(T);
            this.vdir.Transform(T);
        }

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="V"></param>
        public void Translate(GeVector3d V)
        {
            this.loc.Translate(V);
        }

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        public void Translate(GePoint3d P1, GePoint3d P2)
        {
            this.loc.Translate(P1, P2);
        }

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="offsetAlongDirection"></param>
        public void Translate(double offsetAlongDirection)
        {
            // Moves along the axis's own direction, and a negative offset moves backward. The
            // offset equals the distance moved only while the direction has unit length.
            this.loc.Translate(this.Direction * offsetAlongDirection);
        }

        /// <summary>
        /// 点镜像
        /// </summary>
        /// <param name="P"></param>
        public void Mirror(GePoint3d P)
        {
            this.loc.Mirror(P);
            // A point reflection reverses every direction.
            this.vdir.Reverse();
        }

        /// <summary>
        /// 轴镜像
        /// </summary>
        /// <param name="A1"></param>
        public void Mirror(GeAxis3d A1)
        {
            this.loc.Mirror(A1);
            this.vdir.Mirror(A1.vdir);
        }

        /// <summary>
        /// 按坐标系镜像
        /// </summary>
        /// <param name="A2"></param>
        public void Mirror(GeCoordinateSystem3d A2)
        {
            this.loc.Mirror(A2);
            this.vdir.Mirror(A2);
        }

        /// <summary>
        /// 后向排列
        /// </summary>
        /// <returns></returns>
        public GeAxis3d Reversed()
        {
            return new GeAxis3d(this.loc, this.vdir.Reversed());
        }

        /// <summary>
        /// 旋转后排列
        /// </summary>
        /// <param name="A1"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public GeAxis3d Rotated(GeAxis3d A1, double angle)
        {
            // The struct is copied by value, so only the copy is rotated and this axis is left
            // unchanged. The other ...ed methods work the same way.
            GeAxis3d result = this;
            result.Rotate(A1, angle);
            return result;
        }

        /// <summary>
        /// 缩放后排列
        /// </summary>
        /// <param name="P"></param>
        /// <param name="S"></param>
        /// <returns></returns>
        public GeAxis3d Scaled(GePoint3d P, double S)
        {
            GeAxis3d result = this;
            result.Scale(P, S);
            return result;
        }

        /// <summary>
        /// 变换后排列
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>
        public GeAxis3d Transformed(GeTransformation3d T)
        {
            GeAxis3d result = this;
            result.Transform(T);
            return result;
        }

        /// <summary>
        /// 按坐标平移后排列
        /// </summary>
        /// <param name="V"></param>
        /// <returns></returns>
        public GeAxis3d Translated(GeVector3d V)
        {
            GeAxis3d result = this;
            result.Translate(V);
            return result;
        }

        /// <summary>
        /// 按坐标平移后排列
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        /// <returns></returns>
        public GeAxis3d Translated(GePoint3d P1, GePoint3d P2)
        {
            GeAxis3d result = this;
            result.Translate(P1, P2);
            return result;
        }

        /// <summary>
        /// 偏移
        /// </summary>
        /// <param name="offsetAlongDirection"></param>
        /// <returns></returns>
        public GeAxis3d Translated(double offsetAlongDirection)
        {
            // Built directly instead of copying and translating, with the same result as
            // Translate(double) on a copy.
            return new GeAxis3d(this.loc.Translated(this.Direction * offsetAlongDirection), this.Direction);
        }

        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="P"></param>
        /// <returns></returns>
        public GeAxis3d Mirrored(GePoint3d P)
        {
            GeAxis3d result = this;
            result.Mirror(P);
            return result;
        }

        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="A1"></param>
        /// <returns></returns>
        public GeAxis3d Mirrored(GeAxis3d A1)
        {
            GeAxis3d result = this;
            result.Mirror(A1);
            return result;
        }

        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="A2"></param>
        /// <returns></returns>
        public GeAxis3d Mirrored(GeCoordinateSystem3d A2)
        {
            GeAxis3d result = this;
            result.Mirror(A2);
            return result;
        }

        /// <summary>
        /// 是否等于
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            if (!(other is GeAxis3d))
            {
                return false;
            }
            // Equality is tolerance based through IsEqualTo, so slightly different axes can
            // compare equal.
            return this.IsEqualTo((GeAxis3d)other);
        }

        /// <summary>
        /// 取哈希码
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 输出字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Format: {location,direction}.
            return ("{" + this.loc.ToString() + "," + this.vdir.ToString() + "}");
        }

        /// <summary>
        /// 位置
        /// </summary>
        [DisplayName("位置")]
        public GePoint3d Location
        {
            get
            {
                return this.loc;
            }
            set
            {
                this.loc = value;
            }
        }

        /// <summary>
        /// 方向
        /// </summary>
        [DisplayName("方向")]
        public GeDirection3d Direction
        {
            get
            {
                return this.vdir;
            }
            set
            {
                this.vdir = value;
            }
        }
    }
}
