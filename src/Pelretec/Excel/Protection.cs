/*
 * Holds a protection setting and a hide-formula setting as plain flags; Protected starts true and
 * HideFormula starts false.
 */
namespace Pelretec.Excel
{
    public class Protection : Tag
    {
        bool m_bProtected = true;
        bool m_bHideFormula;

        public bool Protected
        {
            get { return m_bProtected; }
            set { m_bProtected = value; }
        }

        public bool HideFormula
        {
            get { return m_bHideFormula; }
            set { m_bHideFormula = value; }
        }
    }
}
