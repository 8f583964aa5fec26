/*
 * Dialog that shows the name of a branch and runs routing actions on it. The constructor stores
 * the branch in m_curBranch, and Init writes its name into the label. The default-route button
 * runs AutoRoutePipeTrans on that branch, while the other-routes button opens a RouteLines window
 * for it. The current-node button swaps in the application's active branch.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommandUI;

namespace Pelretec.PipeTransaction.AutoRoutePipe
{
    public partial class AutoRoutePipeForm : PelretecBaseForm
    {
        //当前所操作的分支
        private Branch m_curBranch = null;

        //构造
        public AutoRoutePipeForm(NodeObject node)
        {
            //实例化设计器生成的控件
            InitializeComponent();
            //当前所操作的分支
            Branch curBranch = node as Branch;
            m_curBranch = curBranch;            
            //初始界面
            Init();
        }
        //初始界面
        private void Init()
        {
            //显示当前分支的名字
            m_lblName.Text = m_curBranch.GetPdmsName();
        }
        //关闭当前界面
        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //选择其它路线按钮
        private void Button_OtherRoutes_Click(object sender, EventArgs e)
        {
            try
            {
                // A RouteLines window is created only when the check for that window type fails,
                // so repeated clicks do not stack copies.
                if (!IsWindowExist(typeof(RouteLines)))
                {
                    RouteLines frm = new RouteLines(m_curBranch);
                    frm.Show(this);
                }
            }
            catch (Exception ex)
            {
                // The error is logged before it is shown, so the log keeps it even after the user
                // dismisses the message box.
                ErrorManager.Error(ex, ErrorManager.eAssert);
                MessageBox.Show("自动布管出错！\n错误原因：" + ex.Message, "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //默认路线按钮
        private void Button_DefaultRoute_Click(object sender, EventArgs e)
        {
            try
            {
                // A new transaction is built on each click, so it always works on whatever
                // m_curBranch currently holds.
                AutoRoutePipeTrans trans = new AutoRoutePipeTrans(m_curBranch);
                trans.DefaultRoute();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                MessageBox.Show("自动布管出错！\n错误原因：" + ex.Message, "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //当前节点按钮
        private void Button_CE_Click(object sender, EventArgs e)
        {
            NodeObject ce = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (ce is Branch)
            {
                m_curBranch = ce as Branch;
                Init();
                // Any open RouteLines window was built for the previous branch, so it is closed
                // rather than left showing stale routes.
                Form frm = FindWindowCreated(typeof(RouteLines));
                if (frm != null)
                {
                    frm.Close();
                }
            }
            else
            {
                MessageBox.Show("不能对该节点进行操作，请选择分支节点！");
            }                       
        }
    }
}
