/*
 * Groups material categories under a shop-type key. GetSortList returns them with the entry whose
 * key matches MaterialList.GetShopTypeBy(true) placed first.
 */
using System.Windows.Forms;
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
    public class MaterialShopType : Dictionary<string, MaterialCategory>
    {
        #region 构造函数
        /// <summary>
        /// The capacity only pre-sizes the dictionary and does not limit how many shop types can be
        /// added.
        /// </summary>
        public MaterialShopType(int nCapacity)
            : base(nCapacity)
        {
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 获取物料类型预制/现场制排序列表
        /// </summary>
        public IList<KeyValuePair<string, MaterialCategory>> GetSortList()
        {
            IList<KeyValuePair<string, MaterialCategory>> list = new List<KeyValuePair<string, MaterialCategory>>();

            Dictionary<string, MaterialCategory>.Enumerator it = GetEnumerator();

            while (it.MoveNext())
            {
                // GetShopTypeBy(true) is evaluated for each entry. The unique matching key is
                // inserted at index 0, and the rest keep enumeration order.
                if (it.Current.Key == MaterialList.GetShopTypeBy(true))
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
