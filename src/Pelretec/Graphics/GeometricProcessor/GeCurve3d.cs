/*
 * Declares a parametric 3D curve. Subclasses supply the parameter range, continuity, reversal and
 * the derivatives D0 to DN, and the base builds conveniences on them. Value returns D0's point,
 * and Reversed reverses a Copy so the original keeps its orientation. Period is the length of the
 * parameter range, and the transformation hooks leave parameters unchanged by default.
 */
using System;

namespace Pelretec.Graphics.GeometricProcessor
{
    public abstract class GeCurve3d : GeEntity3d
    {
        public abstract double FirstParameter { get; }
        public abstract double LastParameter { get; }
        public abstract bool IsClosed { get; }
        public abstract GeContinuity Continuity { get; }
        public abstract bool IsPeriodic { get; }

        public abstract void Reverse();

        public abstract double ReversedParameter(double U);

        public abstract bool IsCN(int N);

        public abstract void D0(double U, out GePoint3d P);

        public abstract void D1(double U, out GePoint3d P, out GeVector3d V1);

        public abstract void D2(double U, out GePoint3d P, out GeVector3d V1, out GeVector3d V2);

        public abstract void D3(double U, out GePoint3d P, out GeVector3d V1, out GeVector3d V2, out GeVector3d V3);

        public abstract GeVector3d DN(double U, int N);

        public virtual double Period
        {
            get
            {
                // Only periodic curves have a period, so a range of 0 to 2π gives 2π; any other
                // curve throws InvalidOperationException.
                if (!IsPeriodic) throw new InvalidOperationException();
                return LastParameter - FirstParameter;
            }
        }

        public GePoint3d Value(double U)
        {
            GePoint3d P;
            D0(U, out P);
            return P;
        }

        public GeCurve3d Reversed()
        {
            GeCurve3d C = Copy() as GeCurve3d;
            C.Reverse();
            return C;
        }

        /// <summary>
        /// By default U maps to itself, matching the factor 1 from ParametricTransformation;
        /// GeLine3d scales both by the transformation's scale factor instead.
        /// </summary>
        public virtual double TransformedParameter(double U, GeTransformation3d T)
        {
            return U;
        }

        public virtual double ParametricTransformation(GeTransformation3d T)
        {
            return 1;
        }
    }
}
