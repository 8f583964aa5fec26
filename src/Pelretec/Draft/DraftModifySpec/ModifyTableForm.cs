/*
 * Manages table template files under Config\Draft\Table through the shared file-management form,
 * and reports changes as SpecType.eTABLE_TEMPLETE. Unlike the other spec forms, it hides the
 * default-file controls and has no default to set. New files come from the configured table
 * template. Editing opens the file in Excel through dlgReportsConfig.
 */
using System;
using System.Windows.Forms;

using Pelretec.Draft.DraftModifySpec.TableReports;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    public class ModifyTableForm : ModifyFileForm
    {
        protected override string GetWindowTital()
        {
            return "修改表格模板";
        }

        /// <summary>
        /// Hides the default component because table templates have no default path, which is why
        /// OnSetToDefault does nothing.
        /// </summary>
        protected override bool ShowDefaultComponent()
        {
            return false;
        }

        protected override string GetBrowseDlgDescription()
        {
            return "选择表格模板文件存放目录：";
        }

        protected override string GetDefaultDirectory()
        {
            return Pelretec.FrameWork.Application.Instance().PelretecPath + "\\" + "Config\\Draft\\Table";
        }

        protected override void OnNew()
        {
            // The event is raised only when NewFile reports that a file was added.
            bool bAdd = NewFile(DraftConfig.Instance.TemplateTablePath);
            if (bAdd)
            {
                InvokeModified(SpecType.eTABLE_TEMPLETE, ModifyType.eAdded, SelectedFile);
            }
        }

        protected override void OnEdit()
        {
            try
            {
                string fileName = CurrentDirectory + SelectedFile;
                // OpenWithExcel returns whether the file was modified; an unmodified file raises
                // no event.
                bool bModified = dlgReportsConfig.OpenWithExcel(fileName);
                if (bModified)
                {
                    InvokeModified(SpecType.eTABLE_TEMPLETE, ModifyType.eModified, SelectedFile);
                }
            }
            catch (Exception e)
            {
                // The error is logged through ErrorManager and then passed on to the caller.
                ErrorManager.Error(e);
                throw e;
            }
        }

        protected override string OnDelete()
        {
            string file = base.OnDelete();
            if (file != null)
            {
                InvokeModified(SpecType.eTABLE_TEMPLETE, ModifyType.eDelete, file);
            }
            return file;
        }

        protected override void OnCopy()
        {
            base.OnCopy();
            InvokeModified(SpecType.eTABLE_TEMPLETE, ModifyType.eAdded, SelectedFile);
        }

        /// <summary>
        /// Left empty because the default component is hidden for this form.
        /// </summary>
        protected override void OnSetToDefault()
        {
        }
    }
}
