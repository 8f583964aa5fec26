using Pelretec.FrameWork;

namespace Pelretec.Stress.StressInterface
{
    /// <summary>
    /// 消息的模块号 (Message 的第一个参数, 调用处转为 PelretecEnum)
    /// </summary>
    public class PelretecConstant
    {
        /// <summary>
        /// 设计模块
        /// </summary>
        public const int ITEM_APP = (int)PelretecEnum.DESI;

        /// <summary>
        /// 图形的更新与高亮: BaseMessageHandler 的 ActionProcessor 消息
        /// </summary>
        public const int ITEM_ALHPHORDERLIST = (int)PelretecEnum.ActionProcessor;
    }
}
