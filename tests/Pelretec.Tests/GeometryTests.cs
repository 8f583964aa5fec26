/*
 * These tests check the geometry kernel's 3D transformations and how the geometric model applies
 * them. They cover composition order, inversion, how points, vectors and directions each respond,
 * and changes of coordinate system. They also cover transforming a swept body's nested path set,
 * filtering primitives by level and representation, and an arc keeping its start and running
 * direction. Every check compares through the two Near helpers with a 1e-9 tolerance, so the
 * worked values in the asserts must be exact up to rounding.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Xunit;

namespace Pelretec.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// Two points pass when IsEqualTo holds within 1e-9; the message prints both so a failed
        /// trace shows the actual coordinates.
        /// </summary>
        static void Near(GePoint3d expected, GePoint3d actual)
        {
            Assert.True(expected.IsEqualTo(actual, 1e-9), "expected " + expected + " got " + actual);
        }

        /// <summary>
        /// Vectors are compared by the length of their difference against 1e-9, so each component
        /// must match up to rounding.
        /// </summary>
        static void Near(GeVector3d expected, GeVector3d actual)
        {
            Assert.True((expected - actual).Magnitude < 1e-9, "expected " + expected + " got " + actual);
        }

        [Fact]
        public void ProductAppliesTheRightOperandFirst()
        {
            GeTransformation3d move = GeTransformation3d.Translation(new GeVector3d(10, 0, 0));
            GeTransformation3d turn = GeTransformation3d.Rotation(GeAxis3d.OZ, Math.PI / 2);
            GePoint3d p = new GePoint3d(1, 0, 0);

            // Trace: move*turn turns (1,0,0) to (0,1,0) first and then shifts it to (10,1,0);
            // turn*move shifts first to (11,0,0) and then turns it to (0,11,0).
            Near(new GePoint3d(10, 1, 0), (move * turn) * p);
            Near(new GePoint3d(0, 11, 0), (turn * move) * p);

            // Multiply adds its argument on the right and PreMultiply on the left, so both calls
            // build move*turn and must give (10,1,0).
            GeTransformation3d multiplied = move;
            multiplied.Multiply(turn);
            GeTransformation3d preMultiplied = turn;
            preMultiplied.PreMultiply(move);
            Near(new GePoint3d(10, 1, 0), multiplied * p);
            Near(new GePoint3d(10, 1, 0), preMultiplied * p);
        }

        [Fact]
        public void InvertedUndoesACompoundOfEveryForm()
        {
            // The compound mixes a translation, a rotation about a slanted axis off the origin, a
            // scaling about a point other than the origin, and a mirror, so every form must be
            // inverted.
            GeTransformation3d t = GeTransformation3d.Translation(new GeVector3d(1, 2, 3))
                * GeTransformation3d.Rotation(new GeAxis3d(new GePoint3d(5, 0, 0), new GeDirection3d(1, 1, 1)), 0.7)
                * GeTransformation3d.Scaling(new GePoint3d(2, 1, 0), 2.5)
                * GeTransformation3d.Mirroring(new GeCoordinateSystem3d(new GePoint3d(0, 0, 4), GeDirection3d.DZ, GeDirection3d.DX));
            // Scaling by -1 about the origin reflects through the origin; pre-multiplying makes it
            // the last step applied, so the inverse has to undo it first.
            t.PreMultiply(GeTransformation3d.Scaling(GePoint3d.Origin, -1));
            GePoint3d p = new GePoint3d(3, -4, 7);
            GeVector3d v = new GeVector3d(0.5, 2, -1);

            // Points exercise the translation part and the vector exercises only the linear part,
            // and inverting on both sides checks left and right inverse.
            Near(p, t.Inverted() * (t * p));
            Near(p, t * (t.Inverted() * p));
            Near(v, t.Inverted() * (t * v));
            // The final assertion expects t itself unchanged after inPlace.Invert().
            GeTransformation3d inPlace = t;
            inPlace.Invert();
            Near(p, inPlace * (t * p));
        }

        [Fact]
        public void PointsMoveWithTheAxisAndTranslationVectorsDoNot()
        {
            GeTransformation3d turn = GeTransformation3d.Rotation(new GeAxis3d(new GePoint3d(1, 1, 0), GeDirection3d.DZ), Math.PI);
            // A half turn about the axis through (1,1,0): (1,0,0) lies at offset (0,-1,0) from it,
            // which flips to (0,1,0), giving (1,2,0).
            Near(new GePoint3d(1, 2, 0), turn * new GePoint3d(1, 0, 0));
            // A vector ignores where the axis sits and only turns, so (1,0,0) becomes (-1,0,0).
            Near(new GeVector3d(-1, 0, 0), turn * new GeVector3d(1, 0, 0));

            GeTransformation3d move = GeTransformation3d.Translation(new GeVector3d(4, 5, 6)) * turn;
            // The added translation has no effect on vectors, and scaling about (9,9,9) by 3 only
            // stretches (0,0,2) to (0,0,6).
            Near(new GeVector3d(-1, 0, 0), move * new GeVector3d(1, 0, 0));
            Near(new GeVector3d(0, 0, 6), GeTransformation3d.Scaling(new GePoint3d(9, 9, 9), 3) * new GeVector3d(0, 0, 2));

            GeTransformation3d mirror = GeTransformation3d.Mirroring(GeCoordinateSystem3d.XOY);
            // Mirroring in XOY negates z only, so directions along Z flip while those along X
            // stay.
            Near(new GePoint3d(1, 2, -3), mirror * new GePoint3d(1, 2, 3));
            Assert.True((mirror * GeDirection3d.DZ).IsEqualTo(-GeDirection3d.DZ));
            Assert.True((mirror * GeDirection3d.DX).IsEqualTo(GeDirection3d.DX));
        }

        [Fact]
        public void TransformationChangesCoordinatesAndDisplacementMovesBetweenSystems()
        {
            // Origin (1,2,3), main direction along world X, X direction along world Y.
            GeGeneralCoordinateSystem3d local = new GeGeneralCoordinateSystem3d(new GePoint3d(1, 2, 3), GeDirection3d.DX, GeDirection3d.DY);
            GeTransformation3d toWorld = GeTransformation3d.Transformation(local, GeGeneralCoordinateSystem3d.WCS);
            GeTransformation3d toLocal = GeTransformation3d.Transformation(GeGeneralCoordinateSystem3d.WCS, local);

            Near(new GePoint3d(1, 2, 3), toWorld * GePoint3d.Origin);
            // Local X runs along world Y and the main direction (local Z) along world X. So local
            // (1,0,0) goes to (1,2,3)+(0,1,0)=(1,3,3), and local (0,0,2) goes to
            // (1,2,3)+(2,0,0)=(3,2,3), which toLocal maps back.
            Near(new GePoint3d(1, 3, 3), toWorld * new GePoint3d(1, 0, 0));
            Near(new GePoint3d(3, 2, 3), toWorld * new GePoint3d(0, 0, 2));
            Near(new GePoint3d(0, 0, 2), toLocal * new GePoint3d(3, 2, 3));
            // A system built from only an origin and a main direction sends local Z the same way,
            // so (0,0,2) again lands on (3,2,3).
            Near(new GePoint3d(3, 2, 3), GeTransformation3d.Transformation(new GePoint3d(1, 2, 3), GeDirection3d.DX) * new GePoint3d(0, 0, 2));

            // ToCoordinateSystem reads back the origin, main direction and X direction of the
            // system the matrix maps from.
            GeCoordinateSystem3d placed = toWorld.ToCoordinateSystem();
            Near(new GePoint3d(1, 2, 3), placed.Location);
            Assert.True(placed.Direction.IsEqualTo(GeDirection3d.DX));
            Assert.True(placed.XDirection.IsEqualTo(GeDirection3d.DY));

            GeGeneralCoordinateSystem3d target = new GeGeneralCoordinateSystem3d(new GePoint3d(0, 0, 10), GeDirection3d.DZ, GeDirection3d.DX);
            // Displacement carries local onto target: its origin (1,2,3) goes to (0,0,10). Local
            // (0,0,2), world (3,2,3), becomes target (0,0,2), that is (0,0,12).
            GeTransformation3d move = GeTransformation3d.Displacement(local, target);
            Near(new GePoint3d(0, 0, 10), move * new GePoint3d(1, 2, 3));
            Near(new GePoint3d(0, 0, 12), move * new GePoint3d(3, 2, 3));
        }

        [Fact]
        public void SweptBodyMovesItsPathPortionsAndSkipsEmptyOnes()
        {
            // The path set holds a line, a null entry and a nested set with a loop, so
            // transforming must recurse into sets and pass over the null without throwing.
            GmSet paths = new GmSet();
            paths.Add(new GmLine(new GePoint3d(0, 0, 0), new GePoint3d(2, 0, 0)));
            paths.Add(null);
            GmSet nested = new GmSet();
            GmLoop loop = new GmLoop();
            loop.Append(new GmVertex(new GePoint3d(1, 1, 0), 0.5));
            nested.Add(loop);
            paths.Add(nested);
            GmGensecStructBody body = new GmGensecStructBody();
            body.PathLoops = paths;

            // Turning 90° about Z and then lifting by 5 takes (2,0,0) to (0,2,5) and the vertex
            // (1,1,0) to (-1,1,5).
            body.TransformBy(GeTransformation3d.Translation(new GeVector3d(0, 0, 5)) * GeTransformation3d.Rotation(GeAxis3d.OZ, Math.PI / 2));

            GmLine line = (GmLine)paths.Portions[0];
            Near(new GePoint3d(0, 0, 5), line.StartPoint);
            Near(new GePoint3d(0, 2, 5), line.EndPoint);
            Near(new GePoint3d(-1, 1, 5), loop.Vertexs[0].Location);
            // A vertex's radius is a length, not a position, so it is kept at 0.5.
            Assert.Equal(0.5, loop.Vertexs[0].Radius);
        }

        [Fact]
        public void DrawFilterPassesCentreLinesOrSolidsByLevelAndLetsSetsThrough()
        {
            GmLine centreLine = new GmLine(GePoint3d.Origin, new GePoint3d(1, 0, 0));
            // A line with the centre-line flag set and the tube flag cleared counts as a centre
            // line, not a solid.
            centreLine.CenterLineFlag = true;
            centreLine.TubeFlag = false;
            GmLCylinder solid = new GmLCylinder();
            // A lower level bound of 7 puts the cylinder outside level 6.
            solid.LowerBoundOfLevels = 7;
            IPrimitiveFilter solidsAtLevel6 = new AndPrimitiveFilter(new LevelFilter(6), new RepresentationModeFilter(false, true));
            IPrimitiveFilter centreLinesAtLevel6 = new AndPrimitiveFilter(new LevelFilter(6), new RepresentationModeFilter(true, false));

            Assert.False(solidsAtLevel6.IsMatchedBy(centreLine));
            Assert.True(centreLinesAtLevel6.IsMatchedBy(centreLine));
            Assert.False(solidsAtLevel6.IsMatchedBy(solid));
            // With GmEntityLevel.All the level test is dropped, so the same cylinder passes on
            // representation alone.
            Assert.True(new AndPrimitiveFilter(new LevelFilter(GmEntityLevel.All), new RepresentationModeFilter(false, true)).IsMatchedBy(solid));
            // An empty set passes both filters, so filtering does not stop at sets.
            Assert.True(solidsAtLevel6.IsMatchedBy(new GmSet()));
        }

        [Fact]
        public void ArcKeepsItsStartPointAndRunningDirectionUnderRotationMirrorAndScale()
        {
            // A rotation, a mirror in a slanted plane and a uniform scale by 2; the mirror
            // reverses handedness, which must not reverse the arc.
            GeTransformation3d[] forms =
            {
                GeTransformation3d.Rotation(new GeAxis3d(new GePoint3d(0, 3, 0), GeDirection3d.DX), 1.1),
                GeTransformation3d.Mirroring(new GeCoordinateSystem3d(new GePoint3d(0, 0, 1), new GeDirection3d(1, 0, 1), GeDirection3d.DY)),
                GeTransformation3d.Scaling(new GePoint3d(1, 1, 1), 2),
            };
            foreach (GeTransformation3d form in forms)
            {
                GmArc arc = new GmArc();
                arc.CenterPos = new GePoint3d(1, 0, 0);
                arc.Normal = new GeDirection3d(0, 1, 1);
                arc.Radius = 2;
                arc.StartAngle = 0.3;
                arc.EndAngle = 1.9;
                GeAxis3d before = arc.GetAxisAtFirstPoint();

                arc.TransformBy(form);

                GeAxis3d after = arc.GetAxisAtFirstPoint();
                Near(form * before.Location, after.Location);
                Assert.True(after.Direction.IsEqualTo(form * before.Direction), "direction " + after.Direction);
                // The swept angle must stay 1.9 - 0.3 = 1.6 under every form.
                Assert.Equal(1.6, arc.EndAngle - arc.StartAngle, 9);
                // Abs keeps the expected radius positive if a form's scale factor is negative: 2
                // for the rotation and mirror if their factor has size 1, and 4 for the scale.
                Assert.Equal(2 * Math.Abs(form.ScaleFactor), arc.Radius, 9);
            }
        }
    }
}
