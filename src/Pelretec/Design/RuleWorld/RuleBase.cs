/*
 * Common node base for rule objects that adds nothing to NodeObject.
 */
using Pelretec.FrameWork;

namespace Pelretec.Design.RuleWorld
{
    public class RuleBase : NodeObject
    {
        #region 构造函数
        public RuleBase()
        {
        }
        #endregion
    }
}
