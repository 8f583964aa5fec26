/*
 * Tag holding one condition: a string value and an Operator to apply to it. Both start unset, the
 * string as null and the operator at its zero value.
 */
namespace Pelretec.Excel
{
    public class AutoFilterCondition : Tag
    {
        string m_strValue;
        Operator m_eOperator;

        public string Value
        {
            get
            {
                return m_strValue;
            }
            set
            {
                m_strValue = value;
            }
        }

        public Operator Operator
        {
            get
            {
                return m_eOperator;
            }
            set
            {
                m_eOperator = value;
            }
        }
    }
}
