/*
 * Provides the cable-tray variant of the pipe component form, passing the cable-tray kind to the
 * base form and adding a direction control for the tray's opening direction. Pressing Enter in
 * that control checks the direction and the active component, rotates a clone of the component,
 * and runs a modify-node command through the component's module command manager. The creation
 * override picks a catalogue item from the source and target specs and builds the insert command
 * at the spot given by the global order flag. It then connects the new part, assigns its leave
 * tube and orients it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.CommonTransaction;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.DesignTransaction;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Design.DesignOrientation;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.PipeTransaction
{
	public class PipeComponentFormForTray : Pelretec.PipeTransaction.PipeComponentForm
	{
		
		private System.Windows.Forms.Label label8;
		private Pelretec.Design.DesignTransaction.SelectDirectionControl m_sldOpenTrayDir;
		private System.ComponentModel.IContainer components;

		public PipeComponentFormForTray() : base(Pelretec.FrameWork.PelretecEnum.E_CABLETRAY)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}
	
		/// <summary>
		/// Clean up all resources in use
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose; the base form is
			// disposed in every case.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeComponentFormForTray));
            this.label8 = new System.Windows.Forms.Label();
            this.m_sldOpenTrayDir = new Pelretec.Design.DesignTransaction.SelectDirectionControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_sldOpenTrayDir);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Size = new System.Drawing.Size(336, 182);
            this.groupBox3.Controls.SetChildIndex(this.label8, 0);
            this.groupBox3.Controls.SetChildIndex(this.m_sldOpenTrayDir, 0);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 154);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "开口方向：";
            // 
            // m_sldOpenTrayDir
            // 
            this.m_sldOpenTrayDir.DirIsLock = false;
            this.m_sldOpenTrayDir.Location = new System.Drawing.Point(69, 149);
            this.m_sldOpenTrayDir.Name = "m_sldOpenTrayDir";
            this.m_sldOpenTrayDir.Size = new System.Drawing.Size(179, 31);
            this.m_sldOpenTrayDir.TabIndex = 15;
            this.m_sldOpenTrayDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_sldOpenTrayDir_KeyPress);
            // 
            // PipeComponentFormForTray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 486);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PipeComponentFormForTray";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PipeComponentFormForTray";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void m_sldOpenTrayDir_MouseDown(object sender, EventArgs e)
        {
 
        }

        private void m_sldOpenTrayDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key acts; every other key falls through untouched.
            if (e.KeyChar == '\r')
            {
                if (!m_sldOpenTrayDir.IsValid)
                {
                    MessageBox.Show("请输入一个方向！", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                PipeComponent com = GetCurActiveObject() as PipeComponent;
                if (com == null)
                {
                    MessageBox.Show("请选择一个电缆桥架元件！", "错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The rotation is applied to the clone, and the clone and the live component are
                // both handed to the modify command, so nothing changes unless the command runs.
                PipeComponent oldRef = com.Clone() as PipeComponent;
                if (!SetOpenTrayDirection(oldRef, m_sldOpenTrayDir.Value))
                {
                    return;
                }

                ModifyNodeCommand cmd = new ModifyNodeCommand(oldRef, com, true);
                if (!cmd.Execute())
                {
                    MessageBox.Show("修改管件失败！");
                    return;
                }
                // The command is registered with the module only after Execute succeeds, so a
                // failed edit leaves no entry.
                com.GetModule().CommandManager.Add(cmd);


            }
           
        }


        /// <summary>
        /// 获取创建元件命令
        /// </summary>
        /// <param name="refNode"></param>
        /// <returns></returns>
        protected override IUndoCommand GetCreateComCommandForPipe(NodeObject refNode)
        {
          
			
            string type = GetCurrentSelectedType();
            // An empty type or a failed catalogue lookup yields null, and no command is built.
            if (type == "")
            {
                return null;
            }
			Spec spcSrc = GetCurSelSpec(SPECTYPE.ePSPEC);
			Spec spcTarget = null;
			// The target spec comes from the reference node itself when it is a branch, or
			// otherwise from its owning branch.
			if(refNode is Branch)
				spcTarget = SpecOperation.GetSpecById((refNode as Branch).Pspec);
			else
				spcTarget = SpecOperation.GetSpecById((refNode.Owner as Branch).Pspec);
			SpcoSelectTrans sst = new SpcoSelectTrans(spcSrc, spcTarget,type, GetEnvirBoreValue() );
            Spco spco = sst.Select(m_ckDefault.Checked);
            if (spco == null)
            {
                return null;
            }

            PipeComponent com = NodeObject.CreateInstance(type) as PipeComponent;
            com.Spref = new ObjectId(spco.Id);
			com.Accessor = refNode.Accessor;
			com.Shop = spco.GetShopFlag();
			com.InitDesparam();
            //确定节点属主
            CreateNodeCommand rc = null;
            // With the order flag set, a branch reference inserts at index 0 and a component
            // reference inserts right after it (index of refNode + 1); otherwise the constructors
            // taking a node reference are used.
            if (refNode is Branch)
            {
                com.Owner = refNode;

                if (PipeGlobalVar.Instance.Order)
                    rc = new CreateNodeCommand(com, refNode, 0, true);
                else
                    rc = new CreateNodeCommand(com, refNode, true);

            }
            else
            {
                Branch branch = refNode.Owner as Branch;
                com.Owner = branch;
                if (PipeGlobalVar.Instance.Order)
                    rc = new CreateNodeCommand(com, branch, branch.GetSubObjectIndex(refNode) + 1, true);
                else
                    rc = new CreateNodeCommand(com, branch, refNode, true);
            }
			//连接
			ComponentConnTrans c = new ComponentConnTrans(refNode, com, PipeGlobalVar.Instance.Order);
			c.Connect(m_ckAutoConn.Checked);
			// After connecting, the same selector is reused to find a tube at the new part's leave
			// bore; if none matches, Lstube stays unset.
			sst.ResetCondition(spcSrc, "TUBE", com.GetLeavePointBore());
			spco = sst.Select(true);
			if(spco != null)
			 com.Lstube = new ObjectId(spco.Id);
			// Components placed directly in a branch skip the orientation step, which is aligned
			// against the reference node using points 30 and 31.
			if(refNode is Branch)
			 return rc;
			OrientationTrans.AdjustDriction(com,refNode,30,31);
	
			return rc;
             
        }
        /// <summary>
        /// 设置开口方向
        /// </summary>
        private bool SetOpenTrayDirection(PipeComponent com, GeDirection3d OpenTrayDir)
        {
            // Point 30 is the reference for the current opening; without it no rotation is
            // attempted.
            GmPPoint OriginalPoint = com.GetPoint(30);
            if (OriginalPoint == null) { return false; }
            GmPPoint RotatePoint = com.GetArrivePoint();
            
            // Both directions are projected onto the plane normal to the arrive axis, so only
            // their turn about that axis counts. For example, with the arrive axis along Z, point
            // 30 along X and a requested Y, the projections are X and Y, a quarter turn apart.
            GePlane ProjectionPlane = new GePlane( RotatePoint.Axis.Location,
                (GeVector3d)RotatePoint.Axis.Direction);
            GeVector3d ProjectionOri = ProjectionPlane.GetOrthogonalProjection(
                (GeVector3d)OriginalPoint.Axis.Direction);
            GeVector3d ProjectionOpenTray = ProjectionPlane.GetOrthogonalProjection(
                (GeVector3d)OpenTrayDir);
            // A requested direction along the arrive axis projects to zero, so the angle is
            // undefined and false is returned.
            if (ProjectionOpenTray.IsEqualTo(GeVector3d.OrignAxis))
            {
                return false;
            }
            double Angle = ProjectionOri.AngleWithRefTo(ProjectionOpenTray, 
                (GeVector3d)RotatePoint.Axis.Direction);
            GeTransformation3d RotateGTF3D = GeTransformation3d.Rotation(
                new GeAxis3d( RotatePoint.Axis.Location, RotatePoint.Axis.Direction), Angle);
            com.TransformBy(RotateGTF3D);            
            return true;
        }

		/// <summary>
		/// The spec type argument is ignored; the spec selected in the form's spec control is
		/// always returned.
		/// </summary>
		private Spec GetCurSelSpec(SPECTYPE eSpecType)
		{
			return selectSpecControl.SelectSpec;
		}
		
    }
}
