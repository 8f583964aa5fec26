using System;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 项目信息: the project's name (upper case, as the login gives it) and the folder that holds
    /// its Admin.mdb and databases.
    /// </summary>
    [Serializable]
    public class ProjectInfo
    {
        private string m_strName;
        private string m_strPath;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Path
        {
            get { return m_strPath; }
            set { m_strPath = value; }
        }
    }
}
