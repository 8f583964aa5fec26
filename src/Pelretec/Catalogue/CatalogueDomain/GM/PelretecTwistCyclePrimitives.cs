using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 扭曲式循环的基本体（Twist Cycle Primitives）
    /// </summary>
    public class PelretecTwistCyclePrimitives : PelretecPrimitive
    {
        #region 属性
        /// <summary>
        /// This class adds no fields; only the type code sets it apart from PelretecPrimitive.
        /// </summary>
        public override string Type
        {
            get
            {
                return "PTCP";
            }
            set
            {
            }
        }
        #endregion


    }
}
