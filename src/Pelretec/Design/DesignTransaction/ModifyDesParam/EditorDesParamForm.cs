/*
 * A dialog for editing the numeric design parameters held by a DesiParamEditor. On load, InitForm
 * builds one EditorLabelControl for each parameter that has a non-empty description. It may load a
 * drawing preview for the current equipment node from its catalogue component or design template,
 * then sizes the form. AjustControlLayout spreads the controls across tab pages and places the
 * preview and buttons, and every resize repeats that layout. Apply checks every control before
 * writing anything back, so one bad entry leaves all parameters unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.CommandUI;
using Pelretec.Forms.DwgViewerUI;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design.Equip;
using Pelretec.Design.Template;

namespace Pelretec.Design.DesignTransaction.ModifyDesParam
{
	public class EditorDesParamForm : PelretecBaseForm
	{
		/// <summary>
		/// Holds the controls in parameter order. Each control keeps its own index into DesiParams,
		/// because parameters with empty descriptions are skipped and leave gaps.
		/// </summary>
		private List<EditorLabelControl> m_despControl = new List<EditorLabelControl>();
		private TabControl m_tabControl = new TabControl();

        private IContainer components;
        private System.Windows.Forms.Label nodeNameLabel;
		private System.Windows.Forms.Button applybutton;
		private System.Windows.Forms.Button defaultbutton;
		private System.Windows.Forms.Button quitbutton;
		/// <summary>
		/// Supplies values, descriptions and the current node, and receives the edited values on
		/// apply. The protected constructor leaves it null, and InitForm then does nothing.
		/// </summary>
		private DesiParamEditor			m_paraEditor;
		/// <summary>
		/// Stays null unless createPicture finds a PLOT entry. Both layout methods branch on
		/// whether it is null.
		/// </summary>
		private Pelretec.Forms.DwgViewerUI.SellaRaControl m_pictureBox;
		protected EditorDesParamForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public EditorDesParamForm(DesiParamEditor editor)
		{
			m_paraEditor = editor;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The preview is disposed whether or not disposing is true.
			if(m_pictureBox != null)
				m_pictureBox.Dispose();

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditorDesParamForm));
			this.nodeNameLabel = new System.Windows.Forms.Label();
			this.applybutton = new System.Windows.Forms.Button();
			this.defaultbutton = new System.Windows.Forms.Button();
			this.quitbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nodeNameLabel
			// 
			this.nodeNameLabel.AutoSize = true;
			this.nodeNameLabel.Location = new System.Drawing.Point(2, 4);
			this.nodeNameLabel.Name = "nodeNameLabel";
			this.nodeNameLabel.Size = new System.Drawing.Size(29, 12);
			this.nodeNameLabel.TabIndex = 0;
			this.nodeNameLabel.Text = "参数";
			// 
			// applybutton
			// 
			this.applybutton.Location = new System.Drawing.Point(4, 257);
			this.applybutton.Name = "applybutton";
			this.applybutton.Size = new System.Drawing.Size(75, 23);
			this.applybutton.TabIndex = 1;
			this.applybutton.Text = "确 定";
			this.applybutton.UseVisualStyleBackColor = true;
			this.applybutton.Click += new System.EventHandler(this.applybutton_Click);
			// 
			// defaultbutton
			// 
			this.defaultbutton.Location = new System.Drawing.Point(109, 257);
			this.defaultbutton.Name = "defaultbutton";
			this.defaultbutton.Size = new System.Drawing.Size(75, 23);
			this.defaultbutton.TabIndex = 2;
			this.defaultbutton.Text = "恢复默认";
			this.defaultbutton.UseVisualStyleBackColor = true;
			this.defaultbutton.Click += new System.EventHandler(this.defaultbutton_Click);
			// 
			// quitbutton
			// 
			this.quitbutton.Location = new System.Drawing.Point(208, 257);
			this.quitbutton.Name = "quitbutton";
			this.quitbutton.Size = new System.Drawing.Size(75, 23);
			this.quitbutton.TabIndex = 3;
			this.quitbutton.Text = "取 消";
			this.quitbutton.UseVisualStyleBackColor = true;
			this.quitbutton.Click += new System.EventHandler(this.quitbutton_Click);
			// 
			// EditorDesParamForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(294, 285);
			this.Controls.Add(this.quitbutton);
			this.Controls.Add(this.defaultbutton);
			this.Controls.Add(this.applybutton);
			this.Controls.Add(this.nodeNameLabel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "EditorDesParamForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编辑设计参数";
			this.Load += new System.EventHandler(this.EditorDesParamForm_Load);
			this.Resize += new System.EventHandler(this.EditorDesParamForm_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void EditorDesParamForm_Load(object sender, System.EventArgs e)
		{
			InitForm( );
		}

		private void createLabelControl( )
		{
			// The widest label found is applied to every control so the value fields line up in
			// one column.
			int maxWidth = 0;
			for( int i = 0; i < m_paraEditor.DesiParams.Count; i++ )
			{
				string strDisc = "";
				// The description list may be shorter than the parameter list. A missing
				// description counts as empty, so that parameter gets no control.
				if( i < m_paraEditor.DesiDescs.Count )
					strDisc = m_paraEditor.DesiDescs[i];

				if( !string.IsNullOrEmpty(strDisc) )
				{
					string strValue = (StringOperations.DecodeFloat(
						(double)m_paraEditor.DesiParams[i]) ).ToString( );
					EditorLabelControl  control = new EditorLabelControl(strDisc, strValue, i);
					m_despControl.Add( control );
					if( maxWidth < control.LabelWidth )
						maxWidth = control.LabelWidth;
				}		
			}

			foreach( EditorLabelControl control in m_despControl )
			{
				control.LabelWidth = maxWidth;
			}
		}
		
		private void AjustControlLayout( )
		{
			m_tabControl.Controls.Clear( );
			if( m_despControl.Count <= 0 )
				return;

			int height = m_despControl[0].Height;
			// Rows per page are the form height in rows minus five reserved rows, capped at the
			// control count. For example, Height 400 with 20-pixel rows gives 15 rows. If the
			// result is zero or less, the cleared tab control stays empty.
			int num = ( Height / height ) - 5;
			num = num <= m_despControl.Count ? num : m_despControl.Count;
			if( num <= 0 )
				return;
			for( int i = 0; i < m_despControl.Count; i += num )
			{
				TabPage page = new TabPage();
				// Pages are numbered from 1. With num 10, the page starting at i=10 is named 参数表2.
				string sPageName = string.Format("参数表{0}", i/num+1 );
				page.Text = sPageName;
				m_tabControl.Controls.Add( page );

				int ypos = 0;
				for( int j = i; j < m_despControl.Count && j - i < num; j++ )
				{
					EditorLabelControl control = m_despControl[j];
					control.Location = new Point( 0, ypos );
					ypos += control.Size.Height;
					page.Controls.Add( control );
				}
			}

			// The extra row leaves room for the tab headers.
			m_tabControl.Size = new System.Drawing.Size( m_despControl[0].Width, m_despControl[0].Height * (num + 1));
			m_tabControl.Location = new Point( 0, nodeNameLabel.Height + 2 );	
		
			if( m_pictureBox != null )
			{
				// With four or fewer parameters the preview sits below the table at full width;
				// otherwise it sits to the right, starting just below the tab header row.
				if( m_despControl.Count <= 4 )
				{
					m_tabControl.Width = this.Width - 2;
					m_pictureBox.Width = this.Width - 12;

					m_pictureBox.Height = this.Height - nodeNameLabel.Height - m_tabControl.Height - m_despControl[0].Height * 3;

					m_pictureBox.Location = new Point(2, m_tabControl.Location.Y + m_tabControl.Height + 2);
				}
				else
				{
					m_pictureBox.Width = this.Width - m_tabControl.Width - 12;

					m_pictureBox.Height = this.Height - m_despControl[0].Height * 4 - nodeNameLabel.Height;

					m_pictureBox.Location = new Point(m_tabControl.Location.X + m_tabControl.Width,
						m_tabControl.Location.Y + m_tabControl.ItemSize.Height); 
				}	
			}
			else
			{
				m_tabControl.Width = this.Width;
			}
		
			// All three buttons share one row, two button heights plus 15 pixels above the bottom
			// edge.
			applybutton.Location = new Point( 5, this.Height - applybutton.Height * 2 - 15 );
			quitbutton.Location = new Point( this.Width - applybutton.Width - 15, this.Height - applybutton.Height * 2 - 15 );
			defaultbutton.Location = new Point( ( Width / 2 ) - ( applybutton.Width / 2 ) - 7, this.Height - applybutton.Height * 2 - 15 );
		}

		private void createPicture( )
		{
			// Only Equipment nodes whose Spref resolves to an Spco in the catalogue module get a
			// preview. The catalogue component is checked first, and the design template is used
			// only when there is no catalogue component.
			if( m_paraEditor.CurrentNode == null )
				return;

			NodeObject node = m_paraEditor.CurrentNode;
			if( node is Equipment )
			{
				Equipment	eNode = node as Equipment;

				if( eNode.Spref == null )
					return;

				Project project = Pelretec.FrameWork.Application.Instance( ).ActiveProject;
				if ( project == null )
					return;

				Module	module = project.OpenModule( Module.CataModule );
				if( module == null )
					return;

				Spco spco = module.Accessor.Get(eNode.Spref) as Spco;
				if ( spco == null )
					return;

				if( spco.CatalogueComponent == null && spco.DesTemplete == null )
					return;

				if( spco.CatalogueComponent != null )
				{
					DataSet dataSet = spco.CatalogueComponent.DataSet;
					foreach( NodeObject child in dataSet.SubObjects )
					{
						Data data = (Data)child;
						// The first Data child with Purpose "PLOT" is used, and its property names
						// the drawing file.
						if( data.Purpose == "PLOT" )
						{
							m_pictureBox = new SellaRaControl();
							LoadPicture( data.Dproperty );
							break;
						}
					}
				}
				else
				{
					DesDdse ddseTmp = null;
					foreach( NodeObject child in spco.DesTemplete.SubObjects )
					{
						if( child is DesDdse )
						{
							ddseTmp = child as DesDdse;
							break;
						}
					}
					if( ddseTmp == null )
					{
						return;
					}
					
					foreach( NodeObject child in ddseTmp.SubObjects )
					{
						DesData data = (DesData)child;
						if( data.Purpose == "PLOT" )
						{
							m_pictureBox = new SellaRaControl();
							// The template value is lowercased and stripped of quotes and
							// parentheses. For example, "('Ab.plt')" becomes "ab.plt".
							string posFile = data.DDProperty;
							posFile = posFile.ToLower( );
							posFile = posFile.Replace( "'", "" );
							posFile = posFile.Replace( "(", "" );
							posFile = posFile.Replace( ")", "" );
							LoadPicture( posFile );
							break;
						}
					}
				}
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			if( m_pictureBox == null )
				return;

			// Scrolling with a negative delta halves the zoom; any other delta multiplies it by
			// 1.5.
			if( e.Delta < 0 )
			{
				m_pictureBox.Zoom( 0.5 );
			}
			else
			{
				m_pictureBox.Zoom( 1.5 );
			}
		}

		private bool LoadPicture( string strFile )
		{
			if( m_pictureBox == null )
				return false;

			try
			{
				strFile = strFile.Trim();
				if( strFile.Length == 0 )
					return false;

				// Every "plt" in the name becomes "dwg". Then the method tries, in order,
				// "1"+name+".dwg", name+"_D.dwg" and the file itself in Config\EQUIP, falling back
				// to default.dwg. For example, "ab.plt" tries 1ab.dwg, ab_D.dwg, ab.dwg and then
				// default.dwg.
				strFile = strFile.Replace( "plt", "dwg" );
				string strPdmsConfigPath = Pelretec.FrameWork.Application.Instance( ).PelretecPath + "\\Config\\EQUIP\\";
				string strPath = strPdmsConfigPath+strFile;

				string fileName = System.IO.Path.GetFileNameWithoutExtension( strPath );
				string strPath1 = "1"+fileName+".dwg";
				string strPath2 = fileName + "_D.dwg";

				if( System.IO.File.Exists( strPdmsConfigPath + strPath1 ) )
				{
					m_pictureBox.InitControl( strPdmsConfigPath+strPath1 );
				}
				else if( System.IO.File.Exists( strPdmsConfigPath + strPath2 ) )
				{
					m_pictureBox.InitControl( strPdmsConfigPath + strPath2 );
				}
				else if( System.IO.File.Exists( strPath ) )
				{
					m_pictureBox.InitControl( strPath );
				}
				else
				{
					m_pictureBox.InitControl(strPdmsConfigPath+"default.dwg");
				}
			}
			catch( Exception e)
			{
				// Any failure while resolving or loading the file is reported and turns into a
				// false return.
				Pelretec.ErrorManager.Error( e );
				return false;
			}
			return true;
		}

		private void InitForm( )
		{
			// With no editor or no parameters, the form keeps its designer layout.
			if( m_paraEditor == null || m_paraEditor.DesiParams.Count <= 0 )
				return;
		
			if( m_paraEditor.CurrentNode != null )
				nodeNameLabel.Text = m_paraEditor.CurrentNode.GetPdmsName( );
			
			createLabelControl( );
					
			createPicture( );

			if( m_pictureBox != null )
				this.Controls.Add( m_pictureBox );
			
			this.Controls.Add( m_tabControl );
			if( m_despControl.Count > 0 )
			{
				int num = m_despControl.Count;
				// The starting height allows at most 14 rows plus 5 reserved rows. The width is
				// the wider of the content plus 15 or the three buttons plus 20.
				num = num > 14 ? 14 : num;
				
  				int newHeight = ( num + 5 ) *  ( m_despControl[0].Height);
				int newwidth = m_despControl[0].Width + 15;
				int butwidth = applybutton.Width + quitbutton.Width + defaultbutton.Width + 20;

				newwidth = newwidth > butwidth ? newwidth : butwidth;
				if( m_pictureBox != null )
				{
					// This uses the same four-parameter threshold as AjustControlLayout. A preview
					// below the table widens the form to the preview's width and adds its height;
					// a preview beside it adds its width plus 10 and raises the height if needed.
					if( m_despControl.Count <= 4 )
					{
						newwidth = newwidth > m_pictureBox.Width ? newwidth : m_pictureBox.Width;
						newHeight += m_pictureBox.Height;
					}
					else
					{
						newwidth += m_pictureBox.Width + 10;

						newHeight = newHeight > m_pictureBox.Height + 5 * m_despControl[0].Height
							? newHeight : m_pictureBox.Height + 5 * m_despControl[0].Height;
					}
				}

				Size = new Size( newwidth, newHeight );
				// Setting the minimum to this size keeps later resizes from shrinking the form
				// below the row count computed here.
				this.MinimumSize = new Size( newwidth, newHeight );
			}

			AjustControlLayout( );
		}

		private void EditorDesParamForm_Resize(object sender, System.EventArgs e)
		{
			AjustControlLayout( );
		}

		private void applybutton_Click(object sender, System.EventArgs e)
		{
			double dTemp;
			foreach( EditorLabelControl control in m_despControl )
			{
				dTemp = 0;
				// If any control fails to parse, nothing is written and the form stays open.
				if( !control.GetValue( out dTemp ) )
				{
					return;
				}
			}

			foreach( EditorLabelControl control in m_despControl )
			{
				// The index is checked against DesiParams before assigning.
				if( control.ParamNum >= 0 && control.ParamNum < m_paraEditor.DesiParams.Count )
				{
					double valTmp= 0;
					control.GetValue( out valTmp );
					m_paraEditor.DesiParams[control.ParamNum] = valTmp;
				}
			}
	
			// The edited values are visible only through the editor's DesiParams, because no
			// DialogResult is set here.
			Close( );
		}

		private void defaultbutton_Click(object sender, System.EventArgs e)
		{
			foreach( EditorLabelControl control in m_despControl )
			{
				// This resets only the displayed values; DesiParams changes only on apply.
				control.setDefaultValue( );
			}
		}

		private void quitbutton_Click(object sender, System.EventArgs e)
		{
			// Closes without writing any values back.
			Close( );
		}
	}
}
