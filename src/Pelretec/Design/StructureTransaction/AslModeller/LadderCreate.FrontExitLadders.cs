/*
 * Builds the 3D parts of two ladder layouts for the partial LadderCreate class. MLADDFES and
 * MLADDFEL each read the height HEI and clearance CLE from m_LadderSetting and shared dimensions
 * from the ASLDefaultDatas singleton. They then open groups with CreateSUBS and add boxes,
 * rectangular tori, pyramids and cylinders sized from those values. Many parts are anchored on a
 * point read from a part made earlier, so the order of creation matters. Rung and floor repeats
 * are counted by rounding a height over a fixed spacing. Both methods end by calling
 * ExecuteHandrailFE, which picks a handrail builder from the PT code and from whether HEI exceeds
 * 2300, and then return SaveNewLadder's result.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Design.Primitives;
using RalriNo;

using Pelretec.Design.StructDomain;
using Pelretec.StructureTransaction.AslModeller;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    partial class LadderCreate
    {
        #region miscellanous function
        /// <summary>
        /// MLADDFES, FACTORY LADDER TYPE 1, WITH INTERMEDIAL PERMIT
        /// </summary>
        bool MLADDFES()
        {
            #region retrieve ladder settings
            // HEI and CLE come from this ladder's own settings, while HC, LRD and HD come from the
            // shared ASLDefaultDatas instance and are the same for every ladder built in this
            // process.
            double HEI = this.m_LadderSetting.HEI;
            double CLE = this.m_LadderSetting.CLE;
            double HC = ASLDefaultDatas.Instance.HC;
            double LRD = ASLDefaultDatas.Instance.LRD;
            double HD = ASLDefaultDatas.Instance.HD;
            #endregion

            #region calculate size
            double cos45 = Math.Sqrt(12800.00);
            #endregion

            #region CREATE SKETCHS
            // The direction is parsed from text by DirectionParse; the step-floor boxes and the
            // second stair torus of both frames use it, so both frames share one incline.
            GeDirection3d direction_1 = RalriNo.DirectionParse.ParseStringToVector("X 45 Z");
            GeDirection3d direction_2 = -direction_1;

            // Each frame is built around the origin first and moved as a unit afterwards. Each
            // following part is placed on a point of the part before it (floor wall, torus, step
            // floor, torus), so reordering these calls breaks the chain.
            SubStruct subStruct_1 = CreateSUBS();
            GTDesBox floorWall1 = CreateBOX(10, 65, HEI + 90, 0, 5, 7, 0, new GePoint3d(0, 0, (HEI + 90) / 2), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            GTDesRectangularTorus RTORstair1 = CreateRTOR(45, 10, 20, 65, 0, 5, 7, 2, floorWall1.GetPoint(3).Axis.Location, GeDirection3d.DZ, GeDirection3d.DY);
            GTDesBox stepFloor1 = CreateBOX(10, 65, 101, 0, 5, 7, 6, RTORstair1.GetPoint(1).Axis.Location, GeDirection3d.DOrigin, direction_1);
            GTDesRectangularTorus RTORstair2 = CreateRTOR(45, 10, 20, 65, 0, 5, 7, 2, stepFloor1.GetPoint(3).Axis.Location, direction_1, -GeDirection3d.DY);
            GTDesBox platform1 = CreateBOX(65, 65, 10, 0, 5, 7, 0, new GePoint3d(32.5, 0, 5), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            double topWallHeight = (HC * 2 - 257.5);
            GTDesBox floorWall2 = CreateBOX(10, 65, topWallHeight, 0, 5, 7, 0, new GePoint3d(80, 0, HEI + HC * 2 - topWallHeight / 2 - 75), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            GTDesRectangularTorus RTORstair4 = CreateRTOR(90, 42.5, 107.5, 10, 0, 5, 7, 1, GeDirection3d.DY, 2, -GeDirection3d.DZ, 2, floorWall2.GetPoint(3).Axis.Location);
            // The end-cap torus is placed 75 above RTORstair4's position, not on one of its
            // points.
            GTDesRectangularTorus RTORstair5 = CreateRTOR(180, 0.1, 32.5, 10, 0, 5, 7, 0, RTORstair4.Pos.Translated(new GeVector3d(0, 0, 75)), GeDirection3d.DOrigin, GeDirection3d.DX);
            subStruct_1.Pos = subStruct_1.Pos.Translated(new GeVector3d(230, 0, 0));
            SubStruct subStruct_2 = CreateSUBS();
            GTDesBox floorWall3 = CreateBOX(10, 65, HEI + 90, 0, 5, 7, 0, new GePoint3d(0, 0, (HEI + 90) / 2), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            GTDesRectangularTorus RTORstair6 = CreateRTOR(45, 10, 20, 65, 0, 5, 7, 2, floorWall3.GetPoint(3).Axis.Location, GeDirection3d.DZ, GeDirection3d.DY);
            GTDesBox stepFloor2 = CreateBOX(10, 65, 101, 0, 5, 7, 6, RTORstair6.GetPoint(1).Axis.Location, GeDirection3d.DOrigin, direction_1);
            GTDesRectangularTorus RTORstair7 = CreateRTOR(45, 10, 20, 65, 0, 5, 7, 2, stepFloor2.GetPoint(3).Axis.Location, direction_1, -GeDirection3d.DY);
            GTDesBox platform2 = CreateBOX(65, 65, 10, 0, 5, 7, 0, new GePoint3d(32.5, 0, 5), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            GTDesBox floorWall4 = CreateBOX(10, 65, topWallHeight, 0, 5, 7, 0, new GePoint3d(80, 0, HEI + HC * 2 - topWallHeight / 2 - 75), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            GTDesRectangularTorus RTORstair8 = CreateRTOR(90, 42.5, 107.5, 10, 0, 5, 7, 1, -GeDirection3d.DY, 2, -GeDirection3d.DZ, 2, floorWall4.GetPoint(3).Axis.Location);
            GTDesRectangularTorus RTORstair9 = CreateRTOR(180, 0.1, 32.5, 10, 0, 5, 7, 0, RTORstair8.Pos.Translated(new GeVector3d(0, 0, 75)), -GeDirection3d.DY, GeDirection3d.DX);
            // The offset is taken from subStruct_1's moved position. Shifting by −460 from +230
            // puts the second frame 230 on the other side of the first frame's starting point, and
            // its Y axis is then reversed.
            subStruct_2.Pos = subStruct_1.Pos.Translated(new GeVector3d(-230 * 2, 0, 0));
            subStruct_2.DirY = -GeDirection3d.DY;
            // CreateSUBS opens a new group whose return value isn't kept, so nothing below
            // repositions this group as a whole.
            CreateSUBS();
            GTDesBox frontWall = CreateBOX(470, 65, 100 + HEI, 2, 2, 4, 0, new GePoint3d(0, -32.5, (100 + HEI) / 2), GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            // The door parts are anchored on frontWall's point 3 and then on door_1's point 2, so
            // they follow any change to the front wall's size.
            GTDesBox door_1 = CreateBOX(630, 65, 1102.5, 2, 2, 4, 6, frontWall.GetPoint(3).Axis.Location, 6, GeDirection3d.DOrigin);
            GTDesBox door_2 = CreateBOX(630, CLE, CLE, 2, 2, 4, 5, door_1.GetPoint(2).Axis.Location, 5, GeDirection3d.DOrigin);
            // The raise is applied after creation and shrinks as CLE grows. For example, CLE = 150
            // gives 551 − 75 = 476.
            door_2.Pos = door_2.Pos.Translated(new GeVector3d(0, 0, 551 - CLE / 2));
            CreateSUBS();
            double backWallHeight = 2150 + HEI;
            // The back wall widens with the clearance. With CLE = 150 it is 942.5 wide and is
            // shifted by 150 − 471.25 = −321.25 in Y and by half its height in Z.
            double backWallWidth = 792.5 + CLE;
            GTDesBox backWall1 = CreateBOX(760, backWallWidth, backWallHeight, 1, 4, 5, 0, GePoint3d.MaxValue, 0, GeDirection3d.DOrigin);
            backWall1.Pos = backWall1.Pos.Translated(new GeVector3d(0, CLE - backWallWidth / 2, backWallHeight / 2));

            // 760 / 2 is integer division here and gives exactly 380.
            CreateBOX(760, 760, 2150, 1, 4, 5, 3, new GePoint3d(0, (760 / 2) + CLE, 2150 + HEI), 3, GeDirection3d.DOrigin);
            CreateSUBS();
            // The first rung sits 150 up at y = −32.5; every later rung is copied from its
            // position and only raised.
            GTDesCylinder cylinder1 = CreateCYLI(LRD, 450, 0, 5, 7, 0, GePoint3d.MaxValue, 0, GeDirection3d.DOrigin);
            cylinder1.DirY = GeDirection3d.DY;
            cylinder1.DirZ = -GeDirection3d.DX;
            cylinder1.Pos = cylinder1.Pos.Translated(new GeVector3d(0, -32.5, 150));
            // Rung count is the rise above the first rung divided by 230, rounded with
            // Math.Round's default banker's rounding. With HEI = 2450 this gives t = 10 and
            // heightStep = 230, so the rungs end exactly at HEI. A quotient of 2.5 rounds to 2.
            // When t is 0 the loop below doesn't run, so the infinite or NaN step is never used.
            int t = (int)System.Math.Round((HEI - 150) / 230);
            double heightStep = ((HEI - 150) / t);
            for (int i = 1; i <= t; i++)
            {
                GTDesCylinder cylinder2 = CreateCYLI(LRD, 450, 0, 5, 7, 0, GePoint3d.MaxValue, 0, GeDirection3d.DOrigin);
                cylinder2.DirY = GeDirection3d.DY;
                cylinder2.DirZ = -GeDirection3d.DX;
                // Each rung is offset from cylinder1's position rather than from the previous
                // rung, so i · heightStep sets its absolute spacing.
                cylinder2.Pos = cylinder1.Pos.Translated(new GeVector3d(0, 0, i * heightStep));
            }
            CreateSUBS();
            // Both side boxes are placed relative to RTORstair4's point 1, so they move with the
            // first frame's top torus.
            CreateBOX(8, 455, 65, 0, 5, 7, 0, RTORstair4.GetPoint(1).Axis.Location.Translated(new GeVector3d(66 + 8, -227.5, 0)), 0, GeDirection3d.DOrigin);
            GTDesBox itemBox21 = CreateBOX(8, 455, 65, 0, 5, 7, 0, RTORstair4.GetPoint(1).Axis.Location.Translated(new GeVector3d(-(660 + 34), -227.5, 0)), 0, GeDirection3d.DOrigin);
            // The torus is anchored on itemBox21's point 5, which joins it to the second side box.
            GTDesRectangularTorus itemBox23 = CreateRTOR(180, 380, 380+8, 65, 0, 5, 7, 1, itemBox21.GetPoint(5).Axis.Location, -GeDirection3d.DY, -GeDirection3d.DZ);
            #endregion

            #region handrail
            GTDesCylinder handrail_1;
            // Both handrails start at RTORstair4's point 1 and differ only in their X offset:
            // +37.5 for this one and −657.5 for the next.
            handrail_1 = CreateCYLI(HD, 65, 0, 5, 7, 0, RTORstair4.GetPoint(1).Axis.Location, 0, GeDirection3d.DOrigin);
            handrail_1.DirY = GeDirection3d.DY;
            handrail_1.DirZ = -GeDirection3d.DX;
            handrail_1.Pos = handrail_1.Pos.Translated(new GeVector3d(37.5, -25, 0));
            
            GTDesCylinder handrail_2;
            handrail_2 = CreateCYLI(HD, 65, 0, 5, 7, 0, RTORstair4.GetPoint(1).Axis.Location, 0, GeDirection3d.DOrigin);
            handrail_2.DirY = GeDirection3d.DY;
            handrail_2.DirZ = -GeDirection3d.DX;
            handrail_2.Pos = handrail_2.Pos.Translated(new GeVector3d(-(320 + 32.5 + 305), -25, 0));
            #endregion

            // Handrail parts are added after all frame geometry and before saving. Their type
            // depends on the PT setting and on HEI.
            ExecuteHandrailFE();
            return SaveNewLadder();
        }

        /// <summary>
        /// MLADDFEL, FACTORY LADDER TYPE 1, WITH INTERMEDIAL PERMIT ,LATERAL
        /// </summary>
        bool MLADDFEL()
        {
            #region retrieve ladder settings
            double HEI = this.m_LadderSetting.HEI;
            double CLE = this.m_LadderSetting.CLE;

            double HC = ASLDefaultDatas.Instance.HC;
            double HI = ASLDefaultDatas.Instance.HI;
            double HD = ASLDefaultDatas.Instance.HD;
            double LRD = ASLDefaultDatas.Instance.LRD;
            double OPID= ASLDefaultDatas.Instance.OPID;
            #endregion

            // The mid walls start at topPlatHeight (HEI + 137.5) and are 2·HC − 105 tall, so they
            // top out at HEI + 2·HC + 32.5. This is the same top as the projecting beams and the
            // upper torus below.
            double secondWallHeight = HC * 2 - 105;
            double stepWallHeight = HEI + 79;
            double topPlatHeight = HEI + 137.5;

            GeDirection3d direction_1 = RalriNo.DirectionParse.ParseStringToVector("Y45-X");
            GeDirection3d direction_2 = RalriNo.DirectionParse.ParseStringToVector("Y45X");

            #region create first frame parts (SKETCH)
            SubStruct subStruct_1 = CreateSUBS();
            // Each corner frame is an L of two 8 × 70 boxes built at the origin. The group is then
            // moved to x = ±225 and turned through its DirY.
            GTDesBox floorWall1 = CreateBOX(8, 70, stepWallHeight, 0, 5, 7, 0, new GePoint3d(4, 70/2, stepWallHeight/2), 0, GeDirection3d.DOrigin);
            GTDesBox stepFloor1 = CreateBOX(70, 8, stepWallHeight, 0, 5, 7, 0, new GePoint3d(70 / 2, 4, stepWallHeight / 2), 0, GeDirection3d.DOrigin);
            subStruct_1.Pos = new GePoint3d(-225, 0, 0);
            subStruct_1.DirY = -GeDirection3d.DY;
            #region create window and frame
            SubStruct subStruct_2 = CreateSUBS();
            GTDesBox floorWall2 = CreateBOX(8, 70, stepWallHeight, 0, 5, 7, 0, new GePoint3d(4, 70 / 2, stepWallHeight / 2), 0, GeDirection3d.DOrigin);
            GTDesBox stepFloor2 = CreateBOX(70, 8, stepWallHeight, 0, 5, 7, 0, new GePoint3d(70 / 2, 4, stepWallHeight / 2), 0, GeDirection3d.DOrigin);
            subStruct_2.Pos = new GePoint3d(225, 0, 0);
            subStruct_2.DirY = GeDirection3d.DX;
            #endregion
            #region create stepboard and rails
            CreateSUBS();
            GTDesPyramid stepPyramid1 = CreatePYRA(70, 8,70, 8,-80, 0, 59, 0, 5, 7, 2, stepFloor1.GetPoint(3).Axis.Location, 2, GeDirection3d.DOrigin);
            GTDesPyramid stepPyramid2 = CreatePYRA(8, 70, 8, 70,  -80, 0, 59, 0, 5, 7, 2, floorWall1.GetPoint(3).Axis.Location, 2, GeDirection3d.DOrigin);
            GTDesPyramid stepPyramid1_2 = stepPyramid1.Clone() as GTDesPyramid;
            stepPyramid1_2.DirY = -GeDirection3d.DY;
            // The displacement maps the clone's point 2 onto the target wall's point 3 and keeps
            // the clone's own axis direction at both ends, so the clone is only moved and not
            // rotated further.
            GeTransformation3d displacement = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(stepPyramid1_2.GetPoint(2).Axis.Location, stepPyramid1_2.GetPoint(2).Axis.Direction), new GeGeneralCoordinateSystem3d(floorWall2.GetPoint(3).Axis.Location, stepPyramid1_2.GetPoint(2).Axis.Direction));
            stepPyramid1_2.TransformBy(displacement);
            // The clone is attached explicitly to the last entry of m_newStruct.SubObjects, so it
            // lands with the most recently added sub-object.
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(stepPyramid1_2);

            GTDesPyramid stepPyramid2_2 = stepPyramid2.Clone() as GTDesPyramid;
            stepPyramid2_2.DirY = -GeDirection3d.DY;
            displacement = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(stepPyramid2_2.GetPoint(2).Axis.Location, stepPyramid2_2.GetPoint(2).Axis.Direction), new GeGeneralCoordinateSystem3d(stepFloor2.GetPoint(3).Axis.Location, stepPyramid2_2.GetPoint(2).Axis.Direction));
            stepPyramid2_2.TransformBy(displacement);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(stepPyramid2_2);
            #endregion
            #region  mid wall 1
            SubStruct subStruct_3 = CreateSUBS();
            CreateBOX(8, 70, secondWallHeight, 0, 5, 7, 0, new GePoint3d(4, 70 / 2, secondWallHeight / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(70, 8, secondWallHeight, 0, 5, 7, 0, new GePoint3d(70 / 2, 4, secondWallHeight / 2), 0, GeDirection3d.DOrigin);
            subStruct_3.Pos = new GePoint3d(-(85 + 220), 0, topPlatHeight);
            subStruct_3.DirY = -GeDirection3d.DY;
            #endregion
            #region mid wall 2
            SubStruct subStruct_4 = CreateSUBS();
            CreateBOX(8, 70, secondWallHeight, 0, 5, 7, 0, new GePoint3d(4, 70 / 2, secondWallHeight / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(70, 8, secondWallHeight, 0, 5, 7, 0, new GePoint3d(70 / 2, 4, secondWallHeight / 2), 0, GeDirection3d.DOrigin);
            subStruct_4.Pos = new GePoint3d((85 + 220), 0, topPlatHeight);
            subStruct_4.DirY = GeDirection3d.DX;
            CreateSUBS();
            //projecting beams
            CreateBOX(6, 65, HC * 2 + 32.5 + HEI - 2300, 0, 5, 7, 0, new GePoint3d(-416, -343, HEI + HC + 16.25 - (HEI - 2300) / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(6, 65, HC * 2 + 32.5 + HEI - 2300, 0, 5, 7, 0, new GePoint3d(416, -343, HEI + HC + 16.25 - (HEI - 2300) / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 6, HC * 2 + 32.5 + HEI - 2300, 0, 5, 7, 0, new GePoint3d(0, -759, HEI + HC + 16.25 - (HEI - 2300) / 2), 0, GeDirection3d.DOrigin);
            CreateCYLI(HD, 106, 0, 5, 7, 0, new GePoint3d(-366, -40, HEI + HC * 2), 1, -GeDirection3d.DX);
            CreateCYLI(HD, 106, 0, 5, 7, 0, new GePoint3d(366, -40, HEI + HC * 2), 1, -GeDirection3d.DX);

            CreateSUBS();
            GTDesRectangularTorus backRect = CreateRTOR(180, 419, 425, 65, 0, 5, 7, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -343, HEI + HC * 2));
            if (CLE == 0)
            {
                CreateBOX(6, 335, 65, 0, 5, 7, 5, backRect.GetPoint(2).Axis.Location, 5, -backRect.GetPoint(2).Axis.Direction);
                CreateBOX(6, 335, 65, 0, 5, 7, 5, backRect.GetPoint(1).Axis.Location, 5, -backRect.GetPoint(1).Axis.Direction);
            }
            CreateSUBS();
            // The bottom of this torus and of the next box is fixed at 2275, and their top is HEI
            // + 2·HC + 32.5.
            CreateRTOR(180, 0.1, 425, HEI - 2275 + HC * 2 + 32.5, 2, 2, 4, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -343, (HEI - 2275 + HC * 2 + 32.5) / 2 + 2275));
            CreateBOX(5 * 170, 343, HEI - 2275 + HC * 2 + 32.5, 2, 2, 4, 0, new GePoint3d(0, -171.5, (HEI - 2275 + HC * 2 + 32.5) / 2 + 2275), 0, GeDirection3d.DOrigin);
            CreateBOX(590, 70, 2275, 2, 2, 4, 0, new GePoint3d(0, -70 / 2, 1137.5), 0, GeDirection3d.DOrigin);

            CreateSUBS();
            if (CLE == 0)
            {
                CLE = 150;
            }
            CreateBOX(850, 700, 2275, 1, 4, 5, 0, new GePoint3d(0, -420, 1137.5), 0, GeDirection3d.DOrigin);
            CreateBOX(450, CLE, HEI, 1, 4, 5, 0, new GePoint3d(0, CLE / 2, HEI / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(850, 760, 2150, 1, 4, 5, 0, new GePoint3d(0, -380, 1075 + HEI), 0, GeDirection3d.DOrigin);
            CreateBOX(850, 760, 2150, 1, 4, 5, 0, new GePoint3d(0, 380, 1075 + HEI), 0, GeDirection3d.DOrigin);

            SubStruct subFloorStruct = CreateSUBS();
            // The first floor ring sits at z = 2332.5. Its parts are grouped in subFloorStruct so
            // the whole floor can be copied below.
            GTDesRectangularTorus frontRect = CreateRTOR(180, 419, 425, 65, 0, 5, 7, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -343, 2332.5));
            CreateBOX(6, 89, 65, 0, 5, 7, 5, frontRect.GetPoint(2).Axis.Location, 5, -frontRect.GetPoint(2).Axis.Direction);
            CreateBOX(6, 263, 65, 0, 5, 7, 0, new GePoint3d(329, -161, 2332.5), 2, direction_1);
            CreateBOX(6, 60, 65, 0, 5, 7, 0, new GePoint3d(236, -38, 2332.5), 2, GeDirection3d.DY);
            CreateBOX(6, 89, 65, 0, 5, 7, 5, frontRect.GetPoint(1).Axis.Location, 5, -frontRect.GetPoint(1).Axis.Direction);
            CreateBOX(6, 263, 65, 0, 5, 7, 0, new GePoint3d(-329, -161, 2332.5), 2, direction_2);
            CreateBOX(6, 60, 65, 0, 5, 7, 0, new GePoint3d(-236, -38, 2332.5), 2, GeDirection3d.DY);
            // The floor count rounds the height above the first floor over 760. For example, HEI =
            // 3852.5 gives 2 copies, each raised by (HEI − 2300) / 2 = 776.25 more than the last.
            // A zero or negative count adds no copies.
            int floorCount = (int)System.Math.Round((HEI - 2332.5) / 760);

            if (floorCount > 0)
            {
                for (int i = 1; i <= floorCount; i++)
                {
                    // DeepClone gives each copy its own parts. The copy is moved and added to
                    // m_newStruct while the original floor stays at 2332.5.
                    SubStruct subFloor = subFloorStruct.DeepClone() as SubStruct;
                    subFloor.Pos = subFloor.Pos.Translated(new GeVector3d(0, 0, i * ((HEI - 2300) / floorCount)));
                    m_newStruct.AddSub(subFloor);
                }
            }
            #endregion

            #endregion

            #region handrail and mid rail
            ExecuteHandrailFE();
            // With HEI = 2300 the count is 10 and Hlever is 230, so the rungs run from 230 up to
            // 2300. If HEI rounds to 0 rungs, the loop is skipped and only the rung at 230
            // remains.
            int HleverCount = (int)System.Math.Round(HEI / 230);
            double Hlever = HEI / HleverCount;
            CreateSUBS();
            CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, -40, 230), 0, GeDirection3d.DX);
            for (int i = 1; i <= HleverCount - 1; i++)
            {
                CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, -40, 230 + i * Hlever), 0, GeDirection3d.DX);
            }
            #endregion
            return SaveNewLadder();
        }
        /// <summary>
        /// Create Four Kinds Of Hand Rails And Hand Rails 
        /// </summary>
        void ExecuteHandrailFE()
        {
            double HEI = this.m_LadderSetting.HEI;
            // PT is upper-cased before comparing, so the codes match in any letter case. Any other
            // text, including padded values, falls to the default branch.
            string PTT = ASLDefaultDatas.Instance.PT.ToUpper();
            #region different handrail
            //BOLT CONNECT

            if (PTT == "JF")//BOLT CONNECT
            {
                // In every known code, HEI above 2300 picks the long variant, and 2300 or less
                // picks the short one.
                if (HEI > 2300)
                {
                    MLADDFLI();
                }
                else
                {
                    MLADDFSI();
                }
            }
            else if (PTT == "JE")//CLAMPS CONNECT
            {

                if (HEI > 2300)
                {
                    MLADDFLO();
                }
                else
                {
                    MLADDFSO();
                }
            }
            else if (PTT == "JK")//PENETRATED CONNECT
            {
                if (HEI > 2300)
                {
                    MLADDFLK();
                }
                else
                {
                    MLADDFSK();
                }
            }
            else if (PTT == "WF")//BOLT CONNECT WIDE HANDREAD
            {
                if (HEI > 2300)
                {
                    MLADWFLI();
                }
                else
                {
                    MLADWFSI();
                }
            }
            else if (PTT == "WE")//CLAMPS CONNECT WIDE HANDREAD
            {

                if (HEI > 2300)
                {
                    MLADWFLO();
                }
                else
                {
                    MLADWFSO();
                }
            }
            else if (PTT == "WK")//PENETRATED CONNECT WIDE HANDREAD
            {
                if (HEI > 2300)
                {
                    MLADWFLK();
                }
                else
                {
                    MLADWFSK();
                }
            }
            #endregion

            else
            {

                // The default adds two 343-long side boxes at x = ±422 with torus end caps, at z =
                // HEI + 2·HC. For HEI of 2300 or less it adds nothing.
                if (HEI > 2300)//default
                {
                    double HC = ASLDefaultDatas.Instance.HC;
                    GTDesBox itemBox18 = CreateBOX(6, 343, 65, 0, 5, 7, 0, new GePoint3d(422, -171.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
                    GTDesBox itemBox19 = CreateBOX(6, 343, 65, 0, 5, 7, 0, new GePoint3d(-422, -171.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
                    // Each end cap is placed on point 2 of its side box, so it follows that box's
                    // position.
                    CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, itemBox18.GetPoint(2).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DX);
                    CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, itemBox19.GetPoint(2).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DX);
                }
            }
        }
        #endregion

    }
}
