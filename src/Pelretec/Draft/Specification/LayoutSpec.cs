/*
 * BaseNode holding six path properties for layout files. Each setter stores the path in relative
 * form through PathConvert.GetRelativepath, and each getter turns it back into a full path with
 * PathConvert.GetFullpath, so callers see full paths while the object keeps relative ones. The
 * CreateAttribute override also passes every value through GetRelativepath, so the attributes it
 * builds carry the relative form.
 */
using Pelretec.FrameWork;

namespace Pelretec.Draft.Specification
{
    public class LayoutSpec : BaseNode
    {
        #region 属性

        string m_strBackingPath;
        public string BackingPath
        {
            get
            {
                return PathConvert.GetFullpath(m_strBackingPath);
            }
            set
            {
                m_strBackingPath = PathConvert.GetRelativepath(value);
            }
        }

        string m_strIconLayout;
        public string IconLayout
        {
            get
            {
                return PathConvert.GetFullpath(m_strIconLayout);
            }
            set
            {
                m_strIconLayout = PathConvert.GetRelativepath(value);
            }
        }

        string m_strPipeMaterialLayout;
        public string PipeMaterialLayout
        {
            get
            {
                return PathConvert.GetFullpath(m_strPipeMaterialLayout);
            }
            set
            {
                m_strPipeMaterialLayout = PathConvert.GetRelativepath(value);
            }
        }

        string m_strNozzleMaterialLayout;
        public string NozzleMaterialLayout
        {
            get
            {
                return PathConvert.GetFullpath(m_strNozzleMaterialLayout);
            }
            set
            {
                m_strNozzleMaterialLayout = PathConvert.GetRelativepath(value);
            }
        }

        string m_strValveMaterialLayout;
        public string ValveMaterialLayout
        {
            get
            {
                return PathConvert.GetFullpath(m_strValveMaterialLayout);
            }
            set
            {
                m_strValveMaterialLayout = PathConvert.GetRelativepath(value);
            }
        }

        string m_strDrawingLayout;
        public string DrawingLayout
        {
            get
            {
                return PathConvert.GetFullpath(m_strDrawingLayout);
            }
            set
            {
                m_strDrawingLayout = PathConvert.GetRelativepath(value);
            }
        }
        #endregion

        /// <summary>
        /// Builds one attribute as a leading space, the name, '=' and the relative value in single
        /// quotes, e.g. " DrawingLayout='x.xml'"; the leading space lets several results be joined
        /// directly after an element name.
        /// </summary>
        protected override string CreateAttribute(string strName, string strValue)
        {
            return " " + strName + "='" + PathConvert.GetRelativepath(strValue) + "'";
        }
    }
}
