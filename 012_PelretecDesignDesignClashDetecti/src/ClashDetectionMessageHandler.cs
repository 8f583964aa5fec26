using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 碰撞检测消息处理
    /// </summary>
    class ClashDetectionMessageHandler
    {
        /// <summary>
        /// 显示碰撞检测窗口。The command sends no parameters; an open window is brought forward
        /// instead of a second one being made.
        /// </summary>
        [RegisterMessage(PelretecEnum.MODEL_EDITOR, PelretecEnum.CLASH_DETECTION)]
        public void ClashDetection(Message msg)
        {
            Form form = null;
            PelretecBaseForm.CreateWindow(typeof(Form_ClashDetection), out form);
            form.Show();
        }
    }
}
