/*
 * A serializable rule derived from RuleBase whose only member reports the fixed type code "RLWL".
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.RuleWorld
{
    /// <summary>
    /// 根规则，不存实体数据，只存元件数据
    /// </summary>
    [Serializable]
    public class RuleWorld : RuleBase
    {
        public override string Type
        {
            get
            {
                return "RLWL";
            }
        }
    }
}
