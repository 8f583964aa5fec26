/*
 * Slope annotation defined by a start point, an end point and dimension text, plus a separately
 * placed text position, an offset and a leader length. The constructor sets the two points and the
 * text. TextPos stays at the origin until it is assigned. TransformBy first transforms the
 * inherited normal, then the text position and both end points, so the whole flag moves as one.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmPipeSlopFlag : GmIllustrateFlag
    {
        public GmPipeSlopFlag(GePoint3d ptStart, GePoint3d ptEnd, string strText)
        {
            m_ptEnd = ptEnd;
            m_ptStart = ptStart;
            m_strDimText = strText;
        }

        /// <summary>
        /// TextPos is transformed along with the end points, even while it still holds the origin
        /// default.
        /// </summary>
        private GePoint3d m_ptTextPos = GePoint3d.Origin;        
        private string m_strDimText;
        /// <summary>
        /// The leader length starts at 2 drawing units unless it is set.
        /// </summary>
        private double m_LeaderLength =2;

        private GePoint3d m_ptStart = GePoint3d.Origin;
        private GePoint3d m_ptEnd = GePoint3d.Origin;
        private bool m_IsSetTextPos;
        private double m_offsetDist;

        public double OffsetDist
        {
            get { return m_offsetDist; }
            set { m_offsetDist = value; }
        }

        public double LeaderLength
        {
            get { return m_LeaderLength; }
            set { m_LeaderLength = value; }
        }
        
        public string DimText
        {
            get { return m_strDimText; }
            set { m_strDimText = value; }
        }

        public GePoint3d TextPos
        {
            get { return m_ptTextPos; }
            set { m_ptTextPos = value; }
        }

        public GePoint3d StartPoint
        {
            get { return m_ptStart; }
            set { m_ptStart = value; }
        }

        public GePoint3d EndPoint
        {
            get { return m_ptEnd; }
            set { m_ptEnd = value;}
        }        

        public override void TransformBy(GeTransformation3d form)
        {
            // Calling the base first also transforms the inherited normal; leaving this call out
            // would leave the normal in its old orientation.
            base.TransformBy (form);
            m_ptTextPos.Transform(form);
            m_ptStart.Transform(form);
            m_ptEnd.Transform(form);
        }

        public void useSetTextLocation(bool isUse)
        {
            m_IsSetTextPos = isUse; 
        }
        
    }
}
