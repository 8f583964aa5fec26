/*
 * Opens the checker dialog modally for the "Check2to3d" message, which is marked with a licence
 * feature attribute. Any exception is logged through ErrorManager and reported to the user in a
 * message box.
 */
using System;
using System.Windows.Forms;
using Pelretec.Msg;
using Pelretec.Licence;

namespace Pelretec.Plugin.Checker2D3D
{
    class MessageHandle
    {
        [RegisterMessage("Check2to3d")]
        [RegisterFeature(Pelretec.Licence.RegisterFeature.FeatureEnum.Check2to3d) ]
        public static void Checker2D3D()
        {
            try
            {
                Checker2D3DForm form = new Checker2D3DForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show("程序出现内部错误, 请输入Openlog查看日志");
            }
        }
    }
}
