/*
 * One report row: a map from column name to value, tied to the Schema that created it. The indexer
 * reads and writes only existing columns, and AddToSchema adds the row to its schema.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 一行记录数据。
    /// </summary>
    public class Record
    {
        internal Schema OwnerSchema;
        internal System.Collections.Generic.SortedList<string, object> ColumnNameToValue;

        internal Record() { }
        /// <summary>
        /// Only names present when the record was created are accepted, so the indexer can never
        /// add a column. A null name throws ArgumentNullException and an unknown name throws.
        /// </summary>
        public object this[string strColumnName]
        {
            get
            {
                if (strColumnName == null)
                {
                    throw new ArgumentNullException();
                }
                else if (! ColumnNameToValue.ContainsKey(strColumnName))
                {
                    throw new Exception("不存的索引: " + strColumnName);
                }
                return ColumnNameToValue[strColumnName];
            }
            set
            {
                if (strColumnName == null)
                {
                    throw new ArgumentNullException();
                }
                else if (!ColumnNameToValue.ContainsKey(strColumnName))
                {
                    throw new Exception("不存的索引: " + strColumnName);
                }
                ColumnNameToValue[strColumnName] = value;
            }
        }

        public void AddToSchema()
        {
            bool bContains = OwnerSchema.Records.Contains(this);
            if (!bContains)
            {
                OwnerSchema.AddRecord(this);
            }
        }
    }
}
