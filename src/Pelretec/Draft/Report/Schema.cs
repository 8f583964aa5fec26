/*
 * Describes a report's layout as a set of named columns plus the rows filled against it, and
 * writes that data out as XML or as an indented text outline. A schema with an item name writes
 * every record as its own item element. A schema without one writes only the first record's values
 * directly under the root. Callers create a schema with a static factory, add all columns, then
 * call CreateBlankRecord, fill values through the record's indexer and add the record with
 * AddRecord. Columns must come first, because a record only carries the columns that existed when
 * it was made.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 异形管清册架构。
    /// 异形管清册架构允许定制用户喜爱的报表架构。
    /// </summary>
    public sealed class Schema
    {
        private string m_strName;    //# 架构名称
        private string m_strItemName;  //# 架构列的数据，对应Item名，当报表需要统计数据时，
                                // 还会包含多个Item，此名称标识多个数据。
        private System.Collections.Generic.SortedList<string, Column> m_listNameToColumn = new System.Collections.Generic.SortedList<string, Column>();
        private List<Record> m_listRecords = new List<Record>();
        /// <summary>
        /// Nothing here reads the tag; Clear resets it to null.
        /// </summary>
        private object m_objTag;

        /// <summary>
        /// Columns are kept sorted by name under the default string comparer, so blank records and
        /// all output list columns in name order, not in the order they were added.
        /// </summary>
        internal System.Collections.Generic.SortedList<string, Column> Columns
        {
            get { return m_listNameToColumn; }
        }

        public List<Record> Records
        {
            get { return m_listRecords; }
        }

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        public string ItemName
        {
            get { return m_strItemName; }
            set { m_strItemName = value; }
        }

        public object Tag
        {
            get
            {
                return m_objTag;
            }
            set { m_objTag = value; }
        }

        /// <summary>
        /// 创造包含多个相同类型的数据项目，
        /// 例如土建统计表，管道统计表。
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strItemName"></param>
        /// <returns></returns>
        public static Schema CreateMutiSchema(string strName, string strItemName)
        {
            return new Schema(strName, strItemName);
        }
        /// <summary>
        /// 创建包含多个同类型数据项目
        /// 与CreateMutiSchema(string,string)功能完全相同，仅多指定一个参数，简化代码书写。
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static Schema CreateMutiSchema(string strName)
        {
            // Supplies a fixed default item name, so callers only give the schema name.
            const string STR_ITEM_NAME = "统计项";
            return CreateMutiSchema(strName, STR_ITEM_NAME);
        }
        /// <summary>
        /// 创建包含一个记录的Schema，
        /// 例如材料汇总清册，材料规格表都是这样表示报表架构的。
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static Schema CreateSingleSchema(string strName)
        {
            // A null item name marks the single-record form that GetSchemaString and ToXmlElement
            // check for.
            return new Schema(strName, null);
        }

        /// <summary>
        /// 初始化一个报表架构。
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strItemName"></param>
        private Schema(string strName, string strItemName)
        {
            this.Name = strName;
            this.ItemName = strItemName;
        }

        /// <summary>
        /// 创建一个与当前Schema匹配，并且值为null的Record。
        /// </summary>
        /// <returns></returns>
        public Record CreateBlankRecord()
        {
            // A schema with no columns cannot make records, and columns added after this call are
            // missing from the returned record.
            if (m_listNameToColumn.Count == 0)
            {
                throw new Exception("架构没有列信息，无法创建记录！");
            }
            Record record  =new Record();
            record.OwnerSchema = this;
            // Every current column name gets a null value, which GetTextValue later writes as
            // empty text.
            record.ColumnNameToValue = new SortedList<string, object>();//存储(列名, 列值)对。
            foreach (string strName in this.Columns.Keys)
            {
                record.ColumnNameToValue.Add(strName, null);
            }
            return record;
        }

        /// <summary>
        /// 清除记录。
        /// </summary>
        public void Clear()
        {
            // Unlike ClearRecord, this also drops the columns and the tag and sets both names to
            // empty strings. An empty ItemName is not null, so a cleared schema is written in the
            // multi-item form.
            m_listRecords.Clear();
            m_listNameToColumn.Clear();
            m_objTag = null; 
            m_strName = string.Empty; m_strItemName = string.Empty;
        }

        /// <summary>
        /// 清除记录。
        /// </summary>
        public void ClearRecord()
        {
            // Keeps the columns, names and tag, so the schema can be refilled with new blank
            // records.
            m_listRecords.Clear();
        }
        /// <summary>
        /// 添加一个报表列。
        /// 调用此方式添加的列，是可显示的。
        /// </summary>
        /// <param name="column"></param>
        public void AddColumn(Column column)
        {
            // Visibility is not checked, so hidden and visible columns are stored alike; null
            // names and names already present throw.
            if (column.Name == null)
            {
                throw new Exception("列的名称不能为空！");
            }
            bool bContains =  m_listNameToColumn.ContainsKey(column.Name);
            if (bContains)
            {
                throw new Exception("列" + column.Name + "已存在于架构！");
            }

            m_listNameToColumn.Add(column.Name, column);
        }

        /// <summary>
        /// 添加一个报表列。
        /// 调用此方式添加的列，是可显示的。
        /// </summary>
        /// <param name="strColumnName"></param>
        public void AddColumn(string strColumnName)
        {
            AddColumn(new Column(strColumnName));
        }

        /// <summary>
        /// 添加一个报表记录。
        /// </summary>
        /// <param name="record"></param>
        public void AddRecord(Record record)
        {
            if (record == null)
            {
                throw new ArgumentNullException("record");
            }
            // Records not made by CreateBlankRecord lack an owner or value map and are refused.
            if (record.OwnerSchema == null
                || record.ColumnNameToValue == null)
            {
                throw new Exception("要添加的记录不是由Schema创建的！");
            }
            else if (record.ColumnNameToValue.Count != m_listNameToColumn.Count)
            {
                // This check catches records created before a column was added: a record made with
                // 3 columns is refused once the schema has 4. Only the count is compared, not the
                // names or the owning schema.
                throw new Exception("要添加的记录数据个数，和列的个数不相等！");
            }

            // Adding the same record object twice keeps a single entry.
            bool bContains = m_listRecords.Contains(record);
            if (!bContains)
            {
                m_listRecords.Add(record);
            }
        }

        //#--------------------- 其他的帮助方法
        public string ToSchemaString()
        {
            return GetSchemaString(0);
        }

        private string GetSchemaString(int nLayer)
        {
            // Each nesting level is one tab. For a single-record schema named T with columns A and
            // B, the lines are <T>, then a tab and <A/>, then a tab and <B/>, then </T>.
            StringBuilder strSb = new StringBuilder(1024);
            strSb.Append('\t', nLayer).AppendFormat("<{0}>", Name).AppendLine("");
            if (this.ItemName != null)
            {
                StringBuilder strSbItem = new StringBuilder(1024);
                strSbItem.Append('\t', nLayer + 1).AppendFormat("<{0}>", ItemName).AppendLine("");

                foreach (KeyValuePair<string, Column> pair in Columns)
                {
                    strSbItem.Append('\t', nLayer + 2).AppendFormat("<{0}/>", pair.Value.Name).AppendLine("");
                }

                strSbItem.Append('\t', nLayer + 1).AppendFormat("</{0}>", ItemName).AppendLine("");
                strSb.Append(strSbItem.ToString());
                strSb.Append(strSbItem.ToString());
            }
            else
            {
                foreach (KeyValuePair<string, Column> pair in Columns)
                {
                    strSb.Append('\t', nLayer + 1).AppendFormat("<{0}/>", pair.Value.Name).AppendLine("");
                }
            }

            strSb.Append('\t', nLayer).AppendFormat("</{0}>", Name).AppendLine("");

            return strSb.ToString();
        }

        public XmlElement ToXmlElement(XmlDocument doc, MaterialSpec mSpec)
        {
            // Element names come straight from Name, ItemName and the column names, so each must
            // be a valid XML name or XmlDocument.CreateElement throws.
            XmlElement eRoot = doc.CreateElement(Name);
            if (ItemName != null)
            {
                foreach (Record record in Records)
                {
                    XmlElement eItem = doc.CreateElement(ItemName);
                    eRoot.AppendChild(eItem);
                    foreach (KeyValuePair<string, object> pair in record.ColumnNameToValue)
                    {
                        XmlElement eValue = doc.CreateElement(pair.Key);
                        eValue.InnerText = GetTextValue(pair.Value,mSpec);
                        eItem.AppendChild(eValue);
                    }
                }
            }
            else if (Records.Count > 0)
            {
                // Without an item name, only the first record is written and any further records
                // are ignored; with no records the root element is empty.
                Record aRecord = Records[0];
                foreach (KeyValuePair<string, object> pair in aRecord.ColumnNameToValue)
                {
                    XmlElement eValue = doc.CreateElement(pair.Key);
                    eValue.InnerText = GetTextValue(pair.Value,  mSpec);
                    eRoot.AppendChild(eValue);
                }
            }

            return eRoot;
        }
        /// <summary>
        /// Gives the same output as the other overload but reads the supplied list instead of
        /// Records, so a caller can write a filtered or reordered subset. The records are not
        /// checked against this schema.
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument doc, MaterialSpec mSpec, List<Record> records)
        {
            XmlElement eRoot = doc.CreateElement(Name);
            if (ItemName != null)
            {
                foreach (Record record in records)
                {
                    XmlElement eItem = doc.CreateElement(ItemName);
                    eRoot.AppendChild(eItem);
                    foreach (KeyValuePair<string, object> pair in record.ColumnNameToValue)
                    {
                        XmlElement eValue = doc.CreateElement(pair.Key);
                        eValue.InnerText = GetTextValue(pair.Value, mSpec);
                        eItem.AppendChild(eValue);
                    }
                }
            }
            else if (records.Count > 0)
            {
                Record aRecord = records[0];
                foreach (KeyValuePair<string, object> pair in aRecord.ColumnNameToValue)
                {
                    XmlElement eValue = doc.CreateElement(pair.Key);
                    eValue.InnerText = GetTextValue(pair.Value, mSpec);
                    eRoot.AppendChild(eValue);
                }
            }

            return eRoot;
        }



        /// <summary>
        /// Turns a cell value into text. Null, zero numbers and any type other than string, double
        /// or int all give empty text. For example, 0.0 and 0 give "" and 7 gives "7". A nonzero
        /// double is rounded by TableService.RoundDouble using mSpec.DecimalNumber before ToString.
        /// </summary>
        private string GetTextValue(object obj, MaterialSpec mSpec)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            if (obj is string)
            {
                return (string)obj;
            }
            else if (obj is double)
            {
                double dValue = (double)obj;
                if (dValue != 0)
                {
                    return TableService.RoundDouble(dValue, mSpec.DecimalNumber).ToString();
                }
            }
            else if (obj is int)
            {
                if ((int)obj != 0)
                {
                    return ((int)obj).ToString();
                }
            }
            return string.Empty;
        }
    }
}
