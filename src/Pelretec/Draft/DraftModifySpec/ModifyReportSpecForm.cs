/*
 * Manages report spec files under Config\Draft\Report through the shared file-management form. New
 * files are created from ReportsConfig.Default rather than a template path, and editing opens the
 * dlgReportsConfig window modelessly. Every add, edit or delete is reported with SpecType.eREPORT.
 * The default report is stored in DraftConfig as a full path.
 */
using System.Windows.Forms;
using System.IO;

using Pelretec.Draft.DraftModifySpec.TableReports;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    public class ModifyReportSpecForm : ModifyFileForm
    {
        protected override string GetWindowTital()
        {
            return "修改报表规则";
        }

        protected override string GetBrowseDlgDescription()
        {
            return "选择报表存放目录：";
        }

        protected override string GetDefaultDirectory()
        {
            return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\" + "Config\\Draft\\Report";
        }

        protected override string GetDefaultFilePath()
        {
            return DraftConfig.Instance.DefaultReportSpecPath;
        }

        protected override void OnNew()
        {
            string newname = "新建 报表规则.xml";
            // Finds a free name by prepending the prefix again on each clash. For example, if the
            // base name and one prefixed copy both exist, the third try gets two extra prefixes
            // and is used.
            while (File.Exists(CurrentDirectory + newname))
            {
                newname = "新建 " + newname;
            }

            ReportsConfig.SaveAs(ReportsConfig.Default, CurrentDirectory + newname);
            // The list must be refreshed first, or the new name would not be an item yet and
            // selecting it would have no effect.
            RefreshDirectoryFiles();
            // 选中新建的
            ListBox_Files.SelectedItem = newname;
            // newname is passed directly because it is the name just written.
            InvokeModified(SpecType.eREPORT, ModifyType.eAdded, newname);
        }

        protected override void OnEdit()
        {
            dlgReportsConfig reportEditor = new dlgReportsConfig();

            // The editor is given the full path of the selected file to load.
            reportEditor.ConfigPath = CurrentDirectory + SelectedFile;
            if (!reportEditor.Visible)
            {
                // Show is modeless with this form as owner, so the method continues at once and
                // the eModified event below is raised when the editor opens, not when it is
                // closed.
                reportEditor.Show(this);
            }
            else
            {
                if (reportEditor.WindowState == FormWindowState.Minimized)
                {
                    reportEditor.WindowState = FormWindowState.Normal;
                }
            }

            InvokeModified(SpecType.eREPORT, ModifyType.eModified, SelectedFile);
        }

        protected override string OnDelete()
        {
            string file = base.OnDelete();
            if (file != null)
            {
                // Raised only when the base reports a deleted file name.
                InvokeModified(SpecType.eREPORT, ModifyType.eDelete, file);
            }
            return file;
        }

        protected override void OnCopy()
        {
            base.OnCopy();
            InvokeModified(SpecType.eREPORT, ModifyType.eAdded, SelectedFile);
        }

        protected override void OnSetToDefault()
        {
            // The selected file becomes the default report spec and is saved to the config
            // immediately.
            DraftConfig.Instance.DefaultReportSpecPath = CurrentDirectory + SelectedFile;
            DraftConfig.Instance.Save();
        }
    }
}
