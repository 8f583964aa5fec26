/*
 * Keeps a SelectSet of nodes and shows it in a list box where several entries can be selected.
 * Nodes are added from the active module's selected nodes or from an interactive pick in the
 * graphics editor, which runs between SelectStart and SelectEnd; the remove and clear buttons edit
 * the set. After every change RefurView rebuilds the list, because removal uses list indices as
 * set positions. Exceptions in the button handlers go to ErrorManager instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;

namespace   Pelretec.CommandUI
{
    public class NodeListControl : SelectFromCadControl
    {
        private System.ComponentModel.IContainer components = null;

        private ListBox listBox_nodes;
        private Button button_select;
        private Button button_add;
        private Button button_remove;
        private Button button1;

        /// <summary>
        /// The single store of chosen nodes; the list box holds only their display names.
        /// </summary>
        private Pelretec.FrameWork.BaseType.SelectSet m_set = new Pelretec.FrameWork.BaseType.SelectSet();

        public NodeListControl()
        {
            InitializeComponent();
        }
      
        private void button_add_Click(object sender, EventArgs e)
        {
            try
            {
                this.m_set.Add(Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes);
                RefurView();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private void button_remove_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes from the highest selected index down, because removing a lower entry
                // first shifts the ones after it: with entries 1 and 3 selected, removing 1 first
                // would move the old 3 to index 2.
                for (int i = listBox_nodes.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    m_set.RemoveAt(listBox_nodes.SelectedIndices[i]);
                }
                RefurView();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        private void button_select_Click(object sender, EventArgs e)
        {   
            try
            {
                // Paired with SelectEnd in the finally block, so the end call also runs on cancel
                // or on an exception.
                SelectStart();
                Pelretec.Graphics.EditorInput.PromptSelectionResult promResult = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.GetSelection();

                // On cancel nothing is added and the list is left unchanged.
                if (promResult.Status == Pelretec.Graphics.EditorInput.PromptStatus.eCancel)
                    return;

                IList<NodeObject> objs = new List<NodeObject>();
                // The typed foreach casts each picked object to NodeObject. Any other type throws,
                // and the catch below reports it.
                foreach (NodeObject index in promResult.Value.GetObjects())
                {
                    objs.Add(index);
                }

                m_set.Add(objs);
                RefurView();

            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
            finally
            {
                SelectEnd();
            }
        }

        private void RefurView()
        {
            // Clears and refills the list so that it matches the set entry for entry.
            listBox_nodes.Items.Clear();

            foreach (NodeObject index in m_set)
            {
                listBox_nodes.Items.Add(index.GetPdmsName());
            }
        }

        /// <summary>
        /// Returns the live set, so callers see later edits made through this control.
        /// </summary>
        public Pelretec.FrameWork.BaseType.SelectSet SelectedSet
        {
            get
            {
                return m_set;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                m_set.Clear();
                RefurView();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }
        }

        #region Clean Up Any Resources Being Used

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.listBox_nodes = new System.Windows.Forms.ListBox();
            this.button_select = new System.Windows.Forms.Button();
            this.button_add = new System.Windows.Forms.Button();
            this.button_remove = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_nodes
            // 
            this.listBox_nodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_nodes.FormattingEnabled = true;
            this.listBox_nodes.ItemHeight = 12;
            this.listBox_nodes.Location = new System.Drawing.Point(0, 0);
            this.listBox_nodes.Margin = new System.Windows.Forms.Padding(1);
            this.listBox_nodes.Name = "listBox_nodes";
            this.listBox_nodes.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox_nodes.Size = new System.Drawing.Size(300, 88);
            this.listBox_nodes.TabIndex = 0;
            // 
            // button_select
            // 
            this.button_select.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_select.Location = new System.Drawing.Point(14, 91);
            this.button_select.Margin = new System.Windows.Forms.Padding(1);
            this.button_select.Name = "button_select";
            this.button_select.Size = new System.Drawing.Size(83, 22);
            this.button_select.TabIndex = 2;
            this.button_select.Text = "从图形拾取";
            this.button_select.UseVisualStyleBackColor = true;
            this.button_select.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button_add
            // 
            this.button_add.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_add.Location = new System.Drawing.Point(99, 91);
            this.button_add.Margin = new System.Windows.Forms.Padding(1);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(95, 22);
            this.button_add.TabIndex = 3;
            this.button_add.Text = "从导航栏添加";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_remove
            // 
            this.button_remove.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_remove.Location = new System.Drawing.Point(196, 91);
            this.button_remove.Margin = new System.Windows.Forms.Padding(1);
            this.button_remove.Name = "button_remove";
            this.button_remove.Size = new System.Drawing.Size(41, 22);
            this.button_remove.TabIndex = 3;
            this.button_remove.Text = "移除";
            this.button_remove.UseVisualStyleBackColor = true;
            this.button_remove.Click += new System.EventHandler(this.button_remove_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.Location = new System.Drawing.Point(239, 91);
            this.button1.Margin = new System.Windows.Forms.Padding(1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(41, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "清空";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // NodeListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button_remove);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.button_select);
            this.Controls.Add(this.listBox_nodes);
            this.MinimumSize = new System.Drawing.Size(184, 100);
            this.Name = "NodeListControl";
            this.Size = new System.Drawing.Size(300, 115);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
