/*
 * Integer message codes for node graphics, each taken from a PelretecEnum member so callers can
 * cast them back exactly.
 */
using Pelretec.FrameWork;

namespace Pelretec.Stress.StressInterface
{
    /// <summary>
    /// 节点图形的消息号 (调用处转为 PelretecEnum)
    /// </summary>
    public class DesignMsgCode
    {
        public const int UPDATE = (int)PelretecEnum.Updata;
        public const int HIGHLIGHT = (int)PelretecEnum.Hilight;
        public const int UNHIGHLIGHT = (int)PelretecEnum.NoHighlight;
    }
}
