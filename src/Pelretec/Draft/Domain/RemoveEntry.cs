/*
 * A node whose type code comes from PdmsTypeManager.REME and holds an ObjectId Idname and the
 * strings Criteria and Idnx as plain settable fields with no checks. Its Type setter discards
 * assignments, so the code cannot be changed.
 */
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class RemoveEntry : NodeObject
    {
        private ObjectId m_Idname;
        private string m_strCriteria;
        private string m_strIdnx;

        public override string Type
        {
            get { return PdmsTypeManager.REME; }
            set { }
        }

        public ObjectId Idname
        {
            get { return m_Idname; }
            set { m_Idname = value; }
        }

        public string Criteria
        {
            get { return m_strCriteria; }
            set { m_strCriteria = value; }
        }

        public string Idnx
        {
            get { return m_strIdnx; }
            set { m_strIdnx = value; }
        }

        public RemoveEntry()
            : base()
        {
        }
    }
}
