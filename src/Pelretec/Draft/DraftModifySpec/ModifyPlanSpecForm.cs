/*
 * Lets the shared file-management form handle Plan spec files under Config\Draft\Plan, and tags
 * every change with SpecType.ePLAN. It works the same way as the Iso variant, except for the
 * template, the default-path setting and the editor dialog factory. The base form drives selection
 * and listing, and these overrides supply paths and react to the user's actions. Every file path
 * is CurrentDirectory concatenated with the listed name.
 */
using System.Windows.Forms;
using System.IO;

using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    public class ModifyPlanSpecForm : ModifyFileForm
    {
        protected override string GetWindowTital()
        {
            return "修改平断面图规则";
        }

        protected override string GetBrowseDlgDescription()
        {
            return "选择平断面图规则存放目录：";
        }

        protected override string GetDefaultDirectory()
        {
            return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\" + "Config\\Draft\\Plan";
        }

        protected override string GetDefaultFilePath()
        {
            return DraftConfig.Instance.DefaultPlanPath;
        }

        protected override void OnNew()
        {
            NewFile(DraftConfig.Instance.TemplatePlanPath);
            // SelectedFile is read after NewFile, so the event carries whatever file NewFile left
            // selected.
            InvokeModified(SpecType.ePLAN, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnEdit()
        {
            string fileName = CurrentDirectory + SelectedFile;
            DraftSpec spec = SpecFactory.CreateNode(fileName) as DraftSpec;
            // CreatePlanForm edits the loaded spec, and that same spec object is written back only
            // when the dialog returns OK.
            DraftSpecForm form = DraftSpecForm.CreatePlanForm(spec);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // CreateText overwrites the whole file with the serialized spec before listeners
                // are told it changed.
                StreamWriter sw = File.CreateText(fileName);
				sw.Write(spec.ToXml());
                sw.Close();
                InvokeModified(SpecType.ePLAN, ModifyType.eModified, SelectedFile);
            }
        }

        protected override string OnDelete()
        {
            // The base returns the deleted name, or null when nothing was removed; only a real
            // deletion is reported.
            string file = base.OnDelete();
            if (file != null)
            {
                InvokeModified(SpecType.ePLAN, ModifyType.eDelete, file);
            }
            return file;
        }

        protected override void OnCopy()
        {
            base.OnCopy();
            InvokeModified(SpecType.ePLAN, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnSetToDefault()
        {
            // The default is kept as an absolute path and saved straight to the config.
            DraftConfig.Instance.DefaultPlanPath = CurrentDirectory + SelectedFile;
            DraftConfig.Instance.Save();
        }
    }
}
