/*
 * Checks that catalogue point and geometry templates, written as parameter expressions, turn into
 * concrete geometry through GeometryFactory evaluated in a component's context. The first test
 * evaluates one axial point and a cylinder placed on it, then changes a parameter and points the
 * bore past the list. The second checks the direction of a port with no axis, and of a port placed
 * on that port.
 */
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// The catalogue's geometry job: a component's point set and geometry set, written as
    /// expressions over the component's parameters (PARAM n), evaluated through ExpParser in the
    /// component's own context (ContextHandleStrategyForCata).
    /// </summary>
    public class CatalogueComponentTests
    {
        [Fact]
        public void AComponentsPortAndCylinderFollowItsParametersThroughTheExpressionParser()
        {
            // The component supplies the values that PARAM n reads: here PARAM 1 is 100 and PARAM
            // 2 is 40.
            Component scom = new Component();
            scom.Param = new StdArrayList();
            scom.Param.Add(100.0);
            scom.Param.Add(40.0);

            GTPortSet ptse = new GTPortSet();
            GTAxialPPoint p1 = new GTAxialPPoint();
            p1.Number = 1;
            p1.Paxis = "-Y";
            // With PARAM 2 at 40 this gives 20, so the port sits 20 along -Y, at (0, -20, 0), as
            // asserted below.
            p1.Pdistance = "PARAM 2 / 2";
            p1.Pbore = "PARAM 1";
            p1.Pwidth = "0";
            p1.Pheight = "0";
            ptse.AddSub(p1);

            GTSCylinder cyl = new GTSCylinder();
            // An axis of "P1" places the cylinder on port 1 of the same point set, which is why
            // its location is asserted equal to the port's.
            cyl.Paxis = "P1";
            // 100 * 2 gives the asserted diameter of 200, and PARAM 2 gives the height of 40.
            cyl.Pdiameter = "PARAM 1 * 2";
            cyl.Pheight = "PARAM 2";
            cyl.Pdistance = "0";

            GmPPoint port = GeometryFactory.CreatePoint(p1, ptse, scom.GetContext());
            Assert.Equal(1, port.Number);
            Assert.Equal(100.0, port.Bore, 9);
            Assert.True(port.Axis.Location.IsEqualTo(new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, -20, 0)));
            Assert.Equal(-1.0, port.Axis.Direction.Y, 9);

            GmSCylinder body = Assert.IsType<GmSCylinder>(GeometryFactory.CreateEntity(cyl, ptse, scom.GetContext()));
            Assert.Equal(200.0, body.Diameter, 9);
            Assert.Equal(40.0, body.Height, 9);
            Assert.True(body.Axis.Location.IsEqualTo(port.Axis.Location));

            // PARAM n is one-based; a number past the list gives 0.
            scom.Param[1] = 60.0;
            p1.Pbore = "PARAM 3";
            // The point is evaluated again from the same template, so the new list value is read:
            // PARAM 2 is now 60, giving a distance of 30 and a location of (0, -30, 0).
            port = GeometryFactory.CreatePoint(p1, ptse, scom.GetContext());
            Assert.Equal(0.0, port.Bore, 9);
            Assert.True(port.Axis.Location.IsEqualTo(new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, -30, 0)));
        }

        [Fact]
        public void APortWithNoAxisTakesTheDefaultDirectionAlsoWhenAnotherPortIsPlacedOnIt()
        {
            Component scom = new Component();
            scom.Param = new StdArrayList();

            GTPortSet ptse = new GTPortSet();
            GTAxialPPoint p1 = new GTAxialPPoint();
            p1.Number = 1;
            p1.Pdistance = "0";
            p1.Pbore = "0";
            p1.Pwidth = "0";
            p1.Pheight = "0";
            ptse.AddSub(p1);
            GTAxialPPoint p2 = new GTAxialPPoint();
            p2.Number = 2;
            // Port 2 is placed 10 along port 1's axis, and port 1 has no axis of its own, so both
            // are expected to take the default direction GeDirection3d.DO.
            p2.Paxis = "P1";
            p2.Pdistance = "10";
            p2.Pbore = "0";
            p2.Pwidth = "0";
            p2.Pheight = "0";
            ptse.AddSub(p2);

            GmPPoint port1 = GeometryFactory.CreatePoint(p1, ptse, scom.GetContext());
            Assert.True(port1.Axis.Direction.IsEqualTo(Pelretec.Graphics.GeometricProcessor.GeDirection3d.DO));
            GmPPoint port2 = GeometryFactory.CreatePoint(p2, ptse, scom.GetContext());
            Assert.True(port2.Axis.Direction.IsEqualTo(Pelretec.Graphics.GeometricProcessor.GeDirection3d.DO));
        }
    }
}
