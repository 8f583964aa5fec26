using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Transaction.UI;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// 元件库配置及类别、数据集、几何集的定义窗口。Each command sends the active node as its
    /// first parameter: the parent of a new element, or the element to edit.
    /// </summary>
    internal class CatalogueMessageHandler
    {
        [RegisterMessage("CATA.ConfigureCatalogue")]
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
            NodeObject parent = (msg.Params as List<object>)[0] as NodeObject;
            Form_CategoryDefinition dlg = new Form_CategoryDefinition(new Category(), parent);
            dlg.Show(SpecTransactionHander.WndAutoCAD);
        }

        [RegisterMessage("CATA.NewDTSE")]
        private void NewDataSet(Message msg)
        {
            NodeObject parent = (msg.Params as List<object>)[0] as NodeObject;
            Form_ElementEditor.ShowElementBuilder(typeof(Form_DataSetDefinition), new DataSet(), parent);
        }

        [RegisterMessage("CATA.EditDTSE")]
        private void EditDataSet(Message msg)
        {
            NodeObject node = (msg.Params as List<object>)[0] as NodeObject;
            Form_ElementEditor.ShowElementEditor(typeof(Form_DataSetDefinition), node);
        }

        [RegisterMessage("CATA.NewGMSE")]
        private void NewGeometrySet(Message msg)
        {
            NodeObject parent = (msg.Params as List<object>)[0] as NodeObject;
            Form_ElementEditor.ShowElementBuilder(typeof(Form_GeometrySetDefinition), GeometrySet.Create(), parent);
        }

        [RegisterMessage("CATA.EditGMSE")]
        private void EditGeometrySet(Message msg)
        {
            NodeObject node = (msg.Params as List<object>)[0] as NodeObject;
            Form_ElementEditor.ShowElementEditor(typeof(Form_GeometrySetDefinition), node);
        }
    }
}
