/*
 * Declares a contract that splits a list of BasalItem values into keyed groups by branch, type,
 * material and similar properties.
 */
namespace Pelretec.Draft.Report
{
    using System.Collections.Generic;
    
    public interface IBaseItemFactory
    {
        /// <summary>
        /// The branch and Spco groupings use object keys, and every other grouping is keyed by
        /// string.
        /// </summary>
        Dictionary<object, List<BasalItem>> GroupByBranch(List<BasalItem> basalItems);
        Dictionary<string, List<BasalItem>> GroupByGType(List<BasalItem> listTemp);
        Dictionary<string, List<BasalItem>> GroupByGTypeAndSType(List<BasalItem> listTemp);
        Dictionary<string, List<BasalItem>> GroupByMaterial(List<BasalItem> listTemp);
        Dictionary<object, List<BasalItem>> GroupBySpco(List<BasalItem> listTemp);
        Dictionary<string, List<BasalItem>> GroupBySType(List<BasalItem> listTemp);
    }
}
