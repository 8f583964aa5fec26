using System.Text;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 出图规则：一个出图规则文件的根节点（轴测图和平面图共用）。
    /// Its child nodes are the content, dimension, material and plan settings; the sheet layout is
    /// kept as a compressed Base64 string and read into PlotAndLayoutSpec when it is set.
    /// </summary>
    public class DraftSpec : BaseNode
    {
        private string m_strName;
        private string m_strDataTime;
        private bool m_bIsUsedCalendar = true;
        private string m_strDraftLayoutBase64String;
        private IsoContent m_IsoContent = new IsoContent();
        private IsoDimensionSpec m_DimsionSpec = new IsoDimensionSpec();
        private MaterialSpec m_MaterialSpec = new MaterialSpec();
        private PlanContent m_PlanContent;
        private PlotAndLayoutSpec m_PlotAndLayoutSpec = new PlotAndLayoutSpec();

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string DataTime
        {
            get { return m_strDataTime; }
            set { m_strDataTime = value; }
        }

        /// <summary>
        /// True (as in PlotSpec): the title block takes the current date; false: DataTime.
        /// </summary>
        public bool IsUsedCalendar
        {
            get { return m_bIsUsedCalendar; }
            set { m_bIsUsedCalendar = value; }
        }

        /// <summary>
        /// The sheet layout (the layout designer's XML, compressed). Setting it fills
        /// PlotAndLayoutSpec from it.
        /// </summary>
        public string DraftLayoutBase64String
        {
            get { return m_strDraftLayoutBase64String; }
            set
            {
                m_strDraftLayoutBase64String = value;
                SpecTranslator.TranslatSpec(value, this);
            }
        }

        public PlotAndLayoutSpec PlotAndLayoutSpec
        {
            get { return m_PlotAndLayoutSpec; }
        }

        public IsoContent IsoContent
        {
            get { return m_IsoContent; }
            set { m_IsoContent = value; }
        }

        public IsoDimensionSpec DimsionSpec
        {
            get { return m_DimsionSpec; }
            set { m_DimsionSpec = value; }
        }

        public MaterialSpec MaterialSpec
        {
            get { return m_MaterialSpec; }
            set { m_MaterialSpec = value; }
        }

        /// <summary>
        /// Only plan specs carry it; null in an isometric spec.
        /// </summary>
        public PlanContent PlanContent
        {
            get { return m_PlanContent; }
            set { m_PlanContent = value; }
        }

        public override void AddSub(BaseNode child)
        {
            if (child is IsoContent)
            {
                m_IsoContent = child as IsoContent;
            }
            else if (child is IsoDimensionSpec)
            {
                m_DimsionSpec = child as IsoDimensionSpec;
            }
            else if (child is MaterialSpec)
            {
                m_MaterialSpec = child as MaterialSpec;
            }
            else if (child is PlanContent)
            {
                m_PlanContent = child as PlanContent;
            }
        }

        protected override string CreateChildXml()
        {
            StringBuilder sBuilder = new StringBuilder(1024);
            sBuilder.Append(m_IsoContent.ToXml());
            sBuilder.Append(m_DimsionSpec.ToXml());
            sBuilder.Append(m_MaterialSpec.ToXml());
            if (m_PlanContent != null)
            {
                sBuilder.Append(m_PlanContent.ToXml());
            }
            return sBuilder.ToString();
        }
    }
}
