/*
 * An empty NodeObject subtype for a run world.
 */
namespace Pelretec.Propcon.PropconDomain
{
    using Pelretec.FrameWork;
    /// <summary>
    /// 运行世界
    /// </summary>
    public class RunWorld : NodeObject
    {
        public RunWorld()
        {
        
        }
    }
}
