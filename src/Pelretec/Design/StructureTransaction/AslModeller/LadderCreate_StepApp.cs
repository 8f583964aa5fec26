/*
 * Adds ladder creation to the partial LadderCreate class. Start runs IsCheck, which walks up from
 * the active node to find a Zone and the Struct below it. It then opens the ladder dialog and
 * passes it CreateLadderInvoke as the CreateLadder callback. That callback copies the dialog's
 * LadderSetting into m_LadderSetting, which the builders read instead of the argument, creates
 * m_newStruct and dispatches on ladder type. CreateStep builds an inclined step ladder: it makes
 * primitives in order and places later ones from the points, positions and sizes of earlier ones,
 * then adds the handrail and calls SaveNewLadder.
 */
using System;
using System.Windows.Forms;

using RalriNo;
using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Graphics;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.CommonTransaction;
using Pelretec.StructureTransaction.AslModeller;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// 创建梯子时，使用规范设置的默认值
    /// </summary>
    internal partial class LadderCreate
    {
        /// <summary>
        /// 创建梯子的区域
        /// </summary>
        private Zone m_zone = null;
        /// <summary>
        /// 创建Struct的父节点，为NULL就在Zone下创建
        /// </summary>
        private Struct m_struct = null;
        /// <summary>
        /// 创建的梯子
        /// </summary>
        private Struct m_newStruct = null;

        public void Start()
        {
            // IsCheck must run before the dialog opens because it fills m_zone and m_struct, which
            // the later creation steps use.
            if (!IsCheck())
                return;

            Form frm = null;
            // Any ladder window already open is closed first, so only one dialog is ever showing.
            if (PelretecBaseForm.IsWindowExist(typeof(ladder)))
            {
                frm = PelretecBaseForm.FindWindowCreated(typeof(ladder));
                frm.Close();
            }

            ladder dg = new ladder(new CreateLadder(CreateLadderInvoke));
            // Show shows the dialog without blocking, owned by the CAD window, so Start returns
            // right away and the ladder is only built when the dialog invokes the callback.
            dg.Show(GetCadHandle());
        }

        private bool IsCheck()
        {
            // 判断在zone或者struct节点下
            for (NodeObject curObj = Pelretec.FrameWork.Application.Instance().ActiveObject; curObj != null; curObj = curObj.Owner)
            {
                // Every Struct met on the way up overwrites m_struct and is made active, so at the
                // end m_struct holds the Struct nearest the Zone. For Zone > StructA > StructB
                // with StructB active, both are activated in turn and m_struct ends as StructA.
                if (curObj is Struct)
                {
                    m_struct = curObj as Struct;

                    CommonTransInterface.ActiveNode(m_struct);
                    continue;
                }

                // The walk stops at the first Zone, so any Struct above it is never looked at.
                if (curObj is Zone)
                {
                    m_zone = curObj as Zone;

                    break;
                }
            }

            // A Struct alone is not enough: with no Zone among the owners, creation is refused
            // even if m_struct was set.
            if (m_zone == null)
            {
                MessageBox.Show("请选择Zone或Struct节点！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private bool CreateLadderInvoke(LadderSetting setting)
        {
            // The new Struct is created before the type is checked, so it exists even when
            // dispatch returns false.
            m_newStruct = NodeObject.CreateInstance(PdmsTypeManager.STRU) as Struct;

            m_LadderSetting.CopyData(setting);

            if (m_LadderSetting.LadderType == LADDERTYPE.eSTEP)
                return CreateStep();
            else if (m_LadderSetting.LadderType == LADDERTYPE.eFRONTEXIT)
                return CreateLadderWithFrontExit();
            else if (m_LadderSetting.LadderType == LADDERTYPE.eSINGLESIDE)
                return CreateLadderWithSingleSide();
            else if (m_LadderSetting.LadderType == LADDERTYPE.eDOUBLESIDE)
                return CreateLadderWithDoubleSide();
            else if (m_LadderSetting.LadderType == LADDERTYPE.eCOCKLELADDER)
                return CreateCockleLadder();

            // An unknown ladder type fails quietly, with no message.
            return false;
        }

        private bool CreateStep()
        {
            double HJEI = m_LadderSetting.HEI;
            double HJD = ASLDefaultDatas.Instance.HD;
            double HER = ASLDefaultDatas.Instance.HER;
            double FT = ASLDefaultDatas.Instance.FT;

            // ANG is in degrees and is converted to radians, e.g. ANG = 65 gives sin ≈ 0.906 and
            // tan ≈ 2.145.
            double sin_d = Math.Sin(m_LadderSetting.ANG / 180.0 * Math.PI);
            double tan_d = Math.Tan(m_LadderSetting.ANG / 180.0 * Math.PI);

            // The direction text is built from the angle, e.g. ANG = 65 gives "Y65Z" for DIRMS and
            // "-Z65Y" for BEND.
            GeDirection3d DIRMS = DirectionParse.ParseStringToVector("Y" + m_LadderSetting.ANG.ToString() + "Z");
            GeDirection3d BEND = DirectionParse.ParseStringToVector("-Z" + m_LadderSetting.ANG.ToString() + "Y");

            GeDirection3d DIRMS2 = -DIRMS;
            GeDirection3d BEND2 = -BEND;

            #region 创建梯级

            // Nr is the rung count, which keeps rung spacing at 250 or less. For HJEI = 1000,
            // Round(4) = 4 and TL = 250, so Nr stays 4. For HJEI = 1120, Round(4.48) = 4 but TL =
            // 280 > 250, so Nr becomes 5 and TL 224.
            int Nr = (int)Math.Round(HJEI / 250.0);
            double TL = HJEI / Nr;
            if (TL > 250.0)
            {
                Nr++;
                TL = HJEI / Nr;
            }

            //支撑梯子
            CreateSUBS();

            // The two side pyramids at X = ±230 run HJEI / tan_d horizontally and HJEI vertically,
            // centred at half of each, so they follow the ladder slope.
            GTDesPyramid TFF1 = CreatePYRA(10.0, 75.0, 10.0, 75.0, 0.0, HJEI / tan_d, HJEI, 0, 5, 7, GPLOCATION.eZERO, new GePoint3d(230.0, HJEI / tan_d / 2.0, HJEI / 2.0), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            GTDesPyramid TFF2 = CreatePYRA(10.0, 75.0, 10.0, 75.0, 0.0, HJEI / tan_d, HJEI, 0, 5, 7, GPLOCATION.eZERO, new GePoint3d(-230.0, HJEI / tan_d / 2.0, HJEI / 2.0), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            // TT4 is the sloped distance between points 1 and 2 of TFF2, less 5 / sin_d. The rungs
            // below are spaced along DIRMS in steps of TT4 / (Nr + 1).
            double TT4 = TFF2.GetPoint(1).Axis.Location.DistanceTo(TFF2.GetPoint(2).Axis.Location) - 5.0 / sin_d;

            CreatePYRA(10.0, 75.0, 10.0, 75.0, 0.0, 50.0 / tan_d, 50.0, 0, 5, 7, GPLOCATION.ePOINT2, new GePoint3d(240.0, 0.0, 0.0), GPLOCATION.ePOINT2, GeDirection3d.DOrigin);
            CreatePYRA(10.0, 75.0, 10.0, 75.0, 0.0, 50.0 / tan_d, 50.0, 0, 5, 7, GPLOCATION.ePOINT2, new GePoint3d(-240.0, 0.0, 0.0), GPLOCATION.ePOINT2, GeDirection3d.DOrigin);
            CreatePYRA(50.0, 75.0, 50.0, 75.0, 0.0, 10.0 / tan_d, 10.0, 0, 5, 7, GPLOCATION.ePOINT2, new GePoint3d(260.0, 0.0, 0.0), GPLOCATION.ePOINT2, GeDirection3d.DOrigin);
            CreatePYRA(50.0, 75.0, 50.0, 75.0, 0.0, 10.0 / tan_d, 10.0, 0, 5, 7, GPLOCATION.ePOINT2, new GePoint3d(-260.0, 0.0, 0.0), GPLOCATION.ePOINT2, GeDirection3d.DOrigin);
            CreatePYRA(470.0, 75.0, 470.0, 75.0, 0.0, HJEI / tan_d, HJEI, 2, 2, 4, GPLOCATION.ePOINT0, new GePoint3d(0.0, HJEI / tan_d / 2.0, HJEI / 2.0), GPLOCATION.eZERO, GeDirection3d.DOrigin);

            // The toe plate is made with zero Y length at a placeholder position. Its real
            // position and length are set further down, once FEL3 exists. Its Z size shrinks by 15
            // per degree above 65, e.g. ANG = 70 gives 250 + HJD / 2.
            GTDesBox ToePlate = CreateBOX(HJD + 10.0, 0.0, 325 - (m_LadderSetting.ANG - 65) * 15 + HJD / 2.0, 2, 2, 4, GPLOCATION.ePOINT2, GePoint3d.MaxValue, GPLOCATION.ePOINT2, DIRMS);

            CreatePYRA(470.0, 75.0, 470.0, 75.0, 0.0, HJEI / tan_d, HJEI, 1, 4, 5, GPLOCATION.ePOINT0, new GePoint3d(0.0, HJEI / tan_d / 2.0, HJEI / 2.0), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            GTDesPyramid TFU = CreatePYRA(470.0, 1000.0, 470.0, 1000.0, 0.0, HJEI / tan_d, HJEI, 1, 4, 5, GPLOCATION.ePOINT0, new GePoint3d(0.0, HJEI / tan_d / 2.0, HJEI / 2.0), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            // The box is anchored at point 1 of TFU, aligning its own point 6 there.
            CreateBOX(470.0, 1000.0, 2100.0, 1, 4, 5, GPLOCATION.ePOINT6, TFU.GetPoint(1).Axis.Location, GPLOCATION.ePOINT6, GeDirection3d.DOrigin);

            // Nr + 1 rungs are placed in all. The first sits at TT4 / (Nr + 1) and loop step i
            // sits at (i + 1) · TT4 / (Nr + 1), so the last is at TT4. For Nr = 4 the offsets are
            // 1/5 … 5/5 of TT4.
            GTDesBox SNUO1 = CreateBOX(450.0, 65.0, 10.0, 0, 5, 7, 0, GePoint3d.MaxValue, GPLOCATION.eZERO, GeDirection3d.DOrigin);
            MoveNode(SNUO1, DIRMS, TT4 / (Nr + 1));
            GTDesBox SNUO2 = null;
            for (int i = 1; i <= Nr; i++)
            {
                // The top rung is 150 deep instead of 65 and is kept as SNUO2, because the
                // brackets, handrail and final thickness change all refer to it.
                if (i == Nr)
                {
                    SNUO2 = CreateBOX(450.0, 150.0, 10.0, 0, 5, 7, 0, GePoint3d.MaxValue, GPLOCATION.eZERO, GeDirection3d.DOrigin);
                    MoveNode(SNUO2, DIRMS, (i + 1) * TT4 / (Nr + 1));
                }
                else
                {
                    GTDesBox SNUO3 = CreateBOX(450.0, 65.0, 10.0, 0, 5, 7, 0, GePoint3d.MaxValue, GPLOCATION.eZERO, GeDirection3d.DOrigin);
                    MoveNode(SNUO3, DIRMS, (i + 1) * TT4 / (Nr + 1));
                }
            }
            SNUO2.Pos = SNUO2.Pos.Translated(new GeVector3d(0.0, 42.5, 0.0));
            // Brackets are laid out as mirrored ±X pairs, offset from the moved SNUO2 position.
            CreateBOX(10.0, 150.0, 50.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(240.0, 0.0, -75.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(10.0, 150.0, 50.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(-240.0, 0.0, -75.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(50.0, 150.0, 10.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(260.0, 0.0, -55.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(50.0, 150.0, 10.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(-260.0, 0.0, -55.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(100.0, 10.0, 50.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(285.0, 70.0, -75.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(100.0, 10.0, 50.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(-285.0, 70.0, -75.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(100.0, 50.0, 10.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(285.0, 50.0, -55.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);
            CreateBOX(100.0, 50.0, 10.0, 0, 5, 7, 0, SNUO2.Pos.Translated(new GeVector3d(-285.0, 50.0, -55.0)), GPLOCATION.eZERO, GeDirection3d.DOrigin);

            // A3 starts at a fixed point and is then moved along BEND relative to the position of
            // TFF1.
            GTDesBox A3 = CreateBOX(10.0, 50.0, 80.0, 0, 5, 7, 0, new GePoint3d(0.0, 0.0, 900.0), BEND, DIRMS);
            MoveNode(A3, BEND, TFF1.Pos);
            GTDesBox A4 = A3;
            A4.Pos = A3.Pos.Translated(new GeVector3d(240.0, 0.0, 0.0));
            CreateBOX(10.0, 50.0, 80.0, 0, 5, 7, 0, A3.Pos.Translated(new GeVector3d(-480.0, 0.0, 0.0)), BEND, DIRMS);

            // The rail length drops by 15 per degree above 65 and by HER, e.g. ANG = 65 gives
            // 307.5 − HER.
            GTDesCylinder FEL = CreateCYLI(HJD, 307.5 - (m_LadderSetting.ANG - 65) * 15 - HER, 0, 5, 7, GPLOCATION.ePOINT2, A3.Pos, GPLOCATION.ePOINT1, BEND2);
            MoveNode(FEL, BEND, 25.0);
            GTDesCylinder FEL1 = FEL;
            FEL1.Pos = FEL.Pos.Translated(new GeVector3d(HJD / 2.0 + 5.0, 0.0, 0.0));
            // A is the X of FEL's position. The left-hand copies below use −2A and the right-hand
            // copies use +2A, which mirrors them across X = 0.
            double A = FEL.Pos.X;
            GTDesCylinder FEL2 = CreateCYLI(HJD, 307.5 - (m_LadderSetting.ANG - 65) * 15 - HER, 0, 5, 7, GPLOCATION.eZERO, FEL.Pos.Translated(new GeVector3d(-2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, BEND2);
            // The 90° bends sit with their point 1 on the top of FEL2 and turn from BEND into
            // DIRMS. TOR2 is the mirrored copy.
            GTDesCircularTorus TOR1 = CreateCTOR(90.0, HER - HJD / 2.0, HER + HJD / 2.0, 0, 5, 7, GPLOCATION.ePOINT1, BEND, GPLOCATION.ePOINT2, DIRMS, GPLOCATION.ePOINT1, FEL2.GetPoint(1).Axis.Location);
            GTDesCircularTorus TOR2 = CreateCTOR(90.0, HER - HJD / 2.0, HER + HJD / 2.0, 0, 5, 7, GPLOCATION.ePOINT1, BEND, GPLOCATION.ePOINT2, DIRMS, GPLOCATION.ePOINT0, TOR1.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)));
            GmPPoint TOR2_P0 = TOR2.GetPoint(2);

            // Projecting point 2 of TOR2 along its own direction onto the horizontal plane Z =
            // HJEI gives TT6, the length FEL3 and FEL4 need to reach the ladder height.
            GePlane plane = new GePlane(new GePoint3d(0.0, 0.0, HJEI), GeVector3d.ZAxis);
            GePoint3d[] proPoints = plane.GetProjection(TOR2_P0.Axis.Location, (GeVector3d)TOR2_P0.Axis.Direction);
            double TT6 = TOR2_P0.Axis.Location.DistanceTo(proPoints[0]);
            double TT7 = TT6;
            GTDesCylinder FEL3 = CreateCYLI(HJD, TT6, 0, 5, 7, GPLOCATION.ePOINT2, TOR2_P0.Axis.Location, GPLOCATION.ePOINT1, DIRMS);
            GTDesCylinder FEL4 = CreateCYLI(HJD, TT6, 0, 5, 7, GPLOCATION.ePOINT2, TOR2_P0.Axis.Location.Translated(new GeVector3d(-2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, DIRMS);
            // The toe plate is placed only now, 5 to −X of FEL3, with a length covering the rail
            // plus the bend radius.
            ToePlate.Pos = FEL3.Pos.Translated(new GeVector3d(-5.0, 0.0, 0.0));
            ToePlate.Ylength = TT7 + HER + HJD / 2.0;
            double TT8 = ToePlate.Pos.X;
            // Both frames take point 3's direction, so the displacement carries the toe plate from
            // its point 3 location to its point 0 location.
            GePoint3d sourceorigin = ToePlate.GetPoint(3).Axis.Location;
            GeGeneralCoordinateSystem3d sourcecoord = new GeGeneralCoordinateSystem3d(sourceorigin, ToePlate.GetPoint(3).Axis.Direction);
            GePoint3d destinationorigin = ToePlate.GetPoint(0).Axis.Location;
            GeGeneralCoordinateSystem3d destinationcoord = new GeGeneralCoordinateSystem3d(destinationorigin, ToePlate.GetPoint(3).Axis.Direction);
            GeTransformation3d transformtobe = GeTransformation3d.Displacement(sourcecoord, destinationcoord);
            ToePlate.TransformBy(transformtobe);
            MoveNode(ToePlate, DIRMS2, (HER + HJD / 2.0) / 2.0);
            MoveNode(ToePlate, BEND2, HJD / 2.0);
            // The second toe plate is a mirror at X = −TT8 and is built at its final size
            // directly.
            CreateBOX(HJD + 10.0, TT7 + HER + HJD / 2.0, 325 - (m_LadderSetting.ANG - 65) * 15 + HJD / 2.0, 2, 2, 4, 0, ToePlate.Pos.Translated(new GeVector3d(-2.0 * TT8, 0.0, 0.0)), GPLOCATION.ePOINT2, DIRMS);
            // TT6 is reused here to hold FEL's height, which sets the length of A6 and A7 together
            // with HER.
            TT6 = FEL.Height;
            GTDesCylinder A6 = CreateCYLI(HJD, TT6 + HER, 0, 5, 7, GPLOCATION.ePOINT1, FEL4.GetPoint(0).Axis.Location, GPLOCATION.ePOINT1, BEND2);
            GTDesCylinder A7 = CreateCYLI(HJD, TT6 + HER, 0, 5, 7, 0, A6.Pos.Translated(new GeVector3d(A * 2.0, 0.0, 0.0)), GPLOCATION.ePOINT1, BEND2);
            GTDesBox A8 = CreateBOX(10.0, 50.0, 80.0, 0, 5, 7, 0, A3.Pos, BEND, DIRMS);
            MoveNode(A8, DIRMS, A7.Pos);
            CreateBOX(10.0, 50.0, 80.0, 0, 5, 7, 0, A8.Pos.Translated(new GeVector3d(-480.0, 0.0, 0.0)), BEND, DIRMS);

            // The end-fitting style is compared in upper case, so any casing in the defaults
            // matches. An unmatched style returns false after all the primitives above have
            // already been made, and the ladder is not saved.
            string HJ = ASLDefaultDatas.Instance.HJ.ToUpper();
            if (HJ == "BALL")
            {
                // Each end gets a pair of dishes facing DIRMS and DIRMS2 at point 1 of A6,
                // mirrored at +2A.
                GTDesDish A9 = CreateDISH(HJD * 2.0, HJD, 0, 5, 7, GPLOCATION.ePOINT2, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT2, DIRMS);
                GTDesDish A10 = CreateDISH(HJD * 2.0, HJD, 0, 5, 7, GPLOCATION.ePOINT2, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT2, DIRMS2);
                CreateDISH(HJD * 2.0, HJD, 0, 5, 7, GPLOCATION.ePOINT0, A9.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT2, DIRMS);
                CreateDISH(HJD * 2.0, HJD, 0, 5, 7, GPLOCATION.ePOINT0, A10.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT2, DIRMS2);
            }
            else if (HJ == "CONE")
            {
                GTDesCone TCONE = CreateCONE(HJD * 2.0, HJD, 1.5 * HJD, 0, 5, 7, GPLOCATION.ePOINT2, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT1, DIRMS);
                GTDesCone TCONE2 = CreateCONE(HJD * 2.0, HJD, 1.5 * HJD, 0, 5, 7, GPLOCATION.ePOINT2, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT1, DIRMS2);
                CreateCONE(HJD * 2.0, HJD, 1.5 * HJD, 0, 5, 7, 0, TCONE.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, DIRMS);
                CreateCONE(HJD * 2.0, HJD, 1.5 * HJD, 0, 5, 7, 0, TCONE2.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, DIRMS2);
            }
            else if (HJ == "TEE")
            {
                GTDesSnout TSNOUT1 = CreateSNOU(1.5 * HJD, 1.5 * HJD, 2.0 * HJD, 0, 5, 7, 0, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT1, DIRMS);
                GTDesSnout TSNOUT2 = CreateSNOU(1.5 * HJD, 1.5 * HJD, HJD, 0, 5, 7, GPLOCATION.ePOINT2, A6.GetPoint(1).Axis.Location, GPLOCATION.ePOINT1, BEND);
                CreateSNOU(1.5 * HJD, 1.5 * HJD, 2.0 * HJD, 0, 5, 7, 0, TSNOUT1.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, DIRMS);
                CreateSNOU(1.5 * HJD, 1.5 * HJD, HJD, 0, 5, 7, 0, TSNOUT2.Pos.Translated(new GeVector3d(2.0 * A, 0.0, 0.0)), GPLOCATION.ePOINT1, BEND);
            }
            else
            {
                return false;
            }

            #endregion 创建梯级

            // The handrail is built from SNUO2 before SNUO2's thickness is changed.
            ExecuteHandrail(SNUO2, FEL3, FEL4);  // 创建扶手
            // The top rung thickness becomes FT, and the shift depends on FT − 10. For FT = 20 the
            // first branch moves it −5 in Z, and for FT = 6 the second moves it −2.
            SNUO2.Zlength = FT;
            double TEMPDIST = FT - 10.0;
            if (TEMPDIST > 0.0)
            {
                SNUO2.Pos = SNUO2.Pos.Translated(new GeVector3d(0.0, 0.0, -TEMPDIST / 2.0));
            }
            else
            {
                SNUO2.Pos = SNUO2.Pos.Translated(new GeVector3d(0.0, 0.0, TEMPDIST / 2.0));
            }

            // The result reflects only whether SaveNewLadder succeeds.
            return SaveNewLadder();
        }

        private bool CreateLadderWithFrontExit()
        {
            // Height sets the variant: 500 or less is refused, 501–2300 goes to MLADDFES,
            // 2301–9144 goes to MLADDFEL, and anything above 9144 is refused.
            if (m_LadderSetting.HEI <= 500)
            {
                MessageBox.Show("直爬梯的最小高度必须大于500mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (m_LadderSetting.HEI <= 2300)
            {
                return MLADDFES();
            }
            else if (m_LadderSetting.HEI > 2300 && m_LadderSetting.HEI <= 9144)
            {
                return MLADDFEL();
            }
            else
            {
                MessageBox.Show("直爬梯的最大高度必须小于9144mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
