/*
 * Keeps toolbox items in per-category lists and shows the selected category's items in a list box
 * that fills the control, acting as the design surface's IToolboxService. Items added or removed
 * through the service change the stored list, and also the visible list when the category is the
 * selected one. The picked tool is simply the list box selection: SetCursor shows a cross while
 * one is selected and SelectedToolboxItemUsed clears it. Serializing wraps an item in a DataObject
 * under the ToolboxItem type, and deserializing, IsToolboxItem and IsSupported all test for that
 * same format. Host arguments and filter attributes are not used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using DesignToolboxItems = System.Drawing.Design.ToolboxItemCollection;

namespace ToolboxLibrary
{
    /// <summary>
    /// The designer's toolbox: lists the tools of the selected category and serves them to the
    /// design surface as its IToolboxService. A picked tool is used once and the selection goes
    /// back to the pointer (no tool).
    /// </summary>
    public class Toolbox : UserControl, IToolboxService
    {
        private ListBox m_listBox;
        private IDesignerHost m_designerHost;
        private string m_strFilePath;
        private string m_strSelectedCategory;
        /// <summary>
        /// Keyed by category name, with a null name stored as ""; each list holds that category's
        /// items in the order they were added.
        /// </summary>
        private Dictionary<string, List<ToolboxItem>> m_categories = new Dictionary<string, List<ToolboxItem>>();

        public Toolbox()
        {
            m_listBox = new ListBox();
            m_listBox.Dock = DockStyle.Fill;
            // Each ToolboxItem is shown by its DisplayName property rather than its ToString.
            m_listBox.DisplayMember = "DisplayName";
            this.Controls.Add(m_listBox);
        }

        #region 属性
        public IDesignerHost DesignerHost
        {
            get { return m_designerHost; }
            set { m_designerHost = value; }
        }

        /// <summary>
        /// The file the tools are kept in.
        /// </summary>
        public string FilePath
        {
            get { return m_strFilePath; }
            set { m_strFilePath = value; }
        }

        public string SelectedCategory
        {
            get { return m_strSelectedCategory; }
            set
            {
                m_strSelectedCategory = value;
                // Assigning rebuilds the list box, so even setting the same value again refreshes
                // the shown items.
                ShowCategory();
            }
        }
        #endregion

        private List<ToolboxItem> GetCategory(string category)
        {
            string key = category == null ? "" : category;
            List<ToolboxItem> items;
            if (!m_categories.TryGetValue(key, out items))
            {
                items = new List<ToolboxItem>();
                m_categories.Add(key, items);
            }
            return items;
        }

        private void ShowCategory()
        {
            // Rebuilt from the stored list each time, so the list box never holds items of two
            // categories.
            m_listBox.Items.Clear();
            foreach (ToolboxItem item in GetCategory(m_strSelectedCategory))
            {
                m_listBox.Items.Add(item);
            }
        }

        #region IToolboxService
        public CategoryNameCollection CategoryNames
        {
            get
            {
                // Every key is listed, including "" when items were added with a null category and
                // categories that were only looked up.
                string[] names = new string[m_categories.Count];
                m_categories.Keys.CopyTo(names, 0);
                return new CategoryNameCollection(names);
            }
        }

        public void AddToolboxItem(ToolboxItem toolboxItem, string category)
        {
            GetCategory(category).Add(toolboxItem);
            // Items of other categories are stored but stay hidden until SelectedCategory is
            // switched to them.
            if (category == m_strSelectedCategory)
            {
                m_listBox.Items.Add(toolboxItem);
            }
        }

        public void AddToolboxItem(ToolboxItem toolboxItem)
        {
            // Without a category the item goes into whichever category is selected now.
            AddToolboxItem(toolboxItem, m_strSelectedCategory);
        }

        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host)
        {
            // A linked item is kept like a plain one; the host is not recorded.
            AddToolboxItem(toolboxItem, category);
        }

        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host)
        {
            AddToolboxItem(toolboxItem);
        }

        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category)
        {
            // Removing an item that is not in the list leaves the list unchanged.
            GetCategory(category).Remove(toolboxItem);
            if (category == m_strSelectedCategory)
            {
                m_listBox.Items.Remove(toolboxItem);
            }
        }

        public void RemoveToolboxItem(ToolboxItem toolboxItem)
        {
            RemoveToolboxItem(toolboxItem, m_strSelectedCategory);
        }

        public DesignToolboxItems GetToolboxItems(string category, IDesignerHost host)
        {
            // ToArray copies the list, so changing the returned collection does not change the
            // stored items.
            return new DesignToolboxItems(GetCategory(category).ToArray());
        }

        public DesignToolboxItems GetToolboxItems(string category)
        {
            return GetToolboxItems(category, null);
        }

        public DesignToolboxItems GetToolboxItems(IDesignerHost host)
        {
            // Categories are joined in dictionary order; an item added under two categories
            // appears twice.
            List<ToolboxItem> all = new List<ToolboxItem>();
            foreach (List<ToolboxItem> items in m_categories.Values)
            {
                all.AddRange(items);
            }
            return new DesignToolboxItems(all.ToArray());
        }

        public DesignToolboxItems GetToolboxItems()
        {
            return GetToolboxItems((IDesignerHost)null);
        }

        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host)
        {
            // Null means the pointer, i.e. no tool picked, or a selected entry that is not a
            // ToolboxItem.
            return m_listBox.SelectedItem as ToolboxItem;
        }

        public ToolboxItem GetSelectedToolboxItem()
        {
            return GetSelectedToolboxItem(null);
        }

        public void SetSelectedToolboxItem(ToolboxItem toolboxItem)
        {
            m_listBox.SelectedItem = toolboxItem;
        }

        /// <summary>
        /// The surface has placed the picked tool: back to the pointer.
        /// </summary>
        public void SelectedToolboxItemUsed()
        {
            m_listBox.SelectedItem = null;
        }

        public bool SetCursor()
        {
            // False tells the surface no tool is waiting, so it keeps its own cursor; true means
            // the cross cursor was set for placing the tool.
            if (m_listBox.SelectedItem == null)
            {
                return false;
            }
            Cursor.Current = Cursors.Cross;
            return true;
        }

        public object SerializeToolboxItem(ToolboxItem toolboxItem)
        {
            DataObject data = new DataObject();
            // The ToolboxItem type is the format key that DeserializeToolboxItem checks for.
            data.SetData(typeof(ToolboxItem), toolboxItem);
            return data;
        }

        public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host)
        {
            IDataObject data = serializedObject as IDataObject;
            // Anything that is not an IDataObject, or lacks that format, gives null, which makes
            // IsToolboxItem and IsSupported return false.
            if (data == null || !data.GetDataPresent(typeof(ToolboxItem)))
            {
                return null;
            }
            return (ToolboxItem)data.GetData(typeof(ToolboxItem));
        }

        public ToolboxItem DeserializeToolboxItem(object serializedObject)
        {
            return DeserializeToolboxItem(serializedObject, null);
        }

        public bool IsToolboxItem(object serializedObject, IDesignerHost host)
        {
            return DeserializeToolboxItem(serializedObject, host) != null;
        }

        public bool IsToolboxItem(object serializedObject)
        {
            return IsToolboxItem(serializedObject, null);
        }

        public bool IsSupported(object serializedObject, IDesignerHost host)
        {
            return IsToolboxItem(serializedObject, host);
        }

        public bool IsSupported(object serializedObject, ICollection filterAttributes)
        {
            // The filter attributes are not checked; any serialized ToolboxItem is supported.
            return IsToolboxItem(serializedObject);
        }

        /// <summary>
        /// Tools made by creators of other data formats are not kept.
        /// </summary>
        public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host)
        {
        }

        public void AddCreator(ToolboxItemCreatorCallback creator, string format)
        {
        }

        public void RemoveCreator(string format, IDesignerHost host)
        {
        }

        public void RemoveCreator(string format)
        {
        }

        void IToolboxService.Refresh()
        {
            // Refresh only redraws the selected category from the stored lists.
            ShowCategory();
        }
        #endregion
    }
}
