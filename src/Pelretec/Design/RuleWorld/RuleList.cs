/*
 * Rule node that stores a free-text Function string and identifies itself with the fixed type code
 * RLST.
 */
namespace Pelretec.Design.RuleWorld
{
    public class RuleList : RuleBase
    {
        #region 成员变量
        protected string m_strFunction;
        #endregion

        #region 属性
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        public override string Type
        {
            get { return "RLST"; }
        }
        #endregion
        #region 构造函数
        public RuleList()
        {
        }
        #endregion
    }
}
