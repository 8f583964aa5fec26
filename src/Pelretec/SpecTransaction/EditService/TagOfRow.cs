/*
 * Tag types for SCOM grids. TagOfColumnScom records the kind of value a column holds and, for
 * parameter columns, a parameter reference index. Its constructor is private, so instances come
 * only from its four factory methods, which fix the not-null flag and index for each kind.
 * TagOfRowScom exposes the row's Node and NodeTemp as components and resolves a PROPCON node,
 * preferring the row's Spco over a lookup in the config service.
 */
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;


namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// 与 SCOM 中的参数参考编号相关的列
    /// </summary>
    public sealed class TagOfColumnScom : TagOfColumn
    {
        #region 类属性

        /// <summary>
        /// 该列放置的数据的类型
        /// </summary>
        public enum PropertyType
        {
            eStandardProperty,
            eParamValue,
            eWeight,
            eThickness1,
            eThickness2,
            eThickness3,
            eBoltSetRef,
            eDefaultMText,
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public PropertyType DataType { get { return m_ePropertyType; } }

        /// <summary>
        /// 参数参考编号
        /// </summary>
        public int ParamIndex { get { return m_nParamIndex; } }

        #endregion

        #region 私有变量

        PropertyType m_ePropertyType;
        /// <summary>
        /// -1 means no parameter index; only CreateParamValueTag stores another value.
        /// </summary>
        int m_nParamIndex = -1;

        #endregion

        #region 工厂函数

        /// <summary>
        /// 构造一个参数列标签
        /// </summary>
        public static TagOfColumnScom CreateParamValueTag(int nIndex, string strDes)
        {
            // Parameter value columns are always not-null and carry the given index.
            return new TagOfColumnScom(PropertyType.eParamValue,
                strDes, true, nIndex);
        }

        /// <summary>
        /// 构造一个其他类型的标签
        /// </summary>
        public static TagOfColumnScom CreateAdditionalPropertyTag(
           PropertyType eType, string strDes)
        {
            // Additional property columns are always nullable and have index -1.
            return new TagOfColumnScom(eType,
                strDes, false, -1);
        }

        /// <summary>
        /// 构造一个标准的标签
        /// </summary>
        public static TagOfColumnScom CreateStandardPropertyTag(
            string strDes, bool bNotNull)
        {
            // Standard property columns let the caller choose whether a value is required.
            return new TagOfColumnScom(PropertyType.eStandardProperty,
                strDes, bNotNull, -1);
        }

        public static TagOfColumnScom CreateDefaultMTextTag()
        {
            // The default material column is nullable and has no parameter index.
            return new TagOfColumnScom(PropertyType.eDefaultMText,
                "元件的默认材料", false, -1);
        }

        #endregion

        #region 自定类定义

        /// <summary>
        /// 构造一个列标签
        /// </summary>
        /// <param name="eType">该列描述的类型</param>
        /// <param name="strDes">该列的描述</param>
        /// <param name="bNotNull">该列的单元格的值是否不允许为空</param>
        /// <param name="nParamIndex">参数参考编号，没有电厂参数时为 -1</param>
        private TagOfColumnScom(PropertyType eType, string strDes,
            bool bNotNull, int nParamIndex)
            : base(strDes, bNotNull)
        {
            m_ePropertyType = eType;
            m_nParamIndex = nParamIndex;
        }

        #endregion
    }

    /// <summary>
    /// 与 SCOM 中的参数参考编号相关的行
    /// </summary>
    public sealed class TagOfRowScom : TagOfRowCanInSpec
    {
        #region 公共属性

        /// <summary>
        /// 该行可能关联到的 SCOM 数据
        /// </summary>
        public CatalogueComponent Scom
        {
            // The as cast yields null when the row's node is not a Component, so Scom can be null
            // even when Node is set.
            get { return Node as Component; }
            set { Node = value; }
        }

        /// <summary>
        /// TEMP 中的 SCOM
        /// </summary>
        public CatalogueComponent ScomTemp
        {
            get { return NodeTemp as Component; }
            set { NodeTemp = value; }
        }

        /// <summary>
        /// 该行可能关联到的 PROPCON 数据
        /// </summary>
        public NodeObject Propcon
        {
            get
            {
                // A non-null Spco wins. Otherwise a lookup through ConfigService is done on each
                // read, and only when Scom and its Accessor are present. With neither, the result
                // is null.
                if (Spco != null)
                    return Spco.PropconComponentData;
                else if (Scom != null
                    && Scom.Accessor != null)
                {
                    m_nodePropcon = ConfigService.GetPropconPreferScom(Scom);
                    return m_nodePropcon;
                }
                return null;
            }
        }

        #endregion

        #region 私有变量

        /// <summary>
        /// Holds the node found by the most recent ConfigService lookup in Propcon.
        /// </summary>
        NodeObject m_nodePropcon;

        #endregion
    }
}
