using System;
using System.Collections.Generic;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 项目列表: kept in ROOT\Project\ProjectManager.mdb, written and read by SerializeConfig.
    /// </summary>
    [Serializable]
    public class ProjectManager : SerializeConfig
    {
        private List<ProjectInfo> m_listProject = new List<ProjectInfo>();

        public List<ProjectInfo> PrjList
        {
            get { return m_listProject; }
            set { m_listProject = value; }
        }
    }
}
