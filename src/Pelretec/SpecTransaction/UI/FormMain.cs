/*
 * Main window that hosts dockable panels in DockPanel, with one instance per panel type.
 * GetDockContent creates and caches that instance by reflection, and ShowDockContent shows it.
 * Menu clicks, the load handler and ApplicationService page requests all pass a Type to
 * ShowDockContent. Messages from ApplicationService go to the status label or the window title.
 * When the user closes the window, it hides itself instead, which keeps the cached panels alive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
	public class FormMain : Form
	{
		private IContainer components;
		private MenuStrip m_menuStripMain;
		private ToolStripMenuItem 工具ToolStripMenuItem;
		private ToolStripMenuItem m_tSMItemSettings;
		public Pelretec.Windows.Forms.DockPanel DockPanel;
		private StatusStrip statusStrip1;
		private ToolStripMenuItem 系统数据DToolStripMenuItem;
		private ToolStripMenuItem m_tSMItemMaterialList;
		private ToolStripMenuItem m_tSMenuItemDText;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripStatusLabel m_tSSLabel;
		private ToolStripMenuItem m_tSMenuItemConnectionTable;
		private ToolStripMenuItem m_tSMenuItemBolt;
		private ToolStripMenuItem 视图VToolStripMenuItem;
		private ToolStripMenuItem m_tSMenuItemNavigation;
		private ToolStripMenuItem m_tSMenuItemSubTypeEditor;
		private ToolStripMenuItem m_tSMItemModelViewer;
		private ToolStripMenuItem m_tSMItemOutput;
		private ToolStripSeparator m_tStripSeparator;
		/// <summary>
		/// Cache of panel instances keyed by their Type. It is created on first use in
		/// GetDockContent, and later requests for a type get the same instance back.
		/// </summary>
		private Dictionary<Type, DockContent> m_dicDockContents;
		private ToolStripMenuItem 帮助HToolStripMenuItem;
		private ToolStripMenuItem 帮助HToolStripMenuItem1;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem 关于AToolStripMenuItem;
		private ToolStripMenuItem m_tStripMenuItemImportStandardData;
		private ToolStripMenuItem ImportGEDIToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItemAutoCreateSpec;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pelretec.SpecTransaction.UI.FormMain));
            this.m_tStripMenuItemImportStandardData = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuStripMain = new System.Windows.Forms.MenuStrip();
            this.视图VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemNavigation = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemSubTypeEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMItemModelViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMItemOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.系统数据DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMItemMaterialList = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemDText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tSMenuItemConnectionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMenuItemBolt = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tSMItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportGEDIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.关于AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DockPanel = new Pelretec.Windows.Forms.DockPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.m_tSSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripMenuItemAutoCreateSpec = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuStripMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tStripMenuItemImportStandardData
            // 
            this.m_tStripMenuItemImportStandardData.Name = "m_tStripMenuItemImportStandardData";
            this.m_tStripMenuItemImportStandardData.Size = new System.Drawing.Size(166, 22);
            this.m_tStripMenuItemImportStandardData.Text = "导入标准库(&L)";
            this.m_tStripMenuItemImportStandardData.Click += new System.EventHandler(this.ToolStripMenuItem_ImportStandardData_Click);
            // 
            // m_menuStripMain
            // 
            this.m_menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.视图VToolStripMenuItem,
            this.系统数据DToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.m_menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.m_menuStripMain.Name = "m_menuStripMain";
            this.m_menuStripMain.Size = new System.Drawing.Size(801, 24);
            this.m_menuStripMain.TabIndex = 1;
            this.m_menuStripMain.Text = "menuStrip1";
            // 
            // 视图VToolStripMenuItem
            // 
            this.视图VToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMenuItemNavigation,
            this.m_tSMenuItemSubTypeEditor,
            this.m_tSMItemModelViewer,
            this.m_tSMItemOutput,
            this.m_tStripSeparator,
            this.m_tStripMenuItemImportStandardData});
            this.视图VToolStripMenuItem.Name = "视图VToolStripMenuItem";
            this.视图VToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.视图VToolStripMenuItem.Text = "视图(&V)";
            // 
            // m_tSMenuItemNavigation
            // 
            this.m_tSMenuItemNavigation.Name = "m_tSMenuItemNavigation";
            this.m_tSMenuItemNavigation.Size = new System.Drawing.Size(166, 22);
            this.m_tSMenuItemNavigation.Text = "分类导航窗口(&N)";
            this.m_tSMenuItemNavigation.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tSMenuItemSubTypeEditor
            // 
            this.m_tSMenuItemSubTypeEditor.Name = "m_tSMenuItemSubTypeEditor";
            this.m_tSMenuItemSubTypeEditor.Size = new System.Drawing.Size(166, 22);
            this.m_tSMenuItemSubTypeEditor.Text = "子节点编辑器(&E)";
            this.m_tSMenuItemSubTypeEditor.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tSMItemModelViewer
            // 
            this.m_tSMItemModelViewer.Name = "m_tSMItemModelViewer";
            this.m_tSMItemModelViewer.Size = new System.Drawing.Size(166, 22);
            this.m_tSMItemModelViewer.Text = "模型显示器(&M)...";
            this.m_tSMItemModelViewer.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tSMItemOutput
            // 
            this.m_tSMItemOutput.Name = "m_tSMItemOutput";
            this.m_tSMItemOutput.Size = new System.Drawing.Size(166, 22);
            this.m_tSMItemOutput.Text = "信息输出(&I)...";
            this.m_tSMItemOutput.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tStripSeparator
            // 
            this.m_tStripSeparator.Name = "m_tStripSeparator";
            this.m_tStripSeparator.Size = new System.Drawing.Size(163, 6);
            // 
            // 系统数据DToolStripMenuItem
            // 
            this.系统数据DToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMItemMaterialList,
            this.m_tSMenuItemDText,
            this.toolStripSeparator5,
            this.m_tSMenuItemConnectionTable,
            this.m_tSMenuItemBolt});
            this.系统数据DToolStripMenuItem.Name = "系统数据DToolStripMenuItem";
            this.系统数据DToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
            this.系统数据DToolStripMenuItem.Text = "系统数据(&D)";
            // 
            // m_tSMItemMaterialList
            // 
            this.m_tSMItemMaterialList.Name = "m_tSMItemMaterialList";
            this.m_tSMItemMaterialList.Size = new System.Drawing.Size(152, 22);
            this.m_tSMItemMaterialList.Text = "材料列表(&M)";
            this.m_tSMItemMaterialList.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tSMenuItemDText
            // 
            this.m_tSMenuItemDText.Name = "m_tSMenuItemDText";
            this.m_tSMenuItemDText.Size = new System.Drawing.Size(152, 22);
            this.m_tSMenuItemDText.Text = "详细文本(&D)";
            this.m_tSMenuItemDText.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // m_tSMenuItemConnectionTable
            // 
            this.m_tSMenuItemConnectionTable.Name = "m_tSMenuItemConnectionTable";
            this.m_tSMenuItemConnectionTable.Size = new System.Drawing.Size(152, 22);
            this.m_tSMenuItemConnectionTable.Text = "连接匹配表(&C)";
            this.m_tSMenuItemConnectionTable.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // m_tSMenuItemBolt
            // 
            this.m_tSMenuItemBolt.Name = "m_tSMenuItemBolt";
            this.m_tSMenuItemBolt.Size = new System.Drawing.Size(152, 22);
            this.m_tSMenuItemBolt.Text = "螺栓螺母(&B)";
            this.m_tSMenuItemBolt.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSMItemSettings,
            this.ImportGEDIToolStripMenuItem,
            this.ToolStripMenuItemAutoCreateSpec});
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.工具ToolStripMenuItem.Text = "工具(&T)";
            // 
            // m_tSMItemSettings
            // 
            this.m_tSMItemSettings.Name = "m_tSMItemSettings";
            this.m_tSMItemSettings.Size = new System.Drawing.Size(152, 22);
            this.m_tSMItemSettings.Text = "选项(&T)...";
            this.m_tSMItemSettings.Click += new System.EventHandler(this.ShowDockContent_Clicked);
            // 
            // ImportGEDIToolStripMenuItem
            // 
            this.ImportGEDIToolStripMenuItem.Name = "ImportGEDIToolStripMenuItem";
            this.ImportGEDIToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ImportGEDIToolStripMenuItem.Text = "导入GEDI数据";
            this.ImportGEDIToolStripMenuItem.Click += new System.EventHandler(this.ImportGEDIToolStripMenuItem_Click);
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.帮助HToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.关于AToolStripMenuItem});
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // 帮助HToolStripMenuItem1
            // 
            this.帮助HToolStripMenuItem1.Name = "帮助HToolStripMenuItem1";
            this.帮助HToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.帮助HToolStripMenuItem1.Text = "帮助(&H)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // 关于AToolStripMenuItem
            // 
            this.关于AToolStripMenuItem.Name = "关于AToolStripMenuItem";
            this.关于AToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.关于AToolStripMenuItem.Text = "关于(&A)...";
            // 
            // DockPanel
            // 
            this.DockPanel.ActiveAutoHideContent = null;
            this.DockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DockPanel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.DockPanel.Location = new System.Drawing.Point(0, 24);
            this.DockPanel.Name = "DockPanel";
            this.DockPanel.Size = new System.Drawing.Size(801, 508);
            this.DockPanel.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tSSLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 532);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(801, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip";
            // 
            // m_tSSLabel
            // 
            this.m_tSSLabel.Name = "m_tSSLabel";
            this.m_tSSLabel.Size = new System.Drawing.Size(0, 17);
            this.m_tSSLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripMenuItemAutoCreateSpec
            // 
            this.ToolStripMenuItemAutoCreateSpec.Name = "ToolStripMenuItemAutoCreateSpec";
            this.ToolStripMenuItemAutoCreateSpec.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItemAutoCreateSpec.Text = "自动生成等级";
            this.ToolStripMenuItemAutoCreateSpec.Click += new System.EventHandler(this.ToolStripMenuItemAutoCreateSpec_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 554);
            this.Controls.Add(this.DockPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.m_menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.m_menuStripMain;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pdmax数据库工具";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.m_menuStripMain.ResumeLayout(false);
            this.m_menuStripMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		/// <summary>
		/// Builds the instance with Assembly.CreateInstance from the type's full name, which needs
		/// a public parameterless constructor. If the result is null or not a DockContent, an
		/// exception is thrown and nothing is cached.
		/// </summary>
		DockContent GetDockContent(Type theType)
		{
			if(m_dicDockContents == null)
			{
				m_dicDockContents = new Dictionary<Type,DockContent>();
			}
			
			DockContent dockContent = null;
			m_dicDockContents.TryGetValue(theType, out dockContent);
			
			if(dockContent == null)
			{
				dockContent = theType.Assembly.CreateInstance(theType.FullName) as Pelretec.Windows.Forms.DockContent;
				
				if(dockContent == null)
				{
					throw(new Exception("创建DockContent'" + theType + "'的实例失败！"));
				}
				
				m_dicDockContents[theType] = dockContent;
			}
			
			return dockContent;
		}
		
		/// <summary>
		/// Shows the panel only when it is not already visible. Any exception from creating or
		/// showing it is reported through ApplicationService, and null is returned, so a caller
		/// that casts the result gets null on failure.
		/// </summary>
		public Form ShowDockContent (Type theType)
		{
			try
			{
				DockContent dockContent = GetDockContent(theType);
				if(!dockContent.Visible)
				{
					dockContent.Show(DockPanel);
				}
				
				return dockContent;
			}
			catch (Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
				return null;
			}
		}
		
		public void ShowDockContent(string strGType, string strSType)
		{
		}
		
		/// <summary>
		/// These subscriptions let code elsewhere write status or title messages and request pages
		/// or editors through ApplicationService. The delegates only forward to this form's
		/// methods.
		/// </summary>
		public FormMain ()
		{
			InitializeComponent();
			
			FormClosing += FormMain_FormClosing;
			
			ApplicationService.eWriteMessage +=  delegate(WriteType eType, InfoType eInfoType, string strMessage) {
				Instance_eShowStatusMessage(eType, eInfoType, strMessage);
			};
			ApplicationService.eShowPage += delegate(Type pageType) {
				ApplicationService_eShowPage(pageType);
			};
			ApplicationService.eShowEditor += delegate(string strGType, string strSType) {
				ShowDockContent(strGType, strSType);
			};
			
			m_tStripSeparator.Visible = false;	//开发调试第一菜单的分隔符
			m_tStripMenuItemImportStandardData.Visible = false;	//开发调试的临时菜单项
		}
		
		void FormMain_Load(object sender, EventArgs e)
		{
			ShowDockContent(typeof(FormNavigation));
			ShowDockContent(typeof(FormOutput));
			
			ApplicationService.WriteMessage(WriteType.eBoth, InfoType.eCommon, "PELRETEC-数据库工具-初始化完毕。");
		}
		
		/// <summary>
		/// eType is tested as flags: any value carrying the eStatus bit updates the status label.
		/// The title is set only when that bit is absent and the value equals eMainFormTital.
		/// </summary>
		void Instance_eShowStatusMessage(WriteType eType, InfoType eInfoType, string strMessage)
		{
			if((eType & WriteType.eStatus) != 0)
			{
				m_tSSLabel.Text = strMessage;
			}
			else if(eType == WriteType.eMainFormTital)
			{
				Text = strMessage;
			}
		}
		
		void ApplicationService_eShowPage(Type pageType)
		{
			ShowDockContent(pageType);
		}
		
		/// <summary>
		/// Only a user close of a non-modal window is cancelled and turned into Hide. Closes for
		/// any other CloseReason go ahead.
		/// </summary>
		void FormMain_FormClosing (object sender, FormClosingEventArgs e)
		{
			if(!Modal && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		/// <summary>
		/// Each branch compares the sender by reference with a menu item and maps it to a panel
		/// type. A ToolStripMenuItem not listed here is routed to the string overload only when its
		/// Tag is a string.
		/// </summary>
		void ShowDockContent_Clicked(object sender, EventArgs e)
		{
			if(sender == m_tSMItemSettings)
			{
				ShowDockContent(typeof(FormSettings));
			}
			else if (sender == m_tSMItemModelViewer)
			{
				ShowDockContent(typeof(FormModelViewer));
			}
			else if (sender == m_tSMItemOutput)
			{
				ShowDockContent(typeof(FormOutput));
			}
			else if (sender == m_tSMItemMaterialList)
			{
				ShowDockContent(typeof(FormMTextSectionEditor));
			}
			else if (sender == m_tSMenuItemDText)
			{
				ShowDockContent(typeof(FormDTextSectionEditor));
			}
			else if ( sender == m_tSMenuItemConnectionTable)
			{
				ShowDockContent(typeof(FormConnectionTableEditor));
			}
			else if (sender == m_tSMenuItemNavigation)
			{
				ShowDockContent(typeof(FormNavigation));
			}
			else if (sender == m_tSMenuItemBolt)
			{
				ShowDockContent(typeof(FormBoltTableEditor));
			}
			else if (sender == m_tSMenuItemSubTypeEditor)
			{
				ShowDockContent(typeof(FormPelretecNodeEditor));
			}
			else if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
				if(menuItem.Tag != null && menuItem.Tag is string)
				{
					ShowDockContent((string)menuItem.Tag, "");
				}
			}
		}

		private void ToolStripMenuItem_ImportStandardData_Click(object sender, EventArgs e)
		{
			ShowDockContent(typeof(PdpDataManage.PdpFormMain));
		}
		
		void ImportGEDIToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The result is cast to the concrete form so Init can be called after the panel is
			// shown.
			FormImportGEDI iForm = ShowDockContent(typeof(FormImportGEDI)) as FormImportGEDI;
			iForm.Init();
		}
		void ToolStripMenuItemAutoCreateSpec_Click(object sender, EventArgs e)
		{
            FormAutoCreateSpec iForm = ShowDockContent(typeof(FormAutoCreateSpec)) as FormAutoCreateSpec;
            iForm.Init();
		}
	}
}
