/*
 * Bundles one component query result: a description string that starts empty, a name that starts
 * as null, and three NodeObject references for a data set, a geometry set and a port set. The
 * properties are plain pass-throughs with no checks, so each node reference stays null until a
 * caller assigns it.
 */
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.ContextQureyInterface
{
    public class ScomQueryResult
    {
        private string strDesc = "";
        private string strName;//图元类型
        private NodeObject m_dataset;
        private NodeObject m_geometryset;//几何图元集合
        private NodeObject m_pointset;//端口图元集合

        public string StrDesc
        {
            get { return strDesc; }
            set { strDesc = value; }
        }
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        public NodeObject dataSet
        {
            get
            {
                return m_dataset;
            }
            set
            {
                m_dataset = value;
            }
        }
        public NodeObject geometrySet//几何图元Node
        {
            get
            {
                return m_geometryset;
            }
            set
            {
                m_geometryset = value;
            }
        }
        public NodeObject pointSet//端口图元Node
        {
            get
            {
                return m_pointset;
            }
            set
            {
                m_pointset = value;
            }
        }

    }
}
