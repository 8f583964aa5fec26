/*
 * Edits connection tables of type "CCTA" and their "COCO" entries through the generic node editor.
 * Existing tables are listed from the direct children of the current catalogue's owner. When there
 * is no current catalogue, they are listed from the root of the active project's catalogue module.
 * New tables are always created under the catalogue module root of the config service's current
 * project.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
    public sealed class FormConnectionTableEditor : FormNodeObjectEditor
    {
        public FormConnectionTableEditor()
        {
            // The form caption and the tab caption share the same title.
            this.Text = TabText = "连接匹配表";
        }

        public override string GetSubNodeType()
        {
            return "COCO";
        }

        protected override NodeObject NewParentNode()
        {
            ConnectionCompatibilityTable pa = new ConnectionCompatibilityTable();
            pa.Type = "CCTA";
            // A new table takes the current catalogue's name, or "CCTA" when no catalogue is
            // current.
            pa.Name = CurrentConfigService.CurrentCata != null ?
                CurrentConfigService.CurrentCata.Name : "CCTA";
            return pa;
        }
        protected override NodeObject NewSubNode()
        {
            ConnectionCompatibility node = new ConnectionCompatibility();
            node.Type = "COCO";
            return node;
        }

        protected override List<NodeObject> GetParentNodeList()
        {
            List<NodeObject> lst = new List<NodeObject>();
            if (CurrentConfigService.CurrentCata != null)
            {
                NodeObject root = CurrentConfigService.CurrentCata.Owner;
                // Only direct children of the owner are checked, so tables nested deeper are not
                // listed.
                foreach (NodeObject node in root.SubObjects)
                {
                    if (node.Type == "CCTA")
                    {
                        lst.Add(node);
                    }
                }
            }
            else
            {
                // A module or root that cannot be opened leaves the list empty instead of failing.
                Module module = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(Module.CataModule);
                if (module != null && module.Root != null)
                {
                    NodeObject root = module.Root;
                    foreach (NodeObject node in root.SubObjects)
                    {
                        if (node.Type == "CCTA")
                        {
                            lst.Add(node);
                        }
                    }
                }
            }
            return lst;
        }

        protected override void OnNewParentItem()
        {
            // The project comes from ApplicationService.ConfigService, not from
            // Application.Instance().ActiveProject as in GetParentNodeList. Nothing is created
            // when the catalogue root cannot be obtained, and only a status message is shown.
            Project proj = ApplicationService.ConfigService.CurrentProject;
            Module module = proj.OpenModule(Module.CataModule);
            if (module == null || module.Root == null)
            {
                ApplicationService.WriteMessageToStatus("获取当前元件库根节点失败，无法创建连接匹配表！");
                return;
            }
            CreateParentItem(module.Root);
        }
    }
}
