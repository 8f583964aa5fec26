/*
 * Builds handrail geometry for four straight-ladder variants. Each method reads HEI and CLE from
 * m_LadderSetting, and HC, HD and either OPID or HI from the shared ASLDefaultDatas.Instance.
 * Every method returns before creating anything when CLE is zero or negative. Otherwise it calls
 * CreateSUBS and lays down mostly mirrored left/right pairs of boxes, RTOR elements anchored on
 * point 2 of a box, cylinders and connector boxes. It then opens a second SubStruct holding one
 * cylinder, positions it, deep-clones it and passes the clone, moved to the opposite x side, to
 * m_newStruct.AddSub. The OPID variants add OPID to heights and lengths while lowering the
 * matching z by OPID/2.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics;


using Pelretec;

using Pelretec.Design.Primitives;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// 楼梯
    /// </summary>
    partial class LadderCreate
    {
        /// <summary>
        /// 立式直梯焊接
        /// </summary>
        void MLADWFLO()
        {
            //取得参数
            double HEI = m_LadderSetting.HEI, CLE = m_LadderSetting.CLE, HC = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HC, HD = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HD, OPID = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.OPID;
            // CLE drives every length and y coordinate below, and this check runs before
            // CreateSUBS, so a zero or negative CLE produces no geometry at all.
            if (CLE <= 0)
            {
                return;      //暂时不示出
            }

            //建立扶手的竖插管
            CreateSUBS();
            // The left upper box sits at x = -422, z = HEI + 2*HC, and its length 343 + CLE equals
            // the span from y = -343 to y = CLE. It is kept because its point 2 anchors all four
            // RTOR calls below.
            Pelretec.Design.Primitives.GTDesBox box1 = CreateBOX(6, 343 + CLE, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-422, -343, HEI + 2 * HC), 5, GeDirection3d.DOrigin);
            CreateBOX(6, 343 + CLE, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(422, -343, HEI + 2 * HC), 5, GeDirection3d.DOrigin);
            // The lower pair at z = HEI + HC is 32.5 longer, and its start point moves 16.25, half
            // of that, further back in y. The 32.5 also matches the third RTOR argument.
            CreateBOX(6, 343 + CLE + 32.5, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(422, -343 - 16.25, HEI + HC), 5, GeDirection3d.DOrigin);
            CreateBOX(6, 343 + CLE + 32.5, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-422, -343 - 16.25, HEI + HC), 5, GeDirection3d.DOrigin);
            // Only the left upper box's point 2 is read. The other three RTORs are reached by
            // offsets: -HC in z for the lower level, and 844 = 2 * 422 in x for the right side.
            GePoint3d pos1 = box1.GetPoint(2).Axis.Location;
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1, GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(0, 0, -HC)), GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(844, 0, -HC)), GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(844, 0, 0)), GeDirection3d.DOrigin, GeDirection3d.DX);
            // These cylinders stand at y = CLE - HD/2, HD/2 short of CLE, at x = ±475 on both
            // levels, all oriented along -DX.
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-475, CLE - HD / 2, HEI + HC * 2), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-475, CLE - HD / 2, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(475, CLE - HD / 2, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(475, CLE - HD / 2, HEI + HC * 2), bzPos.RT, -GeDirection3d.DX);
            // This pair at x = ±366, y = -40 exists only at the lower level and is 106 long
            // instead of 100.
            CreateCYLI(HD, 106, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-366, -40, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 106, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(366, -40, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            //扶手板
            CreateBOX(6, CLE + 70, HD / 2 + HC * 2 + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(422, CLE / 2 - 35, HEI + HC + HD * 0.25 - OPID / 2));
            CreateBOX(6, CLE + 70, HD / 2 + HC * 2 + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-422, CLE / 2 - 35, HEI + HC + HD * 0.25 - OPID / 2));
            // The end blocks are 100 wide in x at ±475 and HD deep at y = CLE - HD/2, and they
            // share the side boxes' vertical span.
            CreateBOX(100, HD, HC * 2 + HD / 2 + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-475, CLE - HD / 2, HEI + HC + HD * 0.25 - OPID / 2));
            CreateBOX(100, HD, HC * 2 + HD / 2 + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(475, CLE - HD / 2, HEI + HC + HD * 0.25 - OPID / 2));

            // Unlike the first CreateSUBS result, this SubStruct is kept, because it is positioned
            // and cloned below.
            Design.StructDomain.SubStruct sub1 = CreateSUBS();
            // Length 2*HC + OPID about z = HC - OPID/2 runs from -OPID to 2*HC in local
            // coordinates.
            Design.Primitives.GTDesCylinder pmSUBS1_1 = CreateCYLI(HD, HC * 2 + OPID, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(0, 0, HC - OPID / 2), bzPos.CT);
            MPOSTOWX(pmSUBS1_1, GeDirection3d.DX, GeDirection3d.DY);
            // Pos is assigned outright rather than translated, so the SubStruct lands at x = 525
            // whatever its previous position.
            sub1.Pos = new GePoint3d(525, CLE - HD / 2, HEI);
            // The deep clone carries the cylinder already processed by MPOSTOWX, so that step is
            // not repeated for the left side; only the position changes to x = -525.
            Design.StructDomain.SubStruct sub1_1 = (sub1.DeepClone() as Design.StructDomain.SubStruct);
            sub1_1.Pos = new GePoint3d(-525, CLE - HD / 2, HEI);
            // Only the clone is passed to AddSub in this method.
            m_newStruct.AddSub(sub1_1);
        }
        /// <summary>
        /// 立式直梯框架
        /// </summary>
        void MLADWFLK()
        {
            //取得参数
            double HEI = m_LadderSetting.HEI, CLE = m_LadderSetting.CLE, HC = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HC, HD = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HD;
            // Same guard as MLADWFLO: nothing is created when CLE is zero or negative.
            if (CLE <= 0)
            {
                return;      //暂时不示出
            }

            //建立扶手的竖插管
            CreateSUBS();
            // The boxes, RTOR offsets and cylinders below repeat MLADWFLO exactly, up to the
            // connector boxes.
            Pelretec.Design.Primitives.GTDesBox box1 = CreateBOX(6, 343 + CLE, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-422, -343, HEI + 2 * HC), 5, GeDirection3d.DOrigin);
            CreateBOX(6, 343 + CLE, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(422, -343, HEI + 2 * HC), 5, GeDirection3d.DOrigin);
            CreateBOX(6, 343 + CLE + 32.5, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(422, -343 - 16.25, HEI + HC), 5, GeDirection3d.DOrigin);
            CreateBOX(6, 343 + CLE + 32.5, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-422, -343 - 16.25, HEI + HC), 5, GeDirection3d.DOrigin);
            GePoint3d pos1 = box1.GetPoint(2).Axis.Location;
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1, GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(0, 0, -HC)), GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(844, 0, -HC)), GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 6, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, pos1.Translated(new GeVector3d(844, 0, 0)), GeDirection3d.DOrigin, GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-475, CLE - HD / 2, HEI + HC * 2), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-475, CLE - HD / 2, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(475, CLE - HD / 2, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(475, CLE - HD / 2, HEI + HC * 2), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 106, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-366, -40, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            CreateCYLI(HD, 106, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(366, -40, HEI + HC), bzPos.RT, -GeDirection3d.DX);
            //扶手板
            CreateBOX(6, CLE + 70, HD / 2 + HC * 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(422, CLE / 2 - 35, HEI + HC + HD * 0.25));
            // Without OPID, these boxes span z = HEI to HEI + 2*HC + HD/2 about HEI + HC + HD/4.
            CreateBOX(6, CLE + 70, HD / 2 + HC * 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-422, CLE / 2 - 35, HEI + HC + HD * 0.25));
            CreateBOX(100, HD, HC * 2 + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-475, CLE - HD / 2, HEI + HC + HD * 0.25));
            CreateBOX(100, HD, HC * 2 + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(475, CLE - HD / 2, HEI + HC + HD * 0.25));

            Design.StructDomain.SubStruct sub1 = CreateSUBS();
            // Length 2*HC about z = HC runs from 0 to 2*HC locally, the non-OPID counterpart of
            // MLADWFLO's cylinder.
            Design.Primitives.GTDesCylinder pmSUBS1_1 = CreateCYLI(HD, HC * 2, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(0, 0, HC), bzPos.CT);
            // MPOSTKW takes the place of MPOSTOWX, with the same DX and DY arguments.
            MPOSTKW(pmSUBS1_1, GeDirection3d.DX, GeDirection3d.DY);
            sub1.Pos = new GePoint3d(525, CLE - HD / 2, HEI);
            // The clone keeps the processed cylinder and is moved to the mirrored position x =
            // -525.
            Design.StructDomain.SubStruct sub1_1 = (sub1.DeepClone() as Design.StructDomain.SubStruct);
            sub1_1.Pos = new GePoint3d(-525, CLE - HD / 2, HEI);
            m_newStruct.AddSub(sub1_1);
        }
        /// <summary>
        /// 防鼠式直梯框架
        /// </summary>
        void MLADDFSI()
        {
            //取得参数
            double HEI = m_LadderSetting.HEI, CLE = m_LadderSetting.CLE, HC = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HC, HI = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HI, HD = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HD;
            // HI is read here instead of OPID and lengthens every y extent by HI.
            if (CLE <= 0)
            {
                return;      //暂时不示出
            }

            //建立扶手的竖插管
            CreateSUBS();
            #region 竖插管
            // 层1
            Pelretec.Design.Primitives.GTDesBox box1 = CreateBOX(8, CLE + HI + HD / 2 - 43, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-384, (CLE + HI + HD / 2) / 2 + 21.5, HEI + HC * 2));
            // With L = CLE + HI + HD/2, length L - 43 centred at y = L/2 + 21.5 spans y = 43 to L,
            // since 43 is twice 21.5. This box is the right-hand twin of box1 at x = 384.
            CreateBOX(8, CLE + HI + HD / 2 - 43, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(384, (CLE + HI + HD / 2) / 2 + 21.5, HEI + HC * 2));
            // Both RTORs start from point 2 of box1, and the second is shifted by 768 = 384 * 2 to
            // the right-hand box. These calls pass DY where MLADWFLO passes DOrigin.
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box1.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box1.GetPoint(2).Axis.Location.Translated(new GeVector3d(384 * 2, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

            // 层2
            Pelretec.Design.Primitives.GTDesBox box2 = CreateBOX(8, CLE + HD / 2 + 65 + HI, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-8 - 300 - 11, -65, HEI + HC), 5, GeDirection3d.DOrigin);
            // The layer-2 boxes sit at x = ±(8 + 300 + 11) = ±319 and start at y = -65, so the
            // extra 65 in their length matches that shift back from y = 0.
            CreateBOX(8, CLE + HD / 2 + 65 + HI, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(8 + 300 + 11, -65, HEI + HC), 5, GeDirection3d.DOrigin);
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box2.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
            // The offset 8 + 600 + 30 = 638 is 2 * 319, carrying the RTOR from the left layer-2
            // box to the right one.
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box2.GetPoint(2).Axis.Location.Translated(new GeVector3d(8 + 300 * 2 + 30, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);
            // The upper cylinders are 100 long at x = -388 and 488, and the lower ones 165 long at
            // x = -323 and 488, all at y = CLE + HI.
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(-388, CLE + HI, HEI + 2 * HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(488, CLE + HI, HEI + 2 * HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 165, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(488, CLE + HI, HEI + HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 165, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(-323, CLE + HI, HEI + HC), bzPos.LR, -GeDirection3d.DX);

            #endregion
            #region 扶手板
            // These boxes are centred at (CLE + HI)/2 + HD/4, half their length, so they span y =
            // 0 to CLE + HI + HD/2. In z they cover HEI to HEI + HC.
            CreateBOX(6, CLE + HI + HD / 2, HC, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-319, (CLE + HI) / 2 + HD * 0.25, HEI + HC / 2));
            CreateBOX(6, CLE + HI + HD / 2, HC, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(319, (CLE + HI) / 2 + HD * 0.25, HEI + HC / 2));
            // The outer boxes at x = ±384 continue upward from HEI + HC to HEI + 2*HC + HD/2.
            CreateBOX(6, CLE + HI + HD / 2, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-384, (CLE + HI) / 2 + HD * 0.25, HEI + HC * 1.5 + HD * 0.25));
            CreateBOX(6, CLE + HI + HD / 2, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(384, (CLE + HI) / 2 + HD * 0.25, HEI + HC * 1.5 + HD * 0.25));
            // Strips 65 wide at x = ±351.5 cover |x| = 319 to 384, joining the inner and outer
            // boxes at z = HEI + HC.
            CreateBOX(65, CLE + HI + HD / 2, 6, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-351.5, (CLE + HI) / 2 + HD * 0.25, HEI + HC));
            CreateBOX(65, CLE + HI + HD / 2, 6, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(351.5, (CLE + HI) / 2 + HD * 0.25, HEI + HC));
            // The 165-wide blocks at ±406 cover |x| = 323.5 to 488.5 at the lower level. The
            // 100-wide blocks at ±438.5 cover 388.5 to 488.5 above, matching the 165 and 100
            // cylinder lengths.
            CreateBOX(165, HD, HC, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-406, CLE + HI, HEI + HC / 2));
            CreateBOX(165, HD, HC, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(406, CLE + HI, HEI + HC / 2));
            CreateBOX(100, HD, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-438.5, CLE + HI, HEI + HC * 1.5 + HD / 4));
            CreateBOX(100, HD, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(438.5, CLE + HI, HEI + HC * 1.5 + HD / 4));

            #endregion
            // This SubStruct is moved with Translated relative to its current Pos, not assigned.
            // The original and the clone therefore end 976 apart, at ±488 around that starting x.
            Design.StructDomain.SubStruct sub3 = CreateSUBS();
            // The cylinder is oriented along DZ with bzPos.RT, and only MPOST with DX follows.
            Design.Primitives.GTDesCylinder pmSUBS3_1 = CreateCYLI(HD, HC * 2, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(0, 0, HC), bzPos.RT, GeDirection3d.DZ);
            MPOST(pmSUBS3_1, GeDirection3d.DX);
            sub3.Pos = sub3.Pos.Translated(new GeVector3d(488, CLE + HI, HEI));
            Design.StructDomain.SubStruct sub3_1 = (sub3.DeepClone() as Design.StructDomain.SubStruct);
            sub3_1.Pos = sub3_1.Pos.Translated(new GeVector3d(-488 * 2, 0, 0));
            // As in the other variants, only the clone is passed to AddSub here.
            m_newStruct.AddSub(sub3_1);
        }
        /// <summary>
        /// 防鼠式直梯
        /// </summary>
        void MLADDFSO()
        {
            //取得参数
            double HEI = m_LadderSetting.HEI, CLE = m_LadderSetting.CLE, HC = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HC, HD = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.HD, OPID = Pelretec.StructureTransaction.AslModeller.ASLDefaultDatas.Instance.OPID;
            if (CLE <= 0)
            {
                return;      //暂时不示出
            }

            //建立扶手的竖插管
            CreateSUBS();
            #region 竖插管
            // 层1
            Pelretec.Design.Primitives.GTDesBox box1 = CreateBOX(8, CLE - 43, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(-384, (CLE) / 2 + 21.5, HEI + HC * 2));
            // This repeats MLADDFSI without HI and HD/2: length CLE - 43 centred at CLE/2 + 21.5
            // spans y = 43 to CLE.
            CreateBOX(8, CLE - 43, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(384, (CLE) / 2 + 21.5, HEI + HC * 2));
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box1.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box1.GetPoint(2).Axis.Location.Translated(new GeVector3d(384 * 2, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

            // 层2
            Pelretec.Design.Primitives.GTDesBox box2 = CreateBOX(8, CLE + 65, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(-8 - 300 - 11, -65, HEI + HC), 5, GeDirection3d.DOrigin);
            // The layer-2 boxes start at y = -65 and are CLE + 65 long, so they reach y = CLE.
            CreateBOX(8, CLE + 65, 65, bzType.IN, bzZone.TP, bzMode.MALIGN, 5, new GePoint3d(8 + 300 + 11, -65, HEI + HC), 5, GeDirection3d.DOrigin);
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box2.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
            CreateRTOR(180, 0.1, 32.5, 8, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, box2.GetPoint(2).Axis.Location.Translated(new GeVector3d(8 + 300 * 2 + 30, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);
            // The cylinders use y = CLE - HD/2 here, where MLADDFSI uses CLE + HI.
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(-388, CLE - HD / 2, HEI + 2 * HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 100, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(488, CLE - HD / 2, HEI + 2 * HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 165, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(488, CLE - HD / 2, HEI + HC), bzPos.LR, -GeDirection3d.DX);
            CreateCYLI(HD, 165, bzType.IN, bzZone.TP, bzMode.MALIGN, 1, new GePoint3d(-323, CLE - HD / 2, HEI + HC), bzPos.LR, -GeDirection3d.DX);

            #endregion
            #region 扶手板
            //扶手板
            CreateBOX(6, CLE, HC + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-319, CLE / 2, HEI + HC / 2 - OPID / 2));
            // The lower boxes at ±319 gain OPID in height and drop their centre by OPID/2,
            // spanning z = HEI - OPID to HEI + HC. The upper ones at ±384 keep the MLADDFSI
            // heights.
            CreateBOX(6, CLE, HC + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(319, CLE / 2, HEI + HC / 2 - OPID / 2));
            CreateBOX(6, CLE, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-384, CLE / 2, HEI + HC * 1.5 + HD * 0.25));
            CreateBOX(6, CLE, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(384, CLE / 2, HEI + HC * 1.5 + HD * 0.25));
            // The strips still cover |x| = 319 to 384, but only y = 0 to CLE.
            CreateBOX(65, CLE, 6, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-351.5, CLE / 2, HEI + HC));
            CreateBOX(65, CLE, 6, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(351.5, CLE / 2, HEI + HC));
            // The lower 165-wide blocks get the same OPID extension, while the 100-wide upper
            // blocks do not.
            CreateBOX(165, HD, HC + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-406, CLE - HD / 2, HEI + HC / 2 - OPID / 2));
            CreateBOX(165, HD, HC + OPID, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(406, CLE - HD / 2, HEI + HC / 2 - OPID / 2));
            CreateBOX(100, HD, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(-438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4));
            CreateBOX(100, HD, HC + HD / 2, bzClass.POSI_CONNECTER, bzPos.LR, bzPos.TP, bzMode.UseDefault, new GePoint3d(438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4));

            #endregion

            Design.StructDomain.SubStruct sub3 = CreateSUBS();
            // Length 2*HC + OPID about HC - OPID/2 runs from -OPID to 2*HC locally, the OPID form
            // of the MLADDFSI cylinder.
            Design.Primitives.GTDesCylinder pmSUBS3_1 = CreateCYLI(HD, HC * 2 + OPID, bzType.IN, bzZone.TP, bzMode.MALIGN, 0, new GePoint3d(0, 0, HC - OPID / 2), bzPos.RT, GeDirection3d.DZ);
            // MPOSTO takes DX and DY here, where MLADDFSI's MPOST takes only DX.
            MPOSTO(pmSUBS3_1, GeDirection3d.DX, GeDirection3d.DY);
            // Like MLADDFSI, this translates from the current Pos, and the clone below is then
            // shifted by -976 to the other side.
            sub3.Pos = sub3.Pos.Translated(new GeVector3d(488, CLE - HD / 2, HEI));
            Design.StructDomain.SubStruct sub3_1 = (sub3.DeepClone() as Design.StructDomain.SubStruct);
            sub3_1.Pos = sub3_1.Pos.Translated(new GeVector3d(-488 * 2, 0, 0));
            m_newStruct.AddSub(sub3_1);
        }
    }
}
