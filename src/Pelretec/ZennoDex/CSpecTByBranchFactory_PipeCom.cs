/*
 * Builds the material rows of the by-pipe specification table. For each branch it sorts the
 * branch's items into tubes, valves, flanges, gaskets, bolts, insulation (GType INST) and
 * fittings, where fittings are every remaining type. Within each category it merges items that
 * share a Spco into one item, then writes rows into the given schema. A row can carry a tube
 * together with the first fitting, valve, flange, gasket, bolt and insulation item of the same
 * bore. Each item placed this way is removed from its list, so the later per-category loops write
 * only leftovers. Every branch's rows end with a row that holds only the branch.
 */
using System.Collections.Generic;


using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.Interface;
using Pelretec.Draft.Report;
using Pelretec.FrameWork;

namespace Pelretec.ZennoDex
{
    class CSpecTByBranchFactory_PipeCom:SchemaFactory
    {
        #region SchemaFactory

        /// <summary>
        /// Clears the schema first, so each call replaces any earlier rows instead of appending to
        /// them. Group keys that are null or not a Branch are skipped, so items grouped under such
        /// keys produce no rows.
        /// </summary>
        public override void  Create(Schema schema, List<BasalItem> basalItems, Pelretec.Draft.Specification.MaterialSpec mSpec)
        {
            schema.ClearRecord();

            //建立分类群
            Dictionary<object, List<BasalItem>> dicByBranch =
                TableService.BasalItemFactory.GroupByBranch(basalItems);
            foreach (object objBranch in dicByBranch.Keys)
            {
                if (objBranch == null || !(objBranch is Branch))
                    continue;

                List<BasalItem> itemsTosort = dicByBranch[objBranch];
                //进一步分类所在分支下的基础量，按GType分类
                Dictionary<string, List<BasalItem>> dicByGType =
                    TableService.BasalItemFactory.GroupByGType(itemsTosort);

                // GetItemsByGType removes each named type from dicByGType, so after these six
                // calls the dictionary holds only the other types, which become the fittings
                // below. A type the branch lacks yields null, which GroupBasalItemsBySpco returns
                // unchanged and the later steps skip.
                List<BasalItem> tubeItems = GroupBasalItemsBySpco(GetItemsByGType("TUBE", dicByGType));
                List<BasalItem> valvItems = GroupBasalItemsBySpco(GetItemsByGType("VALV", dicByGType));
                List<BasalItem> flanItems = GroupBasalItemsBySpco(GetItemsByGType("FLAN", dicByGType));
                List<BasalItem> gaskItems = GroupBasalItemsBySpco(GetItemsByGType("GASK", dicByGType));
                List<BasalItem> boltItems = GroupBasalItemsBySpco(GetItemsByGType("BOLT", dicByGType));
                List<BasalItem> insuItems = GroupBasalItemsBySpco(GetItemsByGType("INST", dicByGType));

                List<BasalItem> compItems = new List<BasalItem>();
                // Everything not taken above counts as a fitting; for example, a branch with
                // groups TUBE, VALV and two other types gets its fittings from those two other
                // types only.
                foreach (string strKey in dicByGType.Keys)
                {
                    compItems.AddRange(dicByGType[strKey]);
                }
                compItems = GroupBasalItemsBySpco(compItems);

                // Runs before the branch-only row is added, so that row comes last among this
                // branch's rows and stays at the end when the service later collects rows by
                // branch.
                CreateRecords(schema, objBranch,
                    tubeItems, compItems, valvItems, flanItems, gaskItems, boltItems, insuItems);

                Record record = schema.CreateBlankRecord();

                #region 定义 theBranch，不可见

                record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                #endregion


                record.AddToSchema();
            }

        }
        #endregion

        /// <summary>
        /// Writes rows in the fixed order tubes, fittings, valves, flanges, gaskets, bolts,
        /// insulation. Each row's own item fills its columns, and FillRecord then borrows one item
        /// of the same bore from each category after it. Because FillRecord removes what it
        /// borrows, the loop order decides which row an item lands in. Example: tubes of bore 50
        /// and 100, one valve of bore 50 and two flanges of bore 50 give a tube-50 row with the
        /// valve and one flange, a tube-100 row with neither, no valve row, and one row for the
        /// remaining flange.
        /// </summary>
        private void CreateRecords(Schema schema, object objBranch,
			List<BasalItem> tubeItems, List<BasalItem> components,
            List<BasalItem> valvItems, List<BasalItem> flanItems, List<BasalItem> gaskItems,
            List<BasalItem> boltItems, List<BasalItem> insulItems)
        {
            if (tubeItems != null)
            {
                for (int i = 0; i < tubeItems.Count; i++)
                {
                    BasalItem item = tubeItems[i];
                    // The bore comes from the first entry of Bores; it is also the key used to
                    // match items in the other categories.
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;
                    record[CSpecTByBranchService.CB03_TubeNameAndSpec] = item.Spec;
                    // Tube quantity is divided by 1000 for the length column; insulation is
                    // likewise scaled by 1000.0, while the other categories are written unscaled
                    // (scale 1).
                    record[CSpecTByBranchService.CB04_TubeLength] = item.Quantity / 1000;

                    FillRecord(record, dBore, 
                        CSpecTByBranchService.CB05_PcomNameAndSpec, CSpecTByBranchService.CB06_PcomQuantity,
                        1, components);
                    FillRecord(record, dBore,
                        CSpecTByBranchService.CB07_ValvType, CSpecTByBranchService.CB08_ValvQuantity,
                        1, valvItems);
                    FillRecord(record, dBore,
                        CSpecTByBranchService.CB09_FlanNameAndSpec, CSpecTByBranchService.CB10_FlanQuantity,
                        1, flanItems);
                    FillRecord(record, dBore,
                        CSpecTByBranchService.CB11_GaskNameAndSpec, CSpecTByBranchService.CB12_GaskQuantity,
                        1, gaskItems);
                    FillRecord(record, dBore,
                        CSpecTByBranchService.CB13_BoltNameAndSpec, CSpecTByBranchService.CB14_BoltQuantity,
                        1, boltItems);
                    FillRecord(record, dBore,
                        CSpecTByBranchService.CB15, CSpecTByBranchService.CB16,
                        1000.0, insulItems);

                    record.AddToSchema();
                }
            }
            // By now the tube loop has removed every fitting it paired, so only unpaired fittings
            // get their own rows here; the same holds for each later category.
            if (components != null)
            {
                for (int i = 0; i < components.Count; i++)
                {
                    BasalItem item = components[i];
                    if (item == null)
                        continue;
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();

                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB05_PcomNameAndSpec] = item.Spec;
                    record[CSpecTByBranchService.CB06_PcomQuantity] = item.Quantity;

                    FillRecord(record, dBore, CSpecTByBranchService.CB07_ValvType,
                        CSpecTByBranchService.CB08_ValvQuantity, 1, valvItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB09_FlanNameAndSpec,
                        CSpecTByBranchService.CB10_FlanQuantity, 1, flanItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB11_GaskNameAndSpec,
                        CSpecTByBranchService.CB12_GaskQuantity, 1, gaskItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB13_BoltNameAndSpec,
                        CSpecTByBranchService.CB14_BoltQuantity, 1, boltItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB15,
                        CSpecTByBranchService.CB16, 1000.0, insulItems);


                    record.AddToSchema();
                }
            }
            if (valvItems != null)
            {
                for (int i = 0; i < valvItems.Count; i++)
                {
                    BasalItem item = valvItems[i];
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB07_ValvType] = item.Spec;
                    record[CSpecTByBranchService.CB08_ValvQuantity] = item.Quantity;

                    FillRecord(record, dBore, CSpecTByBranchService.CB09_FlanNameAndSpec,
                        CSpecTByBranchService.CB10_FlanQuantity, 1, flanItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB11_GaskNameAndSpec,
                        CSpecTByBranchService.CB12_GaskQuantity, 1, gaskItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB13_BoltNameAndSpec,
                        CSpecTByBranchService.CB14_BoltQuantity, 1, boltItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB15,
                        CSpecTByBranchService.CB16, 1000.0, insulItems);


                    record.AddToSchema();
                }
            }
            if (flanItems != null)
            {
                for (int i = 0; i < flanItems.Count; i++)
                {
                    BasalItem item = flanItems[i];
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB09_FlanNameAndSpec] = item.Spec;
                    record[CSpecTByBranchService.CB10_FlanQuantity] = item.Quantity;

                    FillRecord(record, dBore, CSpecTByBranchService.CB11_GaskNameAndSpec,
                        CSpecTByBranchService.CB12_GaskQuantity, 1, gaskItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB13_BoltNameAndSpec,
                        CSpecTByBranchService.CB14_BoltQuantity, 1, boltItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB15,
                        CSpecTByBranchService.CB16, 1000.0, insulItems);
                   

                    record.AddToSchema();
                }
            }
            if (gaskItems != null)
            {
                for (int i = 0; i < gaskItems.Count; i++)
                {
                    BasalItem item = gaskItems[i];
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB11_GaskNameAndSpec] = item.Spec;
                    record[CSpecTByBranchService.CB12_GaskQuantity] = item.Quantity;

                    FillRecord(record, dBore, CSpecTByBranchService.CB13_BoltNameAndSpec,
                        CSpecTByBranchService.CB14_BoltQuantity, 1, boltItems);
                    FillRecord(record, dBore, CSpecTByBranchService.CB15,
                        CSpecTByBranchService.CB16, 1000.0, insulItems);


                    record.AddToSchema();
                }
            }
            if (boltItems != null)
            {
                for (int i = 0; i < boltItems.Count; i++)
                {
                    BasalItem item = boltItems[i];
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB13_BoltNameAndSpec] = item.Spec;
                    record[CSpecTByBranchService.CB14_BoltQuantity] = item.Quantity;

                    FillRecord(record, dBore, CSpecTByBranchService.CB15,
                        CSpecTByBranchService.CB16, 1000.0, insulItems);


                    record.AddToSchema();
                }
            }
            // Insulation is last in the chain, so its rows borrow nothing from other lists; its
            // quantity is divided by 1000.0, as in the borrowed insulation columns above.
            if (insulItems != null)
            {
                for (int i = 0; i < insulItems.Count; i++)
                {
                    BasalItem item = insulItems[i];
                    double dBore = item.Bores[0];

                    Record record = schema.CreateBlankRecord();
                    record[CSpecTByBranchService.CB00_theBranch] = objBranch;

                    record[CSpecTByBranchService.CB02_Bore] = dBore;

                    record[CSpecTByBranchService.CB15] = item.Spec;
                    record[CSpecTByBranchService.CB16] = item.Quantity / 1000.0;

                    record.AddToSchema();
                }
            }

        }
        /// <summary>
        /// Does nothing when the category is null or has no item of this bore, leaving those
        /// columns unset. Otherwise it writes the spec and Quantity / dScale and consumes the item;
        /// for example, an insulation quantity of 2500 with dScale 1000.0 gives 2.5.
        /// </summary>
        private void FillRecord(Record record, double dBore, string strKeyName,
            string strKeyQuantity, double dScale, List<BasalItem> items)
        {
            if (items == null)
                return;
            BasalItem itemTmp = GetBasalItemByBore(items, dBore);
            if (itemTmp != null)
            {
                record[strKeyName] = itemTmp.Spec;
                record[strKeyQuantity] = itemTmp.Quantity / dScale;
            }
        }
        /// <summary>
        /// Linear search that returns the first item whose first bore equals dBore exactly (double
        /// ==) and removes it from the list, so each item is used by at most one row. An item whose
        /// Bores is null matches any bore. Returns null when nothing matches, including for an
        /// empty list.
        /// </summary>
        private BasalItem GetBasalItemByBore(List<BasalItem> items, double dBore)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Bores == null || items[i].Bores[0] == dBore)
                {
                    BasalItem item = items[i];
                    items.RemoveAt(i);
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the list for strGType and also removes that key from dicByGType; the removal is
        /// what lets Create treat whatever is left as fittings. Returns null when the dictionary is
        /// null or lacks the key.
        /// </summary>
        private List<BasalItem> GetItemsByGType(string strGType, Dictionary<string, List<BasalItem>> dicByGType)
        {
            List<BasalItem> items = null;
            if (dicByGType != null && dicByGType.ContainsKey(strGType))
            {
                items = dicByGType[strGType];
                dicByGType.Remove(strGType);
            }
            return items;
        }

        /// <summary>
        /// Collapses items that share a Spco into one entry: the first item of each group receives
        /// the sum of the group's quantities and is the only one kept. Example: three items of one
        /// Spco with quantities 2, 3 and 5 become one item of quantity 10. The passed list itself
        /// is cleared, refilled and returned; null or empty input comes back unchanged.
        /// </summary>
        private List<BasalItem> GroupBasalItemsBySpco(List<BasalItem> items)
        {
            if (items == null || items.Count == 0)
                return items;

            Dictionary<object, List<BasalItem>> dicBySpco =
                TableService.BasalItemFactory.GroupBySpco(items);
            items.Clear();
            foreach (object theSpco in dicBySpco.Keys)
            {
                List<BasalItem> itemsTmp = dicBySpco[theSpco];
                for (int i = 1; i < itemsTmp.Count; i++)
                {
                    itemsTmp[0].Quantity += itemsTmp[i].Quantity;
                }
                items.Add(itemsTmp[0]);
            }
            return items;
        }
    }
}
