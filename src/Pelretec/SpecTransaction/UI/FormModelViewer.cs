/*
 * A page that rebuilds a tree on every eShowScom event: the component as the root, its geometry
 * set under it, and the set's primitives under that. Closing only hides the page, and the
 * subscription made in the constructor is never removed, so the tree keeps following later events.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// 模型显示器: the page ApplicationService.ShowModel shows; it lists the component sent by
    /// eShowScom and the primitives of its geometry set (Gmref).
    /// </summary>
    public class FormModelViewer : DockContent
    {
        private TreeView m_treeModel;

        public FormModelViewer()
        {
            m_treeModel = new TreeView();
            m_treeModel.Dock = DockStyle.Fill;
            m_treeModel.Name = "m_treeModel";
            this.Controls.Add(m_treeModel);
            this.Text = "模型显示器";
            this.HideOnClose = true;

            ApplicationService.eShowScom += new dShowScom(ApplicationService_eShowScom);
        }

        void ApplicationService_eShowScom(CatalogueComponent scom)
        {
            m_treeModel.BeginUpdate();
            // The old tree is cleared first, so a null component leaves the page empty.
            m_treeModel.Nodes.Clear();
            if (scom != null)
            {
                TreeNode nodeScom = m_treeModel.Nodes.Add(scom.GetNavigationName());
                GeometrySet gmSet = null;
                // The set is looked up only when Gmref is non-null and an accessor exists. A
                // result that is not a GeometrySet counts as absent, which leaves just the
                // component node.
                if (!ObjectId.IsNull(scom.Gmref) && scom.Accessor != null)
                {
                    gmSet = scom.Accessor.Get(scom.Gmref) as GeometrySet;
                }
                if (gmSet != null)
                {
                    TreeNode nodeSet = nodeScom.Nodes.Add(gmSet.GetNavigationName());
                    foreach (NodeObject primitive in gmSet.SubObjects)
                    {
                        nodeSet.Nodes.Add(primitive.GetNavigationName());
                    }
                }
                m_treeModel.ExpandAll();
            }
            m_treeModel.EndUpdate();
        }
    }
}
