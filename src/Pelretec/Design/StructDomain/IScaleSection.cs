/*
 * Contract for scaling a section's dimensions by a factor about a base point.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain
{
    public interface IScaleSection
    {
        void ScaleSectionDim(GePoint3d basePoint,double dScale);
    }
}
