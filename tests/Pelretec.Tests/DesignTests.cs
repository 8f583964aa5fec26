using System;
using Pelretec.Design;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// The design domain's placement rule (013 DesignNodeObject): a node's Pos, DirY and DirZ are
    /// stored in its owner's frame, and SetPos/GetPos convert through the chain of design owners.
    /// </summary>
    public class DesignTests
    {
        [Fact]
        public void APositionGivenInTheWorldIsStoredInTheOwnersTurnedFrameAndReadBack()
        {
            Site site = new Site();
            site.Pos = new GePoint3d(1000, 0, 0);
            Zone zone = new Zone();
            zone.Owner = site;
            zone.Pos = new GePoint3d(0, 500, 0);
            // Y along world -X with Z up: the zone's X axis is world +Y (X = DirY x DirZ).
            zone.DirY = GeDirection3d.DX.Reversed();
            zone.DirZ = GeDirection3d.DZ;
            Zone inner = new Zone();
            inner.Owner = zone;

            inner.SetPos(new GePoint3d(1000, 510, 3));

            Assert.True(inner.Pos.IsEqualTo(new GePoint3d(10, 0, 3), 1e-9), "stored " + inner.Pos);
            Assert.True(inner.GetPos().IsEqualTo(new GePoint3d(1000, 510, 3), 1e-9), "read " + inner.GetPos());
            Assert.True((zone.GetTransform() * GePoint3d.Origin).IsEqualTo(new GePoint3d(1000, 500, 0), 1e-9));
        }
    }
}
