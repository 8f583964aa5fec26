/*
 * Edit service for nozzle components that adds selected rows to a spec. AddToSpec shows
 * FormAddNOZZToSPEC to get material text, detail text and a nozzle description. AddScomToSpec then
 * builds one SPCO per row under a SELE with a matching description, reusing an existing SELE or
 * creating a new one. Each newly created top node and its parent are collected in a map, and every
 * pair becomes its own MultiCreateOperate inside one ComboMultiTransaction, whose result is
 * reported and passed to UpdateRowStatus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.SpecTransaction.UI;
using Pelretec.FrameWork.ClassRelation;


namespace Pelretec.SpecTransaction.EditService
{
    [EditServiceAttribute("SCOM","NOZZ")]
    public class EditServiceForNozzle:EditServiceForScomCanWithBolt
    {
        #region Abstract Method Implementation

        /// <summary>
        /// Resolved once, when the type is initialized, from the class relation manager's name for
        /// "NOZZ".
        /// </summary>
        public static readonly string NOZZLE_NAME = ClassRelationManager.Instance.GetNameByType("NOZZ");
        protected override string GetComponentName() { return NOZZLE_NAME; }
        protected override void AddToSpec(DataGridViewRow[] rows, Spec spec)
        {
            if (rows == null || rows.Length == 0 || spec == null)
                return;
            // The owner of the first row's component, cast to Category, sets the category the
            // dialog starts from, so that row's tag must hold a component.
            TagOfRowScom tag = rows[0].Tag as TagOfRowScom;

            FormAddNOZZToSPEC form = new FormAddNOZZToSPEC();

            form.Initialize(spec, tag.Scom.Owner as Category, this.DataGridView);

            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            MaterialText mText = form.MText;
            DetailText dText = form.DText;
            string strNozzleDescription = form.NozzleDescription;

            int nCountOfAdded = 0;
            // The key is the highest newly created node and the value is its parent: either a new
            // SELE mapped to the spec, or a new SPCO mapped to an existing SELE.
            Dictionary<NodeObject, NodeObject> mapTopCreatedNodes = new Dictionary<NodeObject, NodeObject>();
            foreach (DataGridViewRow row in rows)
            {
                tag = row.Tag as TagOfRowScom;
                if (tag == null || tag.Scom == null)
                    continue;
                Spco spco = this.AddScomToSpec(spec, tag.Scom, strNozzleDescription, dText, mText, mapTopCreatedNodes);
                if (spco != null)
                {
                    tag.SpcoTemp = spco;
                    nCountOfAdded++;
                }
            }

            ComboMultiTransaction comboMulti = new ComboMultiTransaction();

            foreach (KeyValuePair<NodeObject, NodeObject> pair in mapTopCreatedNodes)
            {
                // Ids are built through the parent's accessor, and then each pair is queued for
                // saving under that parent.
                pair.Value.Accessor.BuildObjectsId(pair.Key);
                MultiCreateOperate multi = new MultiCreateOperate();
                multi.SaveOnly = true;
                multi.IsImport = true;
                multi.Add(pair.Key, pair.Value);
                comboMulti.Add(multi);
            }

            ComboMultiTransaction.ExecuteResulte result = comboMulti.Execute();
            switch (result)
            {
                case ComboMultiTransaction.ExecuteResulte.eSeccessful:
                    ApplicationService.WriteMessageToStatus(string.Format("添加管嘴到等级操作{0}成功。{1}",
                        nCountOfAdded < rows.Length ? "部分" : "", nCountOfAdded < rows.Length ? "详情请查看信息输出。" : ""));
                    ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo,
                        string.Format("添加管嘴到'{0}(ID{1})'，成功添加{2}个元件，总共指定{3}个元件。",
                        spec.GetNavigationName(), spec.Id, nCountOfAdded, rows.Length));
                    InvokeSpecTransactionOccurred();
                    break;
                case ComboMultiTransaction.ExecuteResulte.eUnsuccessful:
                    ApplicationService.WriteMessageToStatus("添加管嘴到等级失败，详情请查看信息输出。");
                    ApplicationService.WriteMessageWithPos(InfoType.eException, "添加管嘴到等级" + spec.GetNavigationName() + "执行失败");
                    break;
                case ComboMultiTransaction.ExecuteResulte.eNoTransaction:
                    ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eTransactionInfo,
                        string.Format("添加管嘴到'{0}(ID{1})'执行失败。详情请查看Pdmax日志记录(使用命令'OpenLog')。",
                        spec.GetNavigationName(), spec.Id));
                    break;
            }
            // Row status is refreshed for every outcome, using the SpcoTemp values set on the
            // rows.
            UpdateRowStatus(result);
        }
        
        private Spco AddScomToSpec(Spec spec, CatalogueComponent scom, string strNozzleDescription, DetailText dText, MaterialText mText, Dictionary<NodeObject, NodeObject> mapTopCreatedNodes)
        {
            // The SPCO is pinned to a single bore: Answer and Maxanswer both take the first entry
            // of the component's bore list. An empty or null list aborts this row.
            List<double> listBore = scom.GetBoreList();
            if (listBore == null || listBore.Count == 0)
            {
                ApplicationService.WriteMessageToOutputForm(InfoType.eDatabaseError, string.Format(
                    "添加'{0}(ID{1})'到等级时，获取其管径列表失败！",scom.GetNavigationName(), scom.Id));
                return null;
            }
            
            Spco spco = new Spco();
            spco.Type = "SPCO";
            // The name is the spec name followed directly by the component name.
            spco.Name = string.Format("{0}{1}", spec.Name, scom.Name);
            spco.Answer = spco.Maxanswer = listBore[0];
            spco.Catref = scom.Id;
            spco.Matxt = mText == null ? null : mText.Id;
            spco.Detref = dText == null ? null : dText.Id;
            NodeObject propcon = ConfigService.GetPropconPreferScom(scom);
            spco.Cmpref = propcon == null ? null : propcon.Id;

            Sele sele = this.FindExistSele(spec, strNozzleDescription);

            if (sele == null)
            {
                sele = new Sele();
                sele.Type = "SELE";
                sele.Name = strNozzleDescription;
                sele.Description = strNozzleDescription;
                sele.Question = "PBOR";
                sele.AddSub(spco);
                spec.AddSub(sele);
                // Recording the new SELE as the top node means its SPCO is saved with it. A later
                // component with the same description finds this SELE through FindExistSele,
                // because it is already under the spec, and only attaches its own SPCO.
                mapTopCreatedNodes.Add(sele, spec);
            }
            else
            {
                foreach (NodeObject node in sele.SubObjects)
                {
                    Spco exist = node as Spco;
                    // A component already referenced by an SPCO under this SELE is reported and
                    // skipped, and the prepared SPCO is discarded.
                    if ((exist != null) && (exist.Catref == scom.Id))
                    {
                        ApplicationService.WriteMessageToOutputForm(InfoType.eTransactionInfo,
                            string.Format("添加管嘴到'{0}'时，'{1}({2})'已存在于该等级！",
                            spec.GetNavigationName(), scom.GetNavigationName(), scom.Id));
                        return null;
                    }
                }
                sele.AddSub(spco);
                // Only a pre-existing SELE gets its SPCO recorded separately, because a SELE
                // created earlier in this call already covers its children.
                if (!mapTopCreatedNodes.ContainsKey(sele))
                {
                    mapTopCreatedNodes.Add(spco, sele);
                }
            }

            return spco;
        }

        private Sele FindExistSele(Spec spec, string strNozzleDescription)
        {
            // Checks only the spec's direct children and returns the first SELE whose description
            // matches exactly.
            foreach (NodeObject node in spec.SubObjects)
            {
               Sele sele = node as Sele;
               if ((sele != null) && (sele.Description == strNozzleDescription))
                    return sele;
            }

            return null;
        }

        #endregion
    }
}
