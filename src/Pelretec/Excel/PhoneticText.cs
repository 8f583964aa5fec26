/*
 * Tag subclass whose only added state is a Visible flag, false until set.
 */
namespace Pelretec.Excel
{
    public class PhoneticText : Tag
    {
        private bool m_bVisible = false;

        public bool Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
            }
        }
    }
}
