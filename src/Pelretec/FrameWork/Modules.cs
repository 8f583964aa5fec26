namespace Pelretec.FrameWork
{
    /// <summary>
    /// 消息的模块名: the draft commands send their messages to the module whose handlers answer the
    /// tree's right-click functions.
    /// </summary>
    public class Modules
    {
        public const PelretecEnum MODULE_DRAFT = PelretecEnum.NodeTreeRightFunction;
    }
}
