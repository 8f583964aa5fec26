/*
 * Handles catalogue messages that open dialogs for creating SPWL or SPEC nodes, adding components
 * to a pipe spec, refreshing that component list and showing spec configuration. The node handlers
 * check the node passed in Params[0], then show one of two shared static forms owned by the
 * AutoCAD main window. That window is fetched once by message and cached. A form is only
 * configured and shown when it is not already visible, so a request made while it is open does
 * nothing.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Catalogue.CatalogueDomain;

using Pelretec.Catalogue.Transaction.UI;
using System.Windows.Forms;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Catalogue.Transaction
{
    internal class SpecTransactionHander
    {
        /// <summary>
        /// Cached owner window; it stays null until WndAutoCAD first requests it through the
        /// "GetAutoCADMainWindow" message.
        /// </summary>
        private static IWin32Window m_wndOwner = null;

        /// <summary>
        /// One dialog instance serves both NewSpwl and NewSpec, and TypeIsSpwl tells it which of
        /// the two it is creating.
        /// </summary>
        private static FormNewSpwl m_wndNewSpwl = new FormNewSpwl();
        private static FormCateList m_wndCateList = new FormCateList();

        public static IWin32Window WndAutoCAD
        {
            get
            {
                if (null == m_wndOwner)
                {
                    Message m = new Message("GetAutoCADMainWindow");
                    Message result = m.Invoke();

                    // If the first return value is not an IWin32Window this stays null, and the
                    // message is sent again on the next access.
                    m_wndOwner = result.Returns[0] as IWin32Window;
                }

                return m_wndOwner;
            }
        }

        #region internal commands
        [RegisterMessage("CATA.newSPWL")]
        private void NewSpwl(Message msg)
        {
            NodeObject theCataGroup = msg.Params[0] as NodeObject;
            // Creation is refused unless the node's accessor owner is the catalogue module.
            if (theCataGroup.Accessor.Owner.Name != PelretecEnumConverter.ToString(PelretecEnum.MODULE_CATALOGUE))
            {
                new Message("WriteMessage").AddParam("\n当前活动模块不是元件库，无法创建元件库节点～！ ").Invoke();
                return;
            }

            if (false == m_wndNewSpwl.Visible)
            {
                m_wndNewSpwl.TypeIsSpwl = true;
                // The new SPWL node goes under the owner's root, not under the selected group.
                m_wndNewSpwl.TheOwner = theCataGroup.Accessor.Owner.Root;

                m_wndNewSpwl.Show(WndAutoCAD);
            }
        }

        [RegisterMessage("CATA.newSPEC")]
        private void NewSpec(Message msg)
        {
            NodeObject n = msg.Params[0] as NodeObject;

            if (n.Accessor.Owner.Name != PelretecEnumConverter.ToString(PelretecEnum.MODULE_CATALOGUE))
            {
                new Message("WriteMessage").AddParam("\n当前活动模块不是元件库，无法创建元件库节点～！ ").Invoke();
                return;
            }

            // A selected SPEC is replaced by its owner so the new spec becomes its sibling, and
            // any type other than SPWL or SPEC is rejected.
            if (n.Type != "SPWL")
            {
                if (n.Type == "SPEC")
                {
                    n = n.Owner;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("不能在该层次创建等级～！", "新建 等级", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            if (false == m_wndNewSpwl.Visible)
            {
                m_wndNewSpwl.TypeIsSpwl = false;
                m_wndNewSpwl.TheOwner = n;

                m_wndNewSpwl.Show(WndAutoCAD);
            }
        }

        [RegisterMessage("CATA.newSeleEx")]
        private void AddCata(Message msg)
        {
            Spec n = msg.Params[0] as Spec;

            // A null here covers both a missing parameter and one that is not a Spec.
            if (null == n || n.IsType(PelretecEnum.MODULE_CATALOGUE_PIPE_SPEC) == false)
            {
                System.Windows.Forms.MessageBox.Show("选定的等级不是管道等级～！", "添加元件到等级", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (false == m_wndCateList.Visible)
            {
                m_wndCateList.TheSpec = n;

                m_wndCateList.Show(WndAutoCAD);
            }
        }

        [RegisterMessage("CATA.RefreshCataList")]
        private void RefreshCataList()
        {
            // The shared list form is refreshed even when it is hidden.
            m_wndCateList.RefreshCataList();
        }

        [RegisterMessage("CATA.SpecConfig")]
        private void SpecConfig()
        {
            SpecConfigManager.Instance.ShowUI(WndAutoCAD);
        }
        #endregion

    }
}
