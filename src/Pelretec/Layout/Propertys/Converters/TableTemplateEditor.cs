/*
 * Provides the drop-down property-grid editor for the table template path. EditValue shows a
 * shared choice control in the drop-down and acts on the user's choice. It either opens a file
 * dialog and returns the chosen path, or launches Excel on the current template and returns the
 * value unchanged. Any other outcome, a property that is not a string, or a missing editor service
 * also leaves the value as it was.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using Pelretec.FrameWork;
using ExcelInterop = global::Microsoft.Office.Interop.Excel;

namespace Pelretec.Layout.Propertys.Converters
{
    /// <summary>
    /// 为表格视图自定义的类型编辑器
    /// </summary>
    class TableTemplateEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// A single control is shared by every editor instance and created on first use.
        /// GetEditControl sets its width again each time before it is shown.
        /// </summary>
        private static TableTemplateEditControl m_control = null;
        /// <summary>
        /// 编辑样式：使用控件在属性窗体内编辑
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        /// <summary>
        /// 编辑对象
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Only string properties are edited; any other type is returned untouched.
            if (context.PropertyDescriptor.PropertyType != typeof(string)) return value;
            IWindowsFormsEditorService edSvc =
                provider.GetService(typeof(IWindowsFormsEditorService))
                as IWindowsFormsEditorService;
            if (edSvc == null) return value;
            string strPath = value as string;
            TableTemplateEditControl control = GetEditControl();
            control.Initialize(strPath, edSvc);
            // DropDownControl returns only when the drop-down closes, so SelectedResult can be
            // read right after it.
            edSvc.DropDownControl(control);             // 弹出下拉列表
            if (control.SelectedResult == TableTemplateEditControl.Result.eSelectTemplate)
            {
                return OnBrowse(strPath);          // 打开模板选择窗体
            }
            else if (control.SelectedResult == TableTemplateEditControl.Result.eEidtTemplate)
            {
                // Editing the template in Excel does not change the stored path, so the original
                // value is returned.
                OnEdit(strPath);           // 启动Excel编辑
            }
            return value;
        }
        /// <summary>
        /// 选择表格模板
        /// </summary>
        /// <returns></returns>
        private string OnBrowse(string strPathLast)
        {
            string strPath = strPathLast;
            // With no previous path, or one whose file is missing, the dialog starts in the
            // application's Config\Draft\Table folder. Otherwise it starts in the folder of the
            // previous template.
            if (strPath == null || strPath == string.Empty || !File.Exists(strPath))
            {
                strPath = Pelretec.FrameWork.Application.Instance().PelretecPath + @"\Config\Draft\Table\";
            }
            else
            {
                strPath = System.IO.Path.GetDirectoryName(strPath);
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = "表格模板文件(*.xml)|*.xml|所有文件(*.*)|*.*||";
            dlg.Title = "选择表格模板";
            dlg.InitialDirectory = strPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return dlg.FileName;
            }
            // Cancelling the dialog keeps the previous path, which may be null or empty.
            return strPathLast;
        }
        /// <summary>
        /// 启动Excel编辑表格模板
        /// </summary>
        /// <returns></returns>
        private void OnEdit(string strPath)
        {
            try
            {
                // Excel is started visible and under user control so the user can edit and save
                // the template directly in Excel. The file is opened through OpenXML with the
                // given path.
                ExcelInterop.Application excel = new ExcelInterop.ApplicationClass();
                excel.Visible = true;
                excel.UserControl = true;
                excel.Workbooks.OpenXML(strPath, 1, System.Reflection.Missing.Value);
            }
            catch(Exception exp)
            {
                ErrorManager.Error(exp);
                // The error is reported and then rethrown, so the caller sees the failure as well.
                throw exp;
            }
        }
        /// <summary>
        /// 获取编辑器
        /// </summary>
        /// <returns></returns>
        private static TableTemplateEditControl GetEditControl()
        {
            if (m_control == null)
            {
                m_control = new TableTemplateEditControl();
            }
            m_control.Width = 50;
            return m_control;
        }
    }
}
