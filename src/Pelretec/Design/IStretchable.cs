/*
 * Contract for objects that stretch or lengthen to a given result point.
 */
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Design
{
    public interface IStretchable
    {
	    void Stretch(GmPPoint ptResult);
        void Lengthen(GmPPoint ptResult);
    }
}
