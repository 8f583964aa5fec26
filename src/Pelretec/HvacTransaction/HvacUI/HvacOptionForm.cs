/*
 * Builds a grid of picture buttons for the current component category from the PicOption section
 * of the shared HVAC UI config. Clicking one asks the owning HvacMainForm to create a component
 * named by that button. CurCategory must be set before CreateButtons is called. The client size is
 * then fitted to the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Pelretec.CommandUI;

namespace Pelretec.HvacTransaction.HvacUI
{
	/// <summary>
	/// HvacOptionForm 的摘要说明。
	/// </summary>
	public class HvacOptionForm : PelretecBaseForm
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private string m_strCategory;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			//
			// HvacOptionForm
			//

			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.MaximizeBox = false;
			this.Name = "HvacOptionForm";
			this.Text = "图形选项";
			this.ResumeLayout(false);

		}
		#endregion

		public HvacOptionForm(OPNEMODEL openModel)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}
		/// <summary>
		/// 当前的部件类型
		/// </summary>
		public string CurCategory
		{
			get
			{
				return m_strCategory;

			}
			set
			{
				m_strCategory = value;
			}
		}
		private void button_Click(object sender,System.EventArgs e)
		{
			// Only configured buttons get this handler, and their Name holds the config node's
			// Form attribute. The form must have an HvacMainForm as its Owner.
			if(!(sender is System.Windows.Forms.Button ))
				return;
			(this.Owner as HvacMainForm).CreateComponentByAvailableType((sender as System.Windows.Forms.Button).Name);
		}
		public void CreateButtons()
		{
			// The element to find is the category plus "OPIN", so "Duct" gives "DuctOPIN". Only
			// the first match is used. With no match, no buttons are added and the size is left as
			// designed.
			string strNode = CurCategory+"OPIN";
			XmlNodeList nodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("PicOption/*");
			foreach(XmlNode nodeTemp in nodeList)
			{
				if(nodeTemp.Name == strNode)
				{
					CreateButtons(nodeTemp);
					break;
				}
			}
		}
	
		private void CreateButtons(XmlNode node)
		{
			int iRow = 1;
			int iColumn = 1;
			for(int i = 0,iTemp= node.ChildNodes.Count;i<iTemp;i++)
			{
				Button btn = new Button();
				// Buttons are 130x90 with 5 px gaps. For example, the sixth button goes to row 2,
				// column 1, at Left 5 and Top 100.
				btn.Left = 5+(iColumn-1)*(130+5);
				btn.Top = 5+(iRow-1)*(90+5);
				btn.Width = 130;
				btn.Height = 90;
				btn.Name = node.ChildNodes[i].Attributes["Form"].Value;
				string strPicture = node.ChildNodes[i].Attributes["PIC"].Value+".BMP";
				if(File.Exists(DefaultDate.PelretecPath +"\\Config\\HVAC\\Icon\\"+strPicture))
				{
					btn.BackgroundImage = Image.FromFile(DefaultDate.PelretecPath +"\\Config\\HVAC\\Icon\\"+strPicture);
				}
				btn.Click +=new EventHandler(this.button_Click);
				this.Controls.Add(btn);
				iColumn++;
				if(iColumn>5)
				{
					iColumn = 1;
					iRow++;
				}
			}
			// Here iRow exceeds 1 once five or more buttons exist. With 7 buttons, three blank
			// padding buttons fill columns 3 to 5 and the height is 195. With exactly 5, iRow
			// drops back to 1 and the height is 100.
			if(iRow>1)
			{
				if(iColumn>1)
				{
					for(;iColumn<=5;iColumn++)
					{
						Button btn = new Button();
						btn.Left = 5+(iColumn-1)*(130+5);
						btn.Top = 5+(iRow-1)*(90+5);
						btn.Width = 130;
						btn.Height = 90;
						string strPicture = DefaultDate.PelretecPath +"\\Config\\HVAC\\Icon\\"+"BLANK.BMP";
						if(File.Exists(strPicture))
						{
							btn.BackgroundImage = Image.FromFile(strPicture);
						}
						this.Controls.Add(btn);
					}
				}
				else
				{
					iRow--;
				}
				int iWidth = 130*5+5*6;
				int iHeight = (90+5)*iRow+5;
				this.ClientSize = new Size(iWidth,iHeight);
			}
			else
			{
				// iColumn is one past the last used column. For example, 3 buttons give a width of
				// 545, and zero buttons give 140.
				int iWidth = 130*iColumn+5*(iColumn+1);
				int iHeight = 90+10;
				this.ClientSize = new Size(iWidth,iHeight);
			}
		}
	}
}
