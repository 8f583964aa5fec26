/*
 * Wraps a raw native window handle in an IWin32Window, so it can be passed as the owner argument
 * that Windows Forms methods such as Form.ShowDialog accept.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Msg;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;

namespace Pelretec.BaseCommand
{
    class Vs08Windows : IWin32Window
    {
        public Vs08Windows(IntPtr handler)
        {
            m_Handle = handler;
        }

        public IntPtr Handle
        {
            get { return m_Handle; }
        }
        private IntPtr m_Handle;
    }
}
