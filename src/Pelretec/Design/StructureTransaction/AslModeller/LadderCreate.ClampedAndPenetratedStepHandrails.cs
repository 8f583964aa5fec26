/*
 * Builds the step handrail geometry for a straight ladder in two variants that run the same
 * sequence of creation calls. Each method reads sizes from the ASLDefaultDatas singleton and
 * places two 90-degree bends off the given box, mirrored across X = 0. It runs short flights and
 * risers from those bends, then joins each riser to one of the two given cylinders through two
 * computed bends and a straight flight between their ends. It then positions a column, two mask
 * boxes, a cage box and an upper box relative to one another, and adds a deep clone of a new
 * substructure to m_newStruct. The variants differ only in the extra OPID height and in the cage's
 * vertical offset.
 */
using Pelretec.StructureTransaction.AslModeller;

using Pelretec.Graphics.GeometricModel;

using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    internal partial class LadderCreate
    {
        /// <summary>
        /// 直梯踏步第一阶段的步骤
        /// </summary>
        private void MSTEPO(
            GTDesBox box,
            GTDesCylinder cyli1,
            GTDesCylinder cyli2
          )
        {
            // Every torus below receives her - hd/2 and her + hd/2, which bracket the bend radius
            // her by half of hd; hd is also the first argument of every cylinder.
            double hd = ASLDefaultDatas.Instance.HD;
            double hi = ASLDefaultDatas.Instance.HI;
            double her = ASLDefaultDatas.Instance.HER;
            double hc = ASLDefaultDatas.Instance.HC;
            // hilk is the OPID default; in this variant it adds to the mask height and the column
            // length, which MSTEPK does without.
            double hilk = ASLDefaultDatas.Instance.OPID;
            // The mask is created at GePoint3d.MaxValue, but that position is not read before the
            // mask is moved onto the column further down.
            GTDesBox downMask = this.CreateBOX(
                100 + her + hd / 2, hd,
                hc * 2 + hd / 2 + hilk, 2, 2, 4, 0,
                GePoint3d.MaxValue, GeDirection3d.DOrigin,
                GeDirection3d.DOrigin);
            GTDesCircularTorus torus1 = this.CreateCTOR(
                90, her - hd / 2, her + hd / 2, 0, 5, 7,
                1, -GeDirection3d.DX, 2, -GeDirection3d.DZ, 2, box.Pos);
            // The X part of this move, -305 - hd/2 - her, also fixes where the mirrored torus2
            // lands.
            torus1.Pos = torus1.Pos.Translated(
                new GeVector3d(
                    -305 - hd / 2 - her, 75 - hd / 2,
                    hc * 2 - her + 5));

            // Translating by 2*offsetX, where offsetX = -torus1.Pos.X, negates X: with torus1 at X
            // = -400, offsetX is 400 and torus2 sits at X = -400 + 800 = 400, while Y and Z stay
            // equal.
            double offsetX = -torus1.Pos.X;
            GTDesCircularTorus torus2 = this.CreateCTOR(
                90,
                her - hd / 2,
                her + hd / 2,
                0,
                5,
                7,
                1,
                GeDirection3d.DX,
                2,
                -GeDirection3d.DZ,
                0,
                torus1.Pos.Translated(new GeVector3d(2 * offsetX, 0, 0)));


            // Each flight starts at point 1 of its torus and runs 100 along DX, while the risers
            // start at point 2; the flights' points later place the substructure and its clone.
            GTDesCylinder flight1 = this.CreateCYLI(hd, 100, 0, 5, 7, 1, torus1.GetPoint(1).Axis.Location, 1,
                GeDirection3d.DX);
            GTDesCylinder flight2 = this.CreateCYLI(hd, 100, 0, 5, 7, 2, torus2.GetPoint(1).Axis.Location, 1,
                GeDirection3d.DX);
            // Riser length is hc/2 minus the bend radius her; a her larger than hc/2 gives a
            // negative length.
            GTDesCylinder riser1 = this.CreateCYLI(hd, hc / 2 - her, 0, 5, 7, 1,
                torus1.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            GTDesCylinder riser2 = this.CreateCYLI(hd, hc / 2 - her, 0, 5, 7, 1,
                torus2.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            // riser2 is paired with cyli1 here, and riser1 with cyli2 further down.
            GePoint3d location = cyli1.GetPoint(1).Axis.Location;
            GeDirection3d direction = new GeDirection3d(location - riser2.GetPoint(2).Axis.Location);
            GeVector3d v = riser2.GetPoint(2).Axis.Location - riser2.GetPoint(0).Axis.Location;
            GeVector3d v2 = location - riser2.GetPoint(2).Axis.Location;
            // The bend angle is measured between the riser axis (point 0 to point 2) and the line
            // from the riser top to cyli1's point 1, converted from radians to degrees; a target
            // on the riser's own line gives 0, one perpendicular to it gives 90.
            double angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus3 = this.CreateCTOR(
                angle, her - hd / 2, her + hd / 2,
                0, 5, 7, 1, GeDirection3d.DZ, 2, direction, 1,
                riser2.GetPoint(2).Axis.Location);
            // torus4 sits at cyli1's point 1, starts along the reverse of cyli1's axis, and turns
            // by the angle between that axis and the line from there to torus3's end.
            GePoint3d location2 = torus3.GetPoint(2).Axis.Location;
            direction = new GeDirection3d(location2 - location);
            v = location - cyli1.GetPoint(0).Axis.Location;
            v2 = location2 - location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus4 = this.CreateCTOR(angle, her - hd / 2, her + hd / 2,
                0, 5, 7, 1,
                new GeDirection3d(cyli1.GetPoint(0).Axis.Location - cyli1.GetPoint(1).Axis.Location), 2,
                new GeDirection3d(v2), 1, cyli1.GetPoint(1).Axis.Location);
            GePoint3d location3 = torus4.GetPoint(2).Axis.Location;
            // flight3 takes the distance between the two bend ends as its length, is placed at
            // torus4's end and is oriented along the vector from torus3's end to torus4's end.
            double length = location2.DistanceTo(location3);
            v = location3 - location2;
            GTDesCylinder flight3 = this.CreateCYLI(hd, length, 0, 5, 7, 1, location3, 1,
                new GeDirection3d(v));

            // The same two-bend join is repeated for riser1 and cyli2, reusing location,
            // direction, v, v2 and angle, so each is reassigned before it is read again.
            location = cyli2.GetPoint(1).Axis.Location;
            direction = new GeDirection3d(location - riser1.GetPoint(2).Axis.Location);
            v = riser1.GetPoint(2).Axis.Location - riser1.GetPoint(0).Axis.Location;
            v2 = location - riser1.GetPoint(2).Axis.Location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus5 = this.CreateCTOR(
                angle, her - hd / 2, her + hd / 2,
                0, 5, 7, 1, GeDirection3d.DZ, 2, direction, 1,
                riser1.GetPoint(2).Axis.Location);
            location2 = torus5.GetPoint(2).Axis.Location;
            direction = new GeDirection3d(location2 - location);
            v = location - cyli2.GetPoint(0).Axis.Location;
            v2 = location2 - location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus6 = this.CreateCTOR(
                angle, her - hd / 2, her + hd / 2,
                0, 5, 7, 1,
                new GeDirection3d(cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location), 2,
                new GeDirection3d(v2), 1, cyli2.GetPoint(1).Axis.Location);
            location3 = torus6.GetPoint(2).Axis.Location;
            // Distance is symmetric, so the swapped operand order compared with flight3 gives the
            // same length.
            length = location3.DistanceTo(location2);
            v = location3 - location2;
            GTDesCylinder flight4 = this.CreateCYLI(hd, length, 0, 5, 7, 1, location3, 1,
                new GeDirection3d(v));
            // The substructure is created here but positioned only at the end, at flight1's point
            // 2.
            SubStruct sub = CreateSUBS();
            // The column length is 2hc + hilk and its position is minus half of that in Z: hc =
            // 500 and hilk = 100 give length 1100 at z = -550.
            GTDesCylinder column = this.CreateCYLI(hd, hc * 2 + hilk, 0, 5, 7, 0,
                new GePoint3d(0, 0, -hc - hilk / 2), 
                0,
                GeDirection3d.DOrigin
                );
            // The column goes through MPOSTO with DX and DY before its position is copied onto the
            // mask.
            MPOSTO(column, GeDirection3d.DX, GeDirection3d.DY);

            downMask.Pos = column.Pos;
            // Both frames use point 4's direction and differ only in origin, so the displacement
            // shifts the mask by the offset between its point 4 and point 0; it is then raised by
            // hd/4.
            GeTransformation3d transformation = GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(downMask.GetPoint(4).Axis.Location, downMask.GetPoint(4).Axis.Direction),
                new GeGeneralCoordinateSystem3d(downMask.GetPoint(0).Axis.Location, downMask.GetPoint(4).Axis.Direction));
            downMask.TransformBy(transformation);
            downMask.Pos = downMask.Pos.Translated(new GeVector3d(0, 0, hd / 4));

            // leftX is taken from the mask's Z coordinate; rightMask is placed 2*leftX along X
            // from downMask, so Z = 50 moves it by -100 in X.
            double leftX = -downMask.Pos.Z;
            GTDesBox rightMask = this.CreateBOX(
                100 + her + hd / 2, hd,
                hc * 2 + hd / 2 + hilk, 2, 2, 4, 0,
                downMask.Pos, GeDirection3d.DOrigin,
                GeDirection3d.DOrigin);
            rightMask.Pos = downMask.Pos.Translated(new GeVector3d(2 * leftX, 0, 0));
            GTDesBox cageBox = this.CreateBOX(
                610, 600, hc * 2 + 200,
                2, 2, 4, 0, rightMask.Pos, GeDirection3d.DOrigin,
                GeDirection3d.DOrigin);
            // Moving back by leftX from rightMask puts the cage at downMask's X + leftX, halfway
            // between the two masks, with Y and Z shifts of hd/2 - 300 and hd/4 - 100.
            cageBox.Pos = cageBox.Pos.Translated(new GeVector3d(-leftX, hd / 2 - 300, hd / 4 - 100));
            // upperBox starts at cageBox's point 6 and is then raised 200.
            GTDesBox upperBox = this.CreateBOX(610, 600, 2100, 1, 4, 5, 6,
                cageBox.GetPoint(6).Axis.Location, GeDirection3d.DOrigin,
                GeDirection3d.DOrigin);
            upperBox.Pos = upperBox.Pos.Translated(new GeVector3d(0, 0, 200));


            // Only the clone, placed at flight2's point 1, is added to m_newStruct here; sub keeps
            // flight1's point 2 as its position.
            sub.Pos = flight1.GetPoint(2).Axis.Location;
            SubStruct sub2 = (sub.DeepClone() as SubStruct);
            sub2.Pos = flight2.GetPoint(1).Axis.Location;
            m_newStruct.AddSub(sub2);
        }
        /// <summary>
        /// 直梯踏步侧面的步骤
        /// </summary>
        private void MSTEPK(
            GTDesBox box, 
            GTDesCylinder cyli1, 
            GTDesCylinder cyli2
            )
        {
            // Same sequence as MSTEPO without the OPID height, so a change to the shared geometry
            // has to be made in both methods to keep them alike.
            double hd = ASLDefaultDatas.Instance.HD;
            double hi = ASLDefaultDatas.Instance.HI;
            double her = ASLDefaultDatas.Instance.HER;
            double hc = ASLDefaultDatas.Instance.HC;
            // The mask height is hc*2 + hd/2 here, with no hilk term.
            GTDesBox downMask = this.CreateBOX(
                100 + her + hd / 2, hd, hc * 2 + hd / 2, 2, 2, 4, 0,
                GePoint3d.MaxValue, GeDirection3d.DOrigin, GeDirection3d.DOrigin);

            GTDesCircularTorus torus1 = this.CreateCTOR(90, her - hd / 2, her + hd / 2, 0, 5, 7, 1,
                -GeDirection3d.DX, 2, -GeDirection3d.DZ, 2, box.Pos);
            // torus1 gets the same fixed offsets as in MSTEPO, and torus2 is its X mirror through
            // offsetX.
            torus1.Pos = torus1.Pos.Translated(new GeVector3d(-305 - hd / 2 - her, 75 - hd / 2,
                hc * 2 - her + 5));


            double offsetX = -torus1.Pos.X;
            GTDesCircularTorus torus2 = this.CreateCTOR(90, her - hd / 2, her + hd / 2, 0, 5, 7,
                1, GeDirection3d.DX, 2, -GeDirection3d.DZ, 0, torus1.Pos.Translated(new GeVector3d(2 * offsetX, 0, 0)));
            GTDesCylinder flight1 = this.CreateCYLI(hd, 100, 0, 5, 7, 1, torus1.GetPoint(1).Axis.Location, 1,
                GeDirection3d.DX);
            GTDesCylinder flight2 = this.CreateCYLI(hd, 100, 0, 5, 7, 2, torus2.GetPoint(1).Axis.Location, 1,
                GeDirection3d.DX);
            GTDesCylinder riser1 = this.CreateCYLI(hd, hc / 2 - her, 0, 5, 7, 1,
                torus1.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            GTDesCylinder riser2 = this.CreateCYLI(hd, hc / 2 - her, 0, 5, 7, 1,
                torus2.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);


            // riser2 is again joined to cyli1 through torus3, torus4 and flight3; AngleTo returns
            // radians, which are converted to degrees for CreateCTOR.
            GePoint3d location = cyli1.GetPoint(1).Axis.Location;
            GeDirection3d direction = new GeDirection3d(location - riser2.GetPoint(2).Axis.Location);
            GeVector3d v = riser2.GetPoint(2).Axis.Location - riser2.GetPoint(0).Axis.Location;
            GeVector3d v2 = location - riser2.GetPoint(2).Axis.Location;
            double angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus3 = this.CreateCTOR(angle, her - hd / 2, her + hd / 2, 0, 5,
                7, 1, GeDirection3d.DZ, 2, direction, 1, riser2.GetPoint(2).Axis.Location);

            GePoint3d location2 = torus3.GetPoint(2).Axis.Location;
            direction = new GeDirection3d(location2 - location);
            v = location - cyli1.GetPoint(0).Axis.Location;
            v2 = location2 - location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus4 = this.CreateCTOR(angle, her - hd / 2, her + hd / 2, 0, 5,
                7, 1, new GeDirection3d(cyli1.GetPoint(0).Axis.Location - cyli1.GetPoint(1).Axis.Location), 2,
                new GeDirection3d(v2), 1, cyli1.GetPoint(1).Axis.Location);
            GePoint3d location3 = torus4.GetPoint(2).Axis.Location;
            double length = location2.DistanceTo(location3);
            v = location3 - location2;
            GTDesCylinder flight3 = this.CreateCYLI(hd, length, 0, 5, 7, 1, location3, 1,
                new GeDirection3d(v));

            // The second join pairs riser1 with cyli2, reusing the locals of the first.
            location = cyli2.GetPoint(1).Axis.Location;
            direction = new GeDirection3d(location - riser1.GetPoint(2).Axis.Location);
            v = riser1.GetPoint(2).Axis.Location - riser1.GetPoint(0).Axis.Location;
            v2 = location - riser1.GetPoint(2).Axis.Location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus5 = this.CreateCTOR(angle, her - hd / 2, her + hd / 2, 0, 5,
                7, 1, GeDirection3d.DZ, 2, direction, 1, riser1.GetPoint(2).Axis.Location);


            location2 = torus5.GetPoint(2).Axis.Location;
            direction = new GeDirection3d(location2 - location);
            v = location - cyli2.GetPoint(0).Axis.Location;
            v2 = location2 - location;
            angle = v.AngleTo(v2) / System.Math.PI * 180;
            GTDesCircularTorus torus6 = this.CreateCTOR(angle, her - hd / 2, her + hd / 2, 0, 5,
                7, 1, new GeDirection3d(cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location), 2,
                new GeDirection3d(v2), 1, cyli2.GetPoint(1).Axis.Location);
            location3 = torus6.GetPoint(2).Axis.Location;
            length = location3.DistanceTo(location2);
            v = location3 - location2;
            GTDesCylinder flight4 = this.CreateCYLI(hd, length, 0, 5, 7, 1, location3, 1,
                new GeDirection3d(v));


            SubStruct sub = CreateSUBS();
            // The column is 2hc long and sits at z = -hc, minus half its length; it goes through
            // MPOSTK rather than MPOSTO.
            GTDesCylinder column = this.CreateCYLI(hd, hc * 2, 0, 5, 7, 0,
                new GePoint3d(0, 0, -hc), 
                0, GeDirection3d.DOrigin);
            MPOSTK(column, GeDirection3d.DX, GeDirection3d.DY);
            downMask.Pos = column.Pos;
            GeTransformation3d transformation = GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(downMask.GetPoint(4).Axis.Location, downMask.GetPoint(4).Axis.Direction),
                new GeGeneralCoordinateSystem3d(downMask.GetPoint(0).Axis.Location, downMask.GetPoint(4).Axis.Direction));
            downMask.TransformBy(transformation);
            downMask.Pos = downMask.Pos.Translated(new GeVector3d(0, 0, hd / 4));
            // As in MSTEPO, leftX comes from the mask's Z and sets rightMask 2*leftX away in X.
            double leftX = -downMask.Pos.Z;
            GTDesBox rightMask = this.CreateBOX(100 + her + hd / 2, hd,
                hc * 2 + hd / 2, 2, 2, 4, 0, downMask.Pos, GeDirection3d.DOrigin,
                GeDirection3d.DOrigin);
            rightMask.Pos = downMask.Pos.Translated(new GeVector3d(2 * leftX, 0, 0));
            GTDesBox cageBox = this.CreateBOX(610, 600, hc * 2 + 200, 2, 2, 4, 0, rightMask.Pos,
                GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            // The cage is raised by hd/2 - 100 here, against hd/4 - 100 in MSTEPO; hd = 40 gives
            // -80 here versus -90 there.
            cageBox.Pos = cageBox.Pos.Translated(new GeVector3d(-leftX, hd / 2 - 300, hd / 2 - 100));
            GTDesBox upperBox = this.CreateBOX(610, 600, 2100, 1, 4, 5, 6,
                cageBox.GetPoint(6).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            upperBox.Pos = upperBox.Pos.Translated(new GeVector3d(0, 0, 200));


            // As in MSTEPO, only the clone at flight2's point 1 is added to m_newStruct.
            sub.Pos = flight1.GetPoint(2).Axis.Location;
            SubStruct sub2 = (sub.DeepClone() as SubStruct);
            sub2.Pos = flight2.GetPoint(1).Axis.Location;
            m_newStruct.AddSub(sub2);
        }

    }
}
