/*
 * Pairs a display name with an integer array describing a pen's line style. The constructor and
 * the properties store both values as given, without checks.
 */
using System.Windows.Forms;

namespace Pelretec.CommonModule.UserControls
{
    /// <summary>
    /// Style 
    /// </summary>
    public class PenStyle
    {
        private string m_Name;                  //PenStyle
        private int[] m_Style;                  //PenStyle
        public PenStyle(string name, int[] style)
        {
            m_Name = name;
            m_Style = style;
        }

        public string Name
        {
            get{return m_Name;}
            set{m_Name = value;}
        }
        public int[] Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }
    }
}
