/*
 * Builds three kinds of steel ladder as sub-structures of m_newStruct, then places the result and
 * saves it. Each builder reads sizes from m_LadderSetting and ASLDefaultDatas.Instance. It rejects
 * heights out of range with an error dialog and a false result. Otherwise it appends groups
 * through CreateSUBS and lays out primitives in a local frame, with height running up Z from zero.
 * Repeated parts are made by deep-cloning a finished group and shifting the copy. Every builder
 * ends in SaveNewLadder, which moves the whole structure onto the set position and direction and
 * adds it to the tree under m_zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.StructDomain;
using Pelretec.Design;
using Pelretec.Design.Primitives;
using RalriNo;
using Pelretec.StructureTransaction.AslModeller;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    partial class LadderCreate
    {
        #region ´´½¨²»Í¬ÀàÐ͵Ä¸ÖÌÝ
        /// <summary>
        /// Builds a single-cage straight ladder. HEI must lie in the range above 3060 and up to
        /// 9144. Outside that range it shows an error and returns false before any group is added
        /// to m_newStruct. Otherwise it returns what SaveNewLadder returns.
        /// </summary>
        private bool CreateLadderWithSingleSide()
        {
            double HEI = m_LadderSetting.HEI;
            double CLE = m_LadderSetting.CLE;
            // HC and LRD are shared defaults, not per-ladder settings. HEI + 2 * HC is the
            // climbing length used below for the rails and rungs.
            double HC = ASLDefaultDatas.Instance.HC;
            double LRD = ASLDefaultDatas.Instance.LRD;
            if (HEI <= 3060)
            {
                MessageBox.Show("单护笼直钢梯的高度必须大于3060mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (HEI > 9144)
            {
                MessageBox.Show("单护笼直钢梯允许最大高度为9144mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            /* ³¯ÏòZÕýÏò¹¹½¨¸Ö½á¹¹
             * 1 ´ó²à¸Ö
             */
            SubStruct subs = CreateSUBS();
            // ZB1 is half the rail length, so the rail box of height HEI + 2 * HC + 25, centred at
            // ZB1, runs from z = 0 to its full height. With HEI = 6000 and HC = 500, the rail is
            // 7025 long and centred at 3512.5.
            double ZB1 = (HEI + HC * 2 + 25) / 2;
            CreateBOX(10, 65, HEI + HC * 2 + 25, 0, 5, 7, 0, new GePoint3d(0, 0, ZB1), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 65, 10, 0, 5, 7, 0, new GePoint3d(32.5, 0, 5), 0, GeDirection3d.DOrigin);
            // The finished rail group moves to x = +230. A deep copy taken after its boxes were
            // created is turned to face -Y and shifted by -460 to x = -230, giving the mirrored
            // rail. Cloning does not register the copy, so AddSub adds it.
            subs.Pos = subs.Pos.Translated(new GeVector3d(230, 0, 0));
            SubStruct subs1 = subs.DeepClone() as SubStruct;
            subs1.DirY = -GeDirection3d.DY;
            subs1.Pos = subs1.Pos.Translated(new GeVector3d(-460, 0, 0));
            m_newStruct.AddSub(subs1);

            //     2 ºáÏòºá¸Ë (½øÐÐ½ØÈ¡ºóÊÇÐèÐÞ¸Ä²ÎÊý)
            SubStruct subs2 = CreateSUBS();
            // This box uses twice ZB1, the full rail length, as its height, and is centred at
            // ZB1.
            CreateBOX(450, 65, ZB1 * 2, 2, 2, 4, 0, new GePoint3d(0, -32.5, ZB1), 0, GeDirection3d.DOrigin);

            //     3 ÌÝÐÐ²è°å
            SubStruct subs3 = CreateSUBS();
            // Centred at half of CLE and half of HEI, this box spans y from 0 to CLE and z from 0
            // to HEI.
            CreateBOX(470, CLE, HEI, 1, 4, 5, 0, new GePoint3d(0, CLE / 2, HEI / 2), 0, GeDirection3d.DOrigin);

            //     4 ÅèµØ
            CreateBOX(850, 762, 1205, 1, 4, 5, 0, new GePoint3d(0, -381, HEI + 1698), 0, GeDirection3d.DOrigin);

            //     5 ±Ø°å
            CreateBOX(850, 700, HC * 2 + 25, 1, 4, 5, 0, new GePoint3d(0, -415, HEI + 548), 0, GeDirection3d.DOrigin);

            //     6 Õý·½Ìåºó¸Ë
            SubStruct subs4 = CreateSUBS();
            // Four parts at height HEI - 100, mirrored about x = 0. The first pair is CLE + 65
            // long in y. The second pair are 65 cubes at y = CLE - 5, just outside the rails at x
            // = ±267.5.
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d((230 + 10), -65, HEI - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(-(230 + 10), -65, HEI - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(32.5 + 235, CLE - 5, HEI - 100), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(-(32.5 + 235), CLE - 5, HEI - 100), 0, GeDirection3d.DOrigin);

            //   7 ÎÀÏß±£»¤ÆÁ
            SubStruct subs5 = CreateSUBS();
            // The first rung sits at z = 150. Its Z axis is set to -X, so the 450-long cylinder
            // lies along X between the rails at ±230.
            GTDesCylinder cylinder = CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, 0, 150), 0, GeDirection3d.DOrigin);
            cylinder.DirY = GeDirection3d.DY;
            cylinder.DirZ = -GeDirection3d.DX;
            int rungCount;
            double rungPitch;
            GTDesCylinder rung;
            // The count rounds the climbing length over a pitch of 230. The pitch is then
            // stretched so the last rung lands exactly at HEI + 2 * HC. Example: a climbing length
            // of 4600 gives 20 rungs at pitch 222.5, from 372.5 to 4600, plus the one at 150. With
            // HEI above 3060 and HC not negative, the count is at least 13.
            rungCount = (int)Math.Round((HEI + HC * 2) / 230);
            rungPitch = ((HEI + HC * 2) - 150) / rungCount;
            for (int i = 1; i <= rungCount; i++)
            {
                rung = CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, 0, 150 + i * rungPitch), 0, GeDirection3d.DOrigin);
                rung.DirY = GeDirection3d.DY;
                rung.DirZ = -GeDirection3d.DX;
            }

            // ½á¹¹°báöÖ÷ÒªÓþèà½º¬¼Ç¸ËÐÅÏ¢
            MCAGE();
            // MCAGE runs after every part exists and before saving, and only this builder calls
            // it.
            return SaveNewLadder();
        }
        /// <summary>
        /// Builds a ladder spanning two heights, HEF and HEI. It rejects HEF up to 3048, HEI up to
        /// 6096, and a gap HEI - HEF under 3048; a gap of exactly 3048 passes. Each rejection shows
        /// a message and returns false before anything is added.
        /// </summary>
        private bool CreateLadderWithDoubleSide()
        {
            //»ñµÃ¸ÖÌÝ²ÎÊý
            double HEI = m_LadderSetting.HEI;
            double HEF = m_LadderSetting.HEF;
            double CLE = m_LadderSetting.CLE;
            double HC = ASLDefaultDatas.Instance.HC;
            double LRD = ASLDefaultDatas.Instance.LRD;
            double KPT = ASLDefaultDatas.Instance.KPT;
            if (HEF <= 3048)
            {
                MessageBox.Show("第一个平台高度必须大于3048mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (HEI <= 6096)
            {
                MessageBox.Show("顶部平台高度必须大于6096mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            double temp = HEI - HEF;
            if (temp < 3048)
            {
                MessageBox.Show("平台间距必须大于3048mm！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            /* ³¯ÏòZÕýÏò¹¹½¨¸Ö½á¹¹
             * 1 ´ó²à¸Ö
             */
            double ZB1 = HEI + HC * 2 + 25;
            // Unlike the single-cage builder, ZB1 here is the full rail length, so the rail and
            // cross boxes are centred at ZB1 / 2.
            SubStruct subs = CreateSUBS();
            CreateBOX(10, 65, ZB1, 0, 5, 7, 0, new GePoint3d(0, 0, ZB1 / 2), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 65, 10, 0, 5, 7, 0, new GePoint3d(32.5, 0, 5), 0, GeDirection3d.DOrigin);
            subs.Pos = subs.Pos.Translated(new GeVector3d(230, 0, 0));
            SubStruct subs1 = subs.DeepClone() as SubStruct;
            subs1.DirY = -GeDirection3d.DY;
            subs1.Pos = subs1.Pos.Translated(new GeVector3d(-460, 0, 0));
            m_newStruct.AddSub(subs1);

            //     2 ºáÏòºá¸Ë (½øÐÐ½ØÈ¡ºóÊÇÐèÐÞ¸Ä²ÎÊý)
            SubStruct subs2 = CreateSUBS();
            CreateBOX(450, 65, ZB1, 2, 2, 4, 0, new GePoint3d(0, -32.5, ZB1 / 2), 0, GeDirection3d.DOrigin);

            //     3 ÌÝÐÐ²è°å
            SubStruct subs3 = CreateSUBS();
            // A zero CLE is replaced by 150 in this builder only. The replacement also sets the
            // back bars built at the end.
            if (CLE == 0)
            {
                CLE = 150;
            }
            CreateBOX(470, CLE, HEI, 1, 4, 5, 0, new GePoint3d(0, CLE / 2, HEI / 2), 0, GeDirection3d.DOrigin);

            //     4 ÅèµØ
            CreateBOX(850, 762, 1205, 1, 4, 5, 0, new GePoint3d(0, -381, HEI + 1698), 0, GeDirection3d.DOrigin);

            //     5 ±Ø°å
            CreateBOX(850, 700, HC * 2 + 25, 1, 4, 5, 0, new GePoint3d(0, -415, HEI + 548), 0, GeDirection3d.DOrigin);

            //     6 ÎÀÏß±£»¤ÆÁ
            SubStruct subs5 = CreateSUBS();
            // Rungs here sit at y = -32.5, the centre line of the cross box, and only DirZ is
            // changed. Count and pitch follow the same rule as the single-cage ladder.
            GTDesCylinder cylinder = CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, -32.5, 150), 0, GeDirection3d.DOrigin);
            cylinder.DirZ = -GeDirection3d.DX;
            int rungCount;
            double rungPitch;
            GTDesCylinder rung;
            rungCount = (int)Math.Round((HEI + HC * 2) / 230);
            rungPitch = ((HEI + HC * 2) - 150) / rungCount;
            for (int i = 1; i <= rungCount; i++)
            {
                rung = CreateCYLI(LRD, 450, 0, 5, 7, 0, new GePoint3d(0, -32.5, 150 + i * rungPitch), 0, GeDirection3d.DOrigin);
                rung.DirZ = -GeDirection3d.DX;
            }

            //      7 ÌÝÐÐ°²È«Õý·½Ìå
            //          ¡¡1£º²à¸Ë×ó£¬²à¸ËÓÒ£¬¸Ö¹Ü×ó£¬¸Ö¹ÜÓÒ£¬¶¥¸Ë ¡¡¡¡ 2£ºö÷ÌÝ
            //     7 ¶¥²¿Æ½Ì¨
            double ZB2 = HEF - 2300;
            // Node and 255 are the legs of a right triangle, since 65025 is 255 squared. LBT =
            // sqrt(255² + 155²) ≈ 298.4 is the slanted bar length, and WZ = atan(155 / 255) ≈ 31.3
            // is its tilt in degrees.
            double Node = 155;
            double LBT = Math.Sqrt(65025 + Node * Node);
            double JDX = Math.Atan(Node / 255);
            double WZ = JDX / Math.PI * 180;
            // The tilt is written into direction strings for the parser, one ending in -X and one
            // in X. The bars centred at x = +302.5 and x = -302.5 use dir1 and dir2 respectively.
            string dirString1 = ("Y" + WZ.ToString() + "-X");
            string dirString2 = ("Y" + WZ.ToString() + "X");
            GeDirection3d dir1 = DirectionParse.ParseStringToVector(dirString1);
            GeDirection3d dir2 = DirectionParse.ParseStringToVector(dirString2);

            //     ÉÏ²¿Æ½Ì¨
            SubStruct subs6 = CreateSUBS();
            // The first section starts at z = 0. This 2300-tall box spans 0 to 2300, and the boxes
            // of height ZB2 = HEF - 2300, centred at ZB2 / 2 + 2300, fill from 2300 up to HEF.
            CreateBOX(784, 742, 2300, 1, 4, 5, 0, new GePoint3d(0, -432, 1150), 0, GeDirection3d.DOrigin);
            //¡¡À¸¸Ë
            SubStruct subs7 = CreateSUBS();
            CreateBOX(784, 348, ZB2, 2, 2, 4, 0, new GePoint3d(0, -236, ZB2 / 2 + 2300), 0, GeDirection3d.DOrigin);
            //ºáÏò×îÉÏ²¿¸Ö¹Ü¼°¹Ò¼þ
            CreateRTOR(180, .1, 392, ZB2, 2, 2, 4, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -410, ZB2 / 2 + 2300));
            //·¢±ß ×ó²à¸Ë£¬ ÓÒ²à¸Ë£¬ ¶¥¸Ë
            SubStruct subs8 = CreateSUBS();
            CreateBOX(6, 50, ZB2, 0, 5, 7, 0, new GePoint3d(-389, -413, ZB2 / 2 + 2300), 0, GeDirection3d.DOrigin);
            CreateBOX(6, 50, ZB2, 0, 5, 7, 0, new GePoint3d(389, -413, ZB2 / 2 + 2300), 0, GeDirection3d.DOrigin);
            CreateBOX(50, 6, ZB2, 0, 5, 7, 0, new GePoint3d(0, -802, ZB2 / 2 + 2300), 0, GeDirection3d.DOrigin);
            //×îÉÏ²¿Á½´Î×ó²à¸ËºÍÓÒ²à¸Ë
            SubStruct subs9 = CreateSUBS();
            // subs9 holds one ring at z = 2325: the torus and six bars. The two 89-long bars are
            // placed at the torus's points 2 and 1 and point against their directions, so they
            // follow the torus ends.
            GTDesRectangularTorus torus1 = CreateRTOR(180, 380, 386, 50, 0, 5, 7, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -413, 2325));
            CreateBOX(6, 89, 50, 0, 5, 7, 5, torus1.GetPoint(2).Axis.Location, 5, -torus1.GetPoint(2).Axis.Direction);
            CreateBOX(6, LBT, 50, 0, 5, 7, 0, new GePoint3d((450 + Node) / 2, -197, 2325), 2, dir1);
            CreateBOX(6, 69, 50, 0, 5, 7, 0, new GePoint3d(228, -35, 2325), 2, GeDirection3d.DY);
            CreateBOX(6, 89, 50, 0, 5, 7, 5, torus1.GetPoint(1).Axis.Location, 5, -torus1.GetPoint(1).Axis.Direction);
            CreateBOX(6, LBT, 50, 0, 5, 7, 0, new GePoint3d((-450 - Node) / 2, -197, 2325), 2, dir2);
            CreateBOX(6, 69, 50, 0, 5, 7, 0, new GePoint3d(-228, -35, 2325), 2, GeDirection3d.DY);
            //Ìî³ä²¿·Ö
            int hoopCount;
            double hoopPitch;
            // Rings are repeated by cloning subs9 and lifting each copy by i * hoopPitch. The
            // pitch is near 760, stretched so the last copy sits ZB2 - 50 above the first.
            // Example: HEF = 6000 gives ZB2 = 3700, and 3650 / 760 rounds to 5, so the pitch is
            // 730 and the top ring is at 5975. HEF above 3048 keeps the count at least 1.
            hoopCount = (int)Math.Round((ZB2 - 50) / 760);
            hoopPitch = (ZB2 - 50) / hoopCount;
            SubStruct hoopSet;
            for (int i = 1; i <= hoopCount; i++)
            {
                hoopSet = subs9.DeepClone() as SubStruct;
                hoopSet.Pos = hoopSet.Pos.Translated(new GeVector3d(0, 0, i * hoopPitch));
                m_newStruct.AddSub(hoopSet);
            }
            // ZB2 is reused for a second section: the same layout lifted by HEF, filling up to
            // HEI. The 3048 gap check keeps ZB2 at least 748, so this hoop count is also at least
            // 1.
            ZB2 = HEI - HEF - 2300;

            //     ÏÂ²¿Æ½Ì¨
            CreateSUBS();
            // The returned groups are dropped where nothing is cloned. subs10 is kept because its
            // ring is copied below.
            CreateBOX(784, 742, 2300, 1, 4, 5, 0, new GePoint3d(0, -432, 1150 + HEF), 0, GeDirection3d.DOrigin);
            //¡¡À¸¸Ë
            CreateSUBS();
            CreateBOX(784, 348, ZB2, 2, 2, 4, 0, new GePoint3d(0, -236, ZB2 / 2 + 2300 + HEF), 0, GeDirection3d.DOrigin);
            //ºáÏò×îÉÏ²¿¸Ö¹Ü¼°¹Ò¼þ
            CreateRTOR(180, .1, 392, ZB2, 2, 2, 4, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -410, ZB2 / 2 + 2300 + HEF));
            //·¢±ß ×ó²à¸Ë£¬ ÓÒ²à¸Ë£¬ ¶¥¸Ë
            CreateSUBS();
            CreateBOX(6, 50, ZB2, 0, 5, 7, 0, new GePoint3d(-389, -413, ZB2 / 2 + 2300 + HEF), 0, GeDirection3d.DOrigin);
            CreateBOX(6, 50, ZB2, 0, 5, 7, 0, new GePoint3d(389, -413, ZB2 / 2 + 2300 + HEF), 0, GeDirection3d.DOrigin);
            CreateBOX(50, 6, ZB2, 0, 5, 7, 0, new GePoint3d(0, -802, ZB2 / 2 + 2300 + HEF), 0, GeDirection3d.DOrigin);
            //×îÉÏ²¿Á½´Î×ó²à¸ËºÍÓÒ²à¸Ë
            SubStruct subs10 = CreateSUBS();
            GTDesRectangularTorus torus2 = CreateRTOR(180, 380, 386, 50, 0, 5, 7, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin, 0, new GePoint3d(0, -413, 2325 + HEF));
            CreateBOX(6, 89, 50, 0, 5, 7, 5, torus2.GetPoint(2).Axis.Location, 5, -torus2.GetPoint(2).Axis.Direction);
            CreateBOX(6, LBT, 50, 0, 5, 7, 0, new GePoint3d((450 + Node) / 2, -197, 2325 + HEF), 2, dir1);
            CreateBOX(6, 69, 50, 0, 5, 7, 0, new GePoint3d(228, -35, 2325 + HEF), 2, GeDirection3d.DY);
            CreateBOX(6, 89, 50, 0, 5, 7, 5, torus2.GetPoint(1).Axis.Location, 5, -torus2.GetPoint(1).Axis.Direction);
            CreateBOX(6, LBT, 50, 0, 5, 7, 0, new GePoint3d((-450 - Node) / 2, -197, 2325 + HEF), 2, dir2);
            CreateBOX(6, 69, 50, 0, 5, 7, 0, new GePoint3d(-228, -35, 2325 + HEF), 2, GeDirection3d.DY);
            //Ìî³ä²¿·Ö
            hoopCount = (int)Math.Round((ZB2 - 50) / 760);
            hoopPitch = (ZB2 - 50) / hoopCount;
            SubStruct secondHoopSet;
            for (int i = 1; i <= hoopCount; i++)
            {
                secondHoopSet = subs10.DeepClone() as SubStruct;
                secondHoopSet.Pos = secondHoopSet.Pos.Translated(new GeVector3d(0, 0, i * hoopPitch));
                m_newStruct.AddSub(secondHoopSet);
            }
            // ¾ØÐÎ·À²»Ëé°å 

            //  8 ÉÏ²¿Õý·½Ìåºó¸Ë
            SubStruct subs11 = CreateSUBS();
            // Back bars are made at two heights, HEF - 100 and HEI - 100, with the single-cage
            // offsets. They use CLE after the zero default above.
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(240, -65, HEF - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(-240, -65, HEF - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(32.5 + 235, CLE - 5, HEF - 100), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(-(32.5 + 235), CLE - 5, HEF - 100), 0, GeDirection3d.DOrigin);
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(240, -65, HEI - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(10, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(-240, -65, HEI - 100), 5, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(32.5 + 235, CLE - 5, HEI - 100), 0, GeDirection3d.DOrigin);
            CreateBOX(65, 10, 65, 0, 5, 7, 0, new GePoint3d(-(32.5 + 235), CLE - 5, HEI - 100), 0, GeDirection3d.DOrigin);

            // ½á¹¹°báöÖ÷ÒªÓþèà½º¬¼Ç¸ËÐÅÏ¢
            return SaveNewLadder();
        }
        /// <summary>
        /// Builds an inclined ladder from two lists filled by CalculateStepAndHandrail: one box per
        /// step, plus posts and three parallel rails along the handrail points.
        /// </summary>
        private bool CreateCockleLadder()
        {
            double HD = ASLDefaultDatas.Instance.HD;
            double HC = ASLDefaultDatas.Instance.HC;
            double FT = ASLDefaultDatas.Instance.FT;
            double LC = ASLDefaultDatas.Instance.LC;
            double SWBT = ASLDefaultDatas.Instance.SWBT;

            List<ElementParm> alStepParm = new List<ElementParm>();
            List<ElementParm> alHandrailParm = new List<ElementParm>();
            CalculateStepAndHandrail(alStepParm, alHandrailParm);

            // Only the step list is checked. The handrail code reads the last two entries of
            // alHandrailParm, so that list needs at least two points.
            if (alStepParm.Count < 1)
            {
                MessageBox.Show("输入的高度太小，无法完成创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            CreateSUBS();
            foreach (ElementParm step in alStepParm)
            {
                CreateBOX(SWBT, LC, FT, 0, 5, 7, 0, step.BasePos, step.DirY, GeDirection3d.DZ);
            }

            CreateSUBS();
            // iHandRailParmCount is the index of the last point. Each earlier point gets a post 2
            // * HC long and a PostForCockleLadder call with the direction to the next point. The
            // last point, handled after the loop, has no next point, so it uses the direction from
            // the point before it.
            int iHandRailParmCount = alHandrailParm.Count - 1;
            for (int i = 0; i < iHandRailParmCount; i++)
            {
                ElementParm hp = alHandrailParm[i];
                GePoint3d pos = hp.BasePos;
                CreateCYLI(HD, 2 * HC, 0, 5, 7, 0, pos, 0, GeDirection3d.DOrigin);
                PostForCockleLadder(pos, new GeDirection3d(alHandrailParm[i + 1].BasePos - pos));
            }
            CreateCYLI(HD, 2 * HC, 0, 5, 7, 0, alHandrailParm[iHandRailParmCount].BasePos, 0, GeDirection3d.DOrigin);
            PostForCockleLadder(alHandrailParm[iHandRailParmCount].BasePos, new GeDirection3d(alHandrailParm[iHandRailParmCount].BasePos - alHandrailParm[iHandRailParmCount - 1].BasePos));
            // Each pair of neighbouring points gets three rails as long as the distance between
            // them. They start at the earlier point and at HC above and below it, so together they
            // span 2 * HC, the same as the post length.
            for (int i = 1; i <= iHandRailParmCount; i++)
            {
                ElementParm hpLastOne = alHandrailParm[i - 1];
                GePoint3d posLastOne = hpLastOne.BasePos;

                ElementParm hpThisOne = alHandrailParm[i];
                GePoint3d posThisOne = hpThisOne.BasePos;

                double height = posLastOne.DistanceTo(posThisOne);
                GeDirection3d dir = new GeDirection3d(posThisOne - posLastOne);

                CreateCYLI(HD, height, 0, 5, 7, 2, posLastOne, 1, dir);
                CreateCYLI(HD, height, 0, 5, 7, 2, posLastOne.Translated(new GeVector3d(0, 0, HC)), 1, dir);
                CreateCYLI(HD, height, 0, 5, 7, 2, posLastOne.Translated(new GeVector3d(0, 0, -HC)), 1, dir);
            }

            return SaveNewLadder();
        }

        #endregion
        #region »ù´¡·½·¨
        /// <summary>
        /// ±£´æÐÞ¸Ä³É¹¦µÄ¸ÖÌÝ
        /// </summary>
        private bool SaveNewLadder()
        {
            // The structure was built around its own position and DirY. The displacement maps that
            // frame onto POS and DIR from the settings, so every group moves together.
            m_newStruct.Name = m_LadderSetting.Name;
            m_newStruct.Owner = m_zone;
            GeTransformation3d transform = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(m_newStruct.GetPos(), m_newStruct.DirY), new GeGeneralCoordinateSystem3d(m_LadderSetting.POS, m_LadderSetting.DIR));
            m_newStruct.TransformBy(transform);
            // With no m_struct, the new structure is created as a child of m_zone. Otherwise it is
            // inserted into m_zone by reference to m_struct. The result of that call is what every
            // builder returns.
            if (m_struct == null)
            {
                return CommonTransInterface.CreateNodeToParent(m_newStruct, m_zone, true);
            }
            else
            {
                return CommonTransInterface.InsertNodeByReference(m_newStruct, m_zone, m_struct, true);
            }
        }

        /// <summary>
        /// ´´½¨×ÓÓÉÄ£ÐÍ£¬²¢·µ»Ø´´½¨µÄÄ£ÐÍ¶ÔÏó¡£
        /// </summary>
        private SubStruct CreateSUBS()
        {
            // Each new group is appended to m_newStruct at once, so it becomes the last entry of
            // SubObjects, the one CreatePYRA attaches to.
            SubStruct subs = NodeObject.CreateInstance(PdmsTypeManager.SUBS) as SubStruct;
            m_newStruct.AddSub(subs);
            return subs;
        }

        /// <param name="xbott">×¶ÌåÏÂ²¿X·½Ïò´ÖÏ¸</param>
        /// <param name="ybott">×¶ÌåÏÂ²¿Y·½Ïò´ÖÏ¸</param>
        /// <param name="xtop">×¶ÌåÉÏ²¿X·½Ïò´ÖÏ¸</param>
        /// <param name="ytop">×¶ÌåÉÏ²¿Y·½Ïò´ÖÏ¸</param>
        /// <param name="xoff">×¶ÌåÏÂ²¿Ô­µãÏàÉÏ²¿Ô­ÏÃº½XÎ»ÖÃÆ«ÒÆµÄ²î¾à·½Ïò£¨Pdms×ø±êÏµ£©</param>
        /// <param name="yoff">×¶ÌåÏÂ²¿Ô­µãÏàÉÏ²¿Ô­ÏÃº½YÎ»ÖÃÆ«ÒÆµÄ²î¾à·½Ïò£¨Pdms×ø±êÏµ£©</param>
        /// <param name="hei">×¶Ì¨¸ß¶È</param>
        /// <param name="obst">¸Ã¹¹¼þµÄ×èÕÏ¿ÕÏ¸±»Êå2£©Öµ£º1=OBS£¬2=NOBs</param>
        /// <param name="llev">Öµ4£ºpdmsÏµÍ³ÄÚ²¿ÓÃÀ´×¼È·Ç¿É¼ûÐÔµÄ±»Êå4£©</param>
        /// <param name="ulev">Öµ7£ºpdmsÏµÍ³ÄÚ²¿ÓÃÀ´×¼È·¿É¼û¡£</param>
        /// <param name="posPtNum">Î»ÖÃµã±àºÅ£º0Ö§³ÖosÛ¥¶¨¸ÖÌõÀàÐÍµÄÔ­µãÎ»ÖÃ¡£Ô­µãÎ»ÖÃ±»¼Ç¼ÔÚ¸Ã×é¼þ£¨¾²Ì¬»ù´¡×é¼þµÄ£©Ö÷Ì×Êý¾Ý¿âµÄµÚÒ»¸öÖ¸¶¨Î»ÖÃµÄÊý×éÖ®ÖÐ£¬µÚÒ»¸öÊý×é³ÉÔ±¡£</param>
        /// <param name="pos">Î»ÖÃµã£¬³£ÓÃÀàÐÍPline, Point, String£¬´Ë´¦ÓÃÀàÐÍPoint£¬ÓÃÀ´Ö¸¶¨Ë³»¬¸ÖÌÝ¶ÏÃæµÄÖÐÐÄÏà¶ÔÓÚSubÃû³ÆµÄÏà¶ÔÎ»ÖÃ¡£</param>
        /// <param name="dirPtNum">·½Ïòµã±àºÅ£ºOss¸ÖÌõÀàÐÍ×ð·½Ïòµã±àºÅλÓÚ0ºÅÏÂÒ»¸ö¡£</param>
        /// <param name="dir">·½Ïòµã£¬³£ÓÃÀàÐÍPline£¬Direction£¬String£¬¸Ã·½ÏòÖ¸¶¨¸ÖÌÝ¸Ë¼þÔÚPlineµÄ·½Ïò£¬·½ÏòÎª½ØÃæÔÚplineÇ°½øµÄ·½Ïò¡£Ä¬ÈÏÎªDXÕýÏò¡£</param>
        /// <returns>´´½¨µÄ¸ÖÌõÄ£ÐÍ¶ÔÏó</returns>
        private GTDesPyramid CreatePYRA(double xbott, double ybott, double xtop, double ytop,
            double xoff, double yoff, double hei, int obst, int llev, int ulev, int posPtNum, GePoint3d pos, int dirPtNum,
            GeDirection3d dir)
        {
            GTDesPyramid pyramid = NodeObject.CreateInstance(PdmsTypeManager.PYRA) as GTDesPyramid;
            pyramid.Xbottom = xbott;
            pyramid.Ybottom = ybott;
            pyramid.Xtop = xtop;
            pyramid.Ytop = ytop;
            pyramid.Xoffset = xoff;
            pyramid.Yoffset = yoff;
            pyramid.Height = hei;
            pyramid.Obstruct = obst;
            pyramid.LowerBoundOfLevels = llev;
            pyramid.UpperBoundOfLevels = ulev;

            // Point posPtNum supplies the location and point dirPtNum the direction of the
            // pyramid's own frame. The displacement maps that frame onto pos and dir, so the
            // chosen point ends up at pos, facing dir.
            GmPPoint posGmPpoint = pyramid.GetPoint(posPtNum);
            GmPPoint dirGmPpoint = pyramid.GetPoint(dirPtNum);

            // GePoint3d.MaxValue for pos, or DOrigin for dir, means keep the point's own value.
            // That part of the move then does nothing.
            if (pos == GePoint3d.MaxValue)
            {
                GeAxis3d axis = posGmPpoint.Axis;
                pos = axis.Location;
            }
            if (dir == GeDirection3d.DOrigin)
            {
                GeAxis3d axis = dirGmPpoint.Axis;
                dir = axis.Direction;
            }
            GeTransformation3d trans = GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(posGmPpoint.Axis.Location, dirGmPpoint.Axis.Direction),
                new GeGeneralCoordinateSystem3d(pos, dir)
                );
            pyramid.TransformBy(trans);
            // The pyramid goes into the last sub of m_newStruct, so CreateSUBS must run first.
            // With no subs the index would be -1.
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(pyramid);

            return pyramid;
        }
        #endregion
    }

}
