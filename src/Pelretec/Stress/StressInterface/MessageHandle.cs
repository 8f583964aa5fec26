/*
 * Registers the handler for the "exportcii" message under a licence feature. The handler loads the
 * material set, asks for the host main window through a message, and shows the stress form as a
 * modeless window owned by that window.
 */
using System.Windows.Forms;
using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;
using Pelretec.Design;

namespace Pelretec.Stress.StressInterface
{
    class MessageHandle
    {
        [RegisterMessage("exportcii"),Pelretec.Licence.RegisterFeature(Licence.RegisterFeature.FeatureEnum.CAESARInterface)]
        public static void ExportCii()
        {
            MaterialSet.Instance();
            Pelretec.Msg.Message msg = new Pelretec.Msg.Message("GetAutoCADMainWindow").Invoke();
            IWin32Window win = msg.Returns[0] as IWin32Window;
            StressForm form = new StressForm();
            form.Show(win);
        }

    }
}
