/*
 * Lets the user pick a port type from the JointType entries of the HVAC UI configuration, filtered
 * by connection type, and copies the chosen name into a named text box of the dialog that owns
 * this one. The list is filled once, in the constructor; OK or a double-click writes the choice
 * and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Pelretec.HvacTransaction
{
	/// <summary>
	/// 端口类型选择对话框：列出配置(HvacUI.xml的JointType)中连接部件类别(JNT)与端口连接类型相同的端口类型，
	/// 选定后写入所属对话框中名为jointBoxName的端口类型输入框。连接类型为空时列出全部端口类型。
	/// </summary>
	public class EndJointForm : Form
	{
		#region 成员变量
		private string m_strJointBoxName;
		/// <summary>
		/// Compared after trimming against each entry's JNT attribute; null or blank lists every
		/// entry.
		/// </summary>
		private string m_strConnectionType;
		private ListView m_lvJoint;
		private Button m_btnOK;
		private Button m_btnCancel;
		#endregion

		#region 构造函数
		public EndJointForm(string jointBoxName, string connectionType)
		{
			m_strJointBoxName = jointBoxName;
			m_strConnectionType = connectionType;

			m_lvJoint = new ListView();
			m_lvJoint.View = View.Details;
			m_lvJoint.FullRowSelect = true;
			m_lvJoint.MultiSelect = false;
			m_lvJoint.HideSelection = false;
			m_lvJoint.Location = new Point(8, 8);
			m_lvJoint.Size = new Size(360, 220);
			m_lvJoint.Columns.Add("端口类型", 100);
			m_lvJoint.Columns.Add("描述", 250);
			// A double-click behaves as OK, so it also needs a selected row.
			m_lvJoint.DoubleClick += new EventHandler(this.m_btnOK_Click);

			m_btnOK = new Button();
			m_btnOK.Text = "确定";
			m_btnOK.Location = new Point(212, 236);
			m_btnOK.Click += new EventHandler(this.m_btnOK_Click);

			m_btnCancel = new Button();
			m_btnCancel.Text = "取消";
			m_btnCancel.Location = new Point(293, 236);
			m_btnCancel.DialogResult = DialogResult.Cancel;

			this.Text = "端口类型";
			this.ClientSize = new Size(376, 268);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = m_btnOK;
			this.CancelButton = m_btnCancel;
			this.Controls.Add(m_lvJoint);
			this.Controls.Add(m_btnOK);
			this.Controls.Add(m_btnCancel);

			FillJointList();
		}
		#endregion

		#region 辅助函数
		private void FillJointList()
		{
			XmlNodeList docNodes = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("JointType/*");
			foreach (XmlNode node in docNodes)
			{
				// Exact, case-sensitive comparison: a connection type of " FL " keeps only entries
				// whose JNT is "FL".
				if (m_strConnectionType != null && m_strConnectionType.Trim() != "" &&
					node.Attributes["JNT"].Value != m_strConnectionType.Trim())
				{
					continue;
				}
				ListViewItem item = new ListViewItem(node.Attributes["NAME"].Value);
				item.SubItems.Add(node.Attributes["DESC"].Value);
				m_lvJoint.Items.Add(item);
			}
		}
		#endregion

		#region 事件处理函数
		private void m_btnOK_Click(object sender, EventArgs e)
		{
			if (m_lvJoint.SelectedItems.Count == 0)
			{
				MessageBox.Show("请选择端口类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Without an Owner nothing is written, yet the dialog still closes with OK.
			if (this.Owner != null)
			{
				// Searches every nested control of the owner; only the first control with that
				// name gets the chosen NAME text.
				Control[] boxes = this.Owner.Controls.Find(m_strJointBoxName, true);
				if (boxes.Length > 0)
				{
					boxes[0].Text = m_lvJoint.SelectedItems[0].Text;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
