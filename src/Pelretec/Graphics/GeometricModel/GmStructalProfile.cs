/*
 * Structal body subtype that adds nothing to the base behavior.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public sealed class GmStructalProfile : GmStructalBody
    {

    }
}
