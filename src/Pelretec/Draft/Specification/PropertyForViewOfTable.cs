/*
 * Holds the settings of a table drawn inside a view: its lower-left position, its size in
 * millimetres, its template file path and whether it is drawn reversed. It also holds a flag
 * marking when model data is needed. Most members store their value unchanged; only TableTemplete
 * converts its input, through PathConvert.GetFullpath.
 */
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Pelretec.Draft.Specification
{
	/// <summary>
	/// 表格（视图中）的属性
	/// </summary>
    public class PropertyForViewOfTable : PropertyForModelContacted
    {
        /// <summary>
        /// Marked NoSerialize, unlike the other members of this class.
        /// </summary>
        [NoSerialize]
        public bool NeedDataInModelCreated
        {
            get
            {
                return m_bNeedDataInModelCreated;
            }
            set
            {
                m_bNeedDataInModelCreated = value;
            }
        }
        /// <summary>
        /// Defaults are no size (Size.None), an empty template path, the origin as position, and
        /// all flags false.
        /// </summary>
        private DraftCommon.Size m_sizeOfTable = DraftCommon.Size.None;
        private string m_strTableTemplete = "";
        private DraftCommon.Point m_leftBottomOfTable = DraftCommon.Point.Origion;
        private bool m_bAutoFitWidth = false;
        private bool m_bShowTableRevers = false;
        private bool m_bNeedDataInModelCreated = false; //OPM创建时才需要指定模型中的对象
        /// <summary>
        /// 表格绘制的区域
        /// </summary>
        public DraftCommon.Point LeftBottomOfTable
        {
            get
            {
                return this.m_leftBottomOfTable;
            }
            set
            {
                this.m_leftBottomOfTable = value;
            }
        }
        /// <summary>
        /// 表格的尺寸大小，单位mm。
        /// </summary>
        public DraftCommon.Size TableSize
        {
            get
            {
                return this.m_sizeOfTable;
            }
            set
            {
                this.m_sizeOfTable = value;
            } 
        }
        /// <summary>
        /// 表格模板文件路径。
        /// </summary>
        [DisplayName("表格模板")]
        public string TableTemplete
        {
            get
            {
                return this.m_strTableTemplete;
            }
            set
            {
                // The stored value is the converted full path, so reading it back may differ from
                // what was assigned. The initial empty string stays unconverted until a value is
                // set.
                this.m_strTableTemplete = FrameWork.PathConvert.GetFullpath(value);
            }
        }
        /// <summary>
        /// 逆向显示表格时，表头在数据项的下方。
        /// </summary>
        [Description("是否逆向显示表格。\n逆向显示表格时，表头在数据项的下方。")]
        public bool ShowTableRevers
        {
            get
            {
                return this.m_bShowTableRevers;
            }
            set
            {
                this.m_bShowTableRevers = value;
            }
        }
        
       
    }
}
