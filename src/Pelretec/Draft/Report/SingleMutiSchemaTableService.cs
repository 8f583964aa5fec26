/*
 * Base for table services that own exactly one multi-record schema. InitializeSchema builds that
 * schema from the service's Name and from column-name constants declared on the subclasses. The
 * Schema setter keeps the inherited Schemas collection holding only that one schema. Subclasses
 * create records with CreateBlankRecord and attach them either with AddRecord or by passing true.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 只有一个多记录架构的表格服务。默认的架构以表格名称命名，
    /// 其列为子类（及其基类）中名为"C数字_..."的静态字符串字段的值。
    /// </summary>
    public abstract class SingleMutiSchemaTableService : TableService
    {
        /// <summary>
        /// 表格唯一的架构
        /// </summary>
        private Schema m_schema;

        /// <summary>
        /// 获取或设置表格唯一的架构（设置时替换Schemas中原来的架构）
        /// </summary>
        public Schema Schema
        {
            get { return m_schema; }
            set
            {
                // The old schema is removed before the new one is added, so Schemas never holds
                // two. Assigning null just removes the current schema.
                if (m_schema != null)
                {
                    Schemas.Remove(m_schema);
                }
                m_schema = value;
                if (m_schema != null)
                {
                    Schemas.Add(m_schema);
                }
            }
        }

        protected override void InitializeSchema()
        {
            Schema = Schema.CreateMutiSchema(Name);
            // The pattern is "C", then digits, then an underscore, so C1_Name and C12_Size match.
            // C_Name or Col1_Name are skipped.
            Regex regColumnField = new Regex(@"^C\d+_");
            // The loop walks from the concrete type up to, but not including, this class. Each
            // level contributes only its own declared fields, and columns from derived classes are
            // added before those of their base classes.
            for (System.Type type = GetType(); type != typeof(SingleMutiSchemaTableService); type = type.BaseType)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Static
                    | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields)
                {
                    if (field.FieldType != typeof(string) || !regColumnField.IsMatch(field.Name))
                    {
                        continue;
                    }
                    string strColumnName = field.GetValue(null) as string;
                    // A field holding null is skipped. A value that is already a column is not
                    // added again, so two fields both holding "Length" give one column.
                    if (strColumnName != null && !Schema.Columns.ContainsKey(strColumnName))
                    {
                        Schema.AddColumn(strColumnName);
                    }
                }
            }
        }

        /// <summary>
        /// 创建架构的空记录
        /// </summary>
        protected Record CreateBlankRecord()
        {
            return Schema.CreateBlankRecord();
        }

        /// <summary>
        /// 创建架构的空记录，bAddToSchema为true时即加入架构（之后填写的值随记录一起输出）
        /// </summary>
        protected Record CreateBlankRecord(bool bAddToSchema)
        {
            Record record = Schema.CreateBlankRecord();
            if (bAddToSchema)
            {
                record.AddToSchema();
            }
            return record;
        }

        /// <summary>
        /// 把记录加入架构
        /// </summary>
        protected void AddRecord(Record record)
        {
            Schema.AddRecord(record);
        }
    }
}
