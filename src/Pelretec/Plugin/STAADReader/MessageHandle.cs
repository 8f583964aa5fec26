/*
 * Handles the "ReaderSTAADFile" message, available under the CalcFileConverter feature, by opening
 * FormTemp as a modal dialog.
 */
using Pelretec.Msg;
using Pelretec.Plugin.STAADReader.temp;
using Pelretec.FrameWork;
using Pelretec.Licence;

namespace Pelretec.Plugin.STAADReader
{
    public class MessageHandle
    {
        [RegisterMessage("ReaderSTAADFile")]
        [RegisterFeature(RegisterFeature.FeatureEnum.CalcFileConverter)]
        public void OutputMacro(Pelretec.Msg.Message param)
        {
            FormTemp tempForm = new FormTemp();
            tempForm.ShowDialog();
        }
    }
}
