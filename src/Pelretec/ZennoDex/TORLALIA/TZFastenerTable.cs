/*
 * Builds a fastener table from basal items, using only the "BOLT" and "GASK" groups returned by
 * GroupByGType. Within each group, items are merged by spec plus first material text, and each
 * merged item becomes a numbered row. CreateRecord runs the bolt pass before the gasket pass, so
 * bolt rows are added first, and each pass numbers its rows from 1. Merging adds later quantities
 * into the first item seen for a key, changing that item in place. Building a key also writes the
 * spec back into the item, and the row then reads that spec.
 */
using System;
using System.Collections.Generic;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Report;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork.ClassRelation;
using RalriNo;
namespace Pelretec.ZennoDex.TORLALIA
{
    /// <summary>
    /// 紧固件提资单
    /// </summary>
    public sealed class TZFastenerTable : SingleMutiSchemaTableService
    {
        #region Properties
        /// <summary>
        /// The same text names the schema in InitializeSchema.
        /// </summary>
        public override string Name
        {
            get { return "紧固件提资单"; }
        }
        #endregion

        #region Overrid Methods
        /// <summary>
        /// Eight columns are declared, but the record methods here fill only index, name, spec,
        /// material, quantity and standard; the shape and remark columns are not set in this class.
        /// </summary>
        protected override void InitializeSchema()
        {
            this.Schema = Schema.CreateMutiSchema(this.Name);
            this.Schema.AddColumn(new Column(C0_Index));
            this.Schema.AddColumn(new Column(C1_Name));
            this.Schema.AddColumn(new Column(C2_Spec));
            this.Schema.AddColumn(new Column(C3_Shap));
            this.Schema.AddColumn(new Column(C4_Material));
            this.Schema.AddColumn(new Column(C5_Quantity));
            this.Schema.AddColumn(new Column(C6_Standard));
            this.Schema.AddColumn(new Column(C7_Remark));
        }
        protected override void CreateRecord(List<BasalItem> basalItems)
        {
            // Null or empty input adds no rows and skips grouping.
            if (basalItems == null || basalItems.Count == 0)
            {
                return;
            }
            Dictionary<string, List<BasalItem>> dicGTypeToItems = TableService.BasalItemFactory.GroupByGType(basalItems);
            this.CreateBoltRecords(ref dicGTypeToItems);
            this.CreateGaskRecords(ref dicGTypeToItems);
        }
        #endregion
        #region Private Methods
        private void CreateBoltRecords(ref Dictionary<string, List<BasalItem>> dicGTypeToItems)
        {
            List<BasalItem> boltItems = null;
            // If there is no "BOLT" group, boltItems stays null and the pass ends without rows.
            dicGTypeToItems.TryGetValue("BOLT", out boltItems);
            if (boltItems == null || boltItems.Count == 0)
            {
                return;
            }
            // Maps each key to the first item with that key. For example, two bolts with the same
            // spec and material and quantities 4 and 8 give one row with quantity 12.
            Dictionary<string, BasalItem> dicKeyToItems = new Dictionary<string, BasalItem>();
            foreach (BasalItem item in boltItems)
            {
                string key = this.GetBoltKey(item);
                BasalItem refItem = null;
                dicKeyToItems.TryGetValue(key, out refItem);
                if (refItem == null)
                {
                    dicKeyToItems.Add(key, item);
                }
                else
                {
                    // The quantity is added into the first item, so that item is mutated.
                    refItem.Quantity += item.Quantity;
                }
            }
            int index = 0;
            foreach (var pair in dicKeyToItems)
            {
                index++;
                Record record = this.CreateBlankRecord();
                record[C0_Index] = index.ToString();
                record[C1_Name] = "螺栓";
                record[C2_Spec] = pair.Value.Spec;
                // GetBoltKey has already indexed MTexts[0], so an item with no material text fails
                // there, before any row is built.
                record[C4_Material] = pair.Value.MTexts[0];
                record[C5_Quantity] = this.MSpec.ToString(pair.Value.Quantity);
                record[C6_Standard] = pair.Value.Standard;
                this.AddRecord(record);
            }
        }
        private void CreateGaskRecords(ref Dictionary<string, List<BasalItem>> dicGTypeToItems)
        {
            List<BasalItem> gaskItems = null;
            dicGTypeToItems.TryGetValue("GASK", out gaskItems);
            if (gaskItems == null || gaskItems.Count == 0)
            {
                return;
            }
            Dictionary<string, BasalItem> dicKeyToItems = new Dictionary<string, BasalItem>();
            foreach (BasalItem item in gaskItems)
            {
                string key = this.GetGaskKey(item);
                BasalItem refItem = null;
                dicKeyToItems.TryGetValue(key, out refItem);
                if (refItem == null)
                {
                    dicKeyToItems.Add(key, item);
                }
                else
                {
                    refItem.Quantity += item.Quantity;
                }
            }
            int index = 0;
            foreach (var pair in dicKeyToItems)
            {
                index++;

                // When the SType name lookup returns the SType unchanged, the GType's name is put
                // in front of it to form the row name.
                string stypeName = ClassRelationManager.Instance.GetNameBySType(pair.Value.SType);
                if(stypeName == pair.Value.SType)
                {
                    stypeName = ClassRelationManager.Instance.GetNameByType(pair.Value.GType) + stypeName;
                }

                Record record = this.CreateBlankRecord();
                record[C0_Index] = index.ToString();
                record[C1_Name] = stypeName;
                record[C2_Spec] = pair.Value.Spec;
                record[C4_Material] = pair.Value.MTexts[0];
                record[C5_Quantity] = this.MSpec.ToString(pair.Value.Quantity);
                record[C6_Standard] = pair.Value.Standard;
                this.AddRecord(record);
            }
        }


        /// <summary>
        /// Builds "M{diameter}×{length}" from the item's standard bolt and stores it in item.Spec.
        /// A null item or StandardBolt returns an empty string and leaves Spec unchanged.
        /// </summary>
        private string GetBoltSpec(BasalItem item)
        {
			if (item == null)
			{
				return string.Empty;
			}

			if( item.StandardBolt == null)
			{
				return string.Empty;
			}

			Pelretec.Catalogue.CatalogueDomain.StandardBolt stdBolt = item.StandardBolt as Pelretec.Catalogue.CatalogueDomain.StandardBolt;

			string diameter = stdBolt.Bdiameter;
			if (diameter != null)
			{
				// Trim strips parentheses and spaces from both ends only, so "(16)" becomes "16".
				diameter = diameter.Trim(new char[] { '(', ')', ' ' });
			}
			double length = stdBolt.Length;
			if (stdBolt.BoltDiameterTable != null)
			{
				// The length grows by the table's rounded extra length. For example, length 80
				// plus a rounded extra of 5 gives "M16×85".
				length += stdBolt.BoltDiameterTable.GetRoundLength( stdBolt.Xtralength);
			}

			item.Spec = string.Format("M{0}×{1}", diameter, length);
            return item.Spec;
        }

        private string GetBoltKey(BasalItem item)
        {
            // The key joins the spec and the first material text with no separator between them.
            return this.GetBoltSpec(item) + item.MTexts[0];
        }

        /// <summary>
        /// Starts with "DN{bore}" taken from the arrive point. It then follows the preceding
        /// sibling in the owning branch to its catalogue component, that component's first
        /// Blrfarray bolt set, and that set's first bolt port. If every step succeeds, the spec
        /// becomes "M{diameter}". Any missing link returns the DN spec.
        /// </summary>
        private string GetGaskSpec(BasalItem item)
        {
			if (item == null)
			{
				return string.Empty;
			}

			PipeComponent line =item.PipeComponent as PipeComponent;
			if (line == null)
			{
				return string.Empty;
			}

			item.Spec	= string.Format("DN{0}", line.GetArrivePoint().Bore);

			Branch parent =line.Owner as Branch;
			if (parent == null)
			{
				return item.Spec;
			}
			int index	= parent.GetSubObjectIndex(line);
			// An index below 1 means there is no preceding sibling to take a bolt size from.
			if (index<1)
			{
				return item.Spec;
			}
			PipeComponent upline	= parent.SubObjects[index-1] as  PipeComponent;
			if(upline == null)
			{
				return item.Spec;
			}
			Pelretec.Catalogue.CatalogueDomain.Component citem = upline.GetScom() as Pelretec.Catalogue.CatalogueDomain.Component;
			if (citem == null)
			{
				return item.Spec;
			}

			if(citem.Blrfarray == null||citem.Blrfarray.Count==0)
			{
				return item.Spec;
			}
			ObjectId id = citem.Blrfarray[0] as ObjectId;
			if (id == null)
			{
				return item.Spec;
			}
			BoltSet boltset =citem.Accessor.Get( id ) as BoltSet;
			if(boltset == null || boltset.SubObjects.Count ==0)
			{
				return item.Spec;
			}
			BoltPort boltport = boltset.SubObjects[0] as BoltPort;
				if(boltport == null)
				{
					return item.Spec;
				}

				double diameter = 0;
				try
				{
					// The bolt diameter is an expression evaluated in the upstream component's
					// context. Any exception is reported through ErrorManager, and the DN spec is
					// kept.
					diameter= (double)ExpParser.ParseExp( boltport.Bdiameter, citem.GetContext() );
				}
				catch(Exception e)
				{
					ErrorManager.Error(e);
					return item.Spec;
				}
				// For example, a diameter that evaluates to 16 gives "M16".
				item.Spec	= string.Format("M{0}", diameter);
			return item.Spec;
		}

        private string GetGaskKey(BasalItem item)
        {
            return this.GetGaskSpec(item) + item.MTexts[0];
        }
        #endregion
        /// <summary>
        /// These names serve both as the schema column names and as the keys used to index each
        /// record.
        /// </summary>
        private static readonly string C0_Index = "序号";
        private static readonly string C1_Name = "名称";
        private static readonly string C2_Spec = "规格";
        private static readonly string C3_Shap = "全牙_半牙";
        private static readonly string C4_Material = "材料";
        private static readonly string C5_Quantity = "数量";
        private static readonly string C6_Standard = "标准";
        private static readonly string C7_Remark = "备注";
    }
}
