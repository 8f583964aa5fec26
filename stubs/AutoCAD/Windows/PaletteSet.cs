// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Windows.PaletteSet): a tool window of
// the host holding the plug-in's controls, one tab a palette. The stand-in host shows it as a
// window of its own; docked, it takes the docked side's shape.
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class PaletteSet
    {
        readonly Form m_form = new Form();
        readonly TabControl m_tabs = new TabControl();
        PaletteSetStyles m_style;
        DockSides m_dock = DockSides.None;

        public PaletteSet(string name)
        {
            m_form.Text = name;
            m_form.ShowInTaskbar = false;
            m_form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            m_form.ControlBox = false;
            m_tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            m_form.Controls.Add(m_tabs);
        }

        /// <summary>Adds a palette holding the control; the number of palettes.</summary>
        public int Add(string name, Control control)
        {
            TabPage page = new TabPage(name);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            page.Controls.Add(control);
            m_tabs.TabPages.Add(page);
            return m_tabs.TabPages.Count;
        }

        /// <summary>The handle of the palette window.</summary>
        public System.IntPtr Handle { get { return m_form.Handle; } }

        public bool Visible
        {
            get { return m_form.Visible; }
            set { m_form.Visible = value; }
        }

        public PaletteSetStyles Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                m_form.ControlBox = (value & PaletteSetStyles.ShowCloseButton) != 0;
            }
        }

        /// <summary>Set: the size of a palette's area (the window grows by its frame and tab strip);
        /// get: the window's size.</summary>
        public Size Size
        {
            get { return m_form.Size; }
            set
            {
                Size frame = m_form.Size - m_form.ClientSize + m_tabs.Size - m_tabs.DisplayRectangle.Size;
                m_form.Size = value + frame;
            }
        }
        public Size MinimumSize { get { return m_form.MinimumSize; } set { m_form.MinimumSize = value; } }

        /// <summary>Docked at the top or bottom, the window spans the screen's width; at a side, its height.</summary>
        public DockSides Dock
        {
            get { return m_dock; }
            set
            {
                m_dock = value;
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                if (value == DockSides.Top || value == DockSides.Bottom)
                    m_form.Bounds = new Rectangle(screen.Left, value == DockSides.Top ? screen.Top : screen.Bottom - m_form.Height, screen.Width, m_form.Height);
                else if (value == DockSides.Left || value == DockSides.Right)
                    m_form.Bounds = new Rectangle(value == DockSides.Left ? screen.Left : screen.Right - m_form.Width, screen.Top, m_form.Width, screen.Height);
            }
        }
    }
}
