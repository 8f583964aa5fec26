/*
 * Holds isometric drawing output settings as a plain set of properties over private fields, each
 * starting from the default given in its field initializer; no setter checks or changes the value
 * it is given, so any range rules must be kept by the callers that read these settings.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// Drawing output settings: line weights, entity colours and whether each pipe is written to
    /// its own file.
    /// </summary>
    public class IsoContent : BaseNode
    {
        #region 属性
        /// <summary>
        /// The backing field for this property and for TubeLineWeight is declared near the end of
        /// the class, so that is where the defaults are found.
        /// </summary>
        public LineWeight SymbolLineWeight
        {
            get
            {
                return m_symbolLineWeight;
            }
            set
            {
                m_symbolLineWeight = value;
            }
        }
        public LineWeight TubeLineWeight
        {
            get
            {
                return m_tubeLineWeight;
            }
            set
            {
                m_tubeLineWeight = value;
            }
        }
        /// <summary>
        /// Pipe names are tagged in the view by default and stay so until a caller turns this off.
        /// </summary>
        private bool m_bTagPipeNameInView = true;
        public bool TagPipeNameInView
        {
            get { return m_bTagPipeNameInView; }
            set { m_bTagPipeNameInView = value; }
        }

        /// <summary>
        /// Its backing field is declared at the end of the class and starts as false.
        /// </summary>
        public bool NewFileForEachPipe
        {
            get { return m_bNewFileForEachPipe; }
            set { m_bNewFileForEachPipe = value; }
        }
        /// <summary>
        /// Every colour starts as 255,255,255 by colour book until configured.
        /// </summary>
        Color m_colorOfTube = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfTube
        {
            get { return m_colorOfTube; }
            set { m_colorOfTube = value; }
        }
        Color m_colorOfPcom = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfPcom
        {
            get { return m_colorOfPcom; }
            set { m_colorOfPcom = value; }
        }
        Color m_colorOfWeld = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfWeld
        {
            get { return m_colorOfWeld; }
            set { m_colorOfWeld = value; }
        }
        Color m_colorOfDim = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfDim
        {
            get { return m_colorOfDim; }
            set { m_colorOfDim = value; }
        }
        Color m_colorOfTag = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfTag
        {
            get { return m_colorOfTag; }
            set { m_colorOfTag = value; }
        }
        Color m_colorOfBreadth = new Color(255, 255, 255, ColorMethod.ByColor);
        public Color ColorOfBreadth
        {
            get { return m_colorOfBreadth; }
            set { m_colorOfBreadth = value; }
        }
        /// <summary>
        /// The default of 50 applies until set, and the setter accepts any integer, including zero
        /// or a negative value.
        /// </summary>
        private int m_nIsoModelMinBranchTag = 50;
        public int IsoModelMinBranchTag
        {
            get { return m_nIsoModelMinBranchTag; }
            set { m_nIsoModelMinBranchTag = value; }
        }
        #endregion
        /// <summary>
        /// Tubes default to a heavier weight (050) than symbols (030), so pipe lines stand out.
        /// </summary>
        LineWeight m_tubeLineWeight = LineWeight.LINEWEIGHT_050;
        /// <summary>
        /// Field initializers run before the constructor whatever their place in the class, so
        /// these defaults already hold when the properties above are first read.
        /// </summary>
        LineWeight m_symbolLineWeight = LineWeight.LINEWEIGHT_030;
        bool m_bNewFileForEachPipe = false;

    }
}
