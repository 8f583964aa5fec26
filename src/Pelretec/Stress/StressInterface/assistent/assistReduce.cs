/*
 * Data holder for two bore values of a reducer, each stored in a public field and exposed through
 * a read-write property that adds no checks.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
	//////////////////////////////////////////////////////////////////////////
	// 管件的编号在文档结束之后 子cii文件记录 为了与aux_data段配合
	// 管件的类型
	// 编号类型
	// 高温循环次数
	//////////////////////////////////////////////////////////////////////////
	class assistReduce : AssistantInfoBase
	{

        /// <summary>
        /// The fields and the properties are both public and share the same storage, so setting
        /// either changes what the other returns.
        /// </summary>
        public double m_dBoreArrive;     //弯头到达Bore
        public double m_dBoreLeave;      //弯头离开Bore

        public assistReduce()
		{
		}

        /// <summary>
        /// 弯头到达Bore
        /// </summary>
        public double BoreArrive
        {
            get { return m_dBoreArrive; }
            set { m_dBoreArrive = value; }
        }
        /// <summary>
        /// 弯头离开Bore
        /// </summary>
        public double BoreLeave
        {
            get { return m_dBoreLeave; }
            set { m_dBoreLeave = value; }
        }
	}
}
