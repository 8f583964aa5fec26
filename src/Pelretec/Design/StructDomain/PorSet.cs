/*
 * Set node that stores a single ObjectId reference, Orrf, without checking it, and reports the
 * fixed type code PORS.
 */
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    public class PorSet : DesSetBase
    {
        #region 成员变量
        protected ObjectId m_orrf;
        #endregion
        #region 属性
        public virtual ObjectId Orrf
        {
            get { return m_orrf; }
            set { m_orrf = value; }
        }

        public override string Type
        {
            get { return "PORS"; }
        }

        #endregion


        #region 构造函数
        public PorSet()
        {
        }
        #endregion
    }
}
