/*
 * Runs a settings editor form with a File menu that tracks one document location and a dirty flag,
 * and shows both in the window title. New, Open and closing the form each ask to save first when
 * content is dirty. Choosing Yes calls OnSave, and the action is abandoned if the flag is still
 * set afterwards, meaning the save was cancelled or threw. Reading and writing go through the
 * PersistenceExchanger property. Subclasses override that property, Open, Save, AfterNew and
 * AfterOpen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.Forms
{
	public class Form_PersistentSettings : System.Windows.Forms.Form
	{
		private string m_CurrentSettingsUri;
		/// <summary>
		/// Assigning this field directly skips the title refresh done by the IsContentChanged
		/// setter.
		/// </summary>
		protected bool m_IsContentChanged;
		/// <summary>
		/// Base title captured lazily by NeutralTitle, before any location or asterisk is appended.
		/// </summary>
		private string m_NeutralTitle;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip MenuStrip_Main;
		private System.Windows.Forms.ToolStripMenuItem TSMI_File;
		private System.Windows.Forms.ToolStripMenuItem TSMI_New;
		private System.Windows.Forms.ToolStripMenuItem TSMI_Open;
		private System.Windows.Forms.ToolStripMenuItem TSMI_Save;
		private System.Windows.Forms.ToolStripMenuItem TSMI_SaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem TSMI_Exit;	
		public Form_PersistentSettings()
		{		
			InitializeComponent();

			// Handlers are attached only after InitializeComponent, because the menu items are
			// created there.
			TSMI_New.Click += new EventHandler( TSMI_New_Click );
			TSMI_Open.Click += new EventHandler( TSMI_Open_Click );
			TSMI_Save.Click += new EventHandler( TSMI_Save_Click );
			TSMI_SaveAs.Click += new EventHandler( TSMI_SaveAs_Click );
			TSMI_Exit.Click += new EventHandler( TSMI_Exit_Click );
		}
		
		private void TSMI_New_Click( object sender, EventArgs e )
		{
			OnNew();
		}
		
		private void TSMI_Open_Click( object sender, EventArgs e )
		{
			OnOpen();
		}
		
		private void TSMI_Save_Click( object sender, EventArgs e )
		{
			OnSave();
		}

		private void TSMI_SaveAs_Click( object sender, EventArgs e )
		{
			OnSaveAs();
		}
		
		private void TSMI_Exit_Click( object sender, EventArgs e )
		{			
			this.Close();
		}
		
		private void OnNew()
		{
			try
			{
				if ( IsContentChanged )
				{
					DialogResult dr = MessageBox.Show( this, "当前内容已更改，是否先保存？", "您将新建...",
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );
								
					if ( dr == DialogResult.Cancel )
						return;	
						
					if ( dr == DialogResult.Yes )	
					{
						OnSave();
						// The flag is still set if the Save As dialog was cancelled or the write
						// threw into the catch inside OnSave.
						if ( IsContentChanged )
							return;
					}
				}
				
				AfterNew();
				this.CurrentSettingsUri = null;
				// A new document starts dirty with no location, so a later Save goes to Save As
				// and closing asks first.
				this.IsContentChanged = true;
			}
			catch ( Exception e )
			{
				ErrorManager.Error( e );
			}
		}
		
		private void OnOpen()
		{	
			try
			{	
				DialogResult dr = DialogResult.None;
				if ( IsContentChanged )
				{
					dr = MessageBox.Show( this, "当前内容已更改，是否先保存？", "您将打开...",
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );
								
					if ( dr == DialogResult.Cancel )
						return;
						
					if ( dr == DialogResult.Yes )	
					{
						OnSave();
						if ( IsContentChanged )
							return;
					}
				}
				
				OpenFileDialog ofd = new OpenFileDialog();	
				ofd.Filter = this.PersistenceExchanger.Filter;		
				dr = ofd.ShowDialog( this );
				if ( dr != DialogResult.OK )
					return;

				// The file is read before the location is stored, so a read that throws leaves the
				// previous location and dirty flag as they were.
				this.Open( ofd.FileName );

				this.CurrentSettingsUri = ofd.FileName;
				AfterOpen();

				this.IsContentChanged = false;
			}
			catch ( Exception e )
			{
				ErrorManager.Error( e );
			}
		}

		private void OnSaveAs()
		{			
			try
			{	
				SaveFileDialog sfd = new SaveFileDialog();	
				sfd.Filter = this.PersistenceExchanger.Filter;	
				// Save As does not check the dirty flag, so it always writes once a file is
				// chosen.
				DialogResult dr = sfd.ShowDialog();
				if ( dr != DialogResult.OK )
					return;

				this.Save( sfd.FileName );
				
				this.CurrentSettingsUri = sfd.FileName; 
				this.IsContentChanged = false;
			}
			catch ( Exception e )
			{
				ErrorManager.Error( e );
			}
		}
				
		private void OnSave()
		{		
			try
			{	
				// Clean content is not written again.
				if ( !this.IsContentChanged )
					return;

				// With no location, Save As picks one, and the flag is cleared only if that write
				// succeeds.
				if ( this.CurrentSettingsUri == null )
					this.OnSaveAs();
				else
				{
					this.Save( CurrentSettingsUri );
					this.IsContentChanged = false;
				}
			}
			catch ( Exception e )
			{
				ErrorManager.Error( e );
			}
		}
		
		protected override void OnClosing(CancelEventArgs e)
		{
			if ( IsContentChanged )
			{
				DialogResult dr = MessageBox.Show( this, "当前内容已更改，是否先保存？", "您将退出...",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );
								
				if ( dr == DialogResult.Cancel )
				{
					// Setting Cancel keeps the form open, and base.OnClosing is not called on this
					// path.
					e.Cancel = true;
					return;	
				}
						
				if ( dr == DialogResult.Yes )	
				{
					OnSave();
					if ( IsContentChanged )
					{
						e.Cancel = true;
						return;
					}
				}
			}
			
			base.OnClosing(e);
		}
													
		protected virtual void Open( string uri )
		{	
			this.PersistenceExchanger.Read( uri );
		}
		
		protected virtual void Save( string uri )
		{	
			this.PersistenceExchanger.Write( uri );
		}
					
		protected virtual void AfterNew()
		{
		}
		
		protected virtual void AfterOpen()
		{
		}
				
		protected virtual PersistenceExchanger PersistenceExchanger
		{
			get
			{
				// The base version returns a new instance on every access.
				return new DumbPersistenceExchanger();
			}
		}
		
		protected bool IsNewSettings
		{
			get
			{
				// Only null counts as new here, while Title also treats an empty string as having
				// no location.
				return this.CurrentSettingsUri == null;
			}
		}		
			
		private string CurrentSettingsUri
		{
			get
			{
				return this.m_CurrentSettingsUri;
			}
			
			set
			{
				this.m_CurrentSettingsUri = value;
				this.Text = this.Title;
			}
		}
		
		private string Title
		{
			get
			{
				string text;
				// For example, Text "Editor", location "a.cfg" and dirty content give "Editor -
				// [a.cfg] *".
				if ( CurrentSettingsUri == null || CurrentSettingsUri.Length < 1 )
					text = NeutralTitle;
				else
					text = NeutralTitle + " - [" + CurrentSettingsUri + "]";
				
				if ( IsContentChanged )
					text += " *";
										
				return text;
			}
		}
		
		protected bool IsContentChanged
		{
			get
			{	
				return m_IsContentChanged;
			}
			
			set
			{
				// An unchanged value returns early, so the title is rebuilt only on a real change.
				if ( m_IsContentChanged == value )
					return;
					
				m_IsContentChanged = value;
				this.Text = this.Title;
			}
		}
		
		private string NeutralTitle
		{
			get
			{
				// The first read stores the current Text, before any setter has replaced it with a
				// built title.
				if ( m_NeutralTitle == null )
					m_NeutralTitle = this.Text;
				
				return m_NeutralTitle;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.MenuStrip_Main = new System.Windows.Forms.MenuStrip();
			this.TSMI_File = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_New = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_Save = new System.Windows.Forms.ToolStripMenuItem();
			this.TSMI_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.TSMI_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuStrip_Main.SuspendLayout();
			this.SuspendLayout();
			//
			// MenuStrip_Main
			//
			this.MenuStrip_Main.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_File,
		        } );
			this.MenuStrip_Main.Location = new System.Drawing.Point( 0, 0 );
			this.MenuStrip_Main.Name = "MenuStrip_Main";
			this.MenuStrip_Main.Size = new System.Drawing.Size( 632, 24 );
			this.MenuStrip_Main.TabIndex = 0;
			//
			// TSMI_File
			//
			this.TSMI_File.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_New,
            this.TSMI_Open,
            this.TSMI_Save,
            this.TSMI_SaveAs,
            this.toolStripSeparator1,
            this.TSMI_Exit,
		        } );
			this.TSMI_File.Name = "TSMI_File";
			this.TSMI_File.Size = new System.Drawing.Size( 41, 20 );
			this.TSMI_File.Text = "文件";
			//
			// TSMI_New
			//
			this.TSMI_New.Name = "TSMI_New";
			this.TSMI_New.Size = new System.Drawing.Size( 106, 22 );
			this.TSMI_New.Text = "新建";
			//
			// TSMI_Open
			//
			this.TSMI_Open.Name = "TSMI_Open";
			this.TSMI_Open.Size = new System.Drawing.Size( 106, 22 );
			this.TSMI_Open.Text = "打开";
			//
			// TSMI_Save
			//
			this.TSMI_Save.Name = "TSMI_Save";
			this.TSMI_Save.Size = new System.Drawing.Size( 106, 22 );
			this.TSMI_Save.Text = "保存";
			//
			// TSMI_SaveAs
			//
			this.TSMI_SaveAs.Name = "TSMI_SaveAs";
			this.TSMI_SaveAs.Size = new System.Drawing.Size( 106, 22 );
			this.TSMI_SaveAs.Text = "另存为";
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 103, 6 );
			//
			// TSMI_Exit
			//
			this.TSMI_Exit.Name = "TSMI_Exit";
			this.TSMI_Exit.Size = new System.Drawing.Size( 106, 22 );
			this.TSMI_Exit.Text = "退出";
			//
			// Form_PersistentSettings
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 632, 366 );
			this.Controls.Add( this.MenuStrip_Main );
			this.MainMenuStrip = this.MenuStrip_Main;
			this.Name = "Form_PersistentSettings";
			this.Text = "Form_PersistentSettings";
			this.MenuStrip_Main.ResumeLayout( false );
			this.MenuStrip_Main.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
