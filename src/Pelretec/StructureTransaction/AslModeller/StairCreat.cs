/*
 * Builds an inclined stair structure from dialog input and inserts it under the Zone that owns the
 * current selection. The structure holds two side stringers, enclosing solids, treads and optional
 * handrails. Start checks the selection, then opens a Stair dialog whose callback,
 * CreateStairInvoke, copies the dialog data and hands it to the upward (TFHA) or downward (BFHA)
 * builder; the length-based modes first turn the entered value into an angle. The builders draw
 * everything with the run along local Y and only at the end move the whole structure onto the
 * chosen base point and direction. All Create* helpers append to the last SubStruct of
 * m_newStruct, and the polygon and point helpers go further down to its last polyhedron and last
 * polygon, so the order of calls itself decides the shape of the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Msg;

using Pelretec.Design;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;

using RalriNo;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommonTransaction;

using PelretecBaseForm = Pelretec.CommandUI.PelretecBaseForm;

namespace Pelretec.StructureTransaction.AslModeller
{
    /// <summary>
    /// 建立斜梯作业类
    /// </summary>
    internal class StairCreat
    {
        /// <summary>
        /// Zone found by walking up from the active object; it becomes the owner of the new
        /// structure, and IsCheck refuses to continue without it.
        /// </summary>
        private Zone m_zone;
        /// <summary>
        /// Struct met on that walk below the Zone, if any; when set, the new structure is inserted
        /// with it as reference instead of being added to the Zone directly.
        /// </summary>
        private Struct m_struct;
        /// <summary>
        /// Structure being built by the current creation call; a new one is made on every dialog
        /// callback and every geometry helper adds its children somewhere inside it.
        /// </summary>
        private Struct m_newStruct;
        /// <summary>
        /// Mode handed to the dialog; the mode actually used when choosing a builder comes back
        /// inside the dialog's StairData.
        /// </summary>
        private CREATEMODE m_eCreateMode;
        /// <summary>
        /// Working copy of the dialog values; the length-based modes overwrite its AOL with a
        /// computed angle before building.
        /// </summary>
        private StairData m_stairData = new StairData();

        /// <summary>
        /// Only stores the mode; no selection check or UI happens until Start is called.
        /// </summary>
        public StairCreat(CREATEMODE mode)
        {
            m_eCreateMode = mode;
        }

        public void Start()
        {
            // Stops before any UI when no Zone lies above the selection; IsCheck has already
            // warned the user in that case.
            if (!IsCheck())
            {
                return;
            }

            // 检查是否创建窗口
            if (PelretecBaseForm.IsWindowExist(typeof (Stair)))
            {
                // Only one stair dialog is kept open: an existing one is closed before a new
                // dialog is built.
                Form stairByPointCS = PelretecBaseForm.FindWindowCreated(typeof (Stair));
                stairByPointCS.Close();
            }
            // The dialog calls CreateStairInvoke through this delegate when the user confirms, so
            // geometry is built from the dialog's StairData, not here.
            Stair stairCS = new Stair(new CreateStair(CreateStairInvoke), m_eCreateMode);
            // Shows the dialog non-modally with the host's main window as owner; GetCadHandle
            // returns null when the host gives no window.
            stairCS.Show(GetCadHandle());
        }

        //选择节点的检查
        private bool IsCheck()
        {
            // Walks from the active object up through its owners. Each Struct passed on the way is
            // stored and made active, so with nested Structs the one nearest the Zone is kept; the
            // walk stops at the first Zone. Selecting a Zone directly leaves m_struct as it was.
            for (NodeObject objParent = Pelretec.FrameWork.Application.Instance().ActiveObject; objParent != null; objParent = objParent.Owner)
            {
                if (objParent is Struct)
                {
                    m_struct = objParent as Struct;
                    CommonTransInterface.ActiveNode(m_struct);
                }
                else if (objParent is Zone)
                {
                    m_zone = objParent as Zone;
                    break;
                }
            }
            // Without a Zone there is no owner for the new structure, so the user is warned and
            // false is returned.
            if (m_zone == null)
            {
                MessageBox.Show("请选择Zone或Struct节点！", @"提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        // 以组件的方式创建
        private bool CreateStairInvoke(StairData stairdate)
        {
            // A new, empty structure is created for each confirmed dialog; the builders fill it
            // and attach it to the Zone at the end.
            m_newStruct = NodeObject.CreateInstance(PdmsTypeManager.STRU) as Struct;
            // The builders read only m_stairData from here on, so the AOL rewrite done by TFHL and
            // BFHL acts on this field, not on the dialog's object.
            m_stairData.CopyData(stairdate);
            // eHA goes straight to an angle-based builder; eHL and eFFL both go through TFHL or
            // BFHL, which convert the entered value to an angle first. The flight type picks the
            // top (TF) or bottom (BF) geometry.
            if (m_stairData.CreateMode == CREATEMODE.eHA && m_stairData.StairType == STAIRTYPE.eTOPFLIGHT)
            {
                return TFHA();
            }
            if (m_stairData.CreateMode == CREATEMODE.eHA && m_stairData.StairType == STAIRTYPE.eBOTTOMFLIGHT)
            {
                return BFHA();
            }
            if (m_stairData.CreateMode == CREATEMODE.eHL && m_stairData.StairType == STAIRTYPE.eTOPFLIGHT)
            {
                return TFHL();
            }
            if (m_stairData.CreateMode == CREATEMODE.eHL && m_stairData.StairType == STAIRTYPE.eBOTTOMFLIGHT)
            {
                return BFHL();
            }
            if (m_stairData.CreateMode == CREATEMODE.eFFL && m_stairData.StairType == STAIRTYPE.eTOPFLIGHT)
            {
                return TFHL();
            }
            if (m_stairData.CreateMode == CREATEMODE.eFFL && m_stairData.StairType == STAIRTYPE.eBOTTOMFLIGHT)
            {
                return BFHL();
            }

            // Any other pair of mode and flight type builds nothing and reports failure to the
            // dialog.
            return false;
        }

        /// <summary>
        /// 上楼的高角度方式
        /// </summary>
        private bool TFHA()
        {
            // Angles outside 30° to 50° are built only after the user confirms; cancelling returns
            // false before any geometry is added.
            if (m_stairData.AOL < 30.0 || m_stairData.AOL > 50.0)
            {
                string strmsg = string.Format("斜梯的角度应该大于30度，小于50度！\n你的角度为{0},确定要创建？",
                                              m_stairData.AOL.ToString("0.00"));
                if (MessageBox.Show(strmsg, @"提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
            }

            // 计算几个台阶
            int nStep = (int)(m_stairData.Height / ((m_stairData.AOL - 20.0) * 3.4583 + 129.542));
            // nStep divides the height by a rise that grows linearly with the angle, (AOL − 20) ×
            // 3.4583 + 129.542, and truncates. For height 3000 at 45°: rise 215.9995, 3000 / 216 ≈
            // 13.89, so 13 steps of 230.77. A height below one rise truncates to 0 steps, and
            // dividing a positive height by 0 gives infinity, which is caught next.
            double dstepHeight = m_stairData.Height / nStep;
            if (double.IsInfinity(dstepHeight))
            {
                MessageBox.Show("斜梯的高度或进深太小，无法完成创建！", @"错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // More steps than the default maximum SPF are built only after confirmation.
            if (nStep > ASLDefaultDatas.Instance.SPF)
            {
                string strmsg = string.Format("经计算，需要{0}个台阶，但默认最大值为{1}个!\n你确定要创建？", nStep,
                                              ASLDefaultDatas.Instance.SPF);
                if (MessageBox.Show(strmsg, @"警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
            }

            // Degrees to radians; every tan, sin and cos below uses this value. At 45° it is π/4.
            double dangcos = ((m_stairData.AOL) / 180) * Math.PI;
            // dcrpjTby is the horizontal run of the full height plus 20, the far Y end of the
            // stringer; at 3000 and 45° it is 3020.
            double dcrpjTby = m_stairData.Height / Math.Tan(dangcos) + 20;
            // dwallpjTby is the Y of the top vertex at level Height − FPT: the run of that reduced
            // height minus 10 / sin(angle).
            double dwallpjTby = (m_stairData.Height - m_stairData.FPT) / Math.Tan(dangcos) - 10 / Math.Sin(dangcos);
            // The stringer plate spans X from −dstiff1Tx (SWBT/2 + ST) to −dstiffThk (SWBT/2), so
            // it lies just outside the tread width with thickness ST.
            double dstiff1Tx = (m_stairData.SWBT / 2) + m_stairData.ST;

            // dtemp2 is the Y of the profile vertex at z = −150. dtemp3 simplifies to Height − (SD
            // − 10) / cos(angle) and is the Z of the lower far vertex. Both move with SD.
            double dtemp2 = ((m_stairData.SD - 10) * Math.Sin(dangcos)) - (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) / Math.Tan(dangcos);
            double dtemp3 = m_stairData.Height - Math.Tan(dangcos) * (m_stairData.SD - 10) / Math.Sin(dangcos);

            double dstiffThk = m_stairData.SWBT / 2;


            #region //创建斜梯

            //创建func
            CreateSUBS();

            //创建主体形状
            EquipPolyhedron objPOHE00 = CreatePOHE(0, 5, 7);
            // The first polygon is the stringer's side profile at x = −dstiffThk, six vertices
            // closed by repeating the first. It goes from (−20, −150) along the bottom to dtemp2,
            // up the slope to (dcrpjTby, dtemp3), up to Height − FPT, back to dwallpjTby and down
            // the upper slope to the front. CreatePOGO must come before its points, because
            // CreatePOIN adds to the last polygon.
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffThk, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            // The long Z expression simplifies to 10 / cos(angle) − 20·tan(angle); at 45° that is
            // 14.14 − 20 = −5.86, the front top corner at Y = −20.
            CreatePOIN(new GePoint3d(-dstiffThk, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            // The same profile at x = −dstiff1Tx, listed in reverse order so the two side faces
            // wind oppositely.
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, -150));
            // Each remaining five-point polygon is one four-sided edge face joining matching
            // vertices of the two profiles, closed by repeating its first point; six of them close
            // the solid.
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiffThk, -20, -150));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dtemp2, -150));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiffThk, dtemp2, -150));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, dtemp3));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffThk, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffThk, dcrpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffThk, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiffThk, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, dwallpjTby, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));
            CreatePOIN(new GePoint3d(-dstiffThk, -20, (m_stairData.SD - 10) * Math.Cos(dangcos) + 10 / Math.Cos(dangcos) + (150 - (m_stairData.SD - 10) * Math.Cos(dangcos)) - 20 * Math.Tan(dangcos) - 150));

            //创建第2楼梯段
            EquipPolyhedron copyobjPOHE = objPOHE00.DeepClone() as EquipPolyhedron;
            // Shifting by SWBT + ST in X moves the plate from [−SWBT/2 − ST, −SWBT/2] to [SWBT/2,
            // SWBT/2 + ST], giving the stringer on the other side.
            copyobjPOHE.TransformBy(new GeVector3d(m_stairData.SWBT + m_stairData.ST, 0, 0));
            // The copy joins the stringer SubStruct after the original and before the enclosing
            // solids that follow.
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(copyobjPOHE);

            // A second solid, with its own obstruction and level values, wraps both stringers. X
            // spans ±dstiff1Tx and the profile runs from (−20, −(SD − 10)/cos(angle)) to the far
            // end at full Height.
            CreatePOHE(2, 2, 4);
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, dtemp3));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dstiff1Tx, m_stairData.Height / Math.Tan(dangcos) + 20, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0));
            CreatePOIN(new GePoint3d(-dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            CreatePOIN(new GePoint3d(dstiff1Tx, -20, 0 - (m_stairData.SD - 10) / Math.Cos(dangcos)));
            // A third solid spans the tread width ±SWBT/2 and rises 2300 above the line from the
            // origin to (run, Height), a sloped slab of constant vertical thickness over the whole
            // flight.
            CreatePOHE(1, 4, 5);
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            // 创建踏步
            GePoint3d basePoint = new GePoint3d(0, (m_stairData.Height / (nStep * Math.Tan(dangcos)) + 20) / 2,
                                                -12.5);
            // Treads go into their own SubStruct, which must exist before CreateBOX adds to the
            // last SubStruct. The first tread sits half its depth along Y and at −12.5, half its
            // 25 thickness, in Z.
            CreateSUBS();
            // Each tread is SWBT wide, one going plus 20 deep and 25 thick; in the 3000/45°
            // example the going is 3000 / (13 × 1) = 230.77, so each box is 250.77 deep.
            CreateBOX(0, 5, 7, m_stairData.SWBT, m_stairData.Height / (nStep * Math.Tan(dangcos)) + 20, 25, basePoint);
            // The loop adds nStep − 1 more treads, so this flight has nStep treads in all.
            for (int i = 1; i <= nStep - 1; i++)
            {
                // Translated returns the moved point and it is stored back, so after i passes the
                // tread is i goings along and i step heights above the first.
                basePoint = basePoint.Translated(new GeVector3d(0, m_stairData.Height / (nStep * Math.Tan(dangcos)), dstepHeight));
                CreateBOX(0, 5, 7, m_stairData.SWBT, m_stairData.Height / (nStep * Math.Tan(dangcos)) + 20, 25, basePoint);
            }

            // 创建扶手 
            #region//扶手
            //创建扶手的func
            SubStruct stuFitS = CreateSUBS();

            // Handrail parts go into stuFitS, created just before. With dAngleType2 = 90 + AOL,
            // the first post's top shear is AOL/2 − 45 (−22.5 at 45°).
            double dAngleType2 = 90 + m_stairData.AOL;
            GTDesSLCylinder slCylType2;
            // The first post is 2·HC long, with its p-point 2 placed at (0, HI, HI·tan(angle)), on
            // the slope line HI along the run; GeDirection3d.DOrigin keeps its own direction.
            slCylType2 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    2 * ASLDefaultDatas.Instance.HC,
                                    -(90 - dAngleType2 / 2),
                                    0,
                                    0,
                                    5,
                                    7,
                                    2,
                                    GeDirection3d.DOrigin,
                                    2,
                                    new GePoint3d(0,
                                                  ASLDefaultDatas.Instance.HI,
                                                  ASLDefaultDatas.Instance.HI * Math.Tan(dangcos)));

            // Adds the fittings and plate chosen by HJ at this post.
            PostSLCY(slCylType2, "Y", m_stairData.AOL, "Z");

            // The upper rail is Height/sin(angle) − 100/cos(angle) long, laid along the slope
            // direction built from AOL, and starts at p-point 1 of the first post. Its top and
            // bottom shears are −45 − AOL/2 and 45 − AOL/2.
            double dAngle3umType2 = (90 - m_stairData.AOL) / 2;
            GTDesSLCylinder slCylType3;
            slCylType3 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    m_stairData.Height / Math.Sin(dangcos) - 100 / Math.Cos(dangcos),
                                    dAngle3umType2 - 90,
                                    90 - dAngleType2 / 2,
                                    0,
                                    5,
                                    7,
                                    1,
                                    DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"),
                                    2,
                                    slCylType2.GetPoint(1).Axis.Location);

            // The lower rail repeats the upper one HC lower, with both shears set to −AOL.
            CreateSLCY(ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos) - 100 / Math.Cos(dangcos),
                       -m_stairData.AOL,
                       -m_stairData.AOL,
                       0,
                       5,
                       7,
                       1,
                       DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"),
                       2,
                       slCylType2.GetPoint(1).Axis.Location.Translated(new GeVector3d(0,
                                                                                      0,
                                                                                      -ASLDefaultDatas.Instance.HC)));
            // Reused for the closing post: 90 − (90 − AOL)/2 = 45 + AOL/2 becomes its top shear.
            // Its p-point 1 is placed at p-point 1 of the upper rail, so it needs slCylType3 from
            // above.
            dAngleType2 = (90 - m_stairData.AOL) / 2;

            slCylType2 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    2 * ASLDefaultDatas.Instance.HC,
                                    90 - dAngleType2,
                                    0,
                                    0,
                                    5,
                                    7,
                                    1,
                                    GeDirection3d.DOrigin,
                                    1,
                                    slCylType3.GetPoint(1).Axis.Location);

            PostSLCY(slCylType2, "Y", m_stairData.AOL, "Z");

            // Intermediate posts are added only when the run minus 550 exceeds MPP + 230.
            double dAngle5 = m_stairData.Height / Math.Tan(dangcos) - 550;
            double dAngle5far = ASLDefaultDatas.Instance.MPP + 230;
            if (dAngle5 > dAngle5far)
            {
                // The spacing limit is MPP − 280; the count is rounded and raised by one when
                // rounding left the spacing too wide. With MPP 1000 and a 3000 run: length 2450,
                // limit 720, 2450/720 ≈ 3.40 rounds to 3, spacing 816.7 > 720, so 4 intervals of
                // 612.5.
                double dPostAB = ASLDefaultDatas.Instance.MPP - 280;
                int nPostAB = (int)Math.Round(dAngle5 / dPostAB);
                double dstepAB = dAngle5 / nPostAB;
                if (dstepAB > dPostAB)
                {
                    nPostAB += 1;
                    dstepAB = dAngle5 / nPostAB;
                }

                // j starts at 2, so nPostAB − 1 posts are added. Each is a clone of the first
                // child of the handrail SubStruct, which is the first post.
                for (int j = 2; j <= nPostAB; j += 1)
                {
                    GTDesSLCylinder slCylPost =
                        m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].SubObjects[0].Clone() as GTDesSLCylinder;
                    // Diameter and height are set again on each clone, which keeps the cloned
                    // post's shear.
                    slCylPost.Diameter = ASLDefaultDatas.Instance.HD;
                    slCylPost.Height = 2 * ASLDefaultDatas.Instance.HC;
                    // Each clone moves (j − 1) spacings along Y and that distance times tan(angle)
                    // up, so it stays on the slope; at 45° with 612.5 spacing the second post is
                    // 612.5 along and 612.5 up.
                    slCylPost.Pos = slCylPost.Pos.Translated(new GeVector3d(0,
                                                                            dstepAB * (j - 1),
                                                                            Math.Tan(dangcos) * dstepAB * (j - 1)));
                    m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(slCylPost);

                    PostSLCY(slCylPost, "Y", m_stairData.AOL, "Z");
                }
            }

            // A panel between the rails: bottom and top rectangles are both HD by
            // Height/sin(angle). The top is offset by the sin part of 2·HC + HD/2 and the height
            // is its cos part, so the shape is a slanted prism centred at mid-run.
            CreatePYRA(ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos),
                       ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos),
                       0,
                       (2 * ASLDefaultDatas.Instance.HC + ASLDefaultDatas.Instance.HD / 2) * Math.Sin(dangcos),
                       (2 * ASLDefaultDatas.Instance.HC + ASLDefaultDatas.Instance.HD / 2) * Math.Cos(dangcos),
                       2,
                       2,
                       4,
                       new GePoint3d(0,
                                     m_stairData.Height / Math.Tan(dangcos) / 2,
                                     m_stairData.Height / 2 +
                                     (ASLDefaultDatas.Instance.HC * 2 + ASLDefaultDatas.Instance.HD / 2) / 2),
                       DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"));

            SubStruct copyStuFitS;
            // POSTS chooses the handrail side. RIGHT or LEFT shifts the handrail SubStruct by
            // ±(SWBT/2 + ST/2), the stringer centre line. BOTH shifts it left and adds a deep
            // copy. Any other value removes the handrail SubStruct.
            if (m_stairData.POSTS == "RIGHT")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(m_stairData.SWBT / 2 + m_stairData.ST / 2, 0, 0));
            }
            else if (m_stairData.POSTS == "LEFT")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(-(m_stairData.SWBT / 2 + m_stairData.ST / 2),
                                                                    0,
                                                                    0));
            }
            else if (m_stairData.POSTS == "BOTH")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(-(m_stairData.SWBT / 2 + m_stairData.ST / 2),
                                                                    0,
                                                                    0));
                copyStuFitS = stuFitS.DeepClone() as SubStruct;
                // The copy starts from the left-shifted position, so moving it by SWBT + ST lands
                // it at +(SWBT/2 + ST/2), the right stringer.
                copyStuFitS.Pos = copyStuFitS.Pos.Translated(new GeVector3d(m_stairData.SWBT + m_stairData.ST, 0, 0));
                m_newStruct.AddSub(copyStuFitS);
            }
            else
            {
                m_newStruct.Remove(stuFitS);
            }
            #endregion

            // Name and owner are set before the move.
            m_newStruct.Name = m_stairData.Name;
            m_newStruct.Owner = m_zone;
            // Placement is a displacement from the structure's own position and Y direction onto
            // the dialog's BasePoint and Direction, so the local run along Y ends up along
            // Direction.
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(m_newStruct.GetPos(), m_newStruct.DirY),
                    new GeGeneralCoordinateSystem3d(m_stairData.BasePoint, m_stairData.Direction));
            m_newStruct.TransformBy(matrix3d);
            // With no Struct found during selection the new structure is added to the Zone;
            // otherwise it is inserted with m_struct as reference. This result is what the dialog
            // receives.
            if (m_struct == null)
            {
                return CommonTransInterface.CreateNodeToParent(m_newStruct, m_zone, true);
            }
            return CommonTransInterface.InsertNodeByReference(m_newStruct, m_zone, m_struct, true);

            #endregion

        }

        /// <summary>
        /// 上楼的直角方式
        /// </summary>
        private bool TFHL()
        {
            // Here AOL is taken as the horizontal run and replaced by atan(Height / AOL) in
            // degrees before the upward flight is built; a height and run of 3000 each give 45°.
            // TFHA's angle warning then shows this computed angle.
            m_stairData.AOL = Math.Atan(m_stairData.Height / m_stairData.AOL) / Math.PI * 180;
            return TFHA();
        }

        /// <summary>
        /// 下楼的高角度方式
        /// </summary>
        private bool BFHA()
        {
            // Same checks as TFHA: an angle outside 30°–50° or more than SPF steps needs
            // confirmation, and zero steps abort.
            if (m_stairData.AOL < 30.0 || m_stairData.AOL > 50.0)
            {
                string strmsg = string.Format("斜梯的角度应该大于30度，小于50度！\n你的角度为{0},确定要创建？",
                                              m_stairData.AOL.ToString("0.00"));
                if (MessageBox.Show(strmsg, @"提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
            }

            // 计算几个台阶
            int nStep = (int)(m_stairData.Height / ((m_stairData.AOL - 20.0) * 3.4583 + 129.542));
            // Step height from the same rise formula as TFHA; at 3000 and 45° it is 3000/13 =
            // 230.77.
            double dstepHeight = m_stairData.Height / nStep;
            if (double.IsInfinity(dstepHeight))
            {
                MessageBox.Show("斜梯的高度或进深太小，无法完成创建！", @"错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (nStep > ASLDefaultDatas.Instance.SPF)
            {
                string strmsg = string.Format("经计算，需要{0}个台阶，但默认最大值为{1}个!\n你确定要创建？", nStep,
                                              ASLDefaultDatas.Instance.SPF);
                if (MessageBox.Show(strmsg, @"警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
            }


            // Degrees to radians. dasl1Type2TZ, (SD − 10)/sin(angle), is the Y of the floor vertex
            // where the stringer begins to rise, and dasl1Type3TZ lies 150 before it.
            double dangcos = m_stairData.AOL / 180 * Math.PI;
            double dasl1Type2TZ = (m_stairData.SD - 10) / Math.Sin(dangcos);
            double dasl1Type3TZ = (m_stairData.SD - 10) / Math.Sin(dangcos) - 150;
            // dbasaLTZ is the run plus 20, the far Y end. dcrpjTby simplifies to Height − (SD −
            // 10)/cos(angle) + 20·tan(angle), the Z of the lower far vertex.
            double dbasaLTZ = m_stairData.Height / Math.Tan(dangcos) + 20;

            // The plate spans X from −dsti1Tx (SWBT/2 + ST) to −dstiffPipeTx (SWBT/2), as in TFHA.
            double dsti1Tx = (m_stairData.SWBT / 2) + m_stairData.ST;
            double dcrpjTby = m_stairData.Height - (m_stairData.SD - 10) * Math.Tan(dangcos) / Math.Sin(dangcos) + 20 * Math.Tan(dangcos);

            // dcyrt2HEZ sets how far back from dbasaLTZ − 20 the top vertex sits. ddish1Tz raises
            // the front upper vertex 10/cos(angle) above the slope line tan(angle)·y.
            double dcyrt2HEZ = 10 / Math.Sin(dangcos) +
                              m_stairData.FPT / Math.Tan(dangcos);
            double dstiffPipeTx = m_stairData.SWBT / 2;
            double ddish1Tz = 10 / Math.Cos(dangcos);

            #region //创建斜梯

            //创建func
            CreateSUBS();
            //创建主体形状
            EquipPolyhedron objPOHE00 = CreatePOHE(0, 5, 7);
            // Profile at x = −dstiffPipeTx. It starts on the floor at dasl1Type3TZ, runs to
            // dasl1Type2TZ, up to the far end, across at Height − FPT and down the upper slope to
            // the front. The same profile at −dsti1Tx follows in reverse order, then six
            // four-sided faces.
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type3TZ, 0));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dsti1Tx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type3TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type3TZ, 0));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dasl1Type2TZ, 0));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, dcrpjTby));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ, m_stairData.Height - m_stairData.FPT));
            CreatePOGO(5, 7);
            CreatePOIN(new GePoint3d(-dstiffPipeTx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dstiffPipeTx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ - 20 - dcyrt2HEZ, m_stairData.Height - m_stairData.FPT));
            CreatePOIN(new GePoint3d(-dsti1Tx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            CreatePOIN(new GePoint3d(-dstiffPipeTx,
                                     dasl1Type3TZ,
                                     Math.Tan(dangcos) * dasl1Type3TZ + ddish1Tz));
            //创建第2楼梯段
            EquipPolyhedron copyobjPOHE = objPOHE00.DeepClone() as EquipPolyhedron;
            // Mirror copy as in TFHA: shifting by SWBT + ST puts the stringer on the positive X
            // side.
            copyobjPOHE.TransformBy(new GeVector3d(m_stairData.SWBT + m_stairData.ST, 0, 0));
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(copyobjPOHE);

            // Enclosing solid across ±dsti1Tx. It starts at the origin on the floor, runs to
            // dasl1Type2TZ and rises to the far end at full Height.
            CreatePOHE(2, 2, 4);
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(dsti1Tx,
                                     dbasaLTZ,
                                     dcrpjTby));
            CreatePOIN(new GePoint3d(dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(-dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dsti1Tx,
                                     dbasaLTZ,
                                     dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, 0, 0));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(dsti1Tx, dasl1Type2TZ, 0));
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dsti1Tx,
                                     dasl1Type2TZ,
                                     0));
            CreatePOIN(new GePoint3d(-dsti1Tx,
                                     dasl1Type2TZ,
                                     0));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(dsti1Tx,
                                     dasl1Type2TZ,
                                     0));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, dcrpjTby));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOIN(new GePoint3d(dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOGO(2, 4);
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dsti1Tx, dbasaLTZ, m_stairData.Height));
            CreatePOIN(new GePoint3d(-dsti1Tx, 0, 0));
            CreatePOIN(new GePoint3d(dsti1Tx, 0, 0));
            // Same 2300-high sloped slab as in TFHA, spanning ±SWBT/2.
            CreatePOHE(1, 4, 5);
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, m_stairData.Height / Math.Tan(dangcos), m_stairData.Height));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 0));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 0));
            CreatePOGO(4, 5);
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2,
                                     m_stairData.Height / Math.Tan(dangcos),
                                     m_stairData.Height + 2300));
            CreatePOIN(new GePoint3d(-m_stairData.SWBT / 2, 0, 2300));
            CreatePOIN(new GePoint3d(m_stairData.SWBT / 2, 0, 2300));
            // 创建踏步
            GePoint3d basepos1 = new GePoint3d(0,
                                               (1.5 * m_stairData.Height) / (nStep * Math.Tan(dangcos)),
                                               (m_stairData.Height / nStep) - 12.5);

            // Treads for this flight start one step up: Y = 1.5 goings and Z = one step height −
            // 12.5. At 3000 and 45° that is Y = 346.15, Z = 218.27.
            CreateSUBS();
            CreateBOX(0, 5, 7, m_stairData.SWBT, m_stairData.Height / (nStep * Math.Tan(dangcos)) + 20, 25, basepos1);
            // The loop runs to nStep − 2, so this flight has nStep − 1 treads; 13 steps give 12
            // boxes.
            for (int i = 1; i <= nStep - 2; i++)
            {
                basepos1 = basepos1.Translated(new GeVector3d(0,
                                                              m_stairData.Height / (nStep * Math.Tan(dangcos)),
                                                              dstepHeight));
                CreateBOX(0, 5, 7, m_stairData.SWBT, m_stairData.Height / (nStep * Math.Tan(dangcos)) + 20, 25, basepos1);
            }

            // 创建扶手 
            #region//扶手
            //创建扶手的func
            SubStruct stuFitS = CreateSUBS();
            // The handrail begins with an upright HC − HI long whose p-point 0 sits at (0, HI,
            // HI·tan(angle) + 1.5·HC). The first bend angle is 90 − AOL.
            double dAngleTureTemp = 90 - m_stairData.AOL;
            //计算斜梯段扶手
            double dAngleType2tempTz = (180 - dAngleTureTemp) / 2;
            // Inner bend radius is HI/2 · tan((180 − (90 − AOL))/2) − HD/2, and the outer radius
            // is one HD more. At 45° the tangent is of 67.5°, about 2.414.
            double dAngleType2tempTy = ASLDefaultDatas.Instance.HI / 2 * Math.Tan(dAngleType2tempTz / 180 * Math.PI) -
                                     ASLDefaultDatas.Instance.HD / 2;
            GTDesSLCylinder slCylType1 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                                    ASLDefaultDatas.Instance.HC - ASLDefaultDatas.Instance.HI,
                                                    0,
                                                    0,
                                                    0,
                                                    5,
                                                    7,
                                                    0,
                                                    GeDirection3d.DOrigin,
                                                    0,
                                                    new GePoint3d(0,
                                                                  ASLDefaultDatas.Instance.HI,
                                                                  ASLDefaultDatas.Instance.HI * Math.Tan(dangcos) +
                                                                  ASLDefaultDatas.Instance.HC * 1.5));

            // The first bend is placed at p-point 1 of the upright with its p-point 1 facing −Z,
            // then spun so its p-point 2 faces the slope direction.
            GTDesCircularTorus objGCT1 = CreateCTOR(dAngleTureTemp,
                                                    dAngleType2tempTy,
                                                    dAngleType2tempTy + ASLDefaultDatas.Instance.HD,
                                                    0,
                                                    5,
                                                    7,
                                                    1,
                                                    -GeDirection3d.DZ,
                                                    2,
                                                    DirectionParse.ParseStringToVector("Y" + m_stairData.AOL +
                                                                                       "Z"),
                                                    1,
                                                    slCylType1.GetPoint(1).Axis.Location);


            // A second bend, angle 90 + AOL, takes its radius from (90 − AOL)/2 and sits at
            // p-point 2 of the upright.
            dAngleTureTemp = (90 - m_stairData.AOL) / 2;
            dAngleType2tempTy = ASLDefaultDatas.Instance.HI / 2 * Math.Tan(dAngleTureTemp / 180 * Math.PI) -
                              ASLDefaultDatas.Instance.HD / 2;
            CreateCTOR(90 + m_stairData.AOL,
                       dAngleType2tempTy,
                       dAngleType2tempTy + ASLDefaultDatas.Instance.HD,
                       0,
                       5,
                       7,
                       1,
                       GeDirection3d.DZ,
                       2,
                       DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"),
                       1,
                       slCylType1.GetPoint(2).Axis.Location);

            // Both rails start at p-point 2 of the first bend, the second one HC lower. They share
            // a top shear of (90 − AOL)/2 − 90 and no bottom shear.
            double dAngle3um = (90 - m_stairData.AOL) / 2;
            GTDesSLCylinder slCylType3;
            slCylType3 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    m_stairData.Height / Math.Sin(dangcos) - 100 / Math.Cos(dangcos),
                                    dAngle3um - 90,
                                    0,
                                    0,
                                    5,
                                    7,
                                    1,
                                    DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"),
                                    2,
                                    objGCT1.GetPoint(2).Axis.Location);

            CreateSLCY(ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos) - 100 / Math.Cos(dangcos),
                       dAngle3um - 90,
                       0,
                       0,
                       5,
                       7,
                       1,
                       DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"),
                       2,
                       objGCT1.GetPoint(2).Axis.Location.Translated(new GeVector3d(0,
                                                                                   0,
                                                                                   -ASLDefaultDatas.Instance.HC)));

            // Now holds (90 − AOL)/2, used for the closing post's top shear.
            dAngleType2tempTz = (90 - m_stairData.AOL) / 2;

            // A post with top shear AOL whose p-point 0 is placed at (0, 400, 400·tan(angle) +
            // HC).
            slCylType1 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    2 * ASLDefaultDatas.Instance.HC,
                                    m_stairData.AOL,
                                    0,
                                    0,
                                    5,
                                    7,
                                    0,
                                    GeDirection3d.DOrigin,
                                    0,
                                    new GePoint3d(0,
                                                  400,
                                                  400 * Math.Tan(dangcos) +
                                                  ASLDefaultDatas.Instance.HC));

            PostSLCY(slCylType1, "Y", m_stairData.AOL, "Z");

            // The closing post has top shear 45 + AOL/2 and sits with p-point 1 at p-point 1 of
            // the upper rail.
            slCylType1 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                    2 * ASLDefaultDatas.Instance.HC,
                                    90 - dAngleType2tempTz,
                                    0,
                                    0,
                                    5,
                                    7,
                                    0,
                                    GeDirection3d.DOrigin,
                                    1,
                                    slCylType3.GetPoint(1).Axis.Location);

            PostSLCY(slCylType1, "Y", m_stairData.AOL, "Z");

            // Same post count and spacing rule as TFHA. Unlike TFHA, each post here is built fresh
            // at basepposOff, the first post's position, moved (i − 1) spacings along the slope.
            double dAngle5 = m_stairData.Height / Math.Tan(dangcos) - 550;
            double dAngle5far = ASLDefaultDatas.Instance.MPP + 230;
            if (dAngle5 > dAngle5far)
            {
                double dPostAB = ASLDefaultDatas.Instance.MPP - 280;
                int nPostAB = (int)Math.Round(dAngle5 / dPostAB);

                double dstepAB = dAngle5 / nPostAB;
                if (dstepAB > dPostAB)
                {
                    nPostAB += 1;
                    dstepAB = dAngle5 / nPostAB;
                }

                GePoint3d basepposOff = new GePoint3d(0,
                                                                              400,
                                                                              400 * Math.Tan(dangcos) +
                                                                              ASLDefaultDatas.Instance.HC);

                for (int i = 2; i <= nPostAB; i += 1)
                {
                    slCylType1 = CreateSLCY(ASLDefaultDatas.Instance.HD,
                                            2 * ASLDefaultDatas.Instance.HC,
                                            (m_stairData.AOL),
                                            0,
                                            0,
                                            5,
                                            7,
                                            0,
                                            GeDirection3d.DOrigin,
                                            0,
                                            basepposOff.Translated(new GeVector3d(0,
                                                                                  (i - 1) * dstepAB,
                                                                                  (i - 1) * dstepAB *
                                                                                  Math.Tan(dangcos))));

                    PostSLCY(slCylType1, "Y", m_stairData.AOL, "Z");
                }
            }

            // Same slanted panel between the rails as in TFHA.
            CreatePYRA(ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos),
                       ASLDefaultDatas.Instance.HD,
                       m_stairData.Height / Math.Sin(dangcos),
                       0,
                       (2 * ASLDefaultDatas.Instance.HC + ASLDefaultDatas.Instance.HD / 2) * Math.Sin(dangcos),
                       (2 * ASLDefaultDatas.Instance.HC + ASLDefaultDatas.Instance.HD / 2) * Math.Cos(dangcos),
                       2,
                       2,
                       4,
                       new GePoint3d(0,
                                                     m_stairData.Height / Math.Tan(dangcos) / 2,
                                                     m_stairData.Height / 2 +
                                                     (ASLDefaultDatas.Instance.HC * 2 + ASLDefaultDatas.Instance.HD / 2) / 2),
                       DirectionParse.ParseStringToVector("Y" + m_stairData.AOL + "Z"));
            // Same side choice as in TFHA: RIGHT, LEFT, BOTH with a shifted deep copy, or removal
            // of the handrail SubStruct.
            SubStruct copyStuFitS;
            if (m_stairData.POSTS == "RIGHT")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(m_stairData.SWBT / 2 + m_stairData.ST / 2, 0, 0));
            }
            else if (m_stairData.POSTS == "LEFT")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(-(m_stairData.SWBT / 2 + m_stairData.ST / 2),
                                                                    0,
                                                                    0));
            }
            else if (m_stairData.POSTS == "BOTH")
            {
                stuFitS.Pos = stuFitS.Pos.Translated(new GeVector3d(-(m_stairData.SWBT / 2 + m_stairData.ST / 2),
                                                                    0,
                                                                    0));
                copyStuFitS = stuFitS.DeepClone() as SubStruct;
                copyStuFitS.Pos = copyStuFitS.Pos.Translated(new GeVector3d(m_stairData.SWBT + m_stairData.ST, 0, 0));
                m_newStruct.AddSub(copyStuFitS);
            }
            else
            {
                m_newStruct.Remove(stuFitS);
            }
            #endregion

            // Same final naming, placement and insertion as in TFHA.
            m_newStruct.Name = m_stairData.Name;
            m_newStruct.Owner = m_zone;
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(m_newStruct.GetPos(), m_newStruct.DirY),
                    new GeGeneralCoordinateSystem3d(m_stairData.BasePoint, m_stairData.Direction));
            m_newStruct.TransformBy(matrix3d);
            if (m_struct == null)
            {
                return CommonTransInterface.CreateNodeToParent(m_newStruct, m_zone, true);
            }
            return CommonTransInterface.InsertNodeByReference(m_newStruct, m_zone, m_struct, true);

            #endregion

        }

        /// <summary>
        /// 下楼的直角方式
        /// </summary>
        private bool BFHL()
        {
            // AOL is taken as the horizontal run and replaced by atan(Height / AOL) in degrees,
            // then BFHA builds with that angle.
            m_stairData.AOL = Math.Atan(m_stairData.Height / m_stairData.AOL) / Math.PI * 180;
            return BFHA();
        }

        /// <summary>
        /// 创建SubStruct
        /// </summary>
        /// <returns>SubStruct</returns>
        private SubStruct CreateSUBS()
        {
            // Each call appends a new SubStruct as the last child of m_newStruct, which sends all
            // later helper output into it. It is returned so callers can move or remove it.
            SubStruct objSUBS = NodeObject.CreateInstance(PdmsTypeManager.SUBS) as SubStruct;
            m_newStruct.AddSub(objSUBS);
            return objSUBS;
        }

        /// <summary>
        /// 创建EquipPolyhedron
        /// </summary>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <returns>EquipPolyhedron</returns>
        private EquipPolyhedron CreatePOHE(int obst, int llev, int ulev)
        {
            // obst, llev and ulev go to Obstruct and the level bounds. The polyhedron becomes the
            // last child of the newest SubStruct and so the target of the CreatePOGO calls that
            // follow.
            EquipPolyhedron objPOHE = NodeObject.CreateInstance(PdmsTypeManager.POHE) as EquipPolyhedron;
            objPOHE.Obstruct = obst;
            objPOHE.LowerBoundOfLevels = llev;
            objPOHE.UpperBoundOfLevels = ulev;
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objPOHE);
            return objPOHE;
        }

        /// <summary>
        /// 创建EquipPolyogon
        /// </summary>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        private void CreatePOGO(int llev, int ulev)
        {
            // Level is created when absent and cleared before the two bounds are added, so it
            // holds exactly llev then ulev.
            EquipPolygon objPOGO = NodeObject.CreateInstance(PdmsTypeManager.POGO) as EquipPolygon;
            if (objPOGO.Level == null)
            {
                objPOGO.Level = new StdArrayList();
            }
            objPOGO.Level.Clear();
            objPOGO.Level.Add(llev);
            objPOGO.Level.Add(ulev);
            // The polygon joins the last child of the newest SubStruct, so a polyhedron must have
            // been created there first.
            int nEquipPolyhedronNumber = m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].SubObjects.Count;
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].SubObjects[nEquipPolyhedronNumber - 1].AddSub(objPOGO);
        }

        /// <summary>
        /// 创建EquipPoint
        /// </summary>
        /// <param name="pos"></param>
        private void CreatePOIN(GePoint3d pos)
        {
            // The point goes into the last polygon of that last polyhedron; callers list vertices
            // in order and repeat the first to close the loop.
            EquipPoint objPOIN = NodeObject.CreateInstance(PdmsTypeManager.POIN) as EquipPoint;
            objPOIN.Pos = pos;
            int nEquipPolyhedronNumber = m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].SubObjects.Count;
            NodeObject nodeEquipPolygon =
                m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].SubObjects[nEquipPolyhedronNumber - 1];
            nodeEquipPolygon.SubObjects[nodeEquipPolygon.SubObjects.Count - 1].AddSub(objPOIN);
        }

        /// <summary>
        /// 创建Box
        /// </summary>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="xlen"></param>
        /// <param name="ylen"></param>
        /// <param name="zlen"></param>
        /// <param name="pos"></param>
        private void CreateBOX(int obst, int llev, int ulev, double xlen, double ylen, double zlen, GePoint3d pos)
        {
            // Box placed at pos with its default orientation and added to the newest SubStruct.
            GTDesBox objGBOX = NodeObject.CreateInstance(PdmsTypeManager.BOX) as GTDesBox;
            objGBOX.Obstruct = obst;
            objGBOX.LowerBoundOfLevels = llev;
            objGBOX.UpperBoundOfLevels = ulev;
            objGBOX.Xlength = xlen;
            objGBOX.Ylength = ylen;
            objGBOX.Zlength = zlen;
            objGBOX.Pos = pos;
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objGBOX);
        }

        /// <summary>
        /// 创建Box
        /// </summary>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="xlen"></param>
        /// <param name="ylen"></param>
        /// <param name="zlen"></param>
        /// <param name="slcy"></param>
        /// <param name="newdir"></param>
        /// <param name="newpos"></param>
        private void CreateBOX(int obst, int llev, int ulev, double xlen, double ylen, double zlen, GTDesSLCylinder slcy, GeDirection3d newdir, GePoint3d newpos)
        {
            // In this overload the box's p-point 6 location and p-point 2 direction are carried
            // onto newpos and newdir.
            GTDesBox objGBOX = NodeObject.CreateInstance(PdmsTypeManager.BOX) as GTDesBox;
            objGBOX.Obstruct = obst;
            objGBOX.LowerBoundOfLevels = llev;
            objGBOX.UpperBoundOfLevels = ulev;
            objGBOX.Xlength = xlen;
            objGBOX.Ylength = ylen;
            objGBOX.Zlength = zlen;
            GmPPoint point1 = objGBOX.GetPoint(6);
            GmPPoint point2 = objGBOX.GetPoint(2);
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(point1.Axis.Location, point2.Axis.Direction),
                                                new GeGeneralCoordinateSystem3d(newpos, newdir));
            objGBOX.TransformBy(matrix3d);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objGBOX);
        }

        /// <summary>
        /// 创建Slope Cylinder
        /// </summary>
        /// <param name="dia"></param>
        /// <param name="hei"></param>
        /// <param name="ytsh"></param>
        /// <param name="ybsh"></param>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="dirPtNum"></param>
        /// <param name="newDir"></param>
        /// <param name="posPtNum"></param>
        /// <param name="newPos"></param>
        /// <returns></returns>
        private GTDesSLCylinder CreateSLCY(double dia, double hei, double ytsh, double ybsh, int obst, int llev,
                                           int ulev, int dirPtNum, GeDirection3d newDir, int posPtNum, GePoint3d newPos)
        {
            GTDesSLCylinder obSL = NodeObject.CreateInstance(PdmsTypeManager.SLCY) as GTDesSLCylinder;
            obSL.Diameter = dia;
            obSL.Height = hei;
            obSL.Ytshear = ytsh;
            obSL.Obstruct = obst;
            obSL.LowerBoundOfLevels = llev;
            obSL.UpperBoundOfLevels = ulev;
            obSL.Ybshear = ybsh;
            // dirPtNum picks the p-point that supplies the direction and posPtNum the one that
            // supplies the location, and both are moved onto newDir and newPos. GePoint3d.MaxValue
            // for newPos and GeDirection3d.DOrigin for newDir keep the cylinder's own values.
            GmPPoint objpoinsl1 = obSL.GetPoint(dirPtNum);
            GmPPoint objpoinsl2 = obSL.GetPoint(posPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = objpoinsl2.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = objpoinsl1.Axis.Direction;
            }
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(objpoinsl2.Axis.Location, objpoinsl1.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(newPos, newDir));
            obSL.TransformBy(matrix3d);
            // Added to the newest SubStruct and returned so its p-points can anchor the next
            // parts.
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(obSL);
            return obSL;
        }

        /// <summary>
        /// 创建Dish
        /// </summary>
        /// <param name="dia"></param>
        /// <param name="hei"></param>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="potNum"></param>
        /// <param name="strdir"></param>
        /// <param name="ppos"></param>
        private void CreateDISH(double dia, double hei, int obst, int llev, int ulev, int potNum, string strdir, GePoint3d ppos)
        {
            GTDesDish obDish = NodeObject.CreateInstance(PdmsTypeManager.DISH) as GTDesDish;
            obDish.Diameter = dia;
            obDish.Height = hei;
            obDish.Obstruct = obst;
            obDish.LowerBoundOfLevels = llev;
            obDish.UpperBoundOfLevels = ulev;
            // potNum picks the p-point that is moved. A null strdir keeps its direction, otherwise
            // the upper-cased string is parsed. GePoint3d.MaxValue for ppos keeps its location.
            GmPPoint objPoint = obDish.GetPoint(potNum);
            GeDirection3d newdir = objPoint.Axis.Direction;
            GePoint3d pos = objPoint.Axis.Location;
            if (strdir != null)
            {
                newdir = DirectionParse.ParseStringToVector(strdir.ToUpper());
            }
            if (ppos != GePoint3d.MaxValue)
            {
                pos = ppos;
            }
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(objPoint.Axis.Location, objPoint.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(pos, newdir));
            obDish.TransformBy(matrix3d);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(obDish);
        }

        /// <summary>
        /// 创建Cone
        /// </summary>
        /// <param name="dbot"></param>
        /// <param name="dtop"></param>
        /// <param name="hei"></param>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="dirPtNum"></param>
        /// <param name="newDir"></param>
        /// <param name="posPtNum"></param>
        /// <param name="newPos"></param>
        /// <returns></returns>
        private GTDesCone CreateCONE(double dbot, double dtop, double hei, int obst, int llev, int ulev, int dirPtNum, GeDirection3d newDir, int posPtNum, GePoint3d newPos)
        {
            GTDesCone objCone = NodeObject.CreateInstance(PdmsTypeManager.CONE) as GTDesCone;
            objCone.Dbottom = dbot;
            objCone.Dtop = dtop;
            objCone.Height = hei;
            objCone.Obstruct = obst;
            objCone.LowerBoundOfLevels = llev;
            objCone.UpperBoundOfLevels = ulev;
            // Same rule as CreateSLCY: dirPtNum gives the direction, posPtNum the location, and
            // MaxValue or DOrigin keep the cone's own values.
            GmPPoint objPoint = objCone.GetPoint(dirPtNum);
            GmPPoint objPlace = objCone.GetPoint(posPtNum);
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = objPlace.Axis.Location;
            }
            if (newDir == GeDirection3d.DOrigin)
            {
                newDir = objPoint.Axis.Direction;
            }
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(objPlace.Axis.Location, objPoint.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(newPos, newDir));
            objCone.TransformBy(matrix3d);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objCone);
            return objCone;
        }

        /// <summary>
        /// 创建Pyramid
        /// </summary>
        /// <param name="xbott"></param>
        /// <param name="ybott"></param>
        /// <param name="xtop"></param>
        /// <param name="ytop"></param>
        /// <param name="xoff"></param>
        /// <param name="yoff"></param>
        /// <param name="hei"></param>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="pos"></param>
        /// <param name="dir"></param>
        private void CreatePYRA(double xbott, double ybott, double xtop, double ytop, double xoff, double yoff, double hei, int obst, int llev, int ulev, GePoint3d pos, GeDirection3d dir)
        {
            GTDesPyramid objPY = NodeObject.CreateInstance(PdmsTypeManager.PYRA) as GTDesPyramid;
            objPY.Xbottom = xbott;
            objPY.Ybottom = ybott;
            objPY.Xtop = xtop;
            objPY.Ytop = ytop;
            objPY.Xoffset = xoff;
            objPY.Yoffset = yoff;
            objPY.Height = hei;
            objPY.Obstruct = obst;
            objPY.LowerBoundOfLevels = llev;
            objPY.UpperBoundOfLevels = ulev;
            // The pyramid's own Pos and DirY are mapped onto pos and dir, so dir sets its Y axis.
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(objPY.Pos, objPY.DirY),
                                                new GeGeneralCoordinateSystem3d(pos, dir));
            objPY.TransformBy(matrix3d);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objPY);
        }

        /// <summary>
        /// 创建Circular Torus
        /// </summary>
        /// <param name="ang"></param>
        /// <param name="rins"></param>
        /// <param name="rout"></param>
        /// <param name="obst"></param>
        /// <param name="llev"></param>
        /// <param name="ulev"></param>
        /// <param name="dirPtNum1"></param>
        /// <param name="newDir1"></param>
        /// <param name="dirPtNum2"></param>
        /// <param name="newDir2"></param>
        /// <param name="posPtNum"></param>
        /// <param name="newPos"></param>
        /// <returns></returns>
        private GTDesCircularTorus CreateCTOR(double ang, double rins, double rout, int obst, int llev, int ulev, int dirPtNum1, GeDirection3d newDir1, int dirPtNum2, GeDirection3d newDir2, int posPtNum, GePoint3d newPos)
        {
            GTDesCircularTorus objCTOR = NodeObject.CreateInstance(PdmsTypeManager.CTOR) as GTDesCircularTorus;
            objCTOR.Angle = ang;
            objCTOR.Rinside = rins;
            objCTOR.Routside = rout;
            objCTOR.Obstruct = obst;
            objCTOR.LowerBoundOfLevels = llev;
            objCTOR.UpperBoundOfLevels = ulev;
            // Placement has two stages. First p-point posPtNum moves to newPos with p-point
            // dirPtNum1 facing newDir1; then the torus is spun about the axis through newPos along
            // newDir1.
            GmPPoint objPoint1 = objCTOR.GetPoint(dirPtNum1);
            GmPPoint objPosition = objCTOR.GetPoint(posPtNum);
            if (newDir1 == GeDirection3d.DOrigin)
            {
                newDir1 = objPoint1.Axis.Direction;
            }
            if (newPos == GePoint3d.MaxValue)
            {
                newPos = objPosition.Axis.Location;
            }
            GeTransformation3d matrix3d =
                GeTransformation3d.Displacement(
                    new GeGeneralCoordinateSystem3d(objPosition.Axis.Location, objPoint1.Axis.Direction),
                    new GeGeneralCoordinateSystem3d(newPos, newDir1));
            objCTOR.TransformBy(matrix3d);
            // obj2Dir is read after the first move, so the spin angle is measured on the moved
            // torus.
            GmPPoint objPoint2 = objCTOR.GetPoint(dirPtNum2);
            GeDirection3d obj2Dir = objPoint2.Axis.Direction;
            // DOrigin here makes both projections equal, so the spin angle is zero.
            if (newDir2 == GeDirection3d.DOrigin)
                newDir2 = objPoint2.Axis.Direction;
            // Both directions are projected onto the plane normal to newDir1 and the signed angle
            // between them is applied. After the spin, p-point dirPtNum2 faces newDir2 as nearly
            // as that axis allows, and p-point dirPtNum1 keeps newDir1.
            GePlane objPlane = new GePlane(newPos, (GeVector3d)newDir1);
            GeVector3d objVec1 = objPlane.GetOrthogonalProjection(new GeVector3d(obj2Dir));
            GeVector3d objVec2 = objPlane.GetOrthogonalProjection(new GeVector3d(newDir2));
            double dangle = objVec1.AngleWithRefTo(objVec2, (GeVector3d)newDir1);
            matrix3d = GeTransformation3d.Rotation(new GeAxis3d(newPos, newDir1), dangle);
            objCTOR.TransformBy(matrix3d);
            m_newStruct.SubObjects[m_newStruct.SubObjects.Count - 1].AddSub(objCTOR);
            return objCTOR;
        }

        /// <summary>
        /// postslcy
        /// </summary>
        /// <param name="slcy"></param>
        /// <param name="strdir1"></param>
        /// <param name="ang"></param>
        /// <param name="strdir2"></param>
        private void PostSLCY(GTDesSLCylinder slcy, string strdir1, double ang, string strdir2)
        {
            // A null cylinder adds nothing.
            if (slcy == null)
            {
                return;
            }
            //方向
            GeDirection3d dir = DirectionParse.ParseStringToVector(strdir1.ToUpper() + ang + strdir2.ToUpper());
            // The direction is built from a string such as "Y45Z" at 45°. HJ chooses the fitting
            // style: BALL, CONE or TEE, and any other value adds nothing.
            string strt = ASLDefaultDatas.Instance.HJ.ToUpper();
            GmPPoint objPointType2 = slcy.GetPoint(2);
            // The plate position is p-point 2 of the post raised by tan(ang)·HD/2; with AOL 45 and
            // HD 40 that is 20.
            double dstiffTz =
                System.Math.Tan(ang / 180 * System.Math.PI) * ASLDefaultDatas.Instance.HD / 2;
            GePoint3d newPos = new GePoint3d(objPointType2.Axis.Location.X,
                                             objPointType2.Axis.Location.Y,
                                             objPointType2.Axis.Location.Z + dstiffTz);

            // Every dish, cone and plate size below is a multiple of HD.
            double ddish2Tx = ASLDefaultDatas.Instance.HD;

            if (strt == "BALL")
            {
                // BALL places two dishes back to back, facing Y and −Y, at p-point 1 of the post,
                // and another pair HC lower. A plate SST by 3·HD by FT then goes at newPos along
                // dir.
                GePoint3d pBaslpos = slcy.GetPoint(1).Axis.Location;
                CreateDISH(2 * ddish2Tx,
                           ddish2Tx,
                           0,
                           5,
                           7,
                           2,
                           "Y",
                           pBaslpos);

                CreateDISH(2 * ddish2Tx,
                           ddish2Tx,
                           0,
                           5,
                           7,
                           2,
                           "-Y",
                           pBaslpos);

                pBaslpos = pBaslpos.Translated(new GeVector3d(0,
                                                              0,
                                                              -ASLDefaultDatas.Instance.HC));

                CreateDISH(2 * ddish2Tx,
                           ddish2Tx,
                           0,
                           5,
                           7,
                           2,
                           "-Y",
                           pBaslpos);

                CreateDISH(2 * ddish2Tx,
                           ddish2Tx,
                           0,
                           5,
                           7,
                           2,
                           "Y",
                           pBaslpos);

                CreateBOX(0,
                          5,
                          7,
                          ASLDefaultDatas.Instance.SST,
                          3 * ddish2Tx,
                          ASLDefaultDatas.Instance.FT,
                          slcy,
                          dir,
                          newPos);
            }
            else if (strt == "CONE")
            {
                // CONE places a cone facing dir and a second whose p-point 2 faces the opposite
                // way, both at p-point 1. The pair is repeated HC lower, then the same plate is
                // added.
                GePoint3d conePos = slcy.GetPoint(1).Axis.Location;
                GTDesCone objCone = CreateCONE(ddish2Tx * 2,
                                               ddish2Tx,
                                               ddish2Tx * 1.5,
                                               0,
                                               5,
                                               7,
                                               1,
                                               dir,
                                               2,
                                               conePos);
                // reversedConeDir comes from the first cone after it is placed and is reused for
                // the lower pair.
                GmPPoint conePPoint = objCone.GetPoint(2);
                GeDirection3d reversedConeDir = -conePPoint.Axis.Direction;
                CreateCONE(ddish2Tx * 2,
                           ddish2Tx,
                           ddish2Tx * 1.5,
                           0,
                           5,
                           7,
                           2,
                           reversedConeDir,
                           2,
                           conePos);

                conePos = conePos.Translated(new GeVector3d(0,
                                                                                0,
                                                                                -ASLDefaultDatas.Instance.HC));

                CreateCONE(ddish2Tx * 2,
                           ddish2Tx,
                           ddish2Tx * 1.5,
                           0,
                           5,
                           7,
                           2,
                           reversedConeDir,
                           2,
                           conePos);

                CreateCONE(ddish2Tx * 2,
                           ddish2Tx,
                           ddish2Tx * 1.5,
                           0,
                           5,
                           7,
                           1,
                           dir,
                           2,
                           conePos);

                CreateBOX(0,
                          5,
                          7,
                          ASLDefaultDatas.Instance.SST,
                          3 * ddish2Tx,
                          ASLDefaultDatas.Instance.FT,
                          slcy,
                          dir,
                          newPos);
            }
            else if (strt == "TEE")
            {
                // TEE uses cones with equal diameters, 1.5·HD: one 3·HD long along dir and one
                // 2·HD long pointing up at p-point 1. HC lower both are 3·HD long, then the plate
                // is added.
                GePoint3d teelocapos = slcy.GetPoint(1).Axis.Location;
                CreateCONE(1.5 * ddish2Tx,
                           1.5 * ddish2Tx,
                           3 * ddish2Tx,
                           0,
                           5,
                           7,
                           1,
                           dir,
                           0,
                           teelocapos);
                CreateCONE(1.5 * ddish2Tx,
                           1.5 * ddish2Tx,
                           2 * ddish2Tx,
                           0,
                           5,
                           7,
                           1,
                           new GeDirection3d(0, 0, 1),
                           1,
                           teelocapos);
                teelocapos = teelocapos.Translated(new GeVector3d(0,
                                                                  0,
                                                                  -ASLDefaultDatas.Instance.HC));
                CreateCONE(1.5 * ddish2Tx,
                           1.5 * ddish2Tx,
                           3 * ddish2Tx,
                           0,
                           5,
                           7,
                           1,
                           dir,
                           0,
                           teelocapos);
                CreateCONE(1.5 * ddish2Tx,
                           1.5 * ddish2Tx,
                           3*ddish2Tx,
                           0,
                           5,
                           7,
                           1,
                           new GeDirection3d(0,0,1),
                           0,
                           teelocapos);

                CreateBOX(0,
                          5,
                          7,
                          ASLDefaultDatas.Instance.SST,
                          3 * ddish2Tx,
                          ASLDefaultDatas.Instance.FT,
                          slcy,
                          dir,
                          newPos);
            }
        }

        private IWin32Window GetCadHandle()
        {
            // Sends the named message to the host and returns its first result as the dialog
            // owner. It returns null when nothing comes back, and the as cast also gives null for
            // a non-window result.
            Pelretec.Msg.Message getCadHandle = new Pelretec.Msg.Message("GetAutoCADMainWindow").Invoke();
            if (getCadHandle.Returns.Count != 0)
            {
                return getCadHandle.Returns[0] as IWin32Window;
            }
            return null;
        }

    }
}
