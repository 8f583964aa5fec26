/*
 * Builds a simple form editor for one NodeObject by asking the edit service registered for its
 * runtime type for grid columns, then creating a label and a text box for each column bound to a
 * readable and writable property. Each text box carries a PropertyTag so that later handlers know
 * which object, property and converter it stands for. Text edits set the Modified flag, focusing a
 * box raises ePropertySelected, and arrow, Tab and Enter keys move between boxes. Nothing is
 * written back to the object until UpdateEdition converts every box's text and assigns it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
    public class ControlSingleNodeObjectEditor : UserControl
    {
        #region 类定义
        /// <summary>
        /// Binds one generated text box to the object and property it edits, plus the converter
        /// used in both directions; TheValue is the property value read when the row was built and
        /// is not refreshed later.
        /// </summary>
        public class PropertyTag
        {
            public object TheObject;
            public PropertyInfo TheProperty;
            public TypeConverter TheConverter;
            public object TheValue;
            public string DisplayName;
            public string ToolTip;
            public PropertyTag()
            {
            }

            public PropertyTag(object obj, PropertyInfo property, TypeConverter converter, object value, string strDisplayName, string strToolTip)
            {
                TheObject = obj;
                TheProperty = property;
                TheConverter = converter;
                TheValue = value;
                DisplayName = strDisplayName;
                ToolTip = strToolTip;
            }
        }
        #endregion

        #region 变量
        private System.ComponentModel.IContainer components;
        private bool m_bModified = false;
        /// <summary>
        /// While true, Modified ignores assignments and GotFocus raises no event, so rebuilding the
        /// controls does not look like a user edit or selection.
        /// </summary>
        private bool m_bUpdataing = false;
        public delegate void dPropertySelected(PropertyTag tag);
        private dPropertySelected m_propertySelected;
        private NodeObject m_editionObj;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlSingleNodeObjectEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "ControlSingleNodeObjectEditor";
            this.Size = new System.Drawing.Size(351, 213);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Forwards subscriptions to m_propertySelected, which tBox_GotFocus invokes with the
        /// focused box's tag.
        /// </summary>
        public event dPropertySelected ePropertySelected
        {
            add
            {
                m_propertySelected += value;
            }
            remove
            {
                m_propertySelected -= value;
            }
        }

        /// <summary>
        /// 标准初始化构造函数
        /// </summary>
        public ControlSingleNodeObjectEditor()
        {
            InitializeComponent();
        }

        public NodeObject EditObject
        {
            get { return m_editionObj; }
            set
            {
                m_editionObj = value;
                SetEditObject(value);
            }
        }

        /// <summary>
        /// Rebuilds the whole editor; a null object leaves it empty, and any failure is logged
        /// rather than thrown.
        /// </summary>
        public void SetEditObject(NodeObject obj)
        {
            try
            {
                // Must come before m_bUpdataing is set, since the Modified setter drops
                // assignments while updating and the reset would otherwise be lost.
                Modified = false;
                m_bUpdataing = true;

                Clear();

                if (obj == null)
                {
                    return;
                }

                CreateUI(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                // Runs on the null early return as well, so the control never stays stuck in
                // updating mode.
                m_bUpdataing = false;
            }
        }

        /// <summary>
        /// Writes every text box back through its converter in control order; on the first
        /// conversion or assignment failure it warns and returns false, leaving properties handled
        /// before it already changed.
        /// </summary>
        public bool UpdateEdition()
        {
            foreach (Control ctrl in this.Controls)
            {
                TextBox tbox = ctrl as TextBox;
                if (tbox != null)
                {
                    PropertyTag tag = (PropertyTag)tbox.Tag;
                    try
                    {
                        object val = tag.TheConverter.ConvertFromString(tbox.Text);
                        tag.TheProperty.SetValue(tag.TheObject, val, null);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, string.Format("'{0}'的输入不合法，信息: {1}", tag.DisplayName, ex.Message), "输入不合法", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
            }

            return true;
        }

        public bool Modified
        {
            get
            {
                return m_bModified;
            }
            set
            {
                if (m_bUpdataing) return;

                m_bModified = value;
            }
        }

        /// <summary>
        /// Goes from the last child down so indices stay valid if disposing a child removes it from
        /// the collection; the final Clear covers anything left.
        /// </summary>
        private void Clear()
        {
            SuspendLayout();

            // 
            // 删除原有的控件
            // 
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                this.Controls[i].Dispose();
            }
            this.Controls.Clear();

            ResumeLayout();
        }

        /// <summary>
        /// Each accepted column yields a label then a text box, added in that order, so text boxes
        /// sit at odd indices 1, 3, 5 and so on, which tBox_KeyDown depends on.
        /// </summary>
        private void CreateUI(Pelretec.FrameWork.NodeObject obj)
        {
            Pelretec.SpecTransaction.EditService.EditServiceBase service = Pelretec.SpecTransaction.EditService.EditServiceManager.Instance.GetEditService(obj.GetType());
            List<DataGridViewColumn> cols = service.CreateColumns(null, service.ObjType);

            DataGridViewColumn colName = null;
            foreach (DataGridViewColumn col in cols)
            {
                if (col.DataPropertyName == "Name")
                {
                    colName = col;
                    break;
                }
            }
            // Moves the "Name" column to the front so its row is always shown first when present.
            if (colName != null && cols[0] != colName)
            {
                cols.Remove(colName);
                cols.Insert(0, colName);
            }

            // Rows are counted from 1, so row k is placed at y = k * (3 + label height), which
            // leaves one row height of space above the first row.
            int iStack = 1;
            Type t = obj.GetType();

            SuspendLayout();

            foreach (DataGridViewColumn col in cols)
            {
                if (col.DataPropertyName == "UserDefined")
                {
                    continue;
                }

                if (col.DataPropertyName == null) continue;

                PropertyInfo prop = t.GetProperty(col.DataPropertyName);
                // Properties the object type lacks, or that cannot be both read and written, get
                // no row.
                if (prop == null || !prop.CanRead || !prop.CanWrite)
                {
                    continue;
                }

                // 获取属性值
                object val = prop.GetValue(obj, null);

                // 获取类型转换器
                TypeConverter converter = TypeDescriptor.GetConverter(prop.PropertyType);
                if (converter == null)
                {
                    continue;
                }

                // 显示名称
                Label label = new Label();
                label.Text = col.HeaderText;
                label.Location = new Point(10, iStack * (3 + label.Height));

                // 属性编辑
                TextBox tbox = new TextBox();
                tbox.Text = converter.ConvertToString(val);
                tbox.Tag = new PropertyTag(obj, prop, converter, val, col.HeaderText, col.ToolTipText);
                // Raised one pixel so the box lines up with its label; its width leaves 110 pixels
                // for the label column and 10 on the right, and the right anchor stretches it when
                // the control is resized.
                tbox.Location = new Point(110, iStack * (3 + label.Height) - 1);
                tbox.Width = this.Width - 110 - 10;

                tbox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
                tbox.KeyDown += new KeyEventHandler(tBox_KeyDown);
                tbox.GotFocus += new EventHandler(tBox_GotFocus);
                tbox.TextChanged += new EventHandler(tBox_TextChanged);

                this.Controls.Add(label);
                this.Controls.Add(tbox);

                iStack++;
            }

            ResumeLayout();
        }

        // 内容发生改变
        void tBox_TextChanged(object sender, EventArgs e)
        {
            // Has effect only outside updating; the box's initial text is assigned before this
            // handler is attached.
            Modified = true;
        }

        /// <summary>
        /// 当焦点进入到某个编辑框中时，显示编辑框的相关信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tBox_GotFocus(object sender, EventArgs e)
        {
            try
            {
                if (!m_bUpdataing)
                {
                    TextBox tbox = (TextBox)sender;
                    PropertyTag tag = (PropertyTag)tbox.Tag;
                    if (m_propertySelected != null)
                    {
                        m_propertySelected(tag);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// 用按键在编辑框之间移动焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Control theCtrl = sender as Control;
                if (theCtrl == null) return;

                // Relies on the label/text box pairing: the next box is two indices on.
                int iIndex = Controls.IndexOf(theCtrl);

                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
                {
                    // Wraps from the last box (index Count - 1) to the first box at index 1; with
                    // three rows, Count is 6 and Down in box 5 goes to box 1.
                    theCtrl = iIndex < Controls.Count - 1 ? Controls[iIndex + 2] : Controls[1];
                }
                else if (e.KeyCode == Keys.Up)
                {
                    // Wraps from the first box (index 1) to the last at Count - 1; with three
                    // rows, Up in box 1 goes to box 5.
                    theCtrl = iIndex > 1 ? Controls[iIndex - 2] : Controls[Controls.Count - 1];
                }
                else
                    return;

                if (theCtrl != null && theCtrl is TextBox)
                {
                    PropertyTag tag = (PropertyTag)theCtrl.Tag;

                    // 如果编辑框中的内容没有合法性的话，必须先处理这个问题
                    try
                    {
                        // Converts the target box's text only as a check; if it throws, focus
                        // stays where it was and a warning is shown instead.
                        object val = tag.TheConverter.ConvertFromString(theCtrl.Text);
                        TextBox tb = (TextBox)theCtrl;
                        tb.Focus();
                        tb.SelectAll();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, string.Format("'{0}'的输入不合法，信息: {1}", tag.DisplayName, ex.Message), "输入不合法", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }
    }
}
