using System.Windows.Forms;

namespace EquipmentTransaction.standardEquip
{
    /// <summary>
    /// Base of the rows of the standard-equipment parameter dialog (EquipmentModifyProperties): a
    /// title on the left and an input placed at the common title width; DataNumber is the 1-based
    /// design parameter the row fills (negative for none).
    /// </summary>
    public class EquipBaseControl : UserControl
    {
        private int m_nDataNumber = -1;

        public int DataNumber
        {
            get { return m_nDataNumber; }
            set { m_nDataNumber = value; }
        }

        /// <summary>
        /// Width of the row's title, so the dialog can line the inputs up after the widest one.
        /// </summary>
        public virtual int TitleWidth
        {
            get { return 0; }
        }

        /// <summary>
        /// Moves the row's input to x = ispace.
        /// </summary>
        public virtual void AjustControlPosition(int ispace)
        {
        }

        /// <summary>
        /// Puts the row back to its template default.
        /// </summary>
        public virtual void setDefault()
        {
        }
    }
}
