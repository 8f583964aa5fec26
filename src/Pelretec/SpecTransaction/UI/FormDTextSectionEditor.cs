/*
 * Detail-text editor form that plugs into FormNodeObjectEditor with Section parents and SDTE
 * children. It takes existing parents from CurrentConfigService.GetDetailSections and builds new
 * ones as a SECT named /DETAIL-TEXT with purpose DETAIL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    public sealed class FormDTextSectionEditor : FormNodeObjectEditor
    {
        public override string GetSubNodeType()
        {
            return "SDTE";
        }

        protected override NodeObject NewParentNode()
        {
            Section section = new Section();

            section.Type = "SECT";
            section.Name = "/DETAIL-TEXT";
            section.Purpose = "DETAIL";
            section.Description = "用于存放详细文本";

            return section;
        }

        protected override NodeObject NewSubNode()
        {
            // The child is made by type name, matching the "SDTE" string returned by
            // GetSubNodeType.
            return NodeObject.CreateInstance("SDTE");
        }

        public FormDTextSectionEditor()
        {
            this.Text = this.TabText = "详细文本";
        }

        protected override List<NodeObject> GetParentNodeList()
        {
            return this.CurrentConfigService.GetDetailSections();
        }
    }
}
