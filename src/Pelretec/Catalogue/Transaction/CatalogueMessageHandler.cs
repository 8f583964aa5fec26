using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Transaction.UI;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.SpecTransaction.UI;
using System.Windows.Forms;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// 元件库配置及类别、数据集、几何集的定义窗口。Each command sends the active node as its
    /// first parameter: the parent of a new element, or the element to edit.
    /// </summary>
    internal class CatalogueMessageHandler
    {
        /// <summary>
        /// The generic types, element purposes and reference areas are the files this form sets.
        /// </summary>
        [RegisterMessage("CATA.ConfigureCatalogue")]
        [RegisterMessage("CATA.SetCataGenericTypes")]
        [RegisterMessage("CATA.SetCataElementTypePurposes")]
        [RegisterMessage("CATA.SetCataReferenceAreas")]
        private void ConfigureCatalogue(Message msg)
        {
            Form_ParagonConfiguration dlg = new Form_ParagonConfiguration(ParagonConfiguration.Instance);
            dlg.Show(SpecTransactionHander.WndAutoCAD);
        }

        [RegisterMessage("CATA.SetCataDrawingRepresentationRules")]
        private void SetCataDrawingRepresentationRules(Message msg)
        {
            Form_DrawingRepresentationSettings dlg = new Form_DrawingRepresentationSettings(ParagonConfiguration.Instance.DrawingRepresentationConfig);
            dlg.Show(SpecTransactionHander.WndAutoCAD);
        }

        /// <summary>
        /// A new element has no owner, so the form works in create mode and adds it under the
        /// given parent on Apply.
        /// </summary>
        [RegisterMessage("CATA.NewCATE")]
        private void NewCategory(Message msg)
        {
            NodeObject parent = msg.Params[0] as NodeObject;
            Form_CategoryDefinition dlg = new Form_CategoryDefinition(NodeObject.CreateInstance("CATE"), parent);
            dlg.Show(SpecTransactionHander.WndAutoCAD);
        }

        [RegisterMessage("CATA.NewDTSE")]
        private void NewDataSet(Message msg)
        {
            NodeObject parent = msg.Params[0] as NodeObject;
            Form_ElementEditor.ShowElementBuilder(typeof(Form_DataSetDefinition), new DataSet(), parent);
        }

        [RegisterMessage("CATA.EditDTSE")]
        private void EditDataSet(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            Form_ElementEditor.ShowElementEditor(typeof(Form_DataSetDefinition), node);
        }

        [RegisterMessage("CATA.NewGMSE")]
        private void NewGeometrySet(Message msg)
        {
            NodeObject parent = msg.Params[0] as NodeObject;
            Form_ElementEditor.ShowElementBuilder(typeof(Form_GeometrySetDefinition), GeometrySet.Create(), parent);
        }

        [RegisterMessage("CATA.EditGMSE")]
        private void EditGeometrySet(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            Form_ElementEditor.ShowElementEditor(typeof(Form_GeometrySetDefinition), node);
        }

        /// <summary>
        /// As the catalogue tool's tree makes a node (FormNavigation.OnCreate): its properties in
        /// FormSingleNodeEditor, then created under the parent. A catalogue goes under the
        /// module's root.
        /// </summary>
        [RegisterMessage("CATA.NewCATA")]
        [RegisterMessage("CATA.NewSECT")]
        [RegisterMessage("CATA.NewPTSE")]
        private void NewNode(Message msg)
        {
            string strType = msg.ID.Substring(msg.ID.Length - 4).ToUpper();
            NodeObject parent = msg.Params[0] as NodeObject;
            if (parent != null && strType == "CATA")
            {
                parent = parent.Accessor.Owner.Root;
            }
            if (!ClassRelationManager.Instance.IsParent(strType, parent))
            {
                new Message("WriteMessage").AddParam("\n不能在该层次创建" + ClassRelationManager.Instance.GetNameByType(strType) + "～！ ").Invoke();
                return;
            }
            NodeObject newObj = NodeObject.CreateInstance(strType);
            FormSingleNodeEditor dlg = new FormSingleNodeEditor();
            dlg.SetEdition(newObj);
            dlg.Text = string.Format("创建 {0}", ClassRelationManager.Instance.GetNameByType(strType));
            if (dlg.ShowDialog(SpecTransactionHander.WndAutoCAD) == DialogResult.OK)
            {
                ComboMultiTransaction CMT = new ComboMultiTransaction();
                CMT.AddCreated(newObj, parent);
                CMT.Execute();
            }
        }

        /// <summary>
        /// The point set's points in the general child editor.
        /// </summary>
        [RegisterMessage("CATA.EditPTSE")]
        private void EditPortSet(Message msg)
        {
            NodeObject node = msg.Params[0] as NodeObject;
            Form_GeneralElementEditor.ShowGeneralChildElementsEditor(node, false);
        }

        /// <summary>
        /// The spec's name and description, edited on a copy as the catalogue tool edits a node
        /// (FormNavigation.OnEdit).
        /// </summary>
        [RegisterMessage("CATA.ModifySpec")]
        private void ModifySpec(Message msg)
        {
            Spec spec = msg.Params[0] as Spec;
            if (spec == null)
            {
                MessageBox.Show("选定的节点不是等级～！", "修改等级", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Spec editSpec = (Spec)spec.Clone();
            FormSingleNodeEditor dlg = new FormSingleNodeEditor();
            dlg.SetEdition(editSpec);
            dlg.Text = "编辑 " + spec.GetNavigationName();
            if (dlg.ShowDialog(SpecTransactionHander.WndAutoCAD) == DialogResult.OK && dlg.IsEditionModified)
            {
                ComboMultiTransaction CMT = new ComboMultiTransaction();
                CMT.AddModify(spec, editSpec);
                CMT.Execute();
            }
        }
    }
}
