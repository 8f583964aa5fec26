/*
 * A user control that fills itself with a drawing viewer, passes zoom and erase calls to it, and
 * chooses which drawing file it shows. LoadPicture turns a name into a path under the
 * application's Config\EQUIP folder and tries several file name variants in turn, falling back to
 * default.dwg; errors are reported, not thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EquipmentTransaction.standardEquip
{
	public class PelretecPictureControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components=null;
		private Pelretec.Forms.DwgViewerUI.SellaRaControl m_pictureBox;

		public PelretecPictureControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		public virtual  void ResetPosition(Point pnt)
		{
			Location=pnt;
		}

        public virtual void ResetSize(Size size)
        {
            Size=size;
        }

		protected override  void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// A negative Delta zooms by 0.5; any other value, zero included, zooms by 1.5.
			if (e.Delta<0)
			{
				m_pictureBox.Zoom(0.5);
			}
			else
			{
				m_pictureBox.Zoom(1.5);
			}

		}

		public void Zoom(double dscale)
		{
			m_pictureBox.Zoom(dscale);
		}

		public void EraseAll()
		{
			m_pictureBox.EraseAll();
		}

		public virtual bool LoadPicture(string strFile)
		{
			try
			{
				strFile=strFile.Trim();
				// An empty or blank name returns false without touching the viewer; a null name
				// throws and is caught, also returning false.
				if (strFile.Length==0) return false;
				// Replaces every "plt" in the name, not only the extension, so "pump.plt" becomes
				// "pump.dwg".
				strFile=strFile.Replace("plt","dwg");			
				string path=Pelretec.FrameWork.Application.Instance().PelretecPath+"\\Config\\EQUIP\\";
				string filename=path+strFile;
				string filenofileextension=System.IO.Path.GetFileNameWithoutExtension(filename);
				// For "pump.dwg" the candidates are checked in this order: "1pump.dwg",
				// "pump_D.dwg", "pump.dwg", then "default.dwg".
				string filenamedrawing="1"+filenofileextension+".dwg";
				string filenamedrawing1=filenofileextension+"_D.dwg";		
				m_pictureBox.EraseAll();
				if (System.IO.File.Exists(path+filenamedrawing))
				{
					m_pictureBox.Show(path+filenamedrawing);
				}
				else if (System.IO.File.Exists(path+filenamedrawing1))
				{
					m_pictureBox.Show(path+filenamedrawing1);
				}
				else if (System.IO.File.Exists(filename))
				{
					m_pictureBox.Show(filename);
				}
				else
				{
					m_pictureBox.Show(path+"default.dwg");
				}
				m_pictureBox.UpdateCE();
				return true;
			}
			catch (System.Exception ex)
			{
				Pelretec.ErrorManager.Error(ex);
				return false;
			}

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			m_pictureBox.Dispose();	

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.m_pictureBox = new Pelretec.Forms.DwgViewerUI.SellaRaControl();
			this.m_pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pictureBox.Name = "m_pictureBox111";
			this.m_pictureBox.Size = new System.Drawing.Size(218, 328);
			this.m_pictureBox.TabIndex = 0;
			this.m_pictureBox.TabStop = false;
			//
			// PelretecPictureControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_pictureBox);
			this.Name = "PelretecPictureControl";
			this.Size = new System.Drawing.Size(218, 328);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
