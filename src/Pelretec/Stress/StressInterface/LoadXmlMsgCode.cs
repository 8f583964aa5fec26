namespace Pelretec.Stress.StressInterface
{
    /// <summary>
    /// 读入节点子树的消息号 (调用处转为 PelretecEnum)
    /// </summary>
    public class LoadXmlMsgCode
    {
        /// <summary>
        /// PelretecEnum 中没有这个消息, 也没有模块处理它: 设计库的子节点由 Accessor.GetTree 读入
        /// </summary>
        public const int LOAD_CHILD_XML = -1;
    }
}
