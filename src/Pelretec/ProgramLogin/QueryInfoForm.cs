/*
 * Shows a list of name/description pairs in a dialog and returns the one the user picks. Callers
 * add entries to QueryInfos before the form loads, because the Load handler adds the two columns
 * and turns each entry into a row only once. Picking a row copies its texts into SelectedInfo,
 * sets DialogResult to OK and closes the form. QueryInfo is a plain holder for one name and one
 * description.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Pelretec.ProgramLogin
{
    /// <summary>
    /// 信息查询窗体
    /// </summary>
    public class QueryInfoForm : Form
    {
        /// <summary>
        /// 成员变量
        /// </summary>
        private System.ComponentModel.IContainer components; 
        private System.Windows.Forms.ListView ListView_Query;
        /// <summary>
        /// One instance serves the form's whole lifetime, and a selection overwrites its fields. If
        /// nothing is picked, Name and Desc stay null.
        /// </summary>
        QueryInfo m_curInfo = new QueryInfo();
        List<QueryInfo> m_QueryInfos = new List<QueryInfo>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public QueryInfoForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 对话框初始化时，添加列并刷新列表
        /// </summary>
        private void QueryInfoForm_Load(object sender, EventArgs e)
        {
            ListView_Query.Columns.Add("名字");
            ListView_Query.Columns.Add("描叙");
            ListView_Query.Columns[0].Width = 70;
            ListView_Query.Columns[1].Width = 120;
            RefreshList();
            // Replaces the icon that InitializeComponent loaded from resources.
            this.Icon = Pelretec.FrameWork.Application.Icon;
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        private void RefreshList()
        {
            //初始化列表
			foreach(QueryInfo info in m_QueryInfos)
			{
				// The list view sorts ascending, so rows appear in name order rather than in the
				// order of m_QueryInfos.
				ListViewItem item = new ListViewItem();

                item.Text = info.Name;
                item.SubItems.Add(info.Desc);

				ListView_Query.Items.Add(item);
			}
        }

        private void ListView_Query_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection collection = this.ListView_Query.SelectedItems;
            ListViewItem item=this.ListView_Query.SelectedItems[0];
            // SubItems[0] is the row's own Text, which holds the name. SubItems[1] is the
            // description added in RefreshList.
            m_curInfo.Name=item.SubItems[0].Text;
            m_curInfo.Desc = item.SubItems[1].Text;
            this.DialogResult = DialogResult.OK;
            Close();


        }

        #region 属性

        public List<QueryInfo> QueryInfos
        {
            // Returns the live list, so callers fill it in place; there is no setter.
            get { return m_QueryInfos; }
        }

        public QueryInfo SelectedInfo
        {
            get { return m_curInfo; }
        }

        #endregion

        private void ListView_Query_ColumnClick(object sender, ColumnClickEventArgs e)
        {
         
        }


        #region 窗体

        /// <summary>
        /// 释放所有资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryInfoForm));
            this.ListView_Query = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // ListView_Query
            // 
            this.ListView_Query.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView_Query.FullRowSelect = true;
            this.ListView_Query.GridLines = true;
            this.ListView_Query.Location = new System.Drawing.Point(0, 0);
            this.ListView_Query.Name = "ListView_Query";
            this.ListView_Query.Size = new System.Drawing.Size(262, 302);
            this.ListView_Query.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ListView_Query.TabIndex = 0;
            this.ListView_Query.UseCompatibleStateImageBehavior = false;
            this.ListView_Query.View = System.Windows.Forms.View.Details;
            this.ListView_Query.SelectedIndexChanged += new System.EventHandler(this.ListView_Query_SelectedIndexChanged);
            this.ListView_Query.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView_Query_ColumnClick);
            // 
            // QueryInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(262, 302);
            this.Controls.Add(this.ListView_Query);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(634, 454);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 250);
            this.Name = "QueryInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "信息查询";
            this.Load += new System.EventHandler(this.QueryInfoForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }

      public class QueryInfo
      {
        #region 成员变量
        string       m_strName;
        string       m_strDesc;

        #endregion 

        #region 构造函数
        public        QueryInfo()
        {
       
        }
        /// <summary>
        /// Stores both values as given, including null.
        /// </summary>
        public        QueryInfo(string strName,string strDesc)
        {
            m_strName   = strName;
            m_strDesc   = strDesc;
        }
        #endregion

        #region Property
        public string Name
        {
            get {return m_strName;}
            set { m_strName = value; }
        }
        public string Desc
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }
      
        #endregion 

      }
}
