/*
 * Handles drafting configuration messages: each registered method opens either the drawing
 * settings dialog or one of the rule, symbol, table or report editor windows, owned by the host's
 * main window. The owner window is fetched once through a "GetAutoCADMainWindow" message and
 * cached in a static field that all handlers share. Editor windows live in static fields, are
 * created on first request and then reused: a hidden one is shown modelessly, a visible minimized
 * one is restored to normal, and a visible normal one is left as it is. Only the settings handler
 * is modal, and it saves the shared config only when the dialog returns OK.
 */
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Draft.Specification;
using System.IO;
using System.Windows.Forms;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Draft.DraftModifySpec
{
    class DraftModifySpecHandler
    {
        #region Properties
        /// <summary>
        /// Cached owner window; it stays null until OwnerWnd is first read.
        /// </summary>
        private static IWin32Window ms_wndOwner = null;

        public static IWin32Window OwnerWnd
        {
            get
            {
                // The message is sent only while the cache is null. Returns[0] is cast with "as",
                // so a result that is not an IWin32Window leaves the cache null, and the next read
                // asks again.
                if (ms_wndOwner == null)
                {
                    Message msg = new Message("GetAutoCADMainWindow");
                    Message ret = msg.Invoke();
                    ms_wndOwner = ret.Returns[0] as IWin32Window;
                }
                return ms_wndOwner;
            }
        }

        #endregion

        #region MessageHandlers

        /// <summary>
        /// 终端对于图纸的设置
        /// </summary>
        [RegisterMessage("Draft.Setting")]
        protected void SettingForDraft()
        {
            DraftConfig config = DraftConfig.Instance;
            DraftSettingForm frm = new DraftSettingForm(config);
            // Modal, unlike the editor windows below.
            if (frm.ShowDialog(OwnerWnd) == DialogResult.OK)
            {
                // Save runs only on OK; on any other result this handler saves nothing.
                config.Save();
            }

        }

        /// <summary>
        /// 修改ISO出图规则
        /// </summary>
        static private ModifyIsoSpecForm ms_formModifyISOSpec = null;
        [RegisterMessage("Draft.Modify.IsoSpec")]
        protected void ModifyIsoSpec(Message msg)
        {
            // Static, so one form instance is shared across calls and across handler instances for
            // the life of the process.
            if (ms_formModifyISOSpec == null)
            {
                ms_formModifyISOSpec = new ModifyIsoSpecForm();
            }
            if (ms_formModifyISOSpec.Visible == false)
            {
                ms_formModifyISOSpec.Show(OwnerWnd);
            }
            else
            {
                if (ms_formModifyISOSpec.WindowState == FormWindowState.Minimized)
                {
                    ms_formModifyISOSpec.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 修改平断面出图规则
        /// </summary>
        static private ModifyPlanSpecForm ms_formModifyPlanSpec = null;
        [RegisterMessage("Draft.Modify.PlanSpec")]
        protected void ModifyPlaneSpec(Message msg)
        {
            DraftConfig config = DraftConfig.Instance;
            string path = config.DefaultPlanPath;
            // Exactly one string parameter overrides DefaultPlanPath; any other count or type
            // keeps the default.
            if (msg.Params.Count == 1 && msg.Params[0] is string)
            {
                path = (string)msg.Params[0];
            }
            if (ms_formModifyPlanSpec == null)
            {
                ms_formModifyPlanSpec = new ModifyPlanSpecForm();
                // The title is set only when the form is created.
                ms_formModifyPlanSpec.Text = "修改平断面图规则";
            }
            // The form opens on the plan rule file of the path, in its folder.
            if (!string.IsNullOrEmpty(path))
            {
                // For a path like "rules\plan.spec" the folder is "rules" and the file is
                // "plan.spec". An empty path skips this, so the form keeps its previous folder and
                // file.
                ms_formModifyPlanSpec.CurrentDirectory = Path.GetDirectoryName(path);
                ms_formModifyPlanSpec.SelectedFile = Path.GetFileName(path);
            }
            // The path is applied before this check, so an already visible form also switches to
            // the new file.
            if (ms_formModifyPlanSpec.Visible == false)
            {
                ms_formModifyPlanSpec.Show(OwnerWnd);
            }
            else
            {
                if (ms_formModifyPlanSpec.WindowState == FormWindowState.Minimized)
                {
                    ms_formModifyPlanSpec.WindowState = FormWindowState.Normal;
                }
            }

        }

        /// <summary>
        /// 修改符号
        /// </summary>
        static private SymbolsEditor.MainForm ms_formSymbolEditor = null;
        [RegisterMessage("Draft.Modify.Symbol")]
        protected void ModifySymbol()
        {
            // The path is resolved through PathConvert from a "$"-prefixed relative path.
            string path = PathConvert.GetFullpath("$\\Config\\Draft\\Iso\\symbols.asc");
            // A missing file only raises a message box; execution continues, and the editor is
            // still asked to open that path.
            if (System.IO.File.Exists(path) == false)
            {
                MessageBox.Show("找不到默认的自定义符号文件，请将该文件复制到" +
                    PathConvert.GetFullpath("$\\Config\\Draft\\Iso\\") + "目录下");
            }
            // Besides the first call, a new editor is also built when the old one has no window
            // handle, such as after it was closed and disposed.
            if (ms_formSymbolEditor == null || ms_formSymbolEditor.IsHandleCreated == false)
            {
                ms_formSymbolEditor = new SymbolsEditor.MainForm();
            }
            // The symbol file is reloaded on every request, even when the editor is already open.
            ms_formSymbolEditor.OpenSymbolFromFile(path);
            if (ms_formSymbolEditor.Visible == false)
            {
                ms_formSymbolEditor.Show(OwnerWnd);
            }
            else
            {
                if (ms_formSymbolEditor.WindowState == FormWindowState.Minimized)
                {
                    ms_formSymbolEditor.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 修改模版表格数据
        /// </summary>
        static private ModifyTableForm ms_formModifyTable = null;
        [RegisterMessage("Draft.Modify.TableTemplete")]
        protected void ModifyTable(Message msg)
        {
            // Reused like the other editors; this handler does not read the message parameters.
            if (ms_formModifyTable == null)
            {
                ms_formModifyTable = new ModifyTableForm();
            }
            if (ms_formModifyTable.Visible == false)
            {
                ms_formModifyTable.Show(OwnerWnd);
            }
            else
            {
                if (ms_formModifyTable.WindowState == FormWindowState.Minimized)
                {
                    ms_formModifyTable.WindowState = FormWindowState.Normal;
                }
            }

        }

        /// <summary>
        /// 修改工程数量规则
        /// </summary>
        static private ModifyReportSpecForm ms_formModifyReportSpec = null;
        [RegisterMessage("Draft.Modify.ReportSpec")]
        protected void ModifyReportSpec()
        {
            // Created once and reused; a visible form that is not minimized is left unchanged.
            if (ms_formModifyReportSpec == null)
            {
                ms_formModifyReportSpec = new ModifyReportSpecForm();
            }
            if (ms_formModifyReportSpec.Visible == false)
            {
                ms_formModifyReportSpec.Show(OwnerWnd);
            }
            else
            {
                if (ms_formModifyReportSpec.WindowState == FormWindowState.Minimized)
                {
                    ms_formModifyReportSpec.WindowState = FormWindowState.Normal;
                }
            }
        }

        #endregion

    }
}
