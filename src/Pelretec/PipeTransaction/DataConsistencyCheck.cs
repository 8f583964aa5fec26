/*
 * Runs DataConsitencyTrans.Check on the selected nodes and lists the resulting messages. m_log
 * keeps the last result so that a double-clicked row can be turned back into its node and made
 * current. Before the first check, a double-click does nothing. The settings button only opens the
 * tolerance dialog.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.PipeTransaction
{
	/// <summary>
	/// 数据一致性检查：检查当前选中的设计节点（DataConsitencyTrans.Check），列出错误；
	/// 双击一行把该行的节点设为当前节点；“设置”打开检查容差（DataCheckToleranceSetting）。
	/// </summary>
	public class DataConsistencyCheck : PelretecBaseForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox m_lstLog;
		private System.Windows.Forms.Button m_btnCheck;
		private System.Windows.Forms.Button m_btnSetting;
		private System.Windows.Forms.Button m_btnClose;

		/// <summary>
		/// Replaced by each check; row positions in the list box index into it.
		/// </summary>
		private ErrorInfoLog	m_log;

		public DataConsistencyCheck()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_lstLog = new System.Windows.Forms.ListBox();
			m_btnCheck = new System.Windows.Forms.Button();
			m_btnSetting = new System.Windows.Forms.Button();
			m_btnClose = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// m_lstLog
			// 
			m_lstLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			m_lstLog.HorizontalScrollbar = true;
			m_lstLog.Location = new System.Drawing.Point(12, 12);
			m_lstLog.Name = "m_lstLog";
			m_lstLog.Size = new System.Drawing.Size(420, 280);
			m_lstLog.TabIndex = 0;
			m_lstLog.DoubleClick += new System.EventHandler(this.m_lstLog_DoubleClick);
			// 
			// m_btnCheck
			// 
			m_btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			m_btnCheck.Location = new System.Drawing.Point(12, 304);
			m_btnCheck.Name = "m_btnCheck";
			m_btnCheck.Size = new System.Drawing.Size(75, 23);
			m_btnCheck.TabIndex = 1;
			m_btnCheck.Text = "检查";
			m_btnCheck.UseVisualStyleBackColor = true;
			m_btnCheck.Click += new System.EventHandler(this.m_btnCheck_Click);
			// 
			// m_btnSetting
			// 
			m_btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			m_btnSetting.Location = new System.Drawing.Point(93, 304);
			m_btnSetting.Name = "m_btnSetting";
			m_btnSetting.Size = new System.Drawing.Size(75, 23);
			m_btnSetting.TabIndex = 2;
			m_btnSetting.Text = "设置";
			m_btnSetting.UseVisualStyleBackColor = true;
			m_btnSetting.Click += new System.EventHandler(this.m_btnSetting_Click);
			// 
			// m_btnClose
			// 
			m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_btnClose.Location = new System.Drawing.Point(357, 304);
			m_btnClose.Name = "m_btnClose";
			m_btnClose.Size = new System.Drawing.Size(75, 23);
			m_btnClose.TabIndex = 3;
			m_btnClose.Text = "关闭";
			m_btnClose.UseVisualStyleBackColor = true;
			m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// DataConsistencyCheck
			// 
			CancelButton = m_btnClose;
			ClientSize = new System.Drawing.Size(444, 339);
			Controls.Add(m_lstLog);
			Controls.Add(m_btnCheck);
			Controls.Add(m_btnSetting);
			Controls.Add(m_btnClose);
			Name = "DataConsistencyCheck";
			Text = "数据一致性检查";
			ResumeLayout(false);
		}

		/// <summary>
		/// Checks the nodes selected in the design module, or the current node when none is.
		/// </summary>
		private void m_btnCheck_Click(object sender, EventArgs e)
		{
			try
			{
				SelectSet	selectNodes							= Application.Instance().ActiveProject.ActiveModule.SelectNodes.Clone();
				// An empty selection falls back to the current node; with neither, an empty set is
				// checked.
				if (selectNodes.Count == 0 && Application.Instance().ActiveObject != null)
				{
					selectNodes.Add(Application.Instance().ActiveObject);
				}
				m_log											= DataConsitencyTrans.Check(selectNodes);
				m_lstLog.Items.Clear();
				// Rows are added in GetLogs order, so the double-click handler passes a row index
				// straight to GetCurrentObject.
				foreach (string strLog in m_log.GetLogs())
				{
					m_lstLog.Items.Add(strLog);
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		private void m_lstLog_DoubleClick(object sender, EventArgs e)
		{
			// m_log is null until the first check, and SelectedIndex is -1 when no row is
			// selected.
			if (m_log == null || m_lstLog.SelectedIndex < 0)
			{
				return;
			}
			NodeObject	node									= m_log.GetCurrentObject(m_lstLog.SelectedIndex);
			// A row that maps to no node is ignored.
			if (node != null)
			{
				CommonTransInterface.ActiveNode(node);
			}
		}

		private void m_btnSetting_Click(object sender, EventArgs e)
		{
			DataCheckToleranceSetting	setting					= new DataCheckToleranceSetting();
			setting.ShowDialog(this);
		}

		private void m_btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
