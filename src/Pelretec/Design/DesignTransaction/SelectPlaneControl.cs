/*
 * Lets the user set a plane by typing a normal direction and a point, or by picking a plane in the
 * CAD view. The normal is kept as text in textBox_vector and the origin in the child
 * SelectPointControl. The Plane property reads and writes both through the m_dir and m_point
 * wrappers. Picking calls SelectStart and asks the current document's editor for a plane. It
 * stores the plane only when the prompt status is OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;


namespace Pelretec.Design.DesignTransaction
{
	/// <summary>
	/// SelectPlaneControl 的摘要说明。
	/// </summary>
	public class SelectPlaneControl : CommandUI.SelectFromCadControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button button_select;
		private System.Windows.Forms.TextBox textBox_vector;
		private System.Windows.Forms.Label label1;
		private SelectPointControl selectPoint;

		public SelectPlaneControl()
		{
			InitializeComponent();
		}

		private GeVector3d m_dir
		{
			get 
			{
				// Upper-casing first means the parser gets upper-case text whatever case the user
				// typed.
				string sTemp = textBox_vector.Text.ToUpper();
				return (GeVector3d)((GeVector3d)DirectionParse.ParseStringToVector(sTemp)).Direction;
			}
			set 
			{
				GeDirection3d val = new GeDirection3d( value.XYZ );
				textBox_vector.Text = DirectionParse.ParseVectorToString( val );
			}
		}

		private GePoint3d m_point
		{
			get 
			{
				return selectPoint.Point;
			}
			set 
			{
				selectPoint.Point = value;
			}
		}

		public GePlane Plane
		{
			get 
			{
				try
				{
					// Any exception here, while reading the text or point or building the plane,
					// falls back to GePlane.XOY instead of reaching the caller.
					return new GePlane( m_point, m_dir );
				}
				catch
				{
					return GePlane.XOY;
				}
			}
			set 
			{
				m_dir = (GeVector3d)value.Axis.Direction;
				m_point = value.Location;
			}
		}

		private void button_select_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SelectStart();

				IEditor ed = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
				ed.SetFocusToCad();
				PromptPlaneResult result = ed.GetPlane();
				// A cancelled or failed prompt leaves the current normal and point unchanged.
				if( result.Status == PromptStatus.OK )
					this.Plane = result.Value;
			}
			catch( Exception ex)
			{
                // Exceptions are passed to ErrorManager and do not escape the click handler.
                ErrorManager.Error(ex);
			}
			finally
			{
				Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n");				
				// Because this runs in finally, SelectEnd follows SelectStart even when the prompt
				// throws.
				this.SelectEnd();				
			}
		}


		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.button_select = new System.Windows.Forms.Button();
			this.textBox_vector = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.selectPoint = new SelectPointControl();
			this.SuspendLayout();
			// 
			// button_select
			// 
			this.button_select.Location = new System.Drawing.Point( 32, 93);
			this.button_select.Name = "button_select";
			this.button_select.Size = new System.Drawing.Size(75, 23);
			this.button_select.TabIndex = 1;
			this.button_select.Text = "屏幕拾取";
			this.button_select.UseVisualStyleBackColor = true;
			this.button_select.Click += new System.EventHandler(this.button_select_Click);
			// 
			// textBox_vector
			// 
			this.textBox_vector.Location = new System.Drawing.Point(34, 3);
			this.textBox_vector.Name = "textBox_vector";
			this.textBox_vector.Size = new System.Drawing.Size(100, 21);
			this.textBox_vector.TabIndex = 2;
			this.textBox_vector.Text = "Z";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "法向";
			// 
			// selectPoint
			// 
			this.selectPoint.Location = new System.Drawing.Point(4, 30);
			this.selectPoint.Name = "selectPoint";
			this.selectPoint.Size = new System.Drawing.Size(130, 62);
			this.selectPoint.TabIndex = 16;
			// 
			// SelectPlaneControl
			// 
			this.Controls.Add(this.selectPoint);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_vector);
			this.Controls.Add(this.button_select);
			this.Name = "SelectPlaneControl";
			this.Size = new System.Drawing.Size(137, 119);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
