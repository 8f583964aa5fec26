using System;
using System.Windows.Forms;
using Pelretec.Windows.Forms;
using Pelretec.SpecTransaction.UI;

namespace SpecTransaction
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These must be called before any window is created, which is why they come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The project of the login the launcher saved (config\LoginInfo.xml), opened and
            // logged in as the plug-in's start does; the tool's tree reads its catalogue module.
            Pelretec.FrameWork.LoginInfo info = Pelretec.FrameWork.SerializeConfig.LoadXml(typeof(Pelretec.FrameWork.LoginInfo)) as Pelretec.FrameWork.LoginInfo;
            Pelretec.FrameWork.Project prj = info == null ? null : Pelretec.FrameWork.Application.Instance().OpenProject(info);
            string strMsg = "无法打开项目，请先用登录程序登录！";
            if (prj == null || !prj.Login(info, out strMsg))
            {
                MessageBox.Show(strMsg);
            }
            // Shown modally: FormMain only hides on a user's close when it is not modal (the host's
            // CataTool keeps its window), so the tool's own program ends when its window is closed.
            new FormMain().ShowDialog();
        }
    }
}
