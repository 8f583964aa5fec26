/*
 * Builds ladder handrail parts from box, torus and cylinder primitives, in four private variants
 * of the partial LadderCreate class. Every variant reads HEI and CLE from m_LadderSetting, and HC
 * and HD plus HI or OPID from ASLDefaultDatas.Instance. Each variant creates nothing when CLE is
 * zero or negative. Otherwise each runs the same sequence. It opens a sub-structure and adds four
 * long boxes and four CreateRTOR pieces at two heights. It then adds six cylinders and four
 * connecting boxes. Last, it opens a second sub-structure holding one post cylinder, passes it to
 * a variant-specific MPOST* call, places it at X = 525, deep-clones it, moves the clone to X =
 * -525 and adds it to m_newStruct. The variants differ in the rail end along Y (CLE + HI or CLE -
 * HD/2), in cylinder X and flags, in OPID-enlarged heights and in the MPOST* method used.
 */
using GTDesRevolution = Pelretec.Design.Primitives.GTDesRectangularTorus;
using Pelretec.StructureTransaction.AslModeller;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructDomain;
using Pelretec.Design.Primitives;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    /// <summary>
    /// 创建新梯落的结构
    /// </summary>
    internal partial class LadderCreate
    {
        /// <summary>
        /// Rails in this variant run to Y = CLE + HI, so the first long boxes are HI + HD/2 longer
        /// than in MLADDFLK, and the flange cylinders, plates and posts sit at CLE + HI instead of
        /// CLE - HD/2.
        /// </summary>
        private void MLADDFLI()
        {
            double HEI, CLE, HC, HI, HD;

            HEI = m_LadderSetting.HEI;
            CLE = m_LadderSetting.CLE;
            HC = ASLDefaultDatas.Instance.HC;
            HI = ASLDefaultDatas.Instance.HI;
            HD = ASLDefaultDatas.Instance.HD;

            // The check comes before any Create call, so a CLE of zero or less leaves the
            // structure untouched; the values read above have no side effects.
            if (m_LadderSetting.CLE <= 0)
                return;

            ///创造2个弯头底座
            {
                SubStruct newSubS=this.CreateSUBS();
                // The X positions -392 - 30 = -422 and +422 are 844 apart, the same offset that
                // later moves rtor3 and rtor4 across from the rtor1/rtor2 side. box1 and box2 sit
                // at HEI + 2*HC, while box3 and box4 sit one HC lower at HEI + HC.
                GTDesBox box1 = this.CreateBOX(6, (343 + CLE + HI + HD / 2), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -343, HEI + 2 * HC), 5);
                GTDesBox box2 = this.CreateBOX(6, (343 + CLE + HI + HD / 2), 65, 0, 5, 7, 5,
                    new GePoint3d(+392 + 30, -343, HEI + 2 * HC), 5);

                // box3 and box4 are 32.5 longer than box1 and box2 and sit 16.25 further toward -Y
                // (-359.25 against -343), which is half of that extra length. The same 32.5 is the
                // third argument given to each CreateRTOR below.
                GTDesBox box3 = this.CreateBOX(6, (343 + CLE + HI + HD / 2+32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(392 + 30, -359.25, HEI + HC), 5);
                GTDesBox box4 = this.CreateBOX(6, (343 + CLE + HI + HD / 2 + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -359.25, HEI + HC), 5);


                // Every torus is placed from this one point taken from box1. rtor2 drops it by HC
                // to the box3/box4 level, and rtor3 and rtor4 shift it +844 in X to the box2 side,
                // so moving box1 moves all four tori.
                GePoint3d rtorPnt = box1.GetPoint(2).Axis.Location;

                GTDesRevolution rtor1 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt, GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor2 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(0, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor3 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor4 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, 0)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);
            }


            //创建4个相同的连接法兰管
            {
                // These four cylinders use sixth argument 1 and X = ±525, where MLADDFLK uses 0
                // and ±475. cylinder1 and cylinder4 are at HEI + 2*HC, cylinder2 and cylinder3 at
                // HEI + HC.
                GTDesCylinder cylinder1 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525, CLE + HI, HEI + HC * 2), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder2 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525, CLE + HI, HEI + HC), 1, -GeDirection3d.DX);

                // The mirror X is read back from cylinder2 rather than typed in. If its Pos.X is
                // the -525 it was given, this is 525, and -525 + 2*525 = 525 places cylinder3 and
                // cylinder4 opposite cylinder1 and cylinder2.
                double cylinAjacentDis = -(cylinder2.Pos.X);

                GTDesCylinder cylinder3 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525 + (cylinAjacentDis) * 2, CLE + HI, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder4 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525 + (cylinAjacentDis) * 2, CLE + HI, HEI + HC * 2), 1, -GeDirection3d.DX);


                //创建左右2个垂直插管
                GTDesCylinder cylinder5 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(-366, -40, HEI + HC), 1, -GeDirection3d.DX);
                
                // cylinder6 mirrors cylinder5 at X = +366. Both are 106 long at Y = -40 and height
                // HEI + HC, and this pair is the same in all four variants.
                GTDesCylinder cylinder6 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(366, -40, HEI + HC), 1, -GeDirection3d.DX);
            }


            //创建连接水平管和垂直支管的钢板
            {
                // The Y position (CLE + HI)/2 + HD*0.25 is exactly half the length CLE + HI +
                // HD/2. For example, with CLE = 1000, HI = 50 and HD = 40 the length is 1070 and Y
                // is 535. The height HD/4 + 2*HC is smaller than the HD/2 + 2*HC used by box13 and
                // box14.
                GTDesBox box11 = this.CreateBOX(6, CLE + HI + HD / 2, (HD / 4 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(392 + 30, (CLE + HI) / 2 + HD * 0.25, HEI + HC + HD * 0.25));
                GTDesBox box12 = this.CreateBOX(6, CLE + HI + HD / 2, (HD / 4 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(-392 - 30, (CLE + HI) / 2 + HD * 0.25, HEI + HC + HD * 0.25));

                // box13 and box14 stand at X = ±475, 50 inside the ±525 flange cylinders, at the
                // rail end Y = CLE + HI.
                GTDesBox box13 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(-475, (CLE + HI), HEI + HC + HD / 4));
                GTDesBox box14 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(+475, (CLE + HI), HEI + HC + HD / 4));
            }


            //创造中间立柱
            {
                // The post gets its own sub-structure so it can be copied as a unit. cylinder7
                // gets coordinates around the origin with no HEI term, and the X, Y and HEI
                // placement appears only in the Pos set on the sub-structure below.
                SubStruct newSubSMid = this.CreateSUBS();
                GTDesCylinder cylinder7 = this.CreateCYLI(HD, (HC * 2), 0, 5, 7, 0,
                    new GePoint3d(0, 0, HC), 1, GeDirection3d.DZ);

                // MPOST runs before Pos is set and before DeepClone, so whatever it adds to
                // newSubSMid is carried into the copy.
                this.MPOST(cylinder7, GeDirection3d.DX);
                //设置位置，角位置
                newSubSMid.Pos = new GePoint3d(525, CLE + HI, HEI);
                // The clone is taken after newSubSMid is complete and is then moved to X = -525,
                // giving the matching post on the other side; only the clone is passed to AddSub
                // here.
                SubStruct subPartMid1 = (SubStruct)newSubSMid.DeepClone();
                subPartMid1.Pos = new GePoint3d(-525, CLE + HI, HEI);

                m_newStruct.AddSub(subPartMid1);
            }
            

        }

        /// <summary>
        /// Follows the MLADDFLK layout with rails ending at Y = CLE - HD/2, but every connecting
        /// plate and the post cylinder are made OPID taller, and the post is finished by MPOSTO.
        /// </summary>
        private void MLADDFLO()
        {
            double HEI, CLE, HC, HD, OPID;

            HEI = m_LadderSetting.HEI;
            CLE = m_LadderSetting.CLE;
            HC = ASLDefaultDatas.Instance.HC;
            HD = ASLDefaultDatas.Instance.HD;
            OPID=ASLDefaultDatas.Instance.OPID;

            if (m_LadderSetting.CLE <= 0)
                return;

            ///创造4个直杆底座
            {
                SubStruct newSubS=this.CreateSUBS();
                // Without HI these base boxes are 343 + CLE long, HI + HD/2 shorter than in
                // MLADDFLI, in line with the rail end at CLE - HD/2.
                GTDesBox box1 = this.CreateBOX(6, (343 + CLE), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -343, HEI + 2 * HC), 5);
                GTDesBox box2 = this.CreateBOX(6, (343 + CLE), 65, 0, 5, 7, 5,
                    new GePoint3d(+392 + 30, -343, HEI + 2 * HC), 5);

                GTDesBox box3 = this.CreateBOX(6, (343 + CLE + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(392 + 30, -359.25, HEI + HC), 5);
                GTDesBox box4 = this.CreateBOX(6, (343 + CLE + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -359.25, HEI + HC), 5);


                GePoint3d rtorPnt = box1.GetPoint(2).Axis.Location;

                GTDesRevolution rtor1 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt, GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor2 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(0, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor3 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor4 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, 0)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);
            }


            //创建4个垂直连接管
            {
                // All four rail-end cylinders here sit at X = ±475 and Y = CLE - HD/2 with sixth
                // argument 0; for CLE = 1000 and HD = 40 that Y is 980.
                GTDesCylinder cylinder1 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC * 2), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder2 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder3 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder4 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC * 2), 1, -GeDirection3d.DX);


                //创建左右2个垂直插管
                GTDesCylinder cylinder5 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(-366, -40, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder6 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(366, -40, HEI + HC), 1, -GeDirection3d.DX);
            }



            //创建连接水平管和垂直支管的钢板
            {
                // Adding OPID to the height while lowering Z by OPID/2 keeps Z + height/2 at HEI +
                // 2*HC + HD/2, the same value as in MLADDFLK. For a box centred on its position,
                // the extra OPID therefore extends only downward. The Y position CLE/2 - 35 is 70
                // less than half of the length CLE + 70, so a centred box would lie between Y =
                // -70 and Y = CLE.
                GTDesBox box11 = this.CreateBOX(6, CLE + 70, (HD / 2 + HC * 2 + OPID), 2, 2, 4, 0,
                    new GePoint3d(392 + 30, CLE / 2 - 35, HEI + HC + HD * 0.25 - OPID / 2));
                GTDesBox box12 = this.CreateBOX(6, CLE + 70, (HD / 2 + HC * 2 + OPID), 2, 2, 4, 0,
                    new GePoint3d(-392 - 30, CLE / 2 - 35, HEI + HC + HD * 0.25 - OPID / 2));

                
                // Same OPID adjustment as box11 and box12: the height grows by OPID and Z drops by
                // OPID/2, leaving Z + height/2 unchanged.
                GTDesBox box13 = this.CreateBOX(100, HD, (HC * 2 + HD / 2 + OPID), 2, 2, 4, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC + HD / 4 - OPID / 2));
                GTDesBox box14 = this.CreateBOX(100, HD, (HC * 2 + HD / 2 + OPID), 2, 2, 4, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC + HD / 4 - OPID / 2));
            }


            //创造中间支杆底座
            {
                SubStruct newSubSMid = this.CreateSUBS();
                // Length 2*HC + OPID with Z = HC - OPID/2 keeps Z + length/2 at 2*HC, so a post
                // positioned at its centre grows only downward. Unlike MLADDFLI, the sixth
                // argument is 0 and the direction passed is DOrigin.
                GTDesCylinder cylinder7 = this.CreateCYLI(HD, (HC * 2+OPID), 0, 5, 7, 0,
                    new GePoint3d(0, 0, HC-OPID/2), 0, GeDirection3d.DOrigin);

                // MPOSTO takes DY as well as DX. It runs before the clone is taken, so its result
                // is copied to the -525 post.
                this.MPOSTO(cylinder7, GeDirection3d.DX, GeDirection3d.DY);
                //设置位置，角位置
                newSubSMid.Pos = new GePoint3d(525, CLE - HD / 2, HEI);
                SubStruct subPartMid1 = (SubStruct)newSubSMid.DeepClone();
                subPartMid1.Pos = new GePoint3d(-525, CLE - HD / 2, HEI);

                m_newStruct.AddSub(subPartMid1);
            }
        }

        /// <summary>
        /// Matches MLADDFLO step for step without the OPID terms, so its plates and post have the
        /// plain HC and HD sizes, and the post is finished by MPOSTK.
        /// </summary>
        private void MLADDFLK()
        {
            double HEI, CLE, HC, HD;

            HEI = m_LadderSetting.HEI;
            CLE = m_LadderSetting.CLE;
            HC = ASLDefaultDatas.Instance.HC;
            HD = ASLDefaultDatas.Instance.HD;

            if (m_LadderSetting.CLE <= 0)
                return;

            ///创造4个直杆底座
            {
                SubStruct newSubS=this.CreateSUBS();
                GTDesBox box1 = this.CreateBOX(6, (343 + CLE), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -343, HEI + 2 * HC), 5);
                GTDesBox box2 = this.CreateBOX(6, (343 + CLE), 65, 0, 5, 7, 5,
                    new GePoint3d(+392 + 30, -343, HEI + 2 * HC), 5);

                GTDesBox box3 = this.CreateBOX(6, (343 + CLE + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(392 + 30, -359.25, HEI + HC), 5);
                GTDesBox box4 = this.CreateBOX(6, (343 + CLE + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -359.25, HEI + HC), 5);


                GePoint3d rtorPnt = box1.GetPoint(2).Axis.Location;

                GTDesRevolution rtor1 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt, GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor2 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(0, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor3 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor4 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, 0)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);
            }


            //创建4个垂直连接管
            {
                GTDesCylinder cylinder1 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC * 2), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder2 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder3 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder4 = this.CreateCYLI(HD, 100, 0, 5, 7, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC * 2), 1, -GeDirection3d.DX);


                //创建左右2个垂直插管
                GTDesCylinder cylinder5 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(-366, -40, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder6 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(366, -40, HEI + HC), 1, -GeDirection3d.DX);
            }


            //创建连接水平管和垂直支管的钢板
            {
                // Length CLE + 70 with Y = CLE/2 - 35. For CLE = 1000 that is length 1070 at Y =
                // 465, and a box centred there covers Y = -70 to 1000.
                GTDesBox box11 = this.CreateBOX(6, CLE + 70, (HD / 2 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(392 + 30, CLE / 2 - 35, HEI + HC + HD * 0.25));
                GTDesBox box12 = this.CreateBOX(6, CLE + 70, (HD / 2 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(-392 - 30, CLE / 2 - 35, HEI + HC + HD * 0.25));

                GTDesBox box13 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(-475, CLE - HD / 2, HEI + HC + HD / 4));
                GTDesBox box14 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(+475, CLE - HD / 2, HEI + HC + HD / 4));
            }


            //创造中间支杆底座
            {
                SubStruct newSubSMid = this.CreateSUBS();
                // Built at Z = HC with length 2*HC, so a post centred there spans 0 to 2*HC above
                // the HEI given to the sub-structure.
                GTDesCylinder cylinder7 = this.CreateCYLI(HD, (HC * 2), 0, 5, 7, 0,
                    new GePoint3d(0, 0, HC), 0, GeDirection3d.DOrigin);

                // MPOSTK gets the same DX and DY arguments that MPOSTO gets in MLADDFLO, and also
                // runs before the clone is taken.
                this.MPOSTK(cylinder7, GeDirection3d.DX, GeDirection3d.DY);
                //设置位置，角位置
                newSubSMid.Pos = new GePoint3d(525, CLE - HD / 2, HEI);
                SubStruct subPartMid1 = (SubStruct)newSubSMid.DeepClone();
                subPartMid1.Pos = new GePoint3d(-525, CLE - HD / 2, HEI);

                m_newStruct.AddSub(subPartMid1);
            }
        }

        /// <summary>
        /// Repeats MLADDFLI dimension for dimension and argument for argument; the one difference
        /// is that the post is passed to MPOSTW instead of MPOST.
        /// </summary>
        private void MLADWFLI()
        {
            double HEI, CLE, HC, HI, HD;

            HEI = m_LadderSetting.HEI;
            CLE = m_LadderSetting.CLE;
            HC = ASLDefaultDatas.Instance.HC;
            HI = ASLDefaultDatas.Instance.HI;
            HD = ASLDefaultDatas.Instance.HD;

            if (m_LadderSetting.CLE <= 0)
                return;

            ///创造2个弯头底座
            {
                SubStruct newSubS=this.CreateSUBS();
                // As in MLADDFLI, these are HI + HD/2 longer than the 343 + CLE boxes of MLADDFLK
                // and MLADDFLO, so they reach the Y = CLE + HI rail end.
                GTDesBox box1 = this.CreateBOX(6, (343 + CLE + HI + HD / 2), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -343, HEI + 2 * HC), 5);
                GTDesBox box2 = this.CreateBOX(6, (343 + CLE + HI + HD / 2), 65, 0, 5, 7, 5,
                    new GePoint3d(+392 + 30, -343, HEI + 2 * HC), 5);

                GTDesBox box3 = this.CreateBOX(6, (343 + CLE + HI + HD / 2 + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(392 + 30, -359.25, HEI + HC), 5);
                GTDesBox box4 = this.CreateBOX(6, (343 + CLE + HI + HD / 2 + 32.5), 65, 0, 5, 7, 5,
                    new GePoint3d(-392 - 30, -359.25, HEI + HC), 5);


                GePoint3d rtorPnt = box1.GetPoint(2).Axis.Location;

                GTDesRevolution rtor1 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt, GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor2 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(0, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor3 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, -HC)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);

                GTDesRevolution rtor4 = this.CreateRTOR(180, 0.1, 32.5, 6, 0, 5, 7, 0, rtorPnt.Translated(new GeVector3d(844, 0, 0)),
                    GeDirection3d.DOrigin, GeDirection3d.DX);
            }


            //创建4个相同的连接法兰管
            {
                GTDesCylinder cylinder1 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525, CLE + HI, HEI + HC * 2), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder2 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525, CLE + HI, HEI + HC), 1, -GeDirection3d.DX);

                // As in MLADDFLI, the 525 offset is derived from cylinder2's X so that cylinder3
                // and cylinder4 land at the mirror of -525.
                double cylinAjacentDis = -(cylinder2.Pos.X);

                GTDesCylinder cylinder3 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525 + (cylinAjacentDis) * 2, CLE + HI, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder4 = this.CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-525 + (cylinAjacentDis) * 2, CLE + HI, HEI + HC * 2), 1, -GeDirection3d.DX);


                //创建左右2个垂直插管
                GTDesCylinder cylinder5 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(-366, -40, HEI + HC), 1, -GeDirection3d.DX);

                GTDesCylinder cylinder6 = this.CreateCYLI(HD, 106, 0, 5, 7, 0,
                    new GePoint3d(366, -40, HEI + HC), 1, -GeDirection3d.DX);
            }


            //创建连接水平管和垂直支管的钢板
            {
                GTDesBox box11 = this.CreateBOX(6, CLE + HI + HD / 2, (HD / 4 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(392 + 30, (CLE + HI) / 2 + HD * 0.25, HEI + HC + HD * 0.25));
                GTDesBox box12 = this.CreateBOX(6, CLE + HI + HD / 2, (HD / 4 + HC * 2), 2, 2, 4, 0,
                    new GePoint3d(-392 - 30, (CLE + HI) / 2 + HD * 0.25, HEI + HC + HD * 0.25));

                GTDesBox box13 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(-475, CLE + HI, HEI + HC + HD / 4));
                GTDesBox box14 = this.CreateBOX(100, HD, (HC * 2 + HD / 2), 2, 2, 4, 0,
                    new GePoint3d(+475, CLE + HI, HEI + HC + HD / 4));
            }


            //创造中间立柱
            {
                SubStruct newSubSMid = this.CreateSUBS();
                GTDesCylinder cylinder7 = this.CreateCYLI(HD, (HC*2), 0, 5, 7, 0,
                    new GePoint3d(0, 0, HC), 1, GeDirection3d.DZ);

                // MPOSTW replaces MPOST at this point. It still runs before DeepClone, so both
                // posts carry its result.
                this.MPOSTW(cylinder7, GeDirection3d.DX);
                //设置位置，角位置
                newSubSMid.Pos = new GePoint3d(525, CLE + HI, HEI);
                SubStruct subPartMid1 = (SubStruct)newSubSMid.DeepClone();
                subPartMid1.Pos = new GePoint3d(-525, CLE + HI, HEI);

                m_newStruct.AddSub(subPartMid1);
            }

        }
    }


}
