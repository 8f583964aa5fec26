/*
 * Lets the user pick a nozzle catalogue component from the nozzle-type specs, then either
 * reassigns it to the selected design nozzles or hands it to a caller for creation. Showing the
 * form loads the specs into the combo box. Changing the spec fills the tree with that spec's Sele
 * entries, and locked entries get a placeholder child so BeforeExpand can load their children on
 * demand. Selecting an Spco node previews its geometry. ceNode.Enabled acts as the mode flag:
 * InitForModify turns it on and gathers the selected nozzles, and Apply then either modifies those
 * nozzles in one transaction or fills the ItemClass held in Tag and invokes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
    public partial class NozzleTypeSelect : Pelretec.CommandUI.PelretecBaseForm
    {
        /// <summary>
        /// Nozzles gathered by ceNode_Click from the design module selection. In modify mode Apply
        /// reassigns each of them.
        /// </summary>
        List<Pelretec.Design.Primitives.DesNozzle> m_NozzleList = new List<Design.Primitives.DesNozzle>();
        /// <summary>
        /// Specs loaded by intiNozzleSpec in the same order as the combo items, so an index into
        /// this list is also a combo index in BrowseTo. Null until the form is first shown.
        /// </summary>
        IList<Catalogue.CatalogueDomain.Spec> m_listSpec = null;
        public NozzleTypeSelect()
        {
            InitializeComponent();
            // Starts in create mode. Apply reads ceNode.Enabled to choose between modifying
            // nozzles and filling the caller's ItemClass.
            ceNode.Enabled = false;            
        }

        private void SpecComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }
        private void initNozzleSele()
        {
            try
            {
                // Each combo item carries its Spec under the key SPEC, stored there by
                // intiNozzleSpec.
                ItemClass stu = SpecComboBox.SelectedItem as ItemClass;
                if (stu != null)
                {
                    treeView_specData.Nodes.Clear();
                    FrameWork.NodeObject spec = stu["SPEC"] as FrameWork.NodeObject;
                    // Only Sele children become root nodes; deeper levels are loaded lazily in
                    // BeforeExpand.
                    foreach (FrameWork.NodeObject o in spec.SubObjects)
                    {
                        if (o is Catalogue.CatalogueDomain.Sele)
                        {
                            TreeNode node = MakeTreeNode(o);
                            treeView_specData.Nodes.Add(node);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);
            }
        }
        private void intiNozzleSpec()
        {
            try
            {
                // Clearing first keeps the combo from collecting duplicate items each time the
                // form becomes visible.
                SpecComboBox.Items.Clear();
                m_listSpec = Pelretec.Catalogue.Interface.SpecInterface.ListOfSpecByType(FrameWork.PelretecEnum.NozzleType);
                foreach (Catalogue.CatalogueDomain.Spec dis in m_listSpec)
                {
                    ItemClass stu = new ItemClass(dis.Description);
                    stu.Add("SPEC", dis);
                    SpecComboBox.Items.Add(stu);
                }
                if (SpecComboBox.Items.Count > 0)
                { 
                    // Setting the index fires SelectedIndexChanged_1, which builds the tree for
                    // the first spec. With no specs the tree is left as it was.
                    SpecComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);
            }
        }
        public void InitForCreate(string strName)
        {
            ExistFlag.Text = strName;
            ceNode.Enabled = false;
        }
        public void InitForModify(string strName)
        {
            ExistFlag.Text = strName;
            ceNode.Enabled = true;
            // Makes the active object the current selection, so that ceNode_Click, called right
            // after, picks it up as the nozzle to modify.
            Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SetSelectNodes(FrameWork.Application.Instance().ActiveObject);
            ceNode_Click(null, null);
        }
      
        private void NozzleTypeSelect_VisibleChanged(object sender, EventArgs e)
        {
            // Reloads the specs on every show, so the combo and tree reset to the first spec each
            // time the form reappears.
            if ((sender as NozzleTypeSelect).Visible)
            {
                intiNozzleSpec();
            }
        }

        private void NozzleTypeSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the form and cancels the close, keeping the instance for
            // reuse. Other close reasons let it close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        private void ceNode_Click(object sender, EventArgs e)
        {
            FrameWork.Project prj = FrameWork.Application.Instance().ActiveProject;
            if (prj == null)
            {
                return;
            }
            FrameWork.Module mdl = prj.OpenModule(FrameWork.Module.DesignModule);
            if (mdl == null)
            {
                return;
            }
            // Strips anything that is not a DesNozzle from the selection set, in place.
            FrameWork.BaseType.SelectSet select = mdl.SelectNodes;        
            for (int i = 0; i < select.Count; ++i)
            {
                if ((select[i] is Design.Primitives.DesNozzle) == false)
                {
                    // Decrementing i keeps the loop on the element that shifted into the removed
                    // slot. For example, with [nozzle, pipe, pipe], removing index 1 makes the
                    // next pass check index 1 again.
                    select.RemoveAt(i--);
                }
            }
            // With no nozzles left, both Apply and OK are disabled, so neither can act on an empty
            // list.
            if (select.Count == 0)
            {
                ExistFlag.Text = "当前选择的节点不是管嘴类型";
                ExistFlag.ForeColor = System.Drawing.Color.Red;
                button_apply.Enabled = false;
                button_ok.Enabled = false;
                return;
            }
            button_apply.Enabled = true;
            button_ok.Enabled = true;
            ExistFlag.ForeColor = System.Drawing.Color.Black;
            m_NozzleList.Clear();
            foreach (FrameWork.NodeObject obj in select)
            {
                m_NozzleList.Add(obj as Pelretec.Design.Primitives.DesNozzle);
            }
            // With a single nozzle the tree also moves to its current component; with several only
            // a count is shown.
            if (m_NozzleList.Count == 1)
            {
                ExistFlag.Text = m_NozzleList[0].GetPdmsName();
                BrowseTo(m_NozzleList[0]);
            }
            else
            {
                ExistFlag.Text = string.Format("当前选择 {0} 个管嘴", m_NozzleList.Count);
            }
        }


        private void button_apply_Click(object sender, EventArgs e)
        {

            try
            {
                TreeNode nd = treeView_specData.SelectedNode;
                // Only Spco leaves can be applied. A Sele or placeholder selection does nothing.
                if (nd == null || (nd.Tag is Catalogue.CatalogueDomain.Spco) == false)
                {
                    return;
                }
                string name = nd.Text;
                Catalogue.CatalogueDomain.Spco spco = nd.Tag as Catalogue.CatalogueDomain.Spco;
                // Modify mode: each nozzle is paired with a clone whose Spref points at the chosen
                // component, and all pairs are committed together.
                if (ceNode.Enabled)//修改
                {
                    CommonTransaction.MultiModifyOperate mul = new CommonTransaction.MultiModifyOperate();
                    foreach (Pelretec.Design.Primitives.DesNozzle nozz in m_NozzleList)
                    {
                        Pelretec.Design.Primitives.DesNozzle cpNozz = nozz.Clone() as Design.Primitives.DesNozzle;
                        cpNozz.Spref = spco.Id;
                        mul.Add(nozz, cpNozz, true);
                    }
                    if (CommonTransaction.CommonTransInterface.ModifyMultiNode(mul) == false)
                    {
                        // The thrown error is caught below, logged and reported with a message
                        // box.
                        throw new Exception("修改失败");
                    }                    
                }
                else
                {
                    // Create mode: the caller must have put an ItemClass in Tag. Its previous
                    // entries are cleared before BORE, TYPE and ID are written and Invoke is
                    // called.
                    ItemClass item = Tag as ItemClass;
                    item.Clear();
                    // MakeTreeNode builds Spco node text as Answer-Name, so the first piece is the
                    // Answer. For example, "50-NZ1" gives BORE "50".
                    string[] prms = name.Split('-');
                    if (prms.Length >= 2)
                    {
                        item.Add("BORE", prms[0]);
                        // TYPE is the text of the parent node, which is the Sele description or
                        // its fallback text.
                        item.Add("TYPE", nd.Parent.Text);
                    }
                    else
                    { 
                        // Uses the same fallback text that MakeTreeNode gives a Sele without a
                        // description.
                        item.Add("BORE", "未命名");
                        item.Add("TYPE", nd.Parent.Text);
                    
                    }
                    item.Add("ID", spco.Id);
                    item.Invoke();
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp, ErrorManager.eAssert);
                MessageBox.Show("操作失败");
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {            
            // Close runs even when Apply failed or returned early, since Apply handles its own
            // errors.
            button_apply_Click(sender, e);
            this.Close();
        }

        private void button_quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void treeView_specData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {              
                // A placeholder child has a null Tag and leaves the preview untouched.
                if (e.Node.Tag != null)
                {
                    if ((e.Node.Tag is Catalogue.CatalogueDomain.Spco) == false)
                    {
                        sellaRaControl1.EraseAll();
                    }
                    else
                    {                                              
                        Catalogue.CatalogueDomain.Spco cobj = e.Node.Tag as Catalogue.CatalogueDomain.Spco;
                        if (cobj.CatalogueComponent != null)
                        {
                            // Nothing new is drawn when the Spco has no catalogue component or the
                            // component yields no entity, so the previous preview stays.
                            Graphics.GeometricModel.GmEntity ent = cobj.CatalogueComponent.CreateEntity();
                            if (ent != null)
                            {
                                sellaRaControl1.Show(ent);
                                sellaRaControl1.Zoom(0.5);
                                sellaRaControl1.setRotate(true);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        private void treeView_specData_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            try
            {
                // A single child with a null Tag is the placeholder added by MakeTreeNode. It is
                // replaced by real children on the first expand only; after that the check fails
                // and nothing is reloaded.
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                {
                    e.Node.Nodes.Clear();
                    FrameWork.NodeObject ndObj = e.Node.Tag as FrameWork.NodeObject;
                    if (ndObj != null)
                    {
                        foreach (FrameWork.NodeObject o in ndObj.SubObjects)
                        {
                            TreeNode node = MakeTreeNode(o);
                            // MakeTreeNode returns null for objects that are neither Sele nor
                            // Spco, so those are skipped.
                            if (node != null)
                            {
                                e.Node.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp, ErrorManager.eAssert);
            }
        }
        /// <summary>
        /// Builds a tree node for a Sele or Spco with the object in Tag, and returns null for any
        /// other type. Image index 1 marks a Sele and 0 an Spco, matching the two images in
        /// imageList1.
        /// </summary>
        private TreeNode MakeTreeNode(FrameWork.NodeObject subNode)
        {
            TreeNode node = new TreeNode();
            if (subNode is Catalogue.CatalogueDomain.Sele)
            {
                Catalogue.CatalogueDomain.Sele tempNode = subNode as Catalogue.CatalogueDomain.Sele;
                node.Text = tempNode.Description == null ? "未命名" : tempNode.Description;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
            }
            else if (subNode is Catalogue.CatalogueDomain.Spco)
            {
                Catalogue.CatalogueDomain.Spco tempNode = subNode as Catalogue.CatalogueDomain.Spco;
                node.Text = tempNode.Answer.ToString() + "-" + tempNode.Name;
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
            }
            else
            {
                return null;
            }
            node.Tag = subNode;
            // Locked objects get a dummy child so the expand arrow shows; BeforeExpand swaps it
            // for the real children.
            if (subNode.Lock)
            {
                node.Nodes.Add("我是幕后英雄！");
            }
            return node;
        }
              /// <summary>
              /// Selects the spec and the tree node of the nozzle's current component, expanding
              /// each level on the way down.
              /// </summary>
              public void BrowseTo(Pelretec.Design.Primitives.DesNozzle nozz)
        {
            try
            {
                if (nozz == null || nozz.GetSpco() == null)
                {
                    return;
                }
                Catalogue.CatalogueDomain.Spco spco = nozz.GetSpco();
                FrameWork.NodeObject sele = null;
                List<FrameWork.NodeObject> ndlst = new List<Pelretec.FrameWork.NodeObject>();
                sele = spco;
                // Collects the chain from the Spco up to, but not including, its Spec, for example
                // [spco, seleB, seleA]. The list is therefore walked from the end to go top-down.
                while ((sele is Catalogue.CatalogueDomain.Spec) == false)
                {
                    ndlst.Add(sele);
                    sele = sele.Owner;
                }
                int specid = -1;
                for (int i = 0; i < m_listSpec.Count; ++i)
                {
                    // Specs are matched by Id, not by reference.
                    if (m_listSpec[i].Id == sele.Id)
                    {
                        specid = i;
                        break;
                    }
                }
                if (specid >= 0)
                {
                    // Changing the combo index rebuilds the tree through SelectedIndexChanged_1.
                    // If the index is unchanged, the existing tree is searched as it is.
                    SpecComboBox.SelectedIndex = specid;
                    TreeNodeCollection node = treeView_specData.Nodes;
                    for (int i = ndlst.Count - 1; i >= 0; --i)
                    {
                        // Finds the tree node whose Tag has the object's Id. Expand() fires
                        // BeforeExpand, which loads the children before descending into them.
                        int index = -1;
                        for (int j = 0; j < node.Count; ++j)
                        {
                            FrameWork.NodeObject tagObj = node[j].Tag as FrameWork.NodeObject;
                            if (tagObj != null && tagObj.Id == ndlst[i].Id)
                            {
                                index = j;
                                break;
                            }
                        }
                        // Stops at the first level where no node matches, leaving the tree partly
                        // expanded.
                        if (index < 0)
                        {
                            break;
                        }
                        if (i > 0)
                        {
                            node[index].Expand();
                            node = node[index].Nodes;
                        }
                        else
                        {
                            // Selecting the Spco node fires AfterSelect, which also shows its
                            // preview.
                            treeView_specData.SelectedNode = node[index];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e, ErrorManager.eAssert);
            }
        }

        private void SpecComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            initNozzleSele();
        }
    }
}
