namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 列属性。
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Name is the key used in Schema.Columns and in each Record, and it becomes an XML element
        /// name on output, so it must be a valid XML name.
        /// </summary>
        private string m_strName = "";
        private string m_strMethod  = "";
        private ValueType m_eValueType;
        /// <summary>
        /// Visible is only stored here; Schema's XML and schema-string output write every column
        /// whatever its value.
        /// </summary>
        private bool m_bVisible = true; // 当前列是什么显示，默认情况下显示所有列，例外的就是不显示的列。

        /// <summary>
        /// 列名
        /// </summary>
        public string Name
        {
            get { return m_strName;}
              set{ m_strName = value;}
            }

        /// <summary>
        /// 数据类型
        /// </summary>
        public ValueType VType
        {
            get { return m_eValueType;}
            set{m_eValueType = value;}
        }

        /// <summary>
        /// 备注文本
        /// </summary>
        public string Method
        {
            get{return m_strMethod;}
            set{m_strMethod = value;}
        }

        /// <summary>
        /// 控制是否显示列，默认情况为显示。
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
            }
        }

        /// <summary>
        /// 列使用的数据类型。
        /// </summary>
        public enum ValueType
        {
            eUnset = 0,
            eString = 1,
            eDouble = 2,
            eBool = 3,
            eObject = 4
        }

        /// <summary>
        /// Creates the Column, and sets the Name and Method properties on it.
        /// </summary>
        /// 
        /// <param name="strName"> 
        /// Initial value of the <see cref="Name"/> property. 
        /// </param>
        /// 
        /// <param name="strMethod"> 
        /// Initial value of the <see cref="Method"/> property. 
        /// </param>
        /// 
        /// <param name="eType"> 
        /// Initial value of the <see cref="VType"/> property. 
        /// </param>
        public Column(string strName, string strMethod, ValueType eType)
        {
            this.Name = strName;
            this.Method = strMethod;
            this.VType = eType;
        }

        /// <summary>
        /// Convenience constructors leave Method empty and VType as eUnset; only the bool overload
        /// changes Visible.
        /// </summary>
        public Column(string strName) : this(strName, "", ValueType.eUnset)
        { }

        public Column(string strName, bool bVisible) : this(strName, "", ValueType.eUnset)
        {
            Visible = bVisible; 
        }

        public Column() : this("", "", ValueType.eUnset)
        { }
    }
}
