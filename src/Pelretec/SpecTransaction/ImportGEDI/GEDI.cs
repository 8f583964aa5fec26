/*
 * Plain data holders for GEDI import. GEDISDTE keeps a name, a symbol key and the R, S and T
 * texts, and GEDICMPD keeps a name, three STDH texts and the WEIG and IWEIG values. Both derive
 * from GEDINode and add no logic beyond get and set pairs over private fields. Every field starts
 * as an empty string or a new GEDIName, so a freshly made object returns no null until a caller
 * assigns one.
 */
using System;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.CommonTransaction;
using Pelretec.SpecTransaction.EditService;
namespace Pelretec.SpecTransaction.ImportGEDI
{
    //sdte
    public class GEDISDTE : GEDINode
    {
        public GEDIName SDTEName
        {
            set
            {
                this.m_SDTEName = value;
            }
            get
            {
                return this.m_SDTEName;
            }
        }
        /// <summary>
        /// 如果取不到某字段，则组合为：item (attribute)，用于找到PDMS数据
        /// </summary>
        public string SymbolKey
        {
            get
            {
                return this.m_strSymbolKey;
            }
            set
            {
                this.m_strSymbolKey = value;
            }
        }
        /// <summary>
        /// R:内径
        ///</summary>
        public string RText
        {
            get { return this.m_strRText; }
            set { this.m_strRText = value; }
        }
        /// <summary>
        ///S:中相距离
        /// </summary>
        public string SText
        {
            get { return this.m_strSText; }
            set { this.m_strSText = value; }
        }
        /// <summary>
        ///T:壁厚或重量
        /// </summary>
        public string TText
        {
            get { return this.m_strTText; }
            set { this.m_strTText = value; }
        }
        /// <summary>
        /// Each instance gets its own new GEDIName, so two SDTE records never share one name object
        /// by default.
        /// </summary>
        private GEDIName m_SDTEName = new GEDIName();
        private string m_strSymbolKey = String.Empty;
        private string m_strRText = String.Empty;
        private string m_strSText = String.Empty;
        private string m_strTText = String.Empty;
    }

    //cmpd
    public class GEDICMPD : GEDINode
    {
        public GEDIName CmpdName
        {
            set { this.m_CmpdName = value; }
            get { return this.m_CmpdName; }
        }
        /// <summary>
        /// 系列，符号符，如果不在表中，就直接写
        /// </summary>
        public string STDH1
        {
            set { this.m_strSTDH1 = value; }
            get { return this.m_strSTDH1; }
        }
        public string STDH2
        {
            set { this.m_strSTDH2 = value; }
            get { return this.m_strSTDH2; }
        }
        public string STDH3
        {
            set { this.m_strSTDH3 = value; }
            get { return this.m_strSTDH3; }
        }
        /// <summary>
        /// WEIG and IWEIG are kept as raw strings; nothing here parses or checks them as numbers.
        /// </summary>
        public string WEIG
        {
            set { this.m_strWEIG = value; }
            get { return this.m_strWEIG; }
        }
        public string IWEIG
        {
            set { this.m_strIWEIG = value; }
            get { return this.m_strIWEIG; }
        }
        /// <summary>
        /// Each GEDICMPD likewise gets its own GEDIName rather than a shared one.
        /// </summary>
        private GEDIName m_CmpdName = new GEDIName();
        private string m_strSTDH1 = String.Empty;
        private string m_strSTDH2 = String.Empty;
        private string m_strSTDH3 = String.Empty;
        private string m_strWEIG = String.Empty;
        private string m_strIWEIG = String.Empty;
    }

}
