/*
 * Edits a string path property in a property grid through a modal open-file dialog filtered to DWG
 * files. For any property that is not a string it returns the value unchanged. The dialog opens in
 * the folder of the current path, or in the folder of the running assembly when the path is unset
 * or the file is missing. Choosing a file returns its full path; cancelling returns the old value.
 */
using System;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.Layout.Propertys.Converters
{
    /// <summary>
    /// Image Path的编辑器
    /// </summary>
    public class DWGPathEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //需支持以模式（按 ShowDialog）编辑值
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            // 不支持改变类型
            if (context.PropertyDescriptor.PropertyType != typeof(string))
            {
                return value;
            }
            string strOldPath = value as string;
            // Example: an empty value, or a file that has been deleted, makes the dialog start in
            // the application's folder; an existing file makes it start in that file's folder.
            if (strOldPath == null || strOldPath == string.Empty || !File.Exists(strOldPath))
            {
                strOldPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            else 
            {
                strOldPath = Path.GetDirectoryName(strOldPath);
            }
            OpenFileDialog dlgOpen = new OpenFileDialog();
            // Typed names must point to an existing file before the dialog accepts OK.
            dlgOpen.CheckFileExists = true;
            dlgOpen.Filter = "AutoCAD DWG文件(*.dwg)|*.dwg|所有文件(*.*)|*.*||";
            dlgOpen.Title = "选择DWG文件";
            dlgOpen.InitialDirectory = strOldPath;

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                return dlgOpen.FileName;
            }

            // On cancel the original value is returned, so the property grid leaves the property
            // as it was.
            return value;
        }
    }
}
