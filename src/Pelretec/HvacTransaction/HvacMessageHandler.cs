/*
 * Registered message handlers open the HVAC forms over the CAD main window. Each handler closes
 * any open form of its type and then shows a new one, owned by the window handle that GetCadHandle
 * requests by message.
 */
using System.Windows.Forms;

using Pelretec.Msg;
using Pelretec.CommandUI;
using Message = Pelretec.Msg.Message;

namespace Pelretec.HvacTransaction
{
    class HvacMessageHandler
    {
        private IWin32Window GetCadHandle()
        {
            IWin32Window cadHandle;

            // Get the Autocad Main Window
            Message msg = new Message("GetAutoCADMainWindow").Invoke();
            // The owner is the first return value of the message, and `as` makes it null if that
            // value is not an IWin32Window.
            cadHandle = msg.Returns[0] as IWin32Window;

            return cadHandle;
        }

        //創建空調線
        [RegisterMessage("NewHvac2")]
        public void NewHvac(Message msg)
        {
            Form form;
            // Closing the found window before creating another replaces the earlier form rather
            // than stacking a second copy.
            if (PelretecBaseForm.IsWindowExist(typeof(HvacUI.HvacMainForm)))
            {
                form = PelretecBaseForm.FindWindowCreated(typeof(HvacUI.HvacMainForm));
                form.Close();
            }

            HvacUI.HvacMainForm newform = new HvacUI.HvacMainForm();
            newform.Show(GetCadHandle());
        }

        /// <summary>
        /// Unlike NewHvac, this handler takes no Message parameter.
        /// </summary>
        [RegisterMessage("SpecGenerator")]
        public void SpecGenerator()
        {
            Form form;
            if (PelretecBaseForm.IsWindowExist(typeof(HvacUI.SpecGeneratorForm)))
            {
                form = PelretecBaseForm.FindWindowCreated(typeof(HvacUI.SpecGeneratorForm));
                form.Close();
            }

            HvacUI.SpecGeneratorForm newform = new HvacUI.SpecGeneratorForm();
            newform.Show(GetCadHandle());
        }
    }
}
