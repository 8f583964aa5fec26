/*
 * A drop-down list whose items are DesOrientPosition objects built by SetCurrentNode. Until that
 * is called the list is empty and GetSelectValue returns null. Each call rebuilds every item. Four
 * items are always present, and four more that are bound to the node are added when its owner is a
 * Branch. The previous selection is kept by index when that index still exists.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignTransaction
{
	/// <summary>
	/// 参考位置的下拉框：屏幕点、选取对象、捕捉点、输入坐标，当前元件在分支中时还有
	/// 上一个元件、下一个元件、分支头、分支尾。选中项即求参考位置用的 DesOrientPosition。
	/// </summary>
	public class RefCombox : ComboBox
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private NodeObject m_curNode;

		public RefCombox()
		{
			InitializeComponent();
		}

		public RefCombox(System.ComponentModel.IContainer container)
		{
			// Adding the control to the container lets the container dispose it along with its
			// other components.
			container.Add(this);

			InitializeComponent();
		}

		/// <summary>
		/// 设置当前元件，并按它重建可选的参考位置
		/// </summary>
		public void SetCurrentNode(NodeObject node)
		{
			m_curNode = node;
			// The index is read before Items.Clear so that the same slot can be selected again.
			// For example, index 5 (下一个元件) is kept when the new node is also in a branch, but
			// falls back to 0 when only four items remain.
			int nSelected = SelectedIndex;

			Items.Clear();
			Items.Add(CreatePosition(new CursorOrientPosition(), "屏幕点"));
			Items.Add(CreatePosition(new IDCursorElePosition(), "选取对象"));
			Items.Add(CreatePosition(new IDPPointPosition(), "捕捉点"));
			// A typed coordinate is entered at the same point prompt as a screen point.
			Items.Add(CreatePosition(new CursorOrientPosition(), "输入坐标"));
			// A null node gives only the first four items, none of which is bound to a node.
			if (m_curNode != null && m_curNode.Owner is Branch)
			{
				Items.Add(CreatePosition(new PreComponentPosition(m_curNode), "上一个元件"));
				Items.Add(CreatePosition(new NextComponentPosition(m_curNode), "下一个元件"));
				Items.Add(CreatePosition(new CurBranchHeadPosition(m_curNode), "分支头"));
				Items.Add(CreatePosition(new CurBranchTailPosition(m_curNode), "分支尾"));
			}

			// The index is positional, so the kept selection now refers to a freshly created
			// position object bound to the new node.
			SelectedIndex = (nSelected >= 0 && nSelected < Items.Count) ? nSelected : 0;
		}

		/// <summary>
		/// 选中的参考位置；未设置当前元件时没有，为 null
		/// </summary>
		public DesOrientPosition GetSelectValue()
		{
			return SelectedItem as DesOrientPosition;
		}

		private static DesOrientPosition CreatePosition(DesOrientPosition position, string strName)
		{
			position.Name = strName;
			return position;
		}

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
		private void InitializeComponent()
		{
			this.SuspendLayout();
			DropDownStyle = ComboBoxStyle.DropDownList;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
