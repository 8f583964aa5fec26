/*
 * Builds an XML table of insulation totals from a MaterialWorld. Create first collects the
 * branches under every pipe node. GetRecords then walks each branch's components and merges their
 * insulation into one Record per pair of spec id and outer diameter, adding up lengths and areas.
 * The records are sorted by id and then by diameter, and numbered from 1. CreateXml turns each
 * record into a 保温统计项 element under a 保温材料统计表 root, and Record is a private holder shared only by
 * these steps.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Pelretec.Draft.Report;


namespace Pelretec.ZennoDex
{
    /// <summary>
    /// 保温统计项
    /// </summary>
    class InsulatedTableFactory:AbstractTableFactory
    {
        /// <summary>
        /// 获取名称
        /// </summary>
        public override string Name
        {
            get 
            {
                return "保温材料统计表";
            }
        }

        /// <summary>
        /// Runs the three steps in order; the XML reflects the records only after GetRecords has
        /// merged, sorted and numbered them.
        /// </summary>
        protected override XmlElement Create(MaterialWorld world)
        {
            // 获取分支
            List<MaterialBranch> branchs = GetBranchs(world);

            // 获取记录
            List<Record> records = GetRecords(branchs);

            return CreateXml(records);
        }

        /// <summary>
        /// 创建Xml
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        private XmlElement CreateXml(List<Record> records)
        {
            // A new document is made on each call, so each returned table element belongs to its
            // own XmlDocument. A caller that puts it into another document must import it there
            // first.
            XmlDocument doc = new XmlDocument();

            // 表格
            XmlElement root = doc.CreateElement("保温材料统计表");

            // 行
            foreach (Record record in records)
            {
                root.AppendChild(CreateElement(doc, record));
            }

            // The root becomes the document element only after all rows are added. An empty record
            // list still yields an empty 保温材料统计表 element.
            doc.AppendChild(root);

            // The root element is returned rather than the document, so callers reach the document
            // only through its OwnerDocument.
            return root;
        }

        /// <summary>
        /// 创建项
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="record"></param>
        private XmlElement CreateElement(XmlDocument doc, Record record)
        {
            // Every numeric value in the row is rounded to this many places. Math.Round uses
            // banker's rounding by default, so with 1 place 2.25 becomes 2.2.
            int nDecimalNumber = MaterialSpec.DecimalNumber;

            XmlElement root = doc.CreateElement("保温统计项");

            // 序号
            root.AppendChild(CreateElement(doc, "序号", record.Seq));

            // 全局类型
            root.AppendChild(CreateElement(doc, "类型", record.GlobalType));

            // 代号
            root.AppendChild(CreateElement(doc, "代号", record.ItemCode));

            // 简单代号
            root.AppendChild(CreateElement(doc, "简单代号", record.ShortCode));

            // 规格
            root.AppendChild(CreateElement(doc, "规格", record.Spec));

            // 名称
            root.AppendChild(CreateElement(doc, "名字", record.Name));


            // 描述项
            root.AppendChild(CreateElement(doc, "描述项1", record.Description1));
            root.AppendChild(CreateElement(doc, "描述项2", record.Description2));
            root.AppendChild(CreateElement(doc, "描述项3", record.Description3));


            // 材料描述
            root.AppendChild(CreateElement(doc, "材料描述项1", record.MaterialDesc1));
            root.AppendChild(CreateElement(doc, "材料描述项2", record.MaterialDesc2));
            root.AppendChild(CreateElement(doc, "材料描述项3", record.MaterialDesc3));

            // 外径
            root.AppendChild(CreateElement(doc, "外径", "Φ" + Math.Round(record.Diamter, nDecimalNumber).ToString()));

            // 长度
            root.AppendChild(CreateElement(doc, "长度", Math.Round(record.Length, nDecimalNumber)));

            // 面积
            if (record.Areas.Length > 0)
            {
                // One area column is written for each existing entry, up to three. A record with
                // two areas gets only 面积1 and 面积2, and entries past the third are not written.
                root.AppendChild(CreateElement(doc, "面积1", Math.Round(record.Areas[0], nDecimalNumber)));
            }
            if (record.Areas.Length > 1)
            {
                root.AppendChild(CreateElement(doc, "面积2", Math.Round(record.Areas[1], nDecimalNumber)));
            }
            if (record.Areas.Length > 2)
            {
                root.AppendChild(CreateElement(doc, "面积3", Math.Round(record.Areas[2], nDecimalNumber)));
            }

            return root;
        }

        /// <summary>
        /// Makes one child element named strName. A null value leaves the element empty instead of
        /// omitting it, so every row has the same fields apart from the areas.
        /// </summary>
        private XmlElement CreateElement(XmlDocument doc, string strName, Object value)
        {
            XmlElement rowElement = doc.CreateElement(strName);

            if (value != null)
            {
                // InnerText stores the value as literal text, so '<' or '&' are escaped on output.
                rowElement.InnerText = value.ToString();
            }

            return rowElement;
        }

        /// <summary>
        /// 获取分支列表
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        private List<MaterialBranch> GetBranchs(MaterialWorld world)
        {
            // Walks the world, site, zone and node containers in turn. Only nodes that are
            // MaterialPipe contribute, and each of their children is taken as a branch, so
            // branches keep container order.
            List<MaterialBranch> list = new List<MaterialBranch>();

            foreach (MaterialSite site in world.Container)
            {
                foreach (MaterialZone zone in site.Container)
                {
                    foreach (MaterialNode node in zone.Container)
                    {
                        if (node is MaterialPipe)
                        {
                            foreach (MaterialNode child in node.Container)
                            {
                                list.Add(child as MaterialBranch);
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 获取保温记录列表
        /// </summary>
        /// <param name="branchs"></param>
        /// <returns></returns>
        private List<Record> GetRecords(List<MaterialBranch> branchs)
        {
            // Records are kept in a list and matched by a linear Find, so merging costs one scan
            // of the list per insulated component.
            List<Record> listRecords = new List<Record>();

            foreach (MaterialBranch branch in branchs)
            {
                // 遍历所有Spco
                MaterialSpcos materialSpcos = branch.GetSpcos();

                // 遍历分支上所有Component
                foreach (MaterialNode component in branch.Container)
                {
                    // Only MaterialComponent children are examined, and only those whose
                    // MaterialInslatedNode is set add to the totals.
                    if (component is MaterialComponent)
                    {
                        MaterialInslatedNode materialInsulated = (component as MaterialComponent).MaterialInslatedNode;

                        if (materialInsulated != null)
                        {
                            double d = materialInsulated.Diamter;
                            string strId = materialInsulated.SpcoId;

                            // 查找是否有此规格的保温
                            Record record = Find(listRecords, strId, d);

                            // A new pair of SpcoId and diameter starts a record. Its length is
                            // divided by 1000 and each area by 1000000, so a length of 2500
                            // becomes 2.5 and an area of 3000000 becomes 3.
                            if (record == null)
                            {
                                record = new Record();

                                record.Diamter = d;
                                record.Id = strId;
                                record.Length = materialInsulated.Length / 1000;
                                record.Areas = new double[materialInsulated.Areas.Length];

                                for (int i = 0; i < materialInsulated.Areas.Length; i++)
                                {
                                    record.Areas[i] = materialInsulated.Areas[i] / 1000000;
                                }

                                // 查找Spco
                                MaterialSpco spco = materialSpcos.Find(strId);

                                // Descriptive fields come from the Spco that matches the id on the
                                // branch where the pair is first seen. If none is found, they stay
                                // null and are written as empty elements.
                                if (spco != null)
                                {
                                    record.MaterialDesc1 = spco.XText;
                                    record.MaterialDesc2 = spco.YText;
                                    record.MaterialDesc3 = spco.ZText;

                                    record.ItemCode = spco.ItemCode;
                                    record.GlobalType = spco.GlobalType;
                                    record.ShortCode = spco.ShortCode;
                                    record.Spec = spco.Spec;
                                    record.Name = spco.Name ;

                                    record.Description1 = spco.RText;
                                    record.Description2 = spco.SText;
                                    record.Description3 = spco.TText;

                                }

                                listRecords.Add(record);
                            }
                            else
                            {
                                // A repeated pair adds the same scaled length and areas onto the
                                // existing record, so pieces of 2500 and 1500 give a length of 4.
                                // The spec texts keep the values set by the first piece.
                                record.Length += materialInsulated.Length / 1000;

                                for (int i = 0; i < materialInsulated.Areas.Length; i++)
                                {
                                    record.Areas[i] += materialInsulated.Areas[i] / 1000000;
                                }
                            }
                        }
                    }
                }
            }

            // 排序

            listRecords.Sort(Compare);

            // 编号
            int seq = 0;
            // Numbering runs after sorting, so Seq follows the sorted order starting at 1.
            foreach (Record record in listRecords)
            {
                record.Seq = ++seq;
            }

            return listRecords;
        }


        /// <summary>
        /// 排序时比较,先按Id,然后按直径
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int Compare(Record x, Record y)
        {
            // Ids are compared with string.CompareTo, which is culture-sensitive. Equal ids fall
            // back to ascending diameter, so (A, 50), (A, 80) and (B, 20) sort in that order.
            int nResult = x.Id.CompareTo(y.Id);

            if (nResult == 0)
            {
                if (x.Diamter > y.Diamter)
                {
                    return 1;
                }
                else if (x.Diamter < y.Diamter)
                {
                    return -1;
                }
                else
                {
                    // Two different records do not reach this case, because Find keeps at most one
                    // record per exact pair of id and diameter.
                    return 0;
                }
            }

            return nResult;
        }

        /// <summary>
        /// 查找某种规格的保温
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="dDiamter"></param>
        /// <returns></returns>
        private Record Find(List<Record> records, string strId, double dDiamter)
        {
            foreach (Record record in records)
            {
                // Diameters must be exactly equal as doubles to merge, so 50.0 and 50.0001 produce
                // separate records.
                if (record.Id == strId && record.Diamter == dDiamter)
                {
                    return record;
                }
            }

            return null;
        }

        /// <summary>
        /// 保温统计记录
        /// </summary>
        private class Record
        {
            /// <summary>
            /// Field names follow the Spco texts they hold: the X, Y and Z texts back MaterialDesc1
            /// to 3, and the R, S and T texts back Description1 to 3.
            /// </summary>
            private int m_nSeq;
            private double m_dDiamter;
            private string m_strId;
            private double m_dLength;
            private double[] m_dAreas;
            private string m_strGType;
            private string m_strRText;
            private string m_strSText;
            private string m_strTText;
            private string m_strName;
            private string m_strSpec;
            private string m_strShortCode;
            private string m_strItemCode;
            private string m_strXText;
            private string m_strYText;
            private string m_strZText;

            public int Seq
            {
                get
                {
                    return m_nSeq;
                }

                set
                {
                    m_nSeq = value;
                }
            }

            public double Diamter
            {
                get
                {
                    return this.m_dDiamter;
                }

                set
                {
                    this.m_dDiamter = value;
                }
            }

            public string Id
            {
                get
                {
                    return this.m_strId;
                }

                set
                {
                    this.m_strId = value;
                }
            }

            public double Length
            {
                get
                {
                    return this.m_dLength;
                }

                set
                {
                    this.m_dLength = value;
                }
            }

            /// <summary>
            /// The array length is set by the first insulated piece of the pair, and its values are
            /// already divided by 1000000.
            /// </summary>
            public double[] Areas
            {
                get
                {
                    return this.m_dAreas;
                }

                set
                {
                    this.m_dAreas = value;
                }
            }

            public string ItemCode
            {
                get
                {
                    return this.m_strItemCode;
                }

                set
                {
                    this.m_strItemCode = value;
                }
            }

            public string GlobalType
            {
                get
                {
                    return this.m_strGType;
                }

                set
                {
                    this.m_strGType = value;
                }
            }

            public string Description1
            {
                get
                {
                    return this.m_strRText;
                }

                set
                {
                    this.m_strRText = value;
                }
            }

            public string Description2
            {
                get
                {
                    return this.m_strSText;
                }

                set
                {
                    this.m_strSText = value;
                }
            }

            public string Description3
            {
                get
                {
                    return this.m_strTText;
                }

                set
                {
                    this.m_strTText = value;
                }
            }

            public string ShortCode
            {
                get
                {
                    return this.m_strShortCode;
                }

                set
                {
                    this.m_strShortCode = value;
                }
            }

            public string Spec
            {
                get
                {
                    return this.m_strSpec;
                }

                set
                {
                    this.m_strSpec = value;
                }
            }

            public string Name
            {
                get
                {
                    return this.m_strName;
                }

                set
                {
                    this.m_strName = value;
                }
            }

            public string MaterialDesc1
            {
                get
                {
                    return this.m_strXText;
                }

                set
                {
                    this.m_strXText = value;
                }
            }

            public string MaterialDesc2
            {
                get
                {
                    return this.m_strYText;
                }

                set
                {
                    this.m_strYText = value;
                }
            }

            public string MaterialDesc3
            {
                get
                {
                    return this.m_strZText;
                }

                set
                {
                    this.m_strZText = value;
                }
            }
        }
    }
}
