/*
 * Tree nodes for a WinForms TreeView that turn a branch of PDP data into catalogue objects queued
 * on a MultiCreateOperate. ConvertDown on a PdpManageTreeNode recurses until it reaches a node
 * whose children are PdpLeafTreeNode objects. That node builds a Catalogue and a ComponentWorld
 * and hands both to each leaf, which adds a Section and a ComponentType. It then queues both under
 * the root of the project's catalogue module. Each leaf holds its PdpPathForBase, the
 * SysDataBaseManager used to describe its section, and a PdpPipeBaseProcessor.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Propcon.PropconDomain;
using Pelretec.CommonTransaction;

namespace Pelretec.SpecTransaction.PdpDataManage
{
    class PdpManageTreeNode : TreeNode
    {
        /// <summary>
        /// These fields are protected so PdpLeafTreeNode can fill them in its constructor without
        /// going through the virtual setters.
        /// </summary>
        protected string m_strItem;
        protected PdpPathForBase m_PdpPath;
        protected string m_strDesc;

        public virtual string Description
        {
            set
            {
                this.m_strDesc = value;
            }
            get
            {
                return this.m_strDesc;
            }
        }

        public virtual string Item
        {
            set
            {
                this.m_strItem = value;
            }
            get
            {
                return this.m_strItem;
            }
        }
        public PdpManageTreeNode()
            : base()
        {

        }
        public PdpManageTreeNode(string strName)
        {
            this.Text = strName;
        }
        /// <summary>
        /// A node with no children adds nothing. A node whose first child is a leaf makes one
        /// catalogue and one component world, with a section and a component type in them for each
        /// leaf, and any other node passes the call down to its children.
        /// </summary>
        public virtual void ConvertDown(Pelretec.CommonTransaction.MultiCreateOperate opers)
        {
            if (this.Nodes.Count == 0)
            {
                return;
            }

            // Only the first child is checked, yet every child is then cast to PdpLeafTreeNode,
            // and the name uses this.Parent.Text, so such a node needs a parent. Example: node
            // "DN" under "PIPE" makes catalogue "DN_PIPE" and component world "DN_PIPE_WT".
            if (this.Nodes[0] is PdpLeafTreeNode)
            {
                string strCataName = String.Format("{0}_{1}", this.Text, this.Parent.Text);
                string strCmpwName = strCataName + "_WT";

                Pelretec.Catalogue.CatalogueDomain.Catalogue cata = NodeObject.CreateInstance(PdmsTypeManager.CATA) as Pelretec.Catalogue.CatalogueDomain.Catalogue;
                ComponentWorld cmpw = NodeObject.CreateInstance(PdmsTypeManager.CMPW) as ComponentWorld;
                cata.Name = strCataName;
                // The component world takes its name from strCmpwName.
                cmpw.Name = strCmpwName;

                // Leaves run before cata and cmpw are queued, so sections and component types
                // attached directly to them are already in place when the two parents are added.
                foreach (object child in this.Nodes)
                {
                    PdpLeafTreeNode leafNode = (PdpLeafTreeNode)child;
                    leafNode.ConvertDown(opers, cata, cmpw);
                }

                Module cataModule = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(Module.CataModule);
                opers.Add(cata, cataModule.Root);
                opers.Add(cmpw, cataModule.Root);
                return;
            }

            // In this branch every child must be a PdpManageTreeNode, since foreach casts each
            // one.
            foreach (PdpManageTreeNode child in this.Nodes)
            {
                child.ConvertDown(opers);
            }
        }
    }

    class PdpLeafTreeNode : PdpManageTreeNode
    {

        public PdpLeafTreeNode(PdpPathForBase pdpPath, SysDataBaseManager sys,
            PdpPipeBaseProcessor pipeProcessor)
            : base()
        {
            this.m_PdpPath = pdpPath;
            this.m_strItem = pdpPath.Item;
            this.m_sysDataManager = sys;
            this.m_processor = pipeProcessor;
        }

        private SysDataBaseManager m_sysDataManager;
        private PdpPipeBaseProcessor m_processor;

        /// <summary>
        /// Declared without override, so it hides the base method; a call through a
        /// PdpManageTreeNode reference runs the base version instead of this empty one.
        /// </summary>
        public void ConvertDown(MultiCreateOperate opers)
        {

        }

        internal void ConvertDown(MultiCreateOperate opers, Pelretec.Catalogue.CatalogueDomain.Catalogue cata, ComponentWorld cmpw)
        {
            Section section = NodeObject.CreateInstance(PdmsTypeManager.SECT) as Section;
            // Example: text "PIPE", item "P1" and standard "GB" give section "PIPE(P1)-GB" and
            // component type "PIPE(P1)-GB_wt".
            section.Name = this.Text + "(" + this.Item + ")" + "-" + this.m_PdpPath.StdName;
            section.Description = this.m_sysDataManager.GetDescription(this.Item);

            ComponentType cmpt = NodeObject.CreateInstance(PdmsTypeManager.CMPT) as ComponentType;
            cmpt.Name = section.Name + "_wt";

            // If cata is already stored in its module, the section is queued as its own create
            // under cata. Otherwise it only becomes an in-memory child and goes in with cata
            // itself; cmpt follows the same rule below.
            if (cata.GetModule() != null && cata.GetModule().Owner.IsNodeObjectExist(cata))
            {
                opers.Add(section, cata);
            }
            else
            {
                cata.AddSub(section);
            }

            if (cmpw.GetModule() != null && cmpw.GetModule().Owner.IsNodeObjectExist(cmpw))
            {
                opers.Add(cmpt, cmpw);
            }
            else
            {
                cmpw.AddSub(cmpt);
            }

        }
    }
}
