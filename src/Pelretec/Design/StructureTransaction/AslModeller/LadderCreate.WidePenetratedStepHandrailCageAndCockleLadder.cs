/*
 * Builds ladder geometry from default dimensions (ASLDefaultDatas.Instance) and the current ladder
 * settings (m_LadderSetting). MSTEPKW bends two rails from a fixed start out to the top points of
 * two given cylinders, then places connecting bars, guide boxes and a platform. MCAGE builds a
 * cage section whose hoop-and-bracket group is deep-cloned up the extra height.
 * CalculateStepAndHandrail fills two caller-owned lists with tread and handrail-post positions
 * around a helix, using AnglePosition for each point. MPOST and PostForCockleLadder add post
 * fittings whose shape follows the HJ default, and finished clones are attached to m_newStruct.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;
using Pelretec.StructureTransaction.AslModeller;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
    #region 类：LadderCreate

    // 2017.08.11
    // 创建梯子
    /// the General class for the DesignTransaction,only for create structure
    partial class LadderCreate
    {
        #region::: 创建梯子(bottomPoint:圆心所在位置) :::
        /// <summary>
        /// 创建梯子-2：通过逆时针生成
        /// </summary>
        private void MSTEPKW(GTDesBox box, GTDesCylinder cyli1, GTDesCylinder cyli2)
        {
            // Creates the rails that lead into the two given cylinders. Every Create* call reads
            // shared defaults, so changing ASLDefaultDatas reshapes this whole assembly. cyli1 and
            // cyli2 must already have points 0 and 1 set, because the bends below aim at them.
            double hd = ASLDefaultDatas.Instance.HD; //直径
            double hi = ASLDefaultDatas.Instance.HI;
            double her = ASLDefaultDatas.Instance.HER; //内半径
            double hc = ASLDefaultDatas.Instance.HC; //中心间距
            double kpt = ASLDefaultDatas.Instance.KPT;
            double kpd = ASLDefaultDatas.Instance.KPD;

            GTDesCircularTorus CTORef0;
            GTDesCircularTorus CTORef1; 

            GTDesCylinder CYLIRef5;
            GTDesCylinder CYLIRef7;
            GTDesCylinder CYLIRef1;
            GTDesCylinder CYLIRef2;

            GTDesCircularTorus CTORef2;
            GTDesCircularTorus CTORef3;

            GTDesCircularTorus CTORef4;
            GTDesCircularTorus CTORef5;

            SubStruct mSTEPKW_CTORef9;
            GTDesCylinder CYLIRef3;
            GeTransformation3d tmpGTDesTransformation;

            double OPTKP;

            // BOX_D is created first at GePoint3d.MaxValue and only gets a real position after
            // CYLIRef3 exists.
            GTDesBox BOX_D;
            GTDesBox BOX_E;
            GTDesBox BOX_F;

            //创建矮横杆
            BOX_D = CreateBOX((100) + (her + hd/2), hd, (hc * 2) + hd/2, 2, 2, 4, 0,
                                           GePoint3d.MaxValue, GeDirection3d.DOrigin,
                                          GeDirection3d.DOrigin);
            
            ////创建右置垂直底横杆

            CTORef0 = CreateCTOR((90), her - hd / 2, her + hd / 2, 0, 5, 7, 1,
                                             -GeDirection3d.DX, 2,
                                            -GeDirection3d.DZ, 2, box.Pos);

            // CTORef0 starts at box.Pos and is shifted by 305 + hd/2 + her toward -X, by 75 - hd/2
            // in Y and by 2·hc - her + 5 in Z.
            CTORef0.Pos = CTORef0.Pos.Translated(new GeVector3d(-(305 + hd / 2 + her), (75 - hd / 2), (hc * 2 - her+5)));

            // 创建竖横杆C
            double BOX_D_Pos_neg_x = -CTORef0.Pos.X;

            // Adding 2·(-x) to X turns x into -x, so CTORef1 mirrors CTORef0 across the plane X =
            // 0 (for example, x = -420 becomes 420). Y and Z stay the same.
            CTORef1 = CreateCTOR((90), her - hd / 2, her + hd / 2, 0, 5, 7, 1,
                                                          GeDirection3d.DX,
                                                        2, -GeDirection3d.DZ, 0,
                                                        CTORef0.Pos.Translated(new GeVector3d(
                                                                     2 * BOX_D_Pos_neg_x, 0, 0)));
            
            //先创建俩杆
            CYLIRef5 = CreateCYLI(hd, 100, 0, 5, 7, 1,
                                        CTORef0.GetPoint(1).Axis.Location, 1
                                        , GeDirection3d.DX);
            // Each mirrored bend gets a straight bar 100 long, starting at its point 1 and running
            // along DX.
            CYLIRef7 = CreateCYLI(hd, 100, 0, 5, 7, 2,
                                        CTORef1.GetPoint(1).Axis.Location, 1
                                        , GeDirection3d.DX);

            // The rising bars have length hc/2 - her (for example, hc = 300 and her = 50 give
            // 100). The length is zero or negative when hc/2 ≤ her. CYLIRef1 comes from CTORef0
            // and later bends to cyli2, while CYLIRef2 comes from CTORef1 and bends to cyli1.
            CYLIRef1 = CreateCYLI(hd, (hc / 2 - her), 0, 5, 7, 1,
                                       CTORef0.GetPoint(2).Axis.Location,
                                       1, GeDirection3d.DOrigin);
            CYLIRef2 = CreateCYLI(hd, (hc / 2 - her), 0, 5, 7, 1,
                                        CTORef1.GetPoint(2).Axis.Location,
                                        1, GeDirection3d.DOrigin);

            GePoint3d axisLoc0;
            // The bend angle is the angle between CYLIRef2's own axis (point 0 to point 2) and the
            // chord from its end to cyli1's point 1. AngleTo gives radians, which are converted to
            // degrees for CreateCTOR. For example, a chord perpendicular to the bar gives π/2, so
            // the bend is 90°.
            axisLoc0 = cyli1.GetPoint(1).Axis.Location;
            GeDirection3d dir0 = new GeDirection3d(axisLoc0 - CYLIRef2.GetPoint(2).Axis.Location);
            GeVector3d vec0 = (CYLIRef2.GetPoint(2).Axis.Location - CYLIRef2.GetPoint(0).Axis.Location);
            GeVector3d vec1 = (axisLoc0 - CYLIRef2.GetPoint(2).Axis.Location);
            double ang0 = vec0.AngleTo(vec1);
            ang0 = (ang0 / Math.PI) * 180;
            CTORef2 = CreateCTOR((ang0), her - hd / 2, her + hd / 2, 0, 5, 7, 1, GeDirection3d.DZ,
                                     2, dir0, 1,
                                    CYLIRef2.GetPoint(2).Axis.Location);

            GePoint3d axisLoc1;
            // The end of CTORef2 is where the straight connecting bar to cyli1 begins.
            axisLoc1 = CTORef2.GetPoint(2).Axis.Location;
            GeDirection3d dir1 = new GeDirection3d(axisLoc1 - axisLoc0);
             // The second bend at cyli1 uses the angle between cyli1's lower-to-upper line and the
             // incoming chord; the direction is taken from cyli1 below, so
             // both inputs must be valid cylinders with points 0 and 1 set.
             vec0 = (axisLoc0 - cyli1.GetPoint(0).Axis.Location);            
             vec1 = (axisLoc1 - axisLoc0);
             ang0 = vec0.AngleTo(vec1);
            ang0 = (ang0 / Math.PI) * 180;
            CTORef3 = CreateCTOR((ang0), her - hd / 2, her + hd / 2,
                                      0, 5, 7, 1, new GeDirection3d(
                                      cyli1.GetPoint(0).Axis.Location
                                      - cyli1.GetPoint(1).Axis.Location), 2, dir1,
                                       1, cyli1.GetPoint(1).Axis.Location);


            // posE1 is the far end of the second bend, so the bar between the two bends runs from
            // axisLoc1 to posE1.
            GePoint3d posE1 = CTORef3.GetPoint(2).Axis.Location;

            double dis0 = posE1.DistanceTo(axisLoc1);

            // The bar is placed at posE1 and points away from axisLoc1, with length equal to the
            // gap dis0, so it exactly bridges the two bends.
            CreateCYLI(hd, dis0, 0, 5, 7, 1, posE1, 1, new GeDirection3d(posE1 - axisLoc1));

            // The same two-bend-and-bar sequence repeats for the other rail, running from CYLIRef1
            // to cyli2.
            GePoint3d axisLoc2 = cyli2.GetPoint(1).Axis.Location;
            GeDirection3d dir2 = new GeDirection3d(axisLoc2 - CYLIRef1.GetPoint(2).Axis.Location);
             vec0 = (CYLIRef1.GetPoint(2).Axis.Location - CYLIRef1.GetPoint(0).Axis.Location);
             vec1 = (axisLoc2 - CYLIRef1.GetPoint(2).Axis.Location);
             ang0 = vec0.AngleTo(vec1);
            ang0 = ang0 / Math.PI * 180;
            CTORef4 = CreateCTOR((ang0), her - hd / 2, her + hd / 2, 0, 5, 7, 1, GeDirection3d.DZ,
                                       2, dir2, 1,
                                      CYLIRef1.GetPoint(2).Axis.Location);

            GePoint3d axisLoc3;
            axisLoc3 = CTORef4.GetPoint(2).Axis.Location;
            GeDirection3d dir3 = new GeDirection3d(axisLoc3 - axisLoc2);
            vec0 = (axisLoc2 - cyli2.GetPoint(0).Axis.Location);
            vec1 = (axisLoc3 - axisLoc2);
            // This is the same radians-to-degrees conversion, done in one expression.
            ang0 = (vec0.AngleTo(vec1) /  Math.PI) * 180;
            CTORef5 = CreateCTOR((ang0), her - hd / 2, her + hd / 2, 0, 5, 7, 1, new GeDirection3d(
                       cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location), 2, dir3, 1,
                       cyli2.GetPoint(1).Axis.Location);

            GePoint3d axisLoc5 = CTORef5.GetPoint(2).Axis.Location;
            double dis1 = axisLoc5.DistanceTo(axisLoc3);
            CreateCYLI(hd, dis1, 0, 5, 7, 1, axisLoc5, 1, new GeDirection3d(axisLoc5 - axisLoc3));

            // The sub-struct reference is kept so it can be positioned and deep-cloned at the end.
            mSTEPKW_CTORef9 = CreateSUBS();
            // CYLIRef3 has length 2·hc and sits at (0, 0, -hc). MPOSTKW then adds posts to it, and
            // BOX_D takes its position only after that call.
            CYLIRef3 = CreateCYLI(hd , (2.0 * hc), 0, 5, 7, 0,
                                         new GePoint3d(0, 0, -hc), 0, GeDirection3d.DOrigin);
            MPOSTKW(CYLIRef3, GeDirection3d.DX,GeDirection3d.DY);
            BOX_D.Pos = CYLIRef3.Pos;

            // The displacement maps a frame at BOX_D's point 4 onto a frame at its point 0 with
            // the same direction. This translates the box by point 0 minus point 4.
            tmpGTDesTransformation =GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(BOX_D.GetPoint(4).Axis.Location, BOX_D.GetPoint(4).Axis.Direction),
                new GeGeneralCoordinateSystem3d(BOX_D.GetPoint(0).Axis.Location, BOX_D.GetPoint(4).Axis.Direction)
               );
            BOX_D.TransformBy(tmpGTDesTransformation);

            // The box is then raised by hd/4.
            BOX_D.Pos = BOX_D.Pos.Translated(new GeVector3d(0, 0, hd / 4));           
            
            // OPTKP is the negated Z of BOX_D and is later reused as an X offset. For example, Z =
            // -150 gives OPTKP = 150.
            OPTKP = -BOX_D.Pos.Z; //平台与竖梯距离墙面距离
            
            BOX_E = CreateBOX(100 + her + hd / 2 , hd, hc * 2 + hd / 2 , 2, 2, 4, 0, BOX_D.Pos,
                                     GeDirection3d.DOrigin, GeDirection3d.DOrigin);

            // BOX_E is BOX_D shifted 2·OPTKP along X. With OPTKP = 150, that is 300 further along
            // +X.
            BOX_E.Pos = BOX_D.Pos.Translated(new GeVector3d(2*OPTKP, 0, 0));

            BOX_F = CreateBOX(610 , 600,  2 * hc + 200, 2, 2, 4, 0,
                                    BOX_E.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
            
            // Moving back by OPTKP in X puts BOX_F midway between BOX_D and BOX_E. It is also
            // shifted hd/2 - 300 in Y and hd/2 - 100 in Z.
            BOX_F.Pos = BOX_F.Pos.Translated(new GeVector3d(-OPTKP, 0+hd/2-300, hd / 2-100));

            //创建平台
            
            GTDesBox platformBox;
            // The platform starts at BOX_F's point 6 and is then lifted 200 in Z.
            platformBox = CreateBOX(610, 600, 2100 , 1, 4, 5, 6, BOX_F.GetPoint(6).Axis.Location,
                                   GeDirection3d.DOrigin, GeDirection3d.DOrigin);

            platformBox.Pos = platformBox.Pos.Translated(new GeVector3d(0, 0, 200));

            
            //设置结构位置
            mSTEPKW_CTORef9.Pos = CYLIRef5.GetPoint(2).Axis.Location;

            //设置结构位置
            SubStruct mSTEPKW_CTORef9_clone = (mSTEPKW_CTORef9.DeepClone() as SubStruct);
            // The original sub-struct is placed at CYLIRef5's point 2. A deep clone goes to
            // CYLIRef7's point 1, and only the clone is added to m_newStruct here.
            mSTEPKW_CTORef9_clone.Pos = CYLIRef7.GetPoint(1).Axis.Location;
            m_newStruct.AddSub(mSTEPKW_CTORef9_clone);

        }
        
        /// <summary>
        /// 创建麻花钢直梯三角架梯段
        /// </summary>
        private void MCAGE()
        {
            // Builds a cage section. A 2300-tall base box comes first, then an upper box,
            // half-ring and three flat bars running the extra height dH. Last comes a hoop group
            // at Z 2325, which is repeated n times above.
            double H = m_LadderSetting.HEI;
            // dH is the height above 2300. It becomes negative when HEI is below 2300.
            double dH = H - 2300;
            double O = 155;
            // 65025 is 255², so W is the hypotenuse of a 255-by-155 right triangle: √(65025 +
            // 24025) ≈ 298.4. angle is the matching slope, atan(155/255) ≈ 31.3°.
            double W = Math.Sqrt(65025 + O * O);
            double angle = Math.Atan(O / 255);
            double ang3 = angle / Math.PI * 180;
            // Hoops are spaced roughly every 760. For example, HEI = 6000 gives dH = 3700, and
            // 3650/760 ≈ 4.80 rounds to n = 5. Math.Round uses banker's rounding, so 2.5 becomes
            // 2.
            int n = (int)Math.Round(((dH - 50) / 760));
            
            GePoint3d O2 = new GePoint3d(0, -432, 1213);  //长圆管下标

            // i1 and i2 differ only in the trailing axis sign. Both carry ang3 as text to
            // DirectionParse, and they orient the two angled bars on opposite sides.
            GeDirection3d i1 = DirectionParse.ParseStringToVector("Y"+ang3.ToString()+"-X");
            GeDirection3d i2 = DirectionParse.ParseStringToVector("Y" + ang3.ToString() + "X"); ;

            SubStruct mST1Ref8;
            GTDesBox boxT1Ref = null;
            GTDesBox boxT1Ref1 = null;
            GTDesBox bOXRef9 = null;

            GTDesBox BOXRef14 = null;

            GTDesBox BOXRef16 = null;            
            GTDesBox BOXRef18_J = null;
            GTDesBox BOXRef19 = null;
            
            GTDesRectangularTorus RTORRef15 = null;

            CreateSUBS();
            // bOXRef9 first holds the base box at O2 and is later reassigned to an angled bar.
            bOXRef9 = CreateBOX(784, 742, 2300, 1, 4, 5, 0, O2, 0, GeDirection3d.DOrigin);
            CreateSUBS();
            // The upper box is placed at Z = dH/2 + 2300, halfway up the extra height, and its own
            // height is dH.
            CreateBOX(784, 348, dH, 2, 2, 4, 0,
                                        new GePoint3d(0, -236, (dH / 2) + 2300),
                                        0, GeDirection3d.DOrigin);

          
            CreateRTOR(180, 0, 392, dH, 2, 2, 4, 2,
                                     GeDirection3d.DY, 0, GeDirection3d.DOrigin,
                                     0, new GePoint3d(0, -410, (dH / 2) + 2300));

            CreateSUBS();
            // Two flat bars (6 × 50) run the extra height at X = ±389, and a third (50 × 6) runs
            // it at Y = -802.
            boxT1Ref = CreateBOX(6, 50, dH, 0, 5, 7, 0,
                                       new GePoint3d(-389, -413, (dH / 2) + 2300), 0, GeDirection3d.DOrigin);
            boxT1Ref1 = CreateBOX(6, 50, dH, 0, 5, 7, 0,
                                       new GePoint3d(389, -413, (dH / 2) + 2300), 0, GeDirection3d.DOrigin);

            BOXRef14 = CreateBOX(50, 6,
                                        dH,0, 5, 7, 0,
                                       new GePoint3d(0, -802, (dH / 2) + 2300),
                                       0, GeDirection3d.DOrigin);

            // mST1Ref8 is held so the loop at the end can deep-clone it.
            mST1Ref8 = CreateSUBS();

            // The half ring spans 180° with radii 380 to 386, so it is 6 thick and 50 high, at Z
            // 2325.
            RTORRef15 = CreateRTOR(180, 380, 386, 50,
                                    0, 5, 7, 2, GeDirection3d.DY, 0, GeDirection3d.DOrigin,
                                     0, new GePoint3d(0, -413, 2325));
             
           // A bracket sits on each end of the ring (point 2 here, point 1 below), each pointing
           // opposite to that end's axis direction.
           boxT1Ref = CreateBOX(6, 89, 50,
                                        0, 5, 7, 5, RTORRef15.GetPoint(2).Axis.Location,
                                     5, -RTORRef15.GetPoint(2).Axis.Direction);

            // The angled bars of length W sit at X = ±(450 + 155)/2 = ±302.5 and Y = -197.
            bOXRef9 = CreateBOX(6, W, 50,
                                       0, 5, 7, 0,
                                       new GePoint3d((450 + O) / 2, -197, 2325),
                                        2, i1);


            // The short 69-long bars at X = ±228 run along DY.
            boxT1Ref1 = CreateBOX(6, 69, 50, 0, 5, 7, 0,
                                       new GePoint3d(228, -35, 2325), 
                                       2, GeDirection3d.DY);

            BOXRef16 = CreateBOX(6, 89, 50,
                                        0, 5, 7, 5, RTORRef15.GetPoint(1).Axis.Location,
                                    5, -RTORRef15.GetPoint(1).Axis.Direction);

            BOXRef18_J = CreateBOX(6, W, 50,
                                       0, 5, 7, 0,
                                       new GePoint3d(-(450 + O )/2, -197, 2325), 
                                        2, i2);
            
            BOXRef19 = CreateBOX(6, 69, 50, 0, 5, 7, 0,
                                       new GePoint3d(-228, -35, 2325), 
                                       2, GeDirection3d.DY);

            if (n >= 1)
            {
                // Hoops are spread evenly over dH - 50. With dH = 3700 and n = 5, m = 730, so the
                // clones are raised 730, 1460, … 3650. When n < 1 (including a negative dH), no
                // clones are made.
                double m = (dH - 50) / n ;
                for (int i = 1; i <= n; i++)
                {
                    SubStruct clone = (mST1Ref8.DeepClone() as SubStruct);
                    // Each translation is relative to the clone's own position, so clone i ends up
                    // i·m above the original group.
                    clone.Pos = clone.Pos.Translated(new GeVector3d(0, 0, i * m));
                    m_newStruct.AddSub(clone);
                }
            }
        }
        #endregion
        #region 后续添加的函数

        /// <summary>
        /// 计算元素的位置，刚开始计算盒子的位置，然后计算管的位置
        /// 通过一个数组填充相应的数据
        /// </summary>
        /// <param name="boxParm"></param>
        /// <param name="cylinderParm"></param>
        private void CalculateStepAndHandrail(List<ElementParm> boxParm, List<ElementParm> cylinderParm)
        {
            // Appends one tread entry per step to boxParm, and a handrail-post entry to
            // cylinderParm for selected steps. Both lists belong to the caller, and entries are
            // only appended, except for the clear on a failed step check.
            double hc = ASLDefaultDatas.Instance.HC; //竖梯踏步离盒子的距离
            double lc = ASLDefaultDatas.Instance.LC; //中心间距
            double SWBT = ASLDefaultDatas.Instance.SWBT; //踏步宽度

            double FT = ASLDefaultDatas.Instance.FT;


            double ir = m_LadderSetting.IR;//内半径
            double td = m_LadderSetting.TD;//踏步的高度
            // Step count is HEI/lc rounded. For example, 3000/300 gives 10, and 3150/300 = 10.5
            // rounds to 10 under banker's rounding.
            double stepNumber = (int)Math.Round(m_LadderSetting.HEI / lc);//额外元素还有踏步的数目  (圆台高度/踏步之间的间距),//四舍五入
            // The sine of the step angle is 0.75·td over the mid-tread radius. If 0.75·td exceeds
            // ir + SWBT/2, Math.Asin returns NaN.
            double alfa = Math.Asin((0.75 * td) / (ir + SWBT / 2.0)); // 计算角度问题 因为扶手离上一个梯步的弦长为 0.75 * td
            
            // Posts are lifted by hc above the tread's outer edge.
            GeVector3d additional = new GeVector3d(0, 0, hc); //偏移量使梯子在扶手中间

            string cage = m_LadderSetting.CLP;

            // Each CLP spacing type needs a minimum number of steps: ONE needs 2, TWO needs 3 and
            // THREE needs 4. On failure an error box is shown and only boxParm is cleared.
            if (cage == "ONE")
            {
                if (stepNumber < 2)
                { 
                    MessageBox.Show("当前栏杆间隔类型要求至少需要2个踏板", "错误", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    boxParm.Clear();
                }
            }
            else if (cage == "TWO")
            {
                if (stepNumber < 3)
                {
                    MessageBox.Show("当前栏杆间隔类型要求至少需要3个踏板", "错误", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    boxParm.Clear();
                }
            }
            else if (cage == "THREE")
            {
                if (stepNumber < 4)
                {
                    MessageBox.Show("当前栏杆间隔类型要求至少需要4个踏板", "错误", MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    boxParm.Clear();
                }
            }

            // Clockwise ladders pass +i·alfa to AnglePosition, and counter-clockwise ones pass
            // -i·alfa. The same angle in degrees is passed to DirectionParse.
            if (m_LadderSetting.IsClockwise) //是顺时针的
            {
                for (int i = 0; i < stepNumber; i++)
                {
                    // Each step rises lc, and the first starts at -FT/2.
                    GePoint3d origin = new GePoint3d(0, 0, i * lc - FT / 2); //第一个位置设置店
                    // Treads are centred at ir + SWBT/2, while post bases sit at the outer edge ir
                    // + SWBT.
                    GePoint3d position1 = AnglePosition(origin, ir + SWBT / 2.0, i * alfa);
                    GePoint3d position2 = AnglePosition(origin, ir + SWBT, i * alfa);
                    GeDirection3d direction = DirectionParse.ParseStringToVector("Y" + (i * alfa / Math.PI * 180).ToString() + "X");


                    boxParm.Add(new ElementParm(position1, direction));
                    if (cage == "ONE")
                    {
                        // ONE posts every second step plus the last. For 6 steps that is i = 0, 2,
                        // 4 and 5; for 5 steps it is 0, 2 and 4.
                        if ((i % 2 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else if (cage == "TWO")
                    {
                        // TWO posts every third step plus the last. For 7 steps that is 0, 3 and
                        // 6.
                        if ((i % 3 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else if (cage == "THREE")
                    {
                        // THREE posts every fourth step plus the last. For 6 steps that is 0, 4
                        // and 5.
                        if ((i % 4 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else
                    {
                        // Any other CLP value puts a post on every step.
                        cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                    }

                }
            }
            else //逆时针
            {
                for (int i = 0; i < stepNumber; i++)
                {
                    GePoint3d origin = new GePoint3d(0, 0, i * lc-FT / 2); //第一个位置设置店
                    GePoint3d position1 = AnglePosition(origin, ir+SWBT/2.0, -i * alfa);
                    GePoint3d position2 = AnglePosition(origin, ir + SWBT, -i * alfa);
                    GeDirection3d direction = DirectionParse.ParseStringToVector("Y" + (-i * alfa / Math.PI * 180).ToString() + "X");

                    boxParm.Add(new ElementParm(position1, direction));
                    if (cage == "ONE")
                    {
                        if ((i % 2 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else if (cage == "TWO")
                    {
                        if ((i % 3 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else if (cage == "THREE")
                    {
                        if ((i % 4 == 0) || ((i + 1) == stepNumber))
                        {
                            cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                        }
                    }
                    else
                    {
                        cylinderParm.Add(new ElementParm(position2.Translated(additional), direction));
                    }

                } 
            }
            
        }

        /// <summary>
        /// 按角度返回空间点  //设置三角函数的旋转方向，实现顺时针或者逆时针
        /// </summary>
        /// <param name="origin">源点</param>
        /// <param name="radius">半径</param>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        private GePoint3d AnglePosition(GePoint3d origin, double radius, double angle)
        {
            // Turns the -X unit vector about the world Z axis by -angle, normalises it and scales
            // it by radius from origin. For example, angle 0, origin (0, 0, 100) and radius 450
            // give (-450, 0, 100). Only the direction of the rotated vector matters, so origin's X
            // and Y are kept.
            bool isFirst = true;
            GeVector3d newVector;
            if (isFirst)
            {
                newVector = (-GeVector3d.XAxis).Rotated(GeAxis3d.OZ, -angle); //向上向右
            }
            else
            {
                newVector = (-GeVector3d.XAxis).Rotated(GeAxis3d.OZ, angle); //向下向左
            }

            //的到一个单位向量乘半径加到源点产生一个新的点 
            return origin + newVector.Normalized() * radius;
        }

        /// <summary>
        /// 为鱼笼梯子添加支撑柱
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="dir"></param>
        private void PostForCockleLadder(GePoint3d pos, GeDirection3d dir)
        {
            // Places a fitting pair at pos and a second pair hc above it. The shape is chosen by
            // HJ, compared in upper case, and any other HJ value creates nothing.
            double hd = ASLDefaultDatas.Instance.HD; //直径
            double hc = ASLDefaultDatas.Instance.HC; //高度
            string type = ASLDefaultDatas.Instance.HJ.ToUpper();

            if (type == "BALL") //按照球形计算结构
            {
                // Two dishes set back to back along ±DY form a ball at each point.
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, GeDirection3d.DY);
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, -GeDirection3d.DY);
                pos = pos.Translated(new GeVector3d(0, 0, hc));
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, GeDirection3d.DY);
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, -GeDirection3d.DY);
            }if (type == "CONE") //按照锥形计算结构
            {
                // The second cone starts at the first cone's point 2 and points back along -dir,
                // giving a double cone.
                GTDesCone newCone = CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, pos, 1, dir);
                GePoint3d op = (newCone.GetPoint(2).Axis.Location);
                CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, op, 1, -dir);
                // pos and op both rise by hc, so the upper double cone mirrors the lower one.
                pos = pos.Translated(new GeVector3d(0, 0, hc));
                op = op.Translated(new GeVector3d(0, 0, hc));
                CreateCONE(2 * hd, hd, (1.5) * hd , 0, 5, 7, 2, op, 1, dir);
                CreateCONE(2 * hd, hd, (1.5) * hd, 0, 5, 7, 2, pos, 1, -dir);
            }
            else if (type == "TEE") //按照TEE类型计算结构
            {
                // At each point one snout runs along dir and one runs along DZ. The upper DZ snout
                // is only hd long.
                CreateSNOU(1.5*hd, 1.5*hd, 2*hd, 0, 5, 7, 0, pos, 1, dir);
                CreateSNOU(1.5*hd, 1.5*hd, 2*hd, 0, 5, 7, 0, pos, 1, GeDirection3d.DZ);
                pos = pos.Translated(new GeVector3d(0, 0, hc));
                CreateSNOU(1.5*hd, 1.5*hd, 2 * hd, 0, 5, 7, 0, pos, 1, dir);
                CreateSNOU(1.5*hd, 1.5*hd, 1 * hd, 0, 5, 7, 1, pos, 1, GeDirection3d.DZ);
            }
        }
        /// <summary>
        /// 为鱼笼梯子创建支撑杆
        /// </summary>
        /// <param name="cyli">梯子位置？</param>
        /// <param name="dir"></param>
        private void MPOST(GTDesCylinder cyli, GeDirection3d dir)
        {
            // Does nothing for a null cylinder. Otherwise it places fittings at the cylinder's
            // point 1 and hc below it, and then adds a 2·hd × 3·hd × kpt box at point 2 along dir
            // for every recognised type.
            if (cyli == null)
            {
                return;
            }

            double hd = ASLDefaultDatas.Instance.HD; //直径
            double hc = ASLDefaultDatas.Instance.HC; //高度
            double kpt = ASLDefaultDatas.Instance.KPT;
            // ToUpper makes the HJ match case-insensitive, so "ball" also selects BALL.
            string type = ASLDefaultDatas.Instance.HJ.ToUpper();
            if (type == "BALL")
            {
                //底部
                GePoint3d pos = cyli.GetPoint(1).Axis.Location;
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, GeDirection3d.DY);
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, -GeDirection3d.DY);
                // The second dish pair sits hc below the first, the opposite way from
                // PostForCockleLadder, which goes hc up.
                pos = pos.Translated(new GeVector3d(0, 0, -hc));
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, -GeDirection3d.DY);
                CreateDISH(2 * hd, hd, 0, 5, 7, 2, pos, 2, GeDirection3d.DY);
                //主体横杆
                CreateBOX((2 * hd), ( 3 * hd), kpt, 
                                      0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir);
            }
            else if (type == "CONE") //TAPER
            {
                GePoint3d pos = cyli.GetPoint(1).Axis.Location;                
                GTDesCone newCone = CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, pos, 1, dir);
                // As in PostForCockleLadder, the second cone starts at the first one's point 2 and
                // points back.
                GePoint3d op = (newCone.GetPoint(2).Axis.Location);
                CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, op, 1, -dir);
                pos = pos.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                op = op.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, op, 1, dir);
                CreateCONE(2 * hd, hd, (1.5)*hd, 0, 5, 7, 2, pos, 1, -dir);
                CreateBOX((2 * hd), (3 * hd), kpt,
                                    0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir);
            }
            else if (type == "TEE") //按照TEE类型计算结构
            {
                GePoint3d pos = cyli.GetPoint(1).Axis.Location;
                CreateSNOU(1.5 * hd, 1.5 * hd, 2 * hd, 0, 5, 7, 0, pos, 1, dir);
                CreateSNOU(1.5 * hd, 1.5 * hd, 1 * hd, 0, 5, 7, 1, pos, 1, GeDirection3d.DZ);
                // The lower TEE pair sits hc below the first pair.
                pos = pos.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                CreateSNOU(1.5 * hd, 1.5 * hd, 2 * hd, 0, 5, 7, 0, pos, 1, dir);
                CreateSNOU(1.5 * hd, 1.5 * hd, 2 * hd, 0, 5, 7, 0, pos, 1, GeDirection3d.DZ);
                CreateBOX((2 * hd), (3 * hd), kpt,
                                    0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir);

            }
        }

        #endregion
    }

    #endregion
}
