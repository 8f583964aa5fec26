/*
 * A draft-model node with the fixed type code DEPT that stores a date format string and adds no
 * placement of its own.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Domain
{
    public class Department : DraftManagerObject
    {
        private string m_strDateFormat;

        public override string Type
        {
            get { return "DEPT"; }
            // Assignments are discarded, so the type code always stays DEPT.
            set { }
        }

        public string DateFormat
        {
            get { return m_strDateFormat; }
            set { m_strDateFormat = value; }
        }

        /// <summary>
        /// Identity means this node applies no offset or rotation.
        /// </summary>
        protected override GeTransformation3d GetSelfTransform()
        {
            return GeTransformation3d.Identity;
        }
       
        public Department()
            : base()
        { 
        }
    }
}
