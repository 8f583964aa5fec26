using Pelretec.FrameWork;

namespace Pelretec.Design.Pipe
{
    /// <summary>
    /// 螺栓基类
    /// </summary>
    public class Bolt : NodeObject
    {
        /// <summary>
        /// 螺栓构造函数
        /// </summary>
        public Bolt()
        {
        }
    }
}
