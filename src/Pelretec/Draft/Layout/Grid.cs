/*
 * Panel subclass with no behavior of its own; everything comes from Panel.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Layout
{
    public class Grid : Panel
    {
        public Grid()
            : base()
        {
        }
    }
}
