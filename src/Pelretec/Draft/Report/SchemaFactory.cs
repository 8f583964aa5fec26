using System.Collections.Generic;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 图纸报告架构工厂。
    /// </summary>
    public abstract class SchemaFactory
    {
        /// <summary>
        /// 创建架构数据。
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="items"></param>
        /// <param name="mSpec"></param>
        public abstract void Create(Schema schema, List<BasalItem> items, MaterialSpec mSpec);
    }
}
