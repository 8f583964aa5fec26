/*
 * A labelled numeric editor row with a title label and a text box. EditValue fills the box and
 * remembers the value, GetValue reads it back as a double, and setDefault restores the remembered
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Pelretec.Forms;
using Pelretec.Catalogue;

namespace EquipmentTransaction.standardEquip
{
	/// <summary>
	/// EditorLabelControl 的摘要说明。
	/// </summary>
	public partial class EditorLabelControl:EquipBaseControl
	{
		protected string m_DefaultValue="";
				
		public EditorLabelControl()
		{
			InitializeComponent();
		}
		#region 属性：FormTitle
		public string FormTitle
		{
			set
			{
				this.dataTitle.Text=value;
			}
		}
		#endregion
		
		#region 属性：EditValue
		public string EditValue
		{
			set
			{
				this.dataContent.SetPelretecText(value);
				// Kept so that setDefault can later put this value back in the box.
				this.m_DefaultValue=value;
			}
		}
		#endregion

		public double GetValue()
		{
			double tValue=0;
			try
			{
				// If GetPelretecText returns anything other than a boxed double, this unboxing
				// cast throws, and the exception reaches the caller.
				tValue=(double)this.dataContent.GetPelretecText();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return tValue;
		}
		
		
		public override void setDefault()
		{
			this.dataContent.SetPelretecText(this.m_DefaultValue);
		}

		public override int TitleWidth
		{
			get { return this.dataTitle.Width;}
		}

		public override void AjustControlPosition(int ispace)
		{
			this.SuspendLayout();
			//开始调整窗体控件的位置
			this.dataContent.Location = new System.Drawing.Point(ispace,this.dataContent.Location.Y);
			// The width ends at the right edge of the text box. For example, ispace 264 with box
			// width 133 gives a width of 397.
			this.Size=new System.Drawing.Size(this.dataContent.Location.X+this.dataContent.Width,this.Size.Height);
			//调整结束
			this.ResumeLayout(false);
		}

		private void EditorLabelControl_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
