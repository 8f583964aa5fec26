/*
 * Adapts the generic file-management form to report rule files. It supplies the title, browse
 * prompt and default paths, and opens a chosen report config in ModifyReportConfigForm for
 * editing. After deletes and copies it raises eREPORT modification notifications.
 */
using Pelretec.Draft.DraftModifySpec;
using Pelretec.Draft.Specification;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Report
{
    public class ModifyNewReportSpecForm : ModifyFileForm
    {
        protected override string GetWindowTital()
        {
            return "修改报表规则";
        }

        protected override string GetBrowseDlgDescription()
        {
            return "选择报表存放目录：";
        }

        /// <summary>
        /// Uses the default spec file's folder when that folder exists. Otherwise it falls back to
        /// Config\Draft\NewReport under the install path.
        /// </summary>
        protected override string GetDefaultDirectory()
        {
            var path = Application.Instance().PelretecPath +
                                            @"\Config\Draft\NewReport";
            var fi = new System.IO.FileInfo(GetDefaultFilePath());
            var di = fi.Directory;
            if (!di.Exists)
                return path;
            return di.FullName;
        }

        protected override string GetDefaultFilePath()
        {
            return DraftConfig.Instance.DefaultNewReportSpec;
        }

        protected override void OnNew()
        {
            NewFile(DraftConfig.Instance.TemplateTablePath);
        }

        protected override void OnEdit()
        {
            // The path is built by plain concatenation, so CurrentDirectory is expected to end
            // with a separator.
            string path = CurrentDirectory + SelectedFile;
            var config = SerializeConfig.LoadXml(typeof(ReportConfig), path) as ReportConfig;
            var form = new ModifyReportConfigForm(config);
            // The config is written back only on OK; Cancel discards the edits.
            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                config.SaveXml(path);
        }

        protected override string OnDelete()
        {
            string delete = base.OnDelete();
            // A null result means nothing was deleted, so no notification is raised.
            if (delete != null)
                InvokeModified(SpecType.eREPORT, ModifyType.eDelete, delete);
            return delete;
        }
        protected override void OnCopy()
        {
            base.OnCopy();
            InvokeModified(SpecType.eREPORT, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnSetToDefault()
        {
            // The new default is saved to DraftConfig at once.
            DraftConfig.Instance.DefaultNewReportSpec = CurrentDirectory + SelectedFile;
            DraftConfig.Instance.Save();
        }
    }
}
