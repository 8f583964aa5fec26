/*
 * A form that changes the direction of one key point on a design node. The constructor stores the
 * node, subscribes to its owner events and builds the controls; InitForm then fills the combo box
 * with the node's key points and shows the node's name. Choosing a point shows its direction as
 * text and sends a message to draw a compass for it. Apply writes the edited direction into a
 * clone of the node, commits the clone through a modify transaction and rebuilds the list. Node
 * property changes also rebuild the list, and closing erases the compass and detaches the events.
 */
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Msg;
using RalriNo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretec.Design.Equip.UI
{
	/// <summary>
	/// Changes the direction of one key point on a node and draws a compass for the selected point.
	/// </summary>
	public class PointOrient : PelretecBaseForm
	{
		/// <summary>
		/// Node whose key points are listed and edited; when null, the list stays empty and
		/// InitForm leaves the labels unchanged.
		/// </summary>
		private DesignNodeObject m_currentNode;

		private IContainer components = null;

		private Label label1;

		private ComboBox comboBox1;

		private Label label2;

		private Label NodeName;

		private global::Pelretec.Forms.PelretecTextBox pelretecTextBox1;

		private Button ceNode;

		private Button Apply;

		private Button Quit;

		public PointOrient(DesignNodeObject currentNode)
		{
			// Must be set before InitializeComponent, because InitForm runs inside it and reads
			// this field.
			this.m_currentNode = currentNode;
			// Detached again in This_FormClosed.
			base.AttachOwnerEvent(this.m_currentNode);
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the key point list so it matches the changed node.
		/// </summary>
		protected override void OnPropertyChanged(NodeObject srcNode)
		{
			// Because the previous index is kept, the same point stays selected if it still
			// exists, and reselecting it refreshes the text and the compass.
			this.initPoint();
		}

		private void ceNode_Click(object sender, System.EventArgs e)
		{
			Project activeProject = global::Pelretec.FrameWork.Application.Instance().ActiveProject;
			Module module = activeProject.OpenModule("DESI");
			DesignNodeObject designNodeObject = module.ActiveObject as DesignNodeObject;
			// Only a DesignNodeObject can be sent on; any other active object, or none, just shows
			// the message box.
			if (designNodeObject == null)
			{
				MessageBox.Show("当前节点没有点...");
			}
			else
			{
				// The active node goes with the open-form request as its only parameter.
				global::Pelretec.Msg.Message message = new global::Pelretec.Msg.Message(PelretecEnum.OpenForm, PelretecEnum.EquipPointOrient);
				message.AddParam(designNodeObject);
				message.Invoke();
			}
		}

		private void Apply_Click(object sender, System.EventArgs e)
		{
			GmPPoint gmPPoint = this.comboBox1.SelectedItem as GmPPoint;
			if (gmPPoint != null)
			{
				// Only the direction is taken from the text; the point keeps its location. A node
				// without key points is left unchanged.
				DesignNodeObject designNodeObject = m_currentNode.Clone() as DesignNodeObject;
				if (designNodeObject is IPPointComponent)
				{
					IPPointComponent iPPointComponent = designNodeObject as IPPointComponent;
					string direction = this.pelretecTextBox1.GetPelretecText().ToString();
					iPPointComponent.SetCoorSystem(gmPPoint.Number, gmPPoint.Axis.Location, DirectionParse.ParseStringToVector(direction));
					CommonTransInterface.ModifyNodeBy(this.m_currentNode, designNodeObject, true);
				}
				// Runs even when the clone has no key points, so the list always reflects the
				// current node.
				this.initPoint();
			}
		}

		private void Quit_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		private void This_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Removes the compass drawn by comboBox1_SelectedIndexChanged.
			new global::Pelretec.Msg.Message("EraseDirectCompass").Invoke();
			// Pairs with AttachOwnerEvent in the constructor; without it the closed form would
			// still receive node changes.
			base.DettachOwnerEvent();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GmPPoint gmPPoint = this.comboBox1.SelectedItem as GmPPoint;
			if (gmPPoint != null)
			{
				// Also fires while the list is being built, so the compass is drawn as soon as a
				// point gets selected.
				this.pelretecTextBox1.SetPelretecText(DirectionParse.ParseVectorToString(gmPPoint.Axis.Direction));
				new global::Pelretec.Msg.Message("DrawDirectCompass").AddParam(this.m_currentNode).AddParam(gmPPoint).Invoke();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitForm runs after the SelectedIndexChanged handler is wired, so the first selection
		/// already fills the text and draws the compass.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.comboBox1 = new ComboBox();
			this.label2 = new Label();
			this.NodeName = new Label();
			this.pelretecTextBox1 = new global::Pelretec.Forms.PelretecTextBox();
			this.ceNode = new Button();
			this.Apply = new Button();
			this.Quit = new Button();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "关键点";
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(62, 5);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(54, 20);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 35);
			this.label2.Name = "label2";
			this.label2.Size = new Size(17, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "OF";
			this.NodeName.AutoSize = true;
			this.NodeName.Location = new Point(44, 35);
			this.NodeName.Name = "NodeName";
			this.NodeName.Size = new Size(41, 12);
			this.NodeName.TabIndex = 3;
			this.NodeName.Text = "label3";
			this.pelretecTextBox1.AcceptsReturn = true;
			this.pelretecTextBox1.InputType = global::Pelretec.Forms.TextType.Direction;
			this.pelretecTextBox1.Location = new Point(2, 60);
			this.pelretecTextBox1.Name = "pelretecTextBox1";
			this.pelretecTextBox1.Size = new Size(235, 21);
			this.pelretecTextBox1.TabIndex = 4;
			this.ceNode.Location = new Point(23, 110);
			this.ceNode.Name = "ceNode";
			this.ceNode.Size = new Size(89, 23);
			this.ceNode.TabIndex = 5;
			this.ceNode.Text = "当前节点";
			this.ceNode.UseVisualStyleBackColor = true;
			this.ceNode.Click += new System.EventHandler(this.ceNode_Click);
			this.Apply.Location = new Point(10, 152);
			this.Apply.Name = "Apply";
			this.Apply.Size = new Size(75, 23);
			this.Apply.TabIndex = 6;
			this.Apply.Text = "提 交";
			this.Apply.UseVisualStyleBackColor = true;
			this.Apply.Click += new System.EventHandler(this.Apply_Click);
			this.Quit.Location = new Point(152, 152);
			this.Quit.Name = "Quit";
			this.Quit.Size = new Size(75, 23);
			this.Quit.TabIndex = 7;
			this.Quit.Text = "退 出";
			this.Quit.UseVisualStyleBackColor = true;
			this.Quit.Click += new System.EventHandler(this.Quit_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(241, 181);
			base.Controls.Add(this.Quit);
			base.Controls.Add(this.Apply);
			base.Controls.Add(this.ceNode);
			base.Controls.Add(this.pelretecTextBox1);
			base.Controls.Add(this.NodeName);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.comboBox1);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.FormClosed += new FormClosedEventHandler(this.This_FormClosed);
			base.MaximizeBox = false;
			base.Name = "PointOrient";
			this.Text = "修改关键点方向";
			this.InitForm();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void InitForm()
		{
			if (this.m_currentNode != null)
			{
				this.initPoint();
				this.NodeName.Text = this.m_currentNode.GetPdmsName();
				GmPPoint gmPPoint = this.comboBox1.SelectedItem as GmPPoint;
				if (gmPPoint != null)
				{
					// Sets the same text the selection handler already wrote, so the box is filled
					// even if that handler did not run.
					this.pelretecTextBox1.SetPelretecText(DirectionParse.ParseVectorToString(gmPPoint.Axis.Direction));
				}
			}
		}

		private void initPoint()
		{
			// Clearing the items resets the selection, so the old index is kept first. No
			// selection becomes 0. If fewer points remain, for example index 3 with 2 points,
			// nothing is selected.
			int selectedIndex = this.comboBox1.SelectedIndex;
			this.comboBox1.Items.Clear();
			if (this.m_currentNode != null)
			{
				IPPointComponent iPPointComponent = this.m_currentNode as IPPointComponent;
				if (iPPointComponent != null)
				{
					IList<GmPPoint> pointSet = iPPointComponent.GetPointSet();
					foreach (GmPPoint current in pointSet)
					{
						// Each point is stored as an object, so Apply and the selection handler
						// can read its number and axis directly.
						this.comboBox1.Items.Add(current);
					}
				}
			}
			selectedIndex = ((selectedIndex >= 0) ? selectedIndex : 0);
			if (selectedIndex < this.comboBox1.Items.Count)
			{
				this.comboBox1.SelectedIndex = selectedIndex;
			}
		}
	}
}
