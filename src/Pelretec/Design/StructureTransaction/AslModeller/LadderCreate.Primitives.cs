using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Primitives;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
	/// <summary>
    /// Nodeobject create utilities for Design Creator
    /// </summary>
    internal partial class LadderCreate
    {
        #region attribs create function

        /// <summary>
        /// create one new BOX for struct, placed by a position point and a direction point
        /// </summary>
        /// <param name="xlen">x dimension of box</param>
        /// <param name="ylen">y dimension of box</param>
        /// <param name="zlen">z dimension of box</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current box</param>
        /// <param name="newPos">new position</param>
        /// <param name="dirPtNum">direction point number of current box</param>
        /// <param name="newDir">new direction</param>
        /// <returns>A created GtDesBox</returns>
        private GTDesBox CreateBOX(double xlen, double ylen, double zlen, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum, GeDirection3d newDir)
        {
            GTDesBox box = NodeObject.CreateInstance(PdmsTypeManager.BOX) as GTDesBox;
            box.Xlength = xlen;
            box.Ylength = ylen;
            box.Zlength = zlen;
            box.Obstruct = obst;
            box.LowerBoundOfLevels = llev;
            box.UpperBoundOfLevels = ulev;
            GmPPoint posPt = box.GetPoint(posPtNum);
            GmPPoint dirPt = box.GetPoint(dirPtNum);
            // GePoint3d.MaxValue marks "keep the position"; it falls back to the point's own
            // location so the displacement adds no shift.
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            // GeDirection3d.DOrigin marks "keep the direction"; it falls back to the point's own
            // direction so the displacement adds no turn.
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = dirPt.Axis.Direction;
            }
            // One displacement maps the frame of the chosen point (its location and its direction)
            // onto the new frame, so the point lands on newPos and its direction turns to newDir.
            // When both inputs were left at their markers the two frames match and the box stays
            // where it was built.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt.Axis.Direction), new GeGeneralCoordinateSystem3d(newPos, newDir));
            box.TransformBy(trans);
            //attach this box to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(box);
            return box;
        }

        /// <summary>
        /// create one new BOX for struct, placed by a position point and its y and z directions
        /// </summary>
        /// <param name="xlen">x dimension of box</param>
        /// <param name="ylen">y dimension of box</param>
        /// <param name="zlen">z dimension of box</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current box</param>
        /// <param name="newPos">new position</param>
        /// <param name="newYDir">new y direction</param>
        /// <param name="newZDir">new z direction</param>
        /// <returns>A created GtDesBox</returns>
        private GTDesBox CreateBOX(double xlen, double ylen, double zlen, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, GeDirection3d newYDir, GeDirection3d newZDir)
        {
            GTDesBox box = NodeObject.CreateInstance(PdmsTypeManager.BOX) as GTDesBox;
            box.Xlength = xlen;
            box.Ylength = ylen;
            box.Zlength = zlen;
            box.Obstruct = obst;
            box.LowerBoundOfLevels = llev;
            box.UpperBoundOfLevels = ulev;
            if (newYDir == GeDirection3d.DOrigin)
            {
                newYDir = box.DirY;
            }
            if (newZDir == GeDirection3d.DOrigin)
            {
                newZDir = box.DirZ;
            }
            // Directions are set before the position point is read, because turning the box moves
            // where that point sits.
            box.DirY = newYDir;
            box.DirZ = newZDir;
            GmPPoint posPt = box.GetPoint(posPtNum);
            // move the current box point to right position
            if (newPos != posPt.Axis.Location && newPos != GePoint3d.MaxValue)
            {
                // Shifting Pos by the gap from the point to newPos carries the whole box so that
                // this point lands on newPos; nothing moves when newPos is the MaxValue marker or
                // is already there.
                box.Pos = box.Pos.Translated(posPt.Axis.Location, newPos);
            }
            //attach this box to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(box);
            return box;
        }

        /// <summary>
        /// create one new BOX for struct, placed by a position point and a direction point whose
        /// direction is kept as built
        /// </summary>
        private GTDesBox CreateBOX(double xlen, double ylen, double zlen, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum)
        {
            return CreateBOX(xlen, ylen, zlen, obst, llev, ulev, posPtNum, newPos, dirPtNum, GeDirection3d.DOrigin);
        }

        /// <summary>
        /// create one new BOX for struct, placed by a position point, directions kept as built
        /// </summary>
        private GTDesBox CreateBOX(double xlen, double ylen, double zlen, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos)
        {
            return CreateBOX(xlen, ylen, zlen, obst, llev, ulev, posPtNum, newPos, posPtNum, GeDirection3d.DOrigin);
        }

        /// <summary>
        /// create one new CYLINDER for struct, use this function for struct with one CYLINDER
        /// </summary>
        /// <param name="dia">diameter of cylinder</param>
        /// <param name="hei">height of cylinder</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current cylinder</param>
        /// <param name="newPos">new position</param>
        /// <param name="dirPtNum">direction point number of current cylinder</param>
        /// <param name="newDir">new direction</param>
        /// <returns>A created GtDesCylinder</returns>
        private GTDesCylinder CreateCYLI(double dia, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum, GeDirection3d newDir)
        {
            GTDesCylinder cylinder = NodeObject.CreateInstance(PdmsTypeManager.CYLI) as GTDesCylinder;
            cylinder.Diameter = dia;
            cylinder.Height = hei;
            cylinder.Obstruct = obst;
            cylinder.LowerBoundOfLevels = llev;
            cylinder.UpperBoundOfLevels = ulev;
            GmPPoint posPt = cylinder.GetPoint(posPtNum);
            GmPPoint dirPt = cylinder.GetPoint(dirPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = dirPt.Axis.Direction;
            }
            // Same displacement as for a box: the chosen point goes to newPos and its direction to
            // newDir, and either one left at its marker stays as built.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt.Axis.Direction), new GeGeneralCoordinateSystem3d(newPos, newDir));
            cylinder.TransformBy(trans);
            //attach this cylinder to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(cylinder);
            return cylinder;
        }

        /// <summary>
        /// create one new CYLINDER for struct, placed by a position point, direction kept as built
        /// </summary>
        private GTDesCylinder CreateCYLI(double dia, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum)
        {
            return CreateCYLI(dia, hei, obst, llev, ulev, posPtNum, newPos, dirPtNum, GeDirection3d.DOrigin);
        }

        /// <summary>
        /// Builds a circular torus placed in two steps: a point's direction and the position first,
        /// then a spin about that direction so a second point faces newDir2. DOrigin and MaxValue
        /// mean "keep as built", as in the other create methods.
        /// </summary>
        private GTDesCircularTorus CreateCTOR(double ang, double rins, double rout, int obst, int llev, int ulev,
            int dirPtNum1, GeDirection3d newDir1, int dirPtNum2, GeDirection3d newDir2, int posPtNum, GePoint3d newPos)
        {
            GTDesCircularTorus ctor = NodeObject.CreateInstance(PdmsTypeManager.CTOR) as GTDesCircularTorus;
            
            ctor.Angle = ang;
            ctor.Rinside = rins;
            ctor.Routside = rout;
            ctor.Obstruct = obst;
            ctor.LowerBoundOfLevels = llev;
            ctor.UpperBoundOfLevels = ulev;
            GmPPoint dirPt1 = ctor.GetPoint(dirPtNum1);
            GmPPoint posPt = ctor.GetPoint(posPtNum);
            if (newDir1 == GeDirection3d.DOrigin)
            {
                newDir1 = dirPt1.Axis.Direction;
            }
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            // First displacement only lines up the primary point with newDir1 and newPos; the
            // secondary direction is fixed by the rotation that follows.
            GeTransformation3d firstTrans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt1.Axis.Direction),
                new GeGeneralCoordinateSystem3d(newPos, newDir1));
            ctor.TransformBy(firstTrans);
            // The secondary point must be read after the first displacement, since that move has
            // already turned it; reading it earlier would measure from the unplaced torus.
            GmPPoint dirPt2 = ctor.GetPoint(dirPtNum2);
            GeDirection3d dir = dirPt2.Axis.Direction;
            if (newDir2 == GeDirection3d.DOrigin)
            {
                newDir2 = dirPt2.Axis.Direction;
            }
            // The second turn happens about newDir1 through newPos, so it keeps the primary
            // direction and the position point fixed and only spins the torus; both directions are
            // projected onto the plane normal to newDir1 so that any tilt out of that plane is
            // ignored.
            GePlane pl = new GePlane(newPos, (GeVector3d)newDir1);
            GeVector3d newDir;
            GeVector3d newDir22;
            newDir = pl.GetOrthogonalProjection(new GeVector3d(dir));
            newDir22 = pl.GetOrthogonalProjection(new GeVector3d(newDir2));
            // Signed angle measured about newDir1 from where the secondary point now faces to
            // where it should face; rotating by it lines the two up in the plane.
            double angle = newDir.AngleWithRefTo(newDir22, (GeVector3d)newDir1);
            GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(newPos,newDir1), angle);
            ctor.TransformBy(trans);
            //attach this ctor to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(ctor);
            return ctor;
        }

        /// <summary>
        /// create one new DISH for struct, use this function for struct with one DISH
        /// </summary>
        /// <param name="dia">diameter of dish</param>
        /// <param name="hei">height of dish</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current dish</param>
        /// <param name="newPos">new position</param>
        /// <param name="dirPtNum">direction point number of current dish</param>
        /// <param name="newDir">new direction</param>
        /// <returns>A created GtDesDish</returns>
        private GTDesDish CreateDISH(double dia, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum, GeDirection3d newDir)
        {
            GTDesDish dish = NodeObject.CreateInstance(PdmsTypeManager.DISH) as GTDesDish;
            dish.Diameter = dia;
            dish.Height = hei;
            dish.Obstruct = obst;
            dish.LowerBoundOfLevels = llev;
            dish.UpperBoundOfLevels = ulev;
            GmPPoint posPt = dish.GetPoint(posPtNum);
            GmPPoint dirPt = dish.GetPoint(dirPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = dirPt.Axis.Direction;
            }
            // Same displacement as for a box: the chosen point goes to newPos and its direction to
            // newDir, and either one left at its marker stays as built.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt.Axis.Direction), new GeGeneralCoordinateSystem3d(newPos, newDir));
            dish.TransformBy(trans);
            //attach this dish to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(dish);
            return dish;
        }

        /// <summary>
        /// create one new CONE for struct, use this function for struct with one CONE
        /// </summary>
        /// <param name="dbot">bottom diameter of cone</param>
        /// <param name="dtop">top diameter of cone</param>
        /// <param name="hei">height of cone</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current cone</param>
        /// <param name="newPos">new position</param>
        /// <param name="dirPtNum">direction point number of current cone</param>
        /// <param name="newDir">new direction</param>
        /// <returns>A created GtDesCone</returns>
        private GTDesCone CreateCONE(double dbot, double dtop, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum, GeDirection3d newDir)
        {
            GTDesCone cone = NodeObject.CreateInstance(PdmsTypeManager.CONE) as GTDesCone;
            cone.Dbottom = dbot;
            cone.Dtop = dtop;
            cone.Height = hei;
            cone.Obstruct = obst;
            cone.LowerBoundOfLevels = llev;
            cone.UpperBoundOfLevels = ulev;
            GmPPoint posPt = cone.GetPoint(posPtNum);
            GmPPoint dirPt = cone.GetPoint(dirPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = dirPt.Axis.Direction;
            }
            // Same displacement as for a box: the chosen point goes to newPos and its direction to
            // newDir, and either one left at its marker stays as built.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt.Axis.Direction), new GeGeneralCoordinateSystem3d(newPos, newDir));
            cone.TransformBy(trans);
            //attach this cone to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(cone);
            return cone;
        }

        /// <summary>
        /// create one new SNOUT for struct
        /// </summary>
        /// <param name="dbott">bottom diameter of snout</param>
        /// <param name="dtop">top diameter of snout</param>
        /// <param name="hei">height of snout</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current snout</param>
        /// <param name="newPos">new position</param>
        /// <param name="dirPtNum">direction point number of current snout</param>
        /// <param name="newDir">new direction</param>
        /// <returns>A created GtDesSnout</returns>
        private GTDesSnout CreateSNOU(double dbott, double dtop, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, int dirPtNum, GeDirection3d newDir)
        {
            GTDesSnout snout = NodeObject.CreateInstance(PdmsTypeManager.SNOU) as GTDesSnout;
            snout.Dbottom = dbott;
            snout.Dtop = dtop;
            snout.Height = hei;
            snout.Obstruct = obst;
            snout.LowerBoundOfLevels = llev;
            snout.UpperBoundOfLevels = ulev;
            GmPPoint posPt = snout.GetPoint(posPtNum);
            GmPPoint dirPt = snout.GetPoint(dirPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = dirPt.Axis.Direction;
            }
            // Same displacement as for a box: the chosen point goes to newPos and its direction to
            // newDir, and either one left at its marker stays as built.
            GeTransformation3d trans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt.Axis.Direction), new GeGeneralCoordinateSystem3d(newPos, newDir));
            snout.TransformBy(trans);
            //attach this snout to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(snout);
            return snout;
        }

        /// <summary>
        /// Create one new RTOR for struct
        /// </summary>
        /// <param name="ang">angle of torus</param>
        /// <param name="rins">radius of inner diameter</param>
        /// <param name="rout">radius of outer diameter</param>
        /// <param name="hei">height of torus</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="dirPtNum1">point number to define new direction</param>
        /// <param name="newDir1">new primary direction</param>
        /// <param name="dirPtNum2">point number to define new secondary direction</param>
        /// <param name="newDir2">new secondary direction</param>
        /// <param name="posPtNum">position point number of current rtor</param>
        /// <param name="newPos">new position</param>
        /// <returns>A created GTDesRectangularTorus</returns>
        private GTDesRectangularTorus CreateRTOR(double ang, double rins, double rout, double hei, int obst, int llev, int ulev,
            int dirPtNum1, GeDirection3d newDir1, int dirPtNum2, GeDirection3d newDir2, int posPtNum, GePoint3d newPos)
        {
            GTDesRectangularTorus rtor = NodeObject.CreateInstance(PdmsTypeManager.RTOR) as GTDesRectangularTorus;
            rtor.Angle = ang;
            rtor.Rinside = rins;
            rtor.Routside = rout;
            rtor.Obstruct = obst;
            rtor.Height = hei;
            rtor.LowerBoundOfLevels = llev;
            rtor.UpperBoundOfLevels = ulev;
            GmPPoint dirPt1 = rtor.GetPoint(dirPtNum1);
            GmPPoint posPt = rtor.GetPoint(posPtNum);
            if (newDir1 == GeDirection3d.DOrigin)
            {
                newDir1 = dirPt1.Axis.Direction;
            }
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = posPt.Axis.Location;
            }
            // First displacement only lines up the primary point with newDir1 and newPos; the
            // secondary direction is fixed by the rotation that follows.
            GeTransformation3d firstTrans = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(posPt.Axis.Location, dirPt1.Axis.Direction),
                new GeGeneralCoordinateSystem3d(newPos, newDir1));
            rtor.TransformBy(firstTrans);
            // The secondary point must be read after the first displacement, since that move has
            // already turned it; reading it earlier would measure from the unplaced torus.
            GmPPoint dirPt2 = rtor.GetPoint(dirPtNum2);
            GeDirection3d dir = dirPt2.Axis.Direction;
            if (newDir2 == GeDirection3d.DOrigin)
            {
                newDir2 = dirPt2.Axis.Direction;
            }
            // The second turn happens about newDir1 through newPos, so it keeps the primary
            // direction and the position point fixed and only spins the torus; both directions are
            // projected onto the plane normal to newDir1 so that any tilt out of that plane is
            // ignored.
            GePlane pl = new GePlane(newPos, (GeVector3d)newDir1);
            GeVector3d newDir;
            GeVector3d newDir22;
            newDir = pl.GetOrthogonalProjection(new GeVector3d(dir));
            newDir22 = pl.GetOrthogonalProjection(new GeVector3d(newDir2));
            // Signed angle measured about newDir1 from where the secondary point now faces to
            // where it should face; rotating by it lines the two up in the plane.
            double angle = newDir.AngleWithRefTo(newDir22, (GeVector3d)newDir1);
            GeTransformation3d trans = GeTransformation3d.Rotation(new GeAxis3d(newPos, newDir1), angle);
            rtor.TransformBy(trans);
            //attach this rtor to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(rtor);
            return rtor;
        }

        /// <summary>
        /// Create one new GTDesRectangularTorus for struct, placed by a position point and its y and z directions
        /// </summary>
        /// <param name="ang">angle of torus</param>
        /// <param name="rins">radius of inner diameter</param>
        /// <param name="rout">radius of outer diameter</param>
        /// <param name="hei">height of torus</param>
        /// <param name="obst">obstruction possibility</param>
        /// <param name="llev">lower boundary of levels</param>
        /// <param name="ulev">upper boundary of levels</param>
        /// <param name="posPtNum">position point number of current rtor</param>
        /// <param name="newPos">new position</param>
        /// <param name="newYDir">new y direction</param>
        /// <param name="newZDir">new z direction</param>
        /// <returns>A created GTDesRectangularTorus</returns>
        private GTDesRectangularTorus CreateRTOR(double ang, double rins, double rout, double hei, int obst, int llev, int ulev,
            int posPtNum, GePoint3d newPos, GeDirection3d newYDir, GeDirection3d newZDir)
        {
            GTDesRectangularTorus rtor = NodeObject.CreateInstance(PdmsTypeManager.RTOR) as GTDesRectangularTorus;
            rtor.Angle = ang;
            rtor.Rinside = rins;
            rtor.Routside = rout;
            rtor.Obstruct = obst;
            rtor.Height = hei;
            rtor.LowerBoundOfLevels = llev;
            rtor.UpperBoundOfLevels = ulev;
            if (newYDir == GeDirection3d.DOrigin)
            {
                newYDir = rtor.DirY;
            }
            if (newZDir == GeDirection3d.DOrigin)
            {
                newZDir = rtor.DirZ;
            }
            // Directions are set before the position point is read, because turning the torus
            // moves where that point sits.
            rtor.DirY = newYDir;
            rtor.DirZ = newZDir;
            GmPPoint posPt = rtor.GetPoint(posPtNum);
            // move the current rtor point to right position
            if (newPos != posPt.Axis.Location && newPos != GePoint3d.MaxValue)
            {
                // Shifting Pos by the gap from the point to newPos carries the whole torus so that
                // this point lands on newPos; nothing moves when newPos is the MaxValue marker or
                // is already there.
                rtor.Pos = rtor.Pos.Translated(posPt.Axis.Location, newPos);
            }
            //attach this rtor to struct
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(rtor);
            return rtor;
        }

        /// <summary>
        /// Moves a node along dir by a signed distance. The direction is normalized first, so only
        /// distance sets the length; for example, a direction of (0,0,5) with distance 200 moves
        /// the node 200 up.
        /// </summary>
        private void MoveNode(DesignNodeObject node, GeDirection3d dir, double distance)
        {
            // A zero direction has no normal to scale by, and a zero distance has nothing to move,
            // so both leave the node as it is.
            if (dir == GeDirection3d.DOrigin || distance == 0)
            {
                return;
            }
            GeVector3d dirVec = new GeVector3d(dir);
            node.Pos = node.Pos + dirVec.Normalized() * distance;
        }

        /// <summary>
        /// Slides a node along dir until it reaches the plane through targetPos that is normal to
        /// dir, so only the part of the offset along dir changes. For example, with dir (0,0,1), a
        /// node at (10,20,0) and a target (0,0,500), the node ends at (10,20,500).
        /// </summary>
        private void MoveNode(DesignNodeObject node, GeDirection3d dir, GePoint3d targetPos)
        {
            // A zero direction or the MaxValue marker gives no plane, so the node is left where it
            // is.
            if (dir == GeDirection3d.DOrigin || targetPos == GePoint3d.MaxValue)
            {
                return;
            }
            GeVector3d dirVec = new GeVector3d(dir);
            GePlane pl = new GePlane(targetPos,dirVec);
            GePoint3d[] pos = pl.GetProjection(node.Pos,dirVec);
            // A null projection leaves the node in place.
            if (pos == null)
            {
                return;
            }
            node.Pos = pos[0];
        }

        #endregion
    }
}
