/*
 * Builds a paged editor for a design-parameter list: each parameter that has a non-empty
 * description becomes a label/text-box pair, and the pairs are spread over numbered tab pages.
 * InitForm builds the pairs, sizes the control to show up to eight rows, and then lays them out on
 * pages. AlterEditor writes edited values back into the same editor's parameter list. It writes
 * only after every box has been checked, and each pair keeps its parameter index to find its slot.
 * The parameterless constructor builds no rows, because InitForm exits while the editor is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.DesignTransaction.ModifyDesParam
{
    /// <summary>
    /// 设计参数编辑控件
    /// </summary>
    public class EditorUserDefinedParamControl : UserControl
    {
        /// <summary>
        /// 参数编辑器，编辑的数据
        /// </summary>
        DesiParamEditor m_paraEditor = null;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 存储标签和文本框对的列表
        /// </summary>
        List<EditorLabelControl> m_despControl = new List<EditorLabelControl>();
        /// <summary>
        /// 面板控件
        /// </summary>
        TabControl m_tabControl = new TabControl();
        /// <summary>
        /// 构造函数
        /// </summary>
        public EditorUserDefinedParamControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="editor">设计参数编辑</param>
        public EditorUserDefinedParamControl(DesiParamEditor editor)
        {
            this.m_paraEditor = editor;
            InitializeComponent();
            InitForm();
        }
        public void InitForm(DesiParamEditor editor)
        {
            this.m_paraEditor = editor;
            InitializeComponent();
            InitForm();
        }
        /// <summary>
        /// 创建标签控件
        /// </summary>
        void createLabelControl()
        {
            //取得字符串最长长度
            int max_label_width = 0;
            // Descriptions are matched to parameters by position. If there are fewer descriptions
            // than parameters, the extra parameters get an empty description and so get no row.
            for (int i = 0; i < m_paraEditor.DesiParams.Count; i++)
            {
                string describe = "";
                if (i < m_paraEditor.DesiDescs.Count)
                {
                    describe = m_paraEditor.DesiDescs[i];
                }
                //当参数表说明不为空的时候才创建控件
                if (!string.IsNullOrEmpty(describe))
                {
                    // Each pair stores i as its ParamNum, so AlterEditor can write back to the
                    // right slot even when rows were skipped.
                    string text = Pelretec.FrameWork.StringOperations.DecodeFloat((double)(m_paraEditor.DesiParams[i])).ToString();
                    //创建对
                    EditorLabelControl ctrl = new EditorLabelControl(describe, text, i);
                    //添加到列表并计算最大宽度
                    m_despControl.Add(ctrl);
                    if (max_label_width < ctrl.LabelWidth)
                    {
                        max_label_width = ctrl.LabelWidth;
                    }
                }
            }

            //放大标签长度,重新生成控件
            foreach (EditorLabelControl ctrl in m_despControl)
            {
                // All labels are widened to the longest one so the text boxes line up. For
                // example, label widths 40, 65 and 50 all become 65.
                ctrl.LabelWidth = max_label_width;
            }
        }
        /// <summary>
        /// 自适应布局
        /// </summary>
        private void AjustControlLayout()
        {
            //清理面板控件
            this.m_tabControl.Controls.Clear();
            if (m_despControl.Count <= 0)
                return;
            int height = m_despControl[0].Height;
            // The rows per page are the rows that fit in the current height, minus five. For
            // example, a height of 292 and a row height of 24 gives 12 − 5 = 7 rows per page.
            int page_max_num = this.Height / height - 5; // 每个面板容纳的控件数
            if (page_max_num > m_despControl.Count)
            {
                page_max_num = m_despControl.Count;
            }
            //当前面板的起始控件序号
            int page_start = 0;
            // With 20 rows and 7 per page, the pages hold rows 0–6, 7–13 and 14–19 and are titled
            // 参数表1, 参数表2 and 参数表3.
            while (page_start < m_despControl.Count)
            {
                //面板
                TabPage current_page = new TabPage();
                //名称：参数表 
                string name = string.Format("参数表{0}", page_start / page_max_num + 1);
                current_page.Text = name;
                this.m_tabControl.Controls.Add(current_page);
                //初始纵坐标位置
                int init_y = 0;
                //循环添加控件
                for (int i = page_start; i < m_despControl.Count && i - page_start < page_max_num; i++)
                {
                    EditorLabelControl ctrl = m_despControl[i];
                    ctrl.Location = new Point(0, init_y);
                    init_y += ctrl.Size.Height;
                    current_page.Controls.Add(ctrl);
                }
                page_start += page_max_num;
            }
            //设置面板控件大小
            this.m_tabControl.Size = new System.Drawing.Size(m_despControl[0].Width, (m_despControl[0].Height) * (page_max_num + 1));
            this.m_tabControl.Width = this.Width;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitForm()
        {
            // No editor, or an empty parameter list, leaves the control blank without adding the
            // tab control.
            if (this.m_paraEditor == null || this.m_paraEditor.DesiParams.Count <= 0)
                return;
            // The list is cleared before rebuilding, so a repeated call does not duplicate rows.
            m_despControl.Clear();
            createLabelControl();

            this.Controls.Add(m_tabControl);

            if (m_despControl.Count > 0)
            {
                //计算显示8个控件高度
                int display_num = m_despControl.Count;
                display_num = display_num > 8 ? 8 : display_num;
                // Five extra rows are added here, matching the five that AjustControlLayout
                // subtracts. With eight rows of height 24, the height is 13 × 24 = 312, and that
                // gives exactly 8 rows per page. Three rows would give (3 + 5) × 24 = 192.
                int height = (display_num + 5) * (m_despControl[0].Height);
                int width = m_despControl[0].Width + 9;
                this.Size = new System.Drawing.Size(width, height);
                // Making the minimum size equal to this size stops the control from shrinking
                // below the first page.
                this.MinimumSize = new System.Drawing.Size(width, height);
            }
            AjustControlLayout();
        }

        /// <summary>
        /// 改变构件参数
        /// </summary>
        public void AlterEditor()
        {
            double n;
            //对全部文本框进行正确性检查。
            foreach (EditorLabelControl ctrl in m_despControl)
            {
                n = 0;
                // If any box fails to parse, the method returns before anything is written, so the
                // parameter list is never left half updated.
                if (!ctrl.GetValue(out n))
                {
                    return;
                }
            }
            //开始保存文本框中数据参数。
            double n1;
            foreach (EditorLabelControl ctrl in m_despControl)
            {
                // Indexes outside the parameter list are skipped rather than written.
                if (ctrl.ParamNum >= 0 && ctrl.ParamNum < m_paraEditor.DesiParams.Count)
                {
                    n1 = 0;
                    ctrl.GetValue(out n1);
                    m_paraEditor.DesiParams[ctrl.ParamNum] = n1;
                }
            }
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditorUserDefinedParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "EditorUserDefinedParamControl";
            this.Size = new System.Drawing.Size(254, 292);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
