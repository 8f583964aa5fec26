/*
 * Adapts the shared file-management form to the Iso spec files kept under Config\Draft\Iso: the
 * base form lists that directory and calls these overrides for its New, Edit, Delete, Copy and
 * Set-default actions. Each action that adds, changes or removes a file then raises InvokeModified
 * with SpecType.eISO and a file name relative to CurrentDirectory. Paths are built as
 * CurrentDirectory + SelectedFile, so CurrentDirectory must already end with a separator.
 */
using System.Windows.Forms;
using System.IO;

using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    public class ModifyIsoSpecForm : ModifyFileForm
    {
        protected override string GetWindowTital()
        {
            return "修改轴测图规则";
        }

        protected override string GetBrowseDlgDescription()
        {
            return "选择轴测图规则存放目录：";
        }

        protected override string GetDefaultDirectory()
        {
            return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\" + "Config\\Draft\\Iso";
        }

        protected override string GetDefaultFilePath()
        {
            return DraftConfig.Instance.DefaultIsoPath;
        }

        protected override void OnNew()
        {
            NewFile(DraftConfig.Instance.TemplateIsoPath);
            // The reported name is SelectedFile, so this relies on NewFile leaving the new file
            // selected.
            InvokeModified(SpecType.eISO, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnEdit()
        {
            string fileName = CurrentDirectory + SelectedFile;
            // The dialog gets this spec object, and that same object is serialized below, so
            // changes made in the form must land on it.
            DraftSpec spec = SpecFactory.CreateNode(fileName) as DraftSpec;
            DraftSpecForm form = DraftSpecForm.CreateIsoForm(spec);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // File.CreateText truncates an existing file, so the whole file is replaced by the
                // XML. This only happens on OK; Cancel leaves the file as it was.
                StreamWriter sw = File.CreateText(fileName);
                sw.Write(spec.ToXml());
                sw.Close();
                InvokeModified(SpecType.eISO, ModifyType.eModified, SelectedFile);
            }
        }

        protected override string OnDelete()
        {
            string file = base.OnDelete();
            // A null result from the base means nothing was deleted, so no event is raised.
            if (file != null)
            {
                InvokeModified(SpecType.eISO, ModifyType.eDelete, file);
            }
            return file;
        }

        protected override void OnCopy()
        {
            base.OnCopy();
            InvokeModified(SpecType.eISO, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnSetToDefault()
        {
            // Stores the combined full path and persists the config at once; no modification event
            // is raised for a default change.
            DraftConfig.Instance.DefaultIsoPath = CurrentDirectory + SelectedFile;
            DraftConfig.Instance.Save();
        }
    }
}
