using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelretec.SpecTransaction
{
    /// <summary>
    /// 编目转换规格库规则配置
    /// </summary>
    public class CataToSpecConfig
    {
        /// <summary>
        /// 材料分区
        /// </summary>
        private string m_strMaterialSection;

        /// <summary>
        /// 配管规格
        /// </summary>
        private string m_strSpwlName;

        /// <summary>
        /// 编管元件表名称
        /// </summary>
        private string m_strCataName;

        /// <summary>
        /// 材料分区
        /// </summary>
        public string MaterialSection { get => m_strMaterialSection; set => m_strMaterialSection = value; }

        /// <summary>
        /// 配管规格
        /// </summary>
        public string SpwlName { get => m_strSpwlName; set => m_strSpwlName = value; }

        /// <summary>
        /// 编管元件表名称
        /// </summary>
        public string CataName { get => m_strCataName; set => m_strCataName = value; }

        /// <summary>
        /// Initialized to an empty list, so a new config or one read without this element never
        /// yields null for SpecToCateMaps.
        /// </summary>
        private List<SpecToCateMap> m_strSpecToCateMaps = new List<SpecToCateMap>();

        /// <summary>
        /// 规格到类别映射
        /// </summary>
        public List<SpecToCateMap> SpecToCateMaps { get => m_strSpecToCateMaps; set => m_strSpecToCateMaps = value; }
    }

    /// <summary>
    /// 配管规格 编目类别 映射转换
    /// </summary>
    public class SpecToCateMap
    {
        /// <summary>
        /// 配管规格
        /// </summary>
        private string m_strSpecName;

        /// <summary>
        /// 配管规格
        /// </summary>
        public string SpecName { get => m_strSpecName; set => m_strSpecName = value; }

        /// <summary>
        /// 压力
        /// </summary>
        private string m_strPress;

        /// <summary>
        /// 压力
        /// </summary>
        public string Press { get => m_strPress; set => m_strPress = value; }

        /// <summary>
        /// 温度
        /// </summary>
        private string m_strTemp;

        /// <summary>
        /// 温度
        /// </summary>
        public string Temp { get => m_strTemp; set => m_strTemp = value; }

        /// <summary>
        /// 元件材料
        /// </summary>
        private string m_strMaterial;

        /// <summary>
        /// 元件材料
        /// </summary>
        public string Material { get => m_strMaterial; set => m_strMaterial = value; }

        /// <summary>
        /// Initialized to an empty list for the same reason; one specification can map to several
        /// catalogue categories.
        /// </summary>
        private List<CategoryInfo> m_strCateNames = new List<CategoryInfo>();

        /// <summary>
        /// 对应编目名称
        /// </summary>
        public List<CategoryInfo> CategoryInfos { get => m_strCateNames; set => m_strCateNames = value; }
    }

    /// <summary>
    /// 编目类型名称
    /// </summary>
    public class CategoryInfo
    {
        /// <summary>
        /// 元件材料
        /// </summary>
        private string m_strMaterial;

        /// <summary>
        /// 元件材料
        /// </summary>
        [XmlAttribute]
        public string Material { get => m_strMaterial; set => m_strMaterial = value; }

        /// <summary>
        /// 编目名称
        /// </summary>
        private string m_strName;

        /// <summary>
        /// 编目名称
        /// </summary>
        [XmlAttribute]
        public string Name { get => m_strName; set => m_strName = value; }

        /// <summary>
        /// 编目类型
        /// </summary>
        private string m_strType;

        /// <summary>
        /// 编目类型
        /// </summary>
        [XmlAttribute]
        public string Type { get => m_strType; set => m_strType = value; }

        /// <summary>
        /// 编目描述
        /// </summary>
        private string m_strDesc;

        /// <summary>
        /// 编目描述
        /// </summary>
        [XmlAttribute]
        public string Desc { get => m_strDesc; set => m_strDesc = value; }
    }
}
