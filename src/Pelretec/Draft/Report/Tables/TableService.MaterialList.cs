/*
 * Builds a material bill as a three-level tree: shop type, then part type, then item code, each
 * level a dictionary created on demand. GetMeterailCategory, GetMaterialItems and GetMaterialItem
 * each get or create one level. A caller walks them in that order to reach an item and then adds
 * amounts to it, while TryGetMaterial only looks one up. SetPartNumber and ToXml walk the tree in
 * the same order, prefabricated before field made and pipes before other part types, so row
 * numbers follow row order. ToXml and its number formatting read MaterialSpec, which items also
 * copy when they are created.
 */
using System;
using System.Windows.Forms;
using System.Xml;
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
    /// <summary>
    /// Bill of materials grouped as shop type, part type, item code, plus a separate component to
    /// bolt map.
    /// </summary>
    public class MaterialList
    {
        #region 私有成员
        /// <summary>
        /// Exposed through CompToBoltDictory; no method of this class reads or fills it.
        /// </summary>
        Dictionary<string, MaterialItem> m_CompToBoltDictory = new Dictionary<string, MaterialItem>();
        /// <summary>
        /// Capacity 2 matches the two shop types.
        /// </summary>
        MaterialShopType m_MaterialShopType = new MaterialShopType(2);
        /// <summary>
        /// Index 0 is prefabricated and index 1 is field made; GetShopTypeBy and the sort order
        /// depend on this order.
        /// </summary>
        static string[] m_strShopTypes = new string[] { "预制", "现场制" };
        /// <summary>
        /// Must be set before ToXml, whose number formatting and total unit read it without a null
        /// check.
        /// </summary>
        private MaterialSpec m_MaterialSpec;
        #endregion

        #region 公共属性
        public Dictionary<string, MaterialItem> CompToBoltDictory
        {
            get
            {
                return m_CompToBoltDictory;
            }
        }

        public MaterialSpec MaterialSpec
        {
            get
            {
                return m_MaterialSpec;
            }
            set
            {
                m_MaterialSpec = value;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 读取Item
        /// </summary>
        public bool TryGetMaterial(bool bFlag, string strType, string strItemCode, out MaterialItem item)
        {
            // Finds an existing item only; nothing is created on a miss.
            item = null;

            // Looks in the list's own tree, unlike GetMeterailCategory, which takes the tree as an
            // argument.
            MaterialShopType shopType = GetMaterialShopType();

            MaterialCategory category;

            Dictionary<string, MaterialItem> items;

            // A missing shop type, part type or item code at any level returns false with item
            // still null.
            if (shopType.TryGetValue(GetShopTypeBy(bFlag), out category))
            {
                if (category.TryGetValue(strType, out items))
                {
                    if (items.TryGetValue(strItemCode, out item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the list's own tree, not a copy, so changes made through it show in this list.
        /// </summary>
        public MaterialShopType GetMaterialShopType()
        {
            return m_MaterialShopType;
        }

        /// <summary>
        /// Get or create: a missing shop type gets an empty category added and returned.
        /// </summary>
        public MaterialCategory GetMeterailCategory(bool bFlag, MaterialShopType shopType)
        {
            string strShop = GetShopTypeBy(bFlag);

            MaterialCategory category = null;

            // shopType is not checked against this list's tree, so passing another tree adds the
            // category there.
            if (shopType.TryGetValue(strShop, out category))
            {
                return category;
            }

            category = new MaterialCategory();
            // Add cannot collide here, as the lookup just missed.
            shopType.Add(strShop, category);

            return category;
        }

        /// <summary>
        /// Get or create the item map for a part type within the category.
        /// </summary>
        public Dictionary<string, MaterialItem> GetMaterialItems(string strGType, MaterialCategory category)
        {
            Dictionary<string, MaterialItem> items = null;

            if (category.TryGetValue(strGType, out items))
            {
                return items;
            }

            items = new Dictionary<string, MaterialItem>();
            // Same get-or-create pattern one level down, keyed by part type.
            category.Add(strGType, items);

            return items;
        }

        public MaterialItem GetMaterialItem(string strItemCode, Dictionary<string, MaterialItem> items)
        {
            MaterialItem item = null;

            if (items.TryGetValue(strItemCode, out item))
            {
                return item;
            }

            // New items take the list's current spec; setting MaterialSpec afterwards does not
            // change items already made.
            item = new MaterialItem();
            // Id and the dictionary key are the same item code.
            item.Id = strItemCode;
            item.MaterialSpec = MaterialSpec;

            // Only Id and MaterialSpec are set; text, weights and amounts are left for the caller.
            items.Add(strItemCode, item);

            return item;
        }

        /// <summary>
        /// Numbers items from 1 in the same sorted order ToXml writes them, so call it before ToXml
        /// and again after items are added.
        /// </summary>
        public void SetPartNumber()
        {
            // One counter runs across all shops and categories, so numbers never restart: with 3
            // prefabricated items, the first field item gets 4.
            int n = 0;

            IList<KeyValuePair<string, MaterialCategory>> listShop = GetMaterialShopType().GetSortList();

            foreach (KeyValuePair<string, MaterialCategory> pairShop in listShop)
            {
                IList<KeyValuePair<string, Dictionary<string, MaterialItem>>> listCategory = pairShop.Value.GetSortList();

                foreach (KeyValuePair<string, Dictionary<string, MaterialItem>> pairCategory in listCategory)
                {
                    // Items keep dictionary enumeration order, the same enumeration ToXml uses, so
                    // each number matches its row.
                    Dictionary<string, MaterialItem>.Enumerator item = pairCategory.Value.GetEnumerator();

                    while (item.MoveNext())
                    {
                        // Pre-increment makes the first number 1.
                        item.Current.Value.PartNumber = ++n;
                    }
                }
            }
        }

        public XmlElement ToXml()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement bomElement = doc.CreateElement("管道材料统计表");
            doc.AppendChild(bomElement);

            // Summed from each item's TotalWeight, which is already in the total weight unit, so
            // the suffix below matches.
            double dTotalWeight = 0;

            IList<KeyValuePair<string, MaterialCategory>> listShop = GetMaterialShopType().GetSortList();

            foreach (KeyValuePair<string, MaterialCategory> pairShop in listShop)
            {
                // One 材料类别 element per shop type, in the sorted order, carrying that type's name.
                XmlElement shopItemElement = doc.CreateElement("材料类别");
                shopItemElement.SetAttribute("预制或现场制", pairShop.Key);
                bomElement.AppendChild(shopItemElement);

                IList<KeyValuePair<string, Dictionary<string, MaterialItem>>> listCategory = pairShop.Value.GetSortList();

                foreach (KeyValuePair<string, Dictionary<string, MaterialItem>> pairCategory in listCategory)
                {
                    XmlElement categoryElement = doc.CreateElement("管件分类");
                    // The part type key is turned into a display name before writing; the raw key
                    // is not written.
                    string strType = ClassRelationManager.Instance.GetNameByType(pairCategory.Key);
                    categoryElement.SetAttribute("管件类别名", strType);
                    shopItemElement.AppendChild(categoryElement);

                    Dictionary<string, MaterialItem>.Enumerator item = pairCategory.Value.GetEnumerator();

                    while (item.MoveNext())
                    {
                        // The private overload builds one 材料统计项 element in the same document, so
                        // no import is needed.
                        categoryElement.AppendChild(ToXml(item.Current.Value, doc));

                        // The bill total adds each item's unit-scaled total weight.
                        dTotalWeight += item.Current.Value.TotalWeight;
                    }
                }
            }

            {
                XmlElement totalWeightElement = doc.CreateElement("材料总重");
                // Formatted with the same decimal places as item values, before the unit suffix is
                // added.
                totalWeightElement.InnerText = this.MakeDicimalString(dTotalWeight);

                // MaterialSpec must be set here or this throws; units other than gram or kilogram
                // get no suffix.
                if (MaterialSpec.TotalWeightUnit == WeightUnit.g)
                {
                    totalWeightElement.InnerText += "克";
                }
                else if (MaterialSpec.TotalWeightUnit == WeightUnit.kg)
                {
                    totalWeightElement.InnerText += "千克";
                }

                bomElement.AppendChild(totalWeightElement);
            }

            // The root belongs to the local document, so a caller putting it into another document
            // must import it first.
            return bomElement;
        }
        #endregion

        #region 静态函数
        /// <summary>
        /// True gives prefabricated and false gives field made.
        /// </summary>
        public static string GetShopTypeBy(bool bFlag)
        {
            // The flag is used only to pick one of the two shop type texts.
            if (!bFlag)
            {
                return m_strShopTypes[1];
            }

            return m_strShopTypes[0];
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 组装Xml
        /// </summary>
        private XmlElement ToXml(MaterialItem mtrItem, XmlDocument document)
        {
            // Child elements are added in a fixed sequence under one 材料统计项 element.
            XmlElement item = document.CreateElement("材料统计项");
            XmlElement element;

            // 序号
            element = document.CreateElement("序号");
            // 0 here means SetPartNumber was not called after the item was added.
            element.InnerText = mtrItem.PartNumber.ToString();
            item.AppendChild(element);

            element = document.CreateElement("代号");
            element.InnerText = mtrItem.ItemCode;
            item.AppendChild(element);

            element = document.CreateElement("简单代号");
            element.InnerText = mtrItem.ShortCode;
            item.AppendChild(element);

            element = document.CreateElement("类型");
            // GType is passed as the type in both branches below.
            string strType = mtrItem.SType;

            // Null or "A" subtype names the type from the general type alone.
            if (strType == null || strType == "A")
            {
                // The general type is passed as both the subtype and the type.
                strType = ClassRelationManager.Instance.GetNameBySType(mtrItem.GType, mtrItem.GType);
            }
            else
            {
                // Otherwise '/', '(' and ')' are removed before lookup, so "B/(C)" becomes "BC".
                string[] strArray = strType.Split(new char[] { '/', '(', ')' });

                // A string with none of the three characters splits into one piece and is used
                // unchanged.
                if (strArray.Length > 1)
                {
                    strType = "";

                    foreach (string str in strArray)
                    {
                        strType += str;
                    }
                }

                strType = ClassRelationManager.Instance.GetNameBySType(strType, mtrItem.GType);
            }
            element.InnerText = strType;
            item.AppendChild(element);

            element = document.CreateElement("规格");
            element.InnerText = mtrItem.Spec;
            item.AppendChild(element);

            element = document.CreateElement("公称直径");
            element.InnerText = mtrItem.Bore;
            item.AppendChild(element);

            element = document.CreateElement("标准");
            element.InnerText = mtrItem.Standard;
            item.AppendChild(element);

            element = document.CreateElement("描述项1");
            element.InnerText = mtrItem.Description1;
            item.AppendChild(element);

            element = document.CreateElement("描述项2");
            element.InnerText = mtrItem.Description2;
            item.AppendChild(element);

            element = document.CreateElement("描述项3");
            element.InnerText = mtrItem.Description3;
            item.AppendChild(element);

            element = document.CreateElement("材料描述项1");
            element.InnerText = mtrItem.MaterialDesc1;
            item.AppendChild(element);

            element = document.CreateElement("材料描述项2");
            element.InnerText = mtrItem.MaterialDesc2;
            item.AppendChild(element);

            element = document.CreateElement("材料描述项3");
            element.InnerText = mtrItem.MaterialDesc3;
            item.AppendChild(element);

            element = document.CreateElement("名字");
            element.InnerText = mtrItem.Name;
            item.AppendChild(element);

            element = document.CreateElement("等级名称");
            element.InnerText = mtrItem.SpecName;
            item.AppendChild(element);

            element = document.CreateElement("数量");
            // Quantity, Weight and TotalWeight are already converted by the item's own
            // MaterialSpec; this only formats them.
            element.InnerText = this.MakeDicimalString(mtrItem.Quantity);
            item.AppendChild(element);

            element = document.CreateElement("单位");
            // Unit text matches the unit Quantity was converted to.
            element.InnerText = mtrItem.Unit;
            item.AppendChild(element);

            element = document.CreateElement("单重");
            element.InnerText = this.MakeDicimalString(mtrItem.Weight);
            item.AppendChild(element);

            element = document.CreateElement("总重");
            element.InnerText = this.MakeDicimalString(mtrItem.TotalWeight);
            item.AppendChild(element);

            element = document.CreateElement("备注");
            element.InnerText = mtrItem.Remark;
            item.AppendChild(element);

            // Empty element, always written, so the output carries a blank field.
            element = document.CreateElement("空白");
            element.InnerText = string.Empty;
            item.AppendChild(element);

            return item;
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// Builds a format with up to DecimalNumber optional places; with 2, 3.14159 gives "3.14"
        /// and 3 gives "3" with no trailing point.
        /// </summary>
        private string MakeDicimalString(double dValue)
        {
            // The part before the colon becomes alignment width 0, so no padding is added; after
            // it comes the custom number format, giving "{0,0:0.##}" for two places.
            string str = "0:0.";

            // Places come from this list's MaterialSpec, even for values an item converted with
            // its own spec.
            for (int n = 0; n < this.MaterialSpec.DecimalNumber; n++)
            {
                str += "#";
            }

            // No format provider is given, so the decimal separator follows the current culture.
            return string.Format("{0," + str + "}", dValue);
        }
        #endregion
    }
}
