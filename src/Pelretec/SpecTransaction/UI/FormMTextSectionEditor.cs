using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    /// <summary>
    /// Editor for material-text sections whose sub-nodes are SMTE records.
    /// </summary>
    public sealed class FormMTextSectionEditor : FormNodeObjectEditor
    {
        public override string GetSubNodeType()
        {
            return "SMTE";
        }

        /// <summary>
        /// Builds a new material-text section with fixed type, name and purpose.
        /// </summary>
        protected override NodeObject NewParentNode()
        {
            Section section = new Section();

            section.Type = "SECT";
            section.Name = "/MATERIAL-TEXT";
            section.Purpose = "MATERIAL";
            section.Description = "用于存放材料文本";

            return section;
        }

        protected override NodeObject NewSubNode()
        {
            return NodeObject.CreateInstance("SMTE");
        }

        public FormMTextSectionEditor()
        {
            this.Text = this.TabText = "材料文本";
        }

        /// <summary>
        /// The parent nodes listed are the material sections from the current configuration.
        /// </summary>
        protected override List<NodeObject> GetParentNodeList()
        {
            return this.CurrentConfigService.GetMaterialSections();
        }
    }
}
