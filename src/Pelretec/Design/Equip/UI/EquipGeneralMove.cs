/*
 * Moves the current node by the offset between a key point picked on a reference node and a
 * reference position chosen by the user. On load, the base class's SelectGmPoint picks the key
 * point. If it succeeds, m_ptBase is set to the point's location and the labels are filled;
 * otherwise input is disabled. Each Apply first refreshes m_ptBase from the reference node. It
 * then reads the target from refCombox1, translates a clone of the node by target minus base, and
 * commits it through ModifyNodeBy. The target then becomes the new base, so repeated applies move
 * the node step by step.
 */
using Pelretec.CommonTransaction;
using Pelretec.Design.DesignOrientation;
using Pelretec.Design.DesignTransaction;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Msg;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
	public partial class EquipGeneralMove : global::Pelretec.Design.Equip.UI.EquipMoveBase
	{
		/// <summary>
		/// Location of the key point that the next move measures from; it stays at the origin until
		/// load or a refresh sets it.
		/// </summary>
		private GePoint3d m_ptBase = GePoint3d.Origin;

		public EquipGeneralMove(NodeObject currentNode)
		{
			this.m_currentNode = currentNode;
			base.SetScoutObject(this.m_currentNode);
			this.InitializeComponent();
		}

		protected override void OnPropertyChanged(NodeObject srcNode)
		{
			// srcNode is ignored, which is why Apply can call this with null; nothing refreshes
			// unless both a key point and its node were chosen.
			if (this.m_ppoint != null && this.m_RefNode != null)
			{
				if (this.m_RefNode is IPPointComponent)
				{
					IPPointComponent iPPointComponent = this.m_RefNode as IPPointComponent;
					// Looks the point up again by its number, so the base follows the node's
					// current geometry; a null result leaves m_ptBase unchanged.
					this.m_ppoint = iPPointComponent.GetPoint(this.m_ppoint.Number);
					if (this.m_ppoint != null)
					{
						this.m_ptBase = this.m_ppoint.Axis.Location;
					}
				}
			}
		}

		private void ceNode_Click(object sender, System.EventArgs e)
		{
			Project activeProject = global::Pelretec.FrameWork.Application.Instance().ActiveProject;
			Module module = activeProject.OpenModule("DESI");
			DesignNodeObject designNodeObject = module.ActiveObject as DesignNodeObject;
			if (designNodeObject == null)
			{
				MessageBox.Show("当前节点不能用于移动操作");
			}
			else
			{
				// Posts an open-form message carrying the active design node rather than changing
				// this dialog's node.
				global::Pelretec.Msg.Message message = new global::Pelretec.Msg.Message(PelretecEnum.OpenForm, PelretecEnum.EquipGeneralMove);
				message.AddParam(designNodeObject);
				message.Invoke();
			}
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.OnPropertyChanged(null);
				GePoint3d gePoint3d = GePoint3d.Origin;
				DesOrientPosition selectValue = this.refCombox1.GetSelectValue();
				// A false return throws, and the catch below shows the text, so nothing is moved
				// or rebased.
				if (!selectValue.GetPosition(ref gePoint3d, PelretecPosStyle.None, GeAxis3d.OZ))
				{
					throw new Exception("你取消了提取参考点，或提取出错！");
				}
				// Example: base (100,0,0) and target (150,20,0) give a translation of (50,20,0).
				GeVector3d geVector3d = gePoint3d - this.m_ptBase;
				DesignNodeObject designNodeObject = this.m_currentNode.Clone() as DesignNodeObject;
				if (designNodeObject != null)
				{
					designNodeObject.TransformBy(geVector3d);
					// The translated clone is handed over together with the original node, and the
					// original is not transformed in place.
					CommonTransInterface.ModifyNodeBy(this.m_currentNode, designNodeObject, true);
				}
				// After the example move, the next Apply measures from (150,20,0), so picking the
				// same target again yields a zero vector.
				this.m_ptBase = gePoint3d;
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}

		private void Quit_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Walks up the Owner chain until a node whose exact type is Equipment is found, then
		/// issues the move command for it and returns true. On return, node refers to that
		/// equipment; the result is false with node null when the chain ends or an owner is not a
		/// DesignNodeObject.
		/// </summary>
		public static bool CheckNode(ref NodeObject node)
		{
			bool result;
			if (node != null)
			{
				if (node.GetType() == typeof(Equipment))
				{
					new global::Pelretec.Msg.Message(PelretecEnum.ExecuteCommand, PelretecEnum.EquipMove).AddParam(node).Invoke();
					result = true;
				}
				else
				{
					node = (node.Owner as DesignNodeObject);
					result = EquipGeneralMove.CheckNode(ref node);
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void EquipGeneralMove_Load(object sender, System.EventArgs e)
		{
			if (this.SelectGmPoint())
			{
				this.m_ptBase = this.m_ppoint.Axis.Location;
				this.PPNumber.Text = this.m_ppoint.ToString();
				this.PPNodeName.Text = this.m_RefNode.GetPdmsName();
				this.EquipName.Text = this.m_currentNode.GetPdmsName();
				this.refCombox1.SetCurrentNode(this.m_currentNode);
			}
			else
			{
				// Without a key point the dialog stays open but cannot apply.
				this.refCombox1.Enabled = false;
				this.Apply.Enabled = false;
				this.PPNumber.ForeColor = Color.Red;
				this.label3.Text = "";
				this.PPNumber.Text = "你没有正确选择到设备上的关键点";
			}
		}
	}
}
