using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 登录PDMS工程: the projects come from the PDMS installation, whose folder the user picks.
    /// Users and database groups are PDMS's own, so they are not queried here.
    /// </summary>
    public class LoginPdmsStrategy : LoginStrategy
    {
        private string m_strPdmsPath = "";

        public LoginPdmsStrategy(LoginForm form)
            : base(form)
        {
        }

        /// <summary>
        /// PDMS的安装文件夹 (the folder that holds pdms.bat); another folder throws.
        /// </summary>
        public string PdmsPath
        {
            get { return m_strPdmsPath; }
            set
            {
                if (!File.Exists(Path.Combine(value, "pdms.bat")))
                {
                    throw new Exception(string.Format("文件夹{0}中没有pdms.bat", value));
                }
                m_strPdmsPath = value;
            }
        }

        public override IList<string> QueryProject()
        {
            List<string> names = new List<string>();
            foreach (ProjectInfo info in Application.Instance().QueryProjectInfo(ProjectType.ePdmsType))
            {
                names.Add(info.Name);
            }
            return names;
        }

        public override void QueryUser()
        {
        }

        public override void QueryMdbs()
        {
        }

        public override void CreateProject()
        {
            MessageBox.Show(m_form, "PDMS工程请在PDMS中创建");
        }
    }
}
