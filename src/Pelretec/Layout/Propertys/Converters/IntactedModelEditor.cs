/*
 * Property-grid drop-down editor that offers an empty entry plus the names from the edited
 * Property's model-view list, and returns the picked name. If the context holds no Property, there
 * is no editor service, or nothing is selected, the old value comes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Pelretec.Layout.Propertys.Converters
{
    /// <summary>
    /// 关联视图的编辑器: a drop-down list of the names of the model views on the same sheet
    /// (Property.GetModelViewPropertyList); picking one sets the linked view's name, an empty line
    /// clears the link.
    /// </summary>
    public class IntactedModelEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Property property = context.Instance as Property;
            IWindowsFormsEditorService edSvc =
                provider.GetService(typeof(IWindowsFormsEditorService))
                as IWindowsFormsEditorService;
            if (property == null || edSvc == null)
            {
                return value;
            }
            ListBox listBox = new ListBox();
            // This entry lets a link be cleared: picking it returns string.Empty.
            listBox.Items.Add(string.Empty);
            List<PropertyForViewOfModel> models = property.GetModelViewPropertyList();
            foreach (PropertyForViewOfModel model in models)
            {
                if (model != null)
                {
                    listBox.Items.Add(model.Name);
                }
            }
            // Preselects the current name; a value not in the list leaves nothing selected.
            listBox.SelectedItem = value as string;
            // A click closes the drop-down. DropDownControl blocks until then, so the selection is
            // read after it returns.
            listBox.Click += delegate(object sender, EventArgs e)
            {
                edSvc.CloseDropDown();
            };
            edSvc.DropDownControl(listBox);
            if (listBox.SelectedItem == null)
            {
                return value;
            }
            return listBox.SelectedItem as string;
        }
    }
}
