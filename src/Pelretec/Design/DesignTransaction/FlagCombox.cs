using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Design.DesignOrientation;

namespace Pelretec.Design.DesignTransaction
{
	/// <summary>
	/// Drop-down of the relative placement options. The list style means the user can only pick one
	/// of the fixed PelretecPosStyle values, never type free text.
	/// </summary>
	public class FlagCombox : ComboBox
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components=null;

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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			InitText();
			DropDownStyle=ComboBoxStyle.DropDownList;

			this.ResumeLayout(false);
		}

		private void InitText()
		{
			Items.Clear();
			Items.Add(PelretecPosStyle.Only);
			Items.Add(PelretecPosStyle.Infront);
			Items.Add(PelretecPosStyle.Behind);
			Items.Add(PelretecPosStyle.Onto);
			Items.Add(PelretecPosStyle.Under);
			Items.Add(PelretecPosStyle.From);
			Items.Add(PelretecPosStyle.To);

			// The first item is selected on creation, so SelectedItem is never null before the
			// user picks a value.
			SelectedIndex=0;
		}

		#endregion

		public FlagCombox()
		{
			// 该调用是 Windows.Forms 组件设计器所必需的。
			InitializeComponent();
		}
		/// <summary>
		/// Registers the control with the given container so it is disposed together with that
		/// container.
		/// </summary>
		public FlagCombox(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			// 该调用是 Windows.Forms 组件设计器所必需的。
			InitializeComponent();
		}
	}
}
