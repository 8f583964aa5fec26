/*
 * Browses the active project's catalogue module as a tree that fills in as it is expanded, and
 * saves the selected branch's geometry, port and data sets through DataBaseGeometryQueryer. The
 * search button lists the catalogues found directly under the module root. Each tree node carries
 * its NodeObject in Tag. The expand handler swaps an empty placeholder child for the node's
 * filtered children. The add button hands the selected node to a recursive walk that saves every
 * set it reaches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.SpecTransaction.ContextQureyInterface;

namespace Pelretec.SpecTransaction.PdpDataManage
{
	public class ContextCollectorForm : Form
	{
		private IContainer components;
		private TreeView treeView_main;
		private SplitContainer splitContainer1;
		private Button button_add;
		private ListBox listBox1;
		private Button button_Remove;
		private Button button_search;
		private Label label_output;
		private ProgressBar progressBar_forsearch;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			this.treeView_main = new System.Windows.Forms.TreeView();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button_add = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button_Remove = new System.Windows.Forms.Button();
			this.button_search = new System.Windows.Forms.Button();
			this.label_output = new System.Windows.Forms.Label();
			this.progressBar_forsearch = new System.Windows.Forms.ProgressBar();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView_main
			// 
			this.treeView_main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_main.Location = new System.Drawing.Point(0, 0);
			this.treeView_main.Name = "treeView_main";
			this.treeView_main.Size = new System.Drawing.Size(160, 297);
			this.treeView_main.TabIndex = 0;
			this.treeView_main.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_main_BeforeExpand);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.splitContainer1.Location = new System.Drawing.Point(1, 40);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.treeView_main);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.button_Remove);
			this.splitContainer1.Panel2.Controls.Add(this.listBox1);
			this.splitContainer1.Panel2.Controls.Add(this.button_add);
			this.splitContainer1.Size = new System.Drawing.Size(441, 297);
			this.splitContainer1.SplitterDistance = 160;
			this.splitContainer1.TabIndex = 1;
			// 
			// button_add
			// 
			this.button_add.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_add.Location = new System.Drawing.Point(2, 82);
			this.button_add.Name = "button_add";
			this.button_add.Size = new System.Drawing.Size(75, 65);
			this.button_add.TabIndex = 0;
			this.button_add.Text = "添加到索引文件";
			this.button_add.UseVisualStyleBackColor = true;
			this.button_add.Click += new System.EventHandler(this.button_add_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(78, 3);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(199, 292);
			this.listBox1.TabIndex = 1;
			// 
			// button_Remove
			// 
			this.button_Remove.Location = new System.Drawing.Point(2, 184);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(75, 61);
			this.button_Remove.TabIndex = 2;
			this.button_Remove.Text = "从索引文件移除";
			this.button_Remove.UseVisualStyleBackColor = true;
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_search
			// 
			this.button_search.Location = new System.Drawing.Point(1, 11);
			this.button_search.Name = "button_search";
			this.button_search.Size = new System.Drawing.Size(75, 23);
			this.button_search.TabIndex = 2;
			this.button_search.Text = "搜索";
			this.button_search.UseVisualStyleBackColor = true;
			this.button_search.Click += new System.EventHandler(this.button_search_Click);
			// 
			// label_output
			// 
			this.label_output.AutoSize = true;
			this.label_output.Location = new System.Drawing.Point(91, 16);
			this.label_output.Name = "label_output";
			this.label_output.Size = new System.Drawing.Size(41, 12);
			this.label_output.TabIndex = 3;
			this.label_output.Text = "label1";
			this.label_output.Visible = false;
			// 
			// progressBar_forsearch
			// 
			this.progressBar_forsearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar_forsearch.Location = new System.Drawing.Point(154, 17);
			this.progressBar_forsearch.Name = "progressBar_forsearch";
			this.progressBar_forsearch.Size = new System.Drawing.Size(159, 11);
			this.progressBar_forsearch.TabIndex = 4;
			this.progressBar_forsearch.Visible = false;
			// 
			// ContextCollectorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 348);
			this.Controls.Add(this.progressBar_forsearch);
			this.Controls.Add(this.label_output);
			this.Controls.Add(this.button_search);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ContextCollectorForm";
			this.Text = "点集、型集、属性集收集器";
			this.Load += new System.EventHandler(this.ContextCollectorForm_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public ContextCollectorForm()
		{
			InitializeComponent();
		}
		
		void ContextCollectorForm_Load(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Nothing is added when there is no active project or the catalogue module cannot be
		/// opened. Only direct children of the root that are Catalogue instances become top-level
		/// nodes.
		/// </summary>
		void button_search_Click(object sender, EventArgs e)
		{
			Project pdpProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
			if (pdpProject == null)
			{
				return;
			}
			Module module = pdpProject.OpenModule(Module.CataModule);
			if (module == null)
			{
				return;
			}
			
			NodeObject root = module.Root;
			foreach (NodeObject sub in root.SubObjects)
			{
				if(sub is Pelretec.Catalogue.CatalogueDomain.Catalogue)
				{
					TreeNode node = new TreeNode(sub.ToString());
					node.Tag = sub;
					// This untagged empty child shows an expand glyph and is the placeholder that
					// treeView_main_BeforeExpand looks for.
					node.Nodes.Add(new TreeNode());
					treeView_main.Nodes.Add(node);
				}
			}
		}
		void button_add_Click(object sender, EventArgs e)
		{
			if (treeView_main.SelectedNode != null)
			{
				NodeObject toAdd = treeView_main.SelectedNode.Tag as NodeObject;
				AddToPelretecIndex(toAdd);
			}
		}

		/// <summary>
		/// A set node is saved as a deep clone. Any other node is walked depth-first, and the walk
		/// stops at the first failed save, which returns false. A node with no sub-objects returns
		/// true, so an empty branch counts as success.
		/// </summary>
		bool AddToPelretecIndex(NodeObject curNode)
		{
			if (curNode is GeometrySet || curNode is GTPortSet || curNode is DataSet)
			{
				// The return value is ignored; the accessor is called with the node's Id before
				// the node is cloned.
				curNode.Accessor.GetTree(curNode.Id);
				return DataBaseGeometryQueryer.Instance.Save(curNode.DeepClone());
			}
			else
			{
				foreach (NodeObject subNode in curNode.SubObjects)
				{
					if(!AddToPelretecIndex(subNode))
					{
						return false;
					}
				}
				return true;
			}
		}
		
		void button_Remove_Click(object sender, EventArgs e)
		{
			
		}
		void treeView_main_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Only a lone child with a null Tag is treated as the placeholder, so a node that was
			// already filled is not rebuilt on a later expand.
			if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
			{
				NodeObject curNodeObject = e.Node.Tag as NodeObject;
				e.Node.Nodes.Clear();
				foreach (NodeObject subNode in curNodeObject.SubObjects)
				{
					if(subNode is Section || subNode is Category || subNode is GeometrySet
					   || subNode is GTPortSet || subNode is DataSet ||subNode is Pelretec.Catalogue.CatalogueDomain.Catalogue)
					{
						TreeNode newNode = new TreeNode(subNode.Type + " " + subNode.ToString());
						newNode.Tag = subNode;
						// A child gets a placeholder when it has any sub-objects, even if none of
						// them pass the type filter; expanding such a node then leaves it empty.
						if(subNode.SubObjects.Count >= 1)
						{
							newNode.Nodes.Add(new TreeNode());
						}
						e.Node.Nodes.Add(newNode);
					}
				}

			}
			
		}
	}
}
