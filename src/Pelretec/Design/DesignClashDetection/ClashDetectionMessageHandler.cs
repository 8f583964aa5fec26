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

        /// <summary>
        /// 自动碰撞校审: the accurate clash engine checks the active node (ClashItemManager takes a
        /// primitive or component's owner instead), from an empty check list.
        /// </summary>
        [RegisterMessage(PelretecEnum.MODEL_EDITOR, PelretecEnum.AUTO_CLASH_DETECTION)]
        public void AutoClash(Message msg)
        {
            ClashItemManager.Instance.ClearPrimitive();
            ClashItemManager.Instance.AddAutoClashItem(msg.Params.Count > 0 ? msg.Params[0] as NodeObject : null);
            ClashExecuteEngine.Instance.Execute();
        }

        /// <summary>
        /// 碰撞设置: the colours the clash engine gives a clashing part and the part it runs into
        /// (ObstructionSetting), each picked in a colour dialog; a cancelled dialog keeps its colour.
        /// </summary>
        [RegisterMessage(PelretecEnum.MODEL_EDITOR, PelretecEnum.CLASH_SETTINGS)]
        public void ClashSetting(Message msg)
        {
            ObstructionSetting setting = ObstructionSetting.Instance;
            setting.ClashColor = PickColor(setting.ClashColor);
            setting.ObstructColor = PickColor(setting.ObstructColor);
        }

        private static Pelretec.Graphics.GeometricModel.Color PickColor(Pelretec.Graphics.GeometricModel.Color color)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = color;
                return dlg.ShowDialog() == DialogResult.OK ? new Pelretec.Graphics.GeometricModel.Color(dlg.Color) : color;
            }
        }
    }
}
