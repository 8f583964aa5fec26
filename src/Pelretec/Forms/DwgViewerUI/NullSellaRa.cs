/*
 * Do-nothing implementation of ISellaRa. Its layout properties only store and return the values
 * given to them, and each drawing and view method has an empty body, so callers can use it where
 * no viewer is shown. Width, Height and Size are kept in separate fields, so setting one doesn't
 * change the others. Location, Size and Padding start empty.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Forms.DwgViewerUI
{
    public class NullSellaRa : ISellaRa
    {
        public int Width
        {
            get
            {
                return m_nWidth;
            }
            set
            {
                m_nWidth = value;
            }
        }

        public int Height
        {
            get
            {
                return m_nHeight;
            }
            set
            {
                m_nHeight = value;
            }
        }

        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public DockStyle Dock
        {
            get
            {
                return m_Dock;
            }
            set
            {
                m_Dock = value;
            }
        }

        public bool IsRotate
        {
            get
            {
                return m_bIsRotate;
            }
            set
            {
                m_bIsRotate = value;
            }
        }

        public Padding Padding
        {
            get { return m_Padding;}
            set { m_Padding = value;}
        }

        /// <summary>
        /// This and each method below return at once with no effect.
        /// </summary>
        public void EraseAll()
        {
        }

        public void UpdateCE()
        {
        }

        public void DrawLeader(GeDirection3d normal, GeDirection3d direct, string strMessage, GePoint3d loc)
        {
        }

        public void Zoom(double dscale)
        {
        }

        public void SWISO()
        {
        }

        public void InitControl(string strDwgName)
        {
        }

        public void InitControl(GmEntity gMent)
        {
        }

        /// <summary>
        /// Plain backing fields; Dock and IsRotate start at their defaults, DockStyle.None and
        /// false.
        /// </summary>
        int m_nWidth;
        int m_nHeight;
        Point m_Location = Point.Empty;
        Size m_Size = Size.Empty;
        Padding m_Padding = Padding.Empty;
        DockStyle m_Dock;
        bool m_bIsRotate;
    }
}
