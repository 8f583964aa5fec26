/*
 * Hooks Pelretec startup into AutoCAD's extension loading. Initialize runs a fresh
 * ProjectStartuper, and any exception from it is logged as an assert and shown in a message box.
 * Terminate does nothing.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Licence;
using Pelretec.Msg;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec;

namespace DaldaZo
{
    public class InitPelretecProject : IExtensionApplication
    {
        public void Initialize()
        {
            try
            {
                ProjectStartuper startUp = new ProjectStartuper();
                startUp.Start();
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                MessageBox.Show(ex.Message);
            }
        }

        public void Terminate()
        {

        }
    }
}
