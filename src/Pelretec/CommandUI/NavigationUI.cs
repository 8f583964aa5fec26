/*
 * A dockable panel that shows a node tree rooted at RootNode, a path box for jumping to a node of
 * the active project, and undo and redo buttons driven by the root module's CommandManager.
 * RootNode must be set before the panel loads: the Load handler fills the tree from it and
 * subscribes to UndoRedoStatus. Without a root node, the tree stays empty and both buttons keep
 * their initial disabled state. The ShowTree message handler shows the panel owned by the window
 * returned for the "GetAutoCADMainWindow" message, or unowned when no window comes back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.CommandUI
{
	/// <summary>
	/// Summary description for NavigationUI.
	/// </summary>
	public class NavigationUI : Pelretec.Windows.Forms.DockContent
	{
		/// <summary>
		/// Owner and the undo and redo actions all reach the module through this node's
		/// GetModule().
		/// </summary>
		private Pelretec.FrameWork.NodeObject m_rootNode = null;
		private Pelretec.FrameWork.Module[]   mods = null;
		private string m_strProjectName = "";

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ToolStrip toolStrip1;
		private Pelretec.Forms.PelretecTreeView m_nodeTreeView;
		private System.Windows.Forms.ToolStripTextBox m_toolStripTextBox;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonUndo;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonRedo;

		public NavigationUI()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null until RootNode is set.
		/// </summary>
		public Pelretec.FrameWork.Module Owner
		{
			get
			{
				if ( m_rootNode == null )
					return null;
				return m_rootNode.GetModule();
			}
		}

		public Pelretec.FrameWork.NodeObject RootNode
		{
			get
			{
				return m_rootNode;
			}
			set
			{
				// Only the Load handler reads this to fill the tree and subscribe to undo/redo
				// status, so a value set after loading does neither.
				m_rootNode = value;
			}
		}

		/// <summary>
		/// The name of the project whose module this navigator shows.
		/// </summary>
		public string ProjectName
		{
			get
			{
				return m_strProjectName;
			}
			set
			{
				m_strProjectName = value;
			}
		}

		public void Browse( Pelretec.FrameWork.NodeObject node )
		{
			this.m_nodeTreeView.Browse( node );
		}

		private void NavigationUI_Load(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate suppress repainting while LoadRoot fills the tree.
			this.m_nodeTreeView.BeginUpdate();
			if ( this.m_rootNode != null )
			{
				m_nodeTreeView.LoadRoot( m_rootNode );
			}
			m_nodeTreeView.EndUpdate();

			if ( this.RootNode != null )
			{
				// After this subscription, ResetRedoUndoStatus copies the command manager's redo
				// and undo flags onto the buttons.
				this.RootNode.GetModule().CommandManager.UndoRedoStatus += new Pelretec.CommonTransaction.CommandManager.UndoRedoEventDelegate(this.ResetRedoUndoStatus);
			}
		}

		#region Extra
		private void TxtBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string text = m_toolStripTextBox.Text;          
			// A lookup runs only on Enter with non-empty text.
			if(e.KeyChar == '\r' && text != "")
			{
				try
				{
					text = text.Trim();
					if(!text.StartsWith("=") && !text.StartsWith("/"))
					{
						// Paths without a leading "=" or "/" become absolute. For example, "pipe1"
						// is looked up as "/pipe1", while "=12" is kept as is.
						text = "/" + text;
					}                  
					Pelretec.FrameWork.Project project = FrameWork.Application.Instance().ActiveProject;
					Pelretec.FrameWork.NodeObject node = project.Get(text);
					if(node != null)
					{
						CommonTransaction.CommonTransInterface.ActiveNode(node);
					}
					else
					{
						MessageBox.Show("没有查找到" + text + "节点");
					}
				}
				catch(Exception ex)
				{
					// Lookup failures go to ErrorManager with eAssert instead of a message box.
					ErrorManager.Error(ex, ErrorManager.eAssert);
				}
			}
		}

		[Pelretec.Msg.RegisterMessage(Pelretec.FrameWork.PelretecEnum.CommonFrame, Pelretec.FrameWork.PelretecEnum.ShowTree)]
		public void ShowTree(Pelretec.Msg.Message msg)
		{
			Pelretec.Msg.Message me = new Pelretec.Msg.Message("GetAutoCADMainWindow");
			Pelretec.Msg.Message m = me.Invoke();
			// Null when the first return value is not a window, which leads to an unowned Show.
			IWin32Window win32win = m.Returns[0] as IWin32Window;
			// A panel that is already visible is left as it is.
			if(!this.Visible)
			{
				if (win32win != null)
				{
					Show(win32win);
				}
				else
				{
					Show();
				}
			}
		}
	

		/// <summary>
		/// The argument order is redo first, then undo.
		/// </summary>
		private void ResetRedoUndoStatus(bool redo, bool undo)
		{
			this.m_toolStripButtonRedo.Enabled = redo;
			this.m_toolStripButtonUndo.Enabled = undo;         
		}
	

		private void ToolStripButtonUndo(object sender, System.EventArgs e)
		{
			try
			{
				// Without a root node, both toolbar clicks do nothing.
				if (this.RootNode != null)
				{
					this.RootNode.GetModule().CommandManager.Undo();
				}
			}
			catch(System.Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		private void ToolStripButtonRedo(object sender, System.EventArgs e)
		{
			try
			{
				if (this.RootNode != null)
				{
					this.RootNode.GetModule().CommandManager.Redo();
				}
			}
			catch(System.Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}
		#endregion
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationUI));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.m_toolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.m_toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
			this.m_nodeTreeView = new Pelretec.Forms.PelretecTreeView();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripTextBox,
            this.m_toolStripButtonUndo,
            this.m_toolStripButtonRedo});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(227, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// m_toolStripTextBox
			// 
			this.m_toolStripTextBox.AcceptsReturn = true;
			this.m_toolStripTextBox.Name = "m_toolStripTextBox";
			this.m_toolStripTextBox.Size = new System.Drawing.Size(150, 25);
			this.m_toolStripTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBoxKeyPress);
			// 
			// m_toolStripButtonUndo
			// 
			this.m_toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonUndo.Enabled = false;
			this.m_toolStripButtonUndo.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonUndo.Image")));
			this.m_toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_toolStripButtonUndo.Name = "m_toolStripButtonUndo";
			this.m_toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonUndo.Text = "撤销";
			this.m_toolStripButtonUndo.Click += new System.EventHandler(this.ToolStripButtonUndo);
			// 
			// m_toolStripButtonRedo
			// 
			this.m_toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonRedo.Enabled = false;
			this.m_toolStripButtonRedo.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonRedo.Image")));
			this.m_toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_toolStripButtonRedo.Name = "m_toolStripButtonRedo";
			this.m_toolStripButtonRedo.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonRedo.Text = "恢复";
			this.m_toolStripButtonRedo.Click += new System.EventHandler(this.ToolStripButtonRedo);
			// 
			// m_nodeTreeView
			// 
			this.m_nodeTreeView.AllowDrop = true;
			this.m_nodeTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_nodeTreeView.HideSelection = false;
			this.m_nodeTreeView.ImageIndex = 0;
			this.m_nodeTreeView.LabelEdit = true;
			this.m_nodeTreeView.Location = new System.Drawing.Point(0, 25);
			this.m_nodeTreeView.Name = "m_nodeTreeView";
			this.m_nodeTreeView.SelectedImageIndex = 0;
			this.m_nodeTreeView.Size = new System.Drawing.Size(227, 396);
			this.m_nodeTreeView.TabIndex = 2;
			// 
			// NavigationUI
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(227, 421);
			this.Controls.Add(this.m_nodeTreeView);
			this.Controls.Add(this.toolStrip1);
			this.HideOnClose = true;
			this.Name = "NavigationUI";
			this.ShowHint = Pelretec.Windows.Forms.DockState.Document;
			this.TabText = "PelretecNavigation";
			this.Text = "导航";
			this.Load += new System.EventHandler(this.NavigationUI_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The setter changes only which tree Browse and the Load handler use; it does not put the
		/// new tree into the panel's controls.
		/// </summary>
		public Pelretec.Forms.PelretecTreeView NodeTreeView
		{
			get
			{
				return m_nodeTreeView;
			}
			set
			{
				m_nodeTreeView = value;
			}
		}
	}
}
