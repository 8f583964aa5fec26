/*
 * Groups material items in a dictionary of dictionaries, keyed by category name and then by item
 * key. GetSortList returns the categories in enumeration order, with the "TUBE" category moved to
 * the front.
 */
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Excel;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Graphics.GeometricModel;
using RalriNo;

namespace Pelretec.Draft.Report.Tables
{
    public class MaterialCategory : Dictionary<string, Dictionary<string, MaterialItem>>
    {
        #region 公共方法
        /// <summary>
        /// 按照指定排序和规则组排序
        /// </summary>
        public IList<KeyValuePair<string, Dictionary<string, MaterialItem>>> GetSortList()
        {
            IList<KeyValuePair<string, Dictionary<string, MaterialItem>>> list = new List<KeyValuePair<string, Dictionary<string, MaterialItem>>>();

            Dictionary<string, Dictionary<string, MaterialItem>>.Enumerator it = GetEnumerator();

            while (it.MoveNext())
            {
                // Dictionary keys are unique, so at most one entry matches and goes to index 0.
                // Every other entry is appended and keeps its enumeration order, so {A, TUBE, B}
                // becomes [TUBE, A, B].
                if (it.Current.Key == "TUBE")
                {
                    list.Insert(0, it.Current);
                }
                else
                {
                    list.Add(it.Current);
                }
            }

            return list;
        }
        #endregion
    }
}
