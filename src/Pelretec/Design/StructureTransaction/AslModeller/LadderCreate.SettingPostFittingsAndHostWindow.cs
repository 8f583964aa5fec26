/*
 * Builds the fittings that attach a ladder to a post cylinder. Depending on the post option, it
 * creates pairs of dish, cone or snout primitives at the cylinder's first point and a second set
 * HC lower, then a box at the cylinder's second point shifted sideways along a second direction.
 * Every size is read from the shared ASLDefaultDatas.Instance singleton at call time, so those
 * defaults must be set before any of these methods runs. MPOSTO and MPOSTK share this layout,
 * while MPOSTW, MPOSTOWX and MPOSTKW create only a single box. GetCadHandle asks the host for its
 * main window through the message bus.
 */
using System;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Msg;
using Pelretec.StructureTransaction.AslModeller;


namespace Pelretec.Design.StructureTransaction.AslModeller
{
    partial class LadderCreate
    {
        #region 私有成员变量
        /// <summary>
        /// Starts as a default LadderSetting, so its strings are null, its numbers zero and
        /// IsClockwise false until assigned; as a struct field it is changed in place only through
        /// this field, not through copies read from it.
        /// </summary>
        private LadderSetting m_LadderSetting = new LadderSetting();
        #endregion



        #region 公共方法

        #region 将梯子定位到Post左视图点自动定位
        /// <summary>
        /// Places the fittings for the automatically located case and creates nothing for a null
        /// cylinder; upper and lower fittings use identical offsets, so they are exactly HC apart.
        /// </summary>
        private void MPOSTO(GTDesCylinder cyli, GeDirection3d dir1, GeDirection3d dir2)
        {
            if (cyli == null)
                return;

            #region 获取原来的属性



            double HD = ASLDefaultDatas.Instance.HD;
            double HC = ASLDefaultDatas.Instance.HC;
            double OPID = ASLDefaultDatas.Instance.OPID;
            double KPT = ASLDefaultDatas.Instance.KPT;
            double FT = ASLDefaultDatas.Instance.FT;
            // ToUpper makes the match case-insensitive, e.g. "ball" selects the BALL branch; HJ
            // must not be null, and any other value matches no case, so nothing is created, not
            // even the box.
            string postoption = ASLDefaultDatas.Instance.HJ.ToUpper();


            #endregion
            #region 更加立柱的类型
            switch (postoption)
            {
                case "BALL":
                    {
                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        // Two dishes at the same point, one facing +Y and one facing -Y, together
                        // make the upper ball.
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY);
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY.Reversed());

                        // The lower set is moved down the global Z axis whatever dir1 is, e.g.
                        // with HC = 900 a point at z = 3000 puts the lower ball at z = 2100.
                        p1 = p1.Translated(new GeVector3d(0, 0, -HC));
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY.Reversed());
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY);


                        // Box depth is OPID - FT, e.g. OPID = 600 and FT = 20 give 580.
                        GTDesBox box1 = CreateBOX(KPT, HD * 2, OPID - FT, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        // Shift along dir2 is HD / 2 - KPT / 2, e.g. HD = 50 and KPT = 10 give 20;
                        // a negative result moves the box against dir2.
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);
                        break;

                    }
                case "CONE":
                    {
                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        // c3 is kept only to read its point 2, where the second cone starts,
                        // pointing back along -dir1.
                        GTDesCone c3 = CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p1, 1, dir1);
                        GePoint3d p2 = c3.GetPoint(2).Axis.Location;
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p2, 1, -dir1);
                        p1 = p1.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                        p2 = p2.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p2, 1, -dir1);
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p1, 1, dir1);

                        GTDesBox box1 = CreateBOX(KPT, HD * 2, OPID - FT, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);
                        break;
                    }
                case "TEE":
                    {
                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        // Each tee is one snout along dir1 plus one along global Z; the upper
                        // vertical snout is HD long, the lower one 2 * HD.
                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, dir1);
                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 1, 0, 5, 7, 1, p1, 1, GeDirection3d.DZ);

                        p1 = p1.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));

                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, dir1);
                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, GeDirection3d.DZ);

                        GTDesBox box1 = CreateBOX(KPT, HD * 2, OPID - FT, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);
                        break;
                    }

            }
            #endregion

        }
        #endregion

        #region 将梯子定位到Post左视图点手动定位
        /// <summary>
        /// Same layout as MPOSTO for the manually located case, but the box depth is KPD rather
        /// than OPID - FT.
        /// </summary>
        private void MPOSTK(GTDesCylinder cyli, GeDirection3d dir1, GeDirection3d dir2)
        {
            if (cyli == null)
                return;

            #region 获取原来的属性

            double HD = ASLDefaultDatas.Instance.HD;
            double HC = ASLDefaultDatas.Instance.HC;
            double KPT = ASLDefaultDatas.Instance.KPT;
            double KPD = ASLDefaultDatas.Instance.KPD;
            string postoption = ASLDefaultDatas.Instance.HJ.ToUpper();

            #endregion
            #region 更加立柱的类型
            switch (postoption)
            {
                case "BALL":
                    {

                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY);
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY.Reversed());

                        p1 = p1.Translated(new GeVector3d(0, 0, -HC));
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY.Reversed());
                        CreateDISH(HD * 2, HD, 0, 5, 7, 2, p1, 2, GeDirection3d.DY);


                        GTDesBox box1 = CreateBOX(KPT, HD * 2, KPD, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);

                        break;

                    }
                case "CONE":
                    {
                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        GTDesCone c3 = CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p1, 1, dir1);
                        GePoint3d p2 = c3.GetPoint(2).Axis.Location;
                        // Unlike MPOSTO, both cones here point along dir1, the second starting at
                        // the first one's point 2.
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p2, 1, dir1);
                        p1 = p1.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                        p2 = p2.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p2, 1, dir1);
                        CreateCONE(HD * 2, HD, 1.5 * HD, 0, 5, 7, 2, p1, 1, dir1);

                        GTDesBox box1 = CreateBOX(KPT, HD * 2, KPD, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);
                        break;
                    }
                case "TEE":
                    {
                        GePoint3d p1 = cyli.GetPoint(1).Axis.Location;

                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, dir1);
                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 1, 0, 5, 7, 1, p1, 1, GeDirection3d.DZ);

                        p1 = p1.Translated(new GeVector3d(0, 0, -ASLDefaultDatas.Instance.HC));

                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, dir1);
                        CreateSNOU(HD * 1.5, HD * 1.5, HD * 2, 0, 5, 7, 0, p1, 1, GeDirection3d.DZ);
                        GTDesBox box1 = CreateBOX(KPT, HD * 2, KPD, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
                        MoveNode(box1, dir2, HD / 2 - KPT / 2);
                        break;
                    }

            }
            #endregion
        }
        #endregion


        #region 将梯子定位到POST的主视图上
        /// <summary>
        /// One box at the cylinder's second point along dir, sized HD * 2, HD * 3 and a constant
        /// 10, e.g. 100, 150 and 10 for HD = 50.
        /// </summary>
        private void MPOSTW(GTDesCylinder cyli, GeDirection3d dir)
        {
            double HD = ASLDefaultDatas.Instance.HD;

            CreateBOX(HD * 2, HD * 3, 10, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir);

        }
        #endregion


        #region 将梯子定位到立柱板的左视图上
        /// <summary>
        /// Only the box part of MPOSTO, with a constant 10 in place of KPT, so the dir2 shift is HD
        /// / 2 - 5, e.g. 20 for HD = 50.
        /// </summary>
        private void MPOSTOWX(GTDesCylinder cyli, GeDirection3d dir1, GeDirection3d dir2)
        {
            double FT = ASLDefaultDatas.Instance.FT;
            double HD = ASLDefaultDatas.Instance.HD;
            double OPID = ASLDefaultDatas.Instance.OPID;

            GTDesBox box1 = CreateBOX(10, HD * 2, OPID - FT, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
            MoveNode(box1, dir2, HD / 2 - 5);

        }
        #endregion



        #region 将梯子定位到立柱板的主视图上
        /// <summary>
        /// Only the box part of MPOSTK, with the same size and dir2 shift and no post fittings.
        /// </summary>
        private void MPOSTKW(GTDesCylinder cyli, GeDirection3d dir1, GeDirection3d dir2)
        {
            double HD = ASLDefaultDatas.Instance.HD;
            double KPT = ASLDefaultDatas.Instance.KPT;
            double KPD = ASLDefaultDatas.Instance.KPD;

            GTDesBox box1 = CreateBOX(KPT, HD * 2, KPD, 0, 5, 7, 6, cyli.GetPoint(2).Axis.Location, 2, dir1);
            MoveNode(box1, dir2, HD / 2 - KPT / 2);

        }

        #endregion

        #endregion

        #region 私有方法
        /// <summary>
        /// Only the first returned value is checked; the result is null when the message returns
        /// nothing or when that value is not an IWin32Window, because the as-cast yields null
        /// instead of throwing.
        /// </summary>
        private IWin32Window GetCadHandle()
        {
            Pelretec.Msg.Message mes = new Pelretec.Msg.Message("GetAutoCADMainWindow").Invoke();
            if (mes.Returns.Count >= 1)
                return mes.Returns[0] as IWin32Window;

            return null;
        }
        #endregion
    }
}
