/*
 * Lets the user pick four configuration file paths for a ParagonConfiguration model held by a
 * ParagonConfigurationExchanger, which the base persistent-settings form uses for new, open and
 * save. Each of the four text boxes is data-bound to one path property of the model. Each "..."
 * button opens a file chooser filtered by the matching exchanger's DefaultFilter. On OK, the
 * chosen path is written into both the text box and the model, and the content is flagged as
 * changed. The order is layout first, then the exchanger, then the bindings; after New or Open the
 * bindings are rebuilt against the current model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Forms;

namespace Pelretec.Catalogue.Transaction.UI
{
	public class Form_ParagonConfiguration : Form_PersistentSettings
	{
		IContainer components;
		private Label Label_GenericGroup;
		private TextBox TextBox_GenericGroup;
		private Button Button_GenericGroup;
		private TextBox TextBox_ElementPurpose;
		private Button Button_ElementPurpose;
		private Label Label_ElementPurpose;
		private TextBox TextBox_DrawingRepresentation;
		private Button Button_DrawingRepresentation;
		private Label Label_DrawingRepresentation;
		private TextBox TextBox_ReferenceArea;
		private Button Button_ReferenceArea;
		private Label Label_ReferenceArea;
		private GroupBox GroupBox_ConfigUri;
		/// <summary>
		/// Owns the current model. All bindings and the ParagonConfig property reach the model
		/// through this field, so replacing the exchanger's model changes what the form edits.
		/// </summary>
		private ParagonConfigurationExchanger ParagonConfigExchanger;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out four rows of label, text box and "..." button at y = 27, 54, 81 and 108, a
		/// 27-pixel step. Text boxes stretch with the form's width and buttons stay at the right
		/// edge. Tab order alternates text box and button from 0 to 7, and the labels take 8 to 11.
		/// </summary>
		private void InitializeComponent()
		{
			Label_GenericGroup = new System.Windows.Forms.Label();
			TextBox_GenericGroup = new System.Windows.Forms.TextBox();
			Button_GenericGroup = new System.Windows.Forms.Button();
			TextBox_ElementPurpose = new System.Windows.Forms.TextBox();
			Button_ElementPurpose = new System.Windows.Forms.Button();
			Label_ElementPurpose = new System.Windows.Forms.Label();
			TextBox_DrawingRepresentation = new System.Windows.Forms.TextBox();
			Button_DrawingRepresentation = new System.Windows.Forms.Button();
			Label_DrawingRepresentation = new System.Windows.Forms.Label();
			TextBox_ReferenceArea = new System.Windows.Forms.TextBox();
			Button_ReferenceArea = new System.Windows.Forms.Button();
			Label_ReferenceArea = new System.Windows.Forms.Label();
			GroupBox_ConfigUri = new System.Windows.Forms.GroupBox();
			this.GroupBox_ConfigUri.SuspendLayout();
			this.SuspendLayout();
			// 
			// Label_GenericGroup
			// 
			Label_GenericGroup.AutoSize = true;
			Label_GenericGroup.Location = new System.Drawing.Point(18, 30);
			Label_GenericGroup.Name = "Label_GenericGroup";
			Label_GenericGroup.Size = new System.Drawing.Size(41, 12);
			Label_GenericGroup.TabIndex = 8;
			Label_GenericGroup.Text = "属型组";
			// 
			// TextBox_GenericGroup
			// 
			TextBox_GenericGroup.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			TextBox_GenericGroup.Location = new System.Drawing.Point(77, 27);
			TextBox_GenericGroup.Name = "TextBox_GenericGroup";
			TextBox_GenericGroup.Size = new System.Drawing.Size(342, 21);
			TextBox_GenericGroup.TabIndex = 0;
			// 
			// Button_GenericGroup
			// 
			Button_GenericGroup.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			Button_GenericGroup.Location = new System.Drawing.Point(425, 25);
			Button_GenericGroup.Name = "Button_GenericGroup";
			Button_GenericGroup.Size = new System.Drawing.Size(45, 23);
			Button_GenericGroup.TabIndex = 1;
			Button_GenericGroup.Text = "...";
			Button_GenericGroup.UseVisualStyleBackColor = true;
			// 
			// TextBox_ElementPurpose
			// 
			TextBox_ElementPurpose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			TextBox_ElementPurpose.Location = new System.Drawing.Point(77, 54);
			TextBox_ElementPurpose.Name = "TextBox_ElementPurpose";
			TextBox_ElementPurpose.Size = new System.Drawing.Size(342, 21);
			TextBox_ElementPurpose.TabIndex = 2;
			// 
			// Button_ElementPurpose
			// 
			Button_ElementPurpose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			Button_ElementPurpose.Location = new System.Drawing.Point(425, 52);
			Button_ElementPurpose.Name = "Button_ElementPurpose";
			Button_ElementPurpose.Size = new System.Drawing.Size(45, 23);
			Button_ElementPurpose.TabIndex = 3;
			Button_ElementPurpose.Text = "...";
			Button_ElementPurpose.UseVisualStyleBackColor = true;
			// 
			// Label_ElementPurpose
			// 
			Label_ElementPurpose.AutoSize = true;
			Label_ElementPurpose.Location = new System.Drawing.Point(18, 57);
			Label_ElementPurpose.Name = "Label_ElementPurpose";
			Label_ElementPurpose.Size = new System.Drawing.Size(53, 12);
			Label_ElementPurpose.TabIndex = 9;
			Label_ElementPurpose.Text = "元素用途";
			// 
			// TextBox_DrawingRepresentation
			// 
			TextBox_DrawingRepresentation.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			TextBox_DrawingRepresentation.Location = new System.Drawing.Point(77, 81);
			TextBox_DrawingRepresentation.Name = "TextBox_DrawingRepresentation";
			TextBox_DrawingRepresentation.Size = new System.Drawing.Size(342, 21);
			TextBox_DrawingRepresentation.TabIndex = 4;
			// 
			// Button_DrawingRepresentation
			// 
			Button_DrawingRepresentation.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			Button_DrawingRepresentation.Location = new System.Drawing.Point(425, 79);
			Button_DrawingRepresentation.Name = "Button_DrawingRepresentation";
			Button_DrawingRepresentation.Size = new System.Drawing.Size(45, 23);
			Button_DrawingRepresentation.TabIndex = 5;
			Button_DrawingRepresentation.Text = "...";
			Button_DrawingRepresentation.UseVisualStyleBackColor = true;
			// 
			// Label_DrawingRepresentation
			// 
			Label_DrawingRepresentation.AutoSize = true;
			Label_DrawingRepresentation.Location = new System.Drawing.Point(18, 84);
			Label_DrawingRepresentation.Name = "Label_DrawingRepresentation";
			Label_DrawingRepresentation.Size = new System.Drawing.Size(53, 12);
			Label_DrawingRepresentation.TabIndex = 10;
			Label_DrawingRepresentation.Text = "图形表示";
			// 
			// TextBox_ReferenceArea
			// 
			TextBox_ReferenceArea.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			TextBox_ReferenceArea.Location = new System.Drawing.Point(77, 108);
			TextBox_ReferenceArea.Name = "TextBox_ReferenceArea";
			TextBox_ReferenceArea.Size = new System.Drawing.Size(342, 21);
			TextBox_ReferenceArea.TabIndex = 6;
			// 
			// Button_ReferenceArea
			// 
			Button_ReferenceArea.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			Button_ReferenceArea.Location = new System.Drawing.Point(425, 106);
			Button_ReferenceArea.Name = "Button_ReferenceArea";
			Button_ReferenceArea.Size = new System.Drawing.Size(45, 23);
			Button_ReferenceArea.TabIndex = 7;
			Button_ReferenceArea.Text = "...";
			Button_ReferenceArea.UseVisualStyleBackColor = true;
			// 
			// Label_ReferenceArea
			// 
			Label_ReferenceArea.AutoSize = true;
			Label_ReferenceArea.Location = new System.Drawing.Point(18, 111);
			Label_ReferenceArea.Name = "Label_ReferenceArea";
			Label_ReferenceArea.Size = new System.Drawing.Size(53, 12);
			Label_ReferenceArea.TabIndex = 11;
			Label_ReferenceArea.Text = "快速引用";
			// 
			// GroupBox_ConfigUri
			// 
			GroupBox_ConfigUri.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			GroupBox_ConfigUri.Controls.Add(Label_GenericGroup);
			GroupBox_ConfigUri.Controls.Add(TextBox_ReferenceArea);
			GroupBox_ConfigUri.Controls.Add(Button_GenericGroup);
			GroupBox_ConfigUri.Controls.Add(Button_ReferenceArea);
			GroupBox_ConfigUri.Controls.Add(TextBox_GenericGroup);
			GroupBox_ConfigUri.Controls.Add(Label_ReferenceArea);
			GroupBox_ConfigUri.Controls.Add(Label_ElementPurpose);
			GroupBox_ConfigUri.Controls.Add(TextBox_DrawingRepresentation);
			GroupBox_ConfigUri.Controls.Add(Button_ElementPurpose);
			GroupBox_ConfigUri.Controls.Add(Button_DrawingRepresentation);
			GroupBox_ConfigUri.Controls.Add(TextBox_ElementPurpose);
			GroupBox_ConfigUri.Controls.Add(Label_DrawingRepresentation);
			GroupBox_ConfigUri.Location = new System.Drawing.Point(12, 38);
			GroupBox_ConfigUri.Name = "GroupBox_ConfigUri";
			GroupBox_ConfigUri.Size = new System.Drawing.Size(486, 148);
			GroupBox_ConfigUri.TabIndex = 1;
			GroupBox_ConfigUri.TabStop = true;
			GroupBox_ConfigUri.Text = "配置文件";
			// 
			// Form_ParagonConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(512, 206);
			this.Controls.Add(this.GroupBox_ConfigUri);
			this.Name = "Form_ParagonConfiguration";
			this.Text = "Form_ParagonConfiguration";
			this.Controls.SetChildIndex(this.GroupBox_ConfigUri, 0);
			this.GroupBox_ConfigUri.ResumeLayout(false);
			this.GroupBox_ConfigUri.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The given model becomes the exchanger's initial model, so the first bindings show its
		/// paths.
		/// </summary>
		public Form_ParagonConfiguration(ParagonConfiguration theParagonConfig) : base()
		{
			this.InitializeComponent();
			// The exchanger must exist before InitializeComponent2, since ParagonConfig reads
			// through it and the bindings need a non-null data source.
			this.ParagonConfigExchanger = new ParagonConfigurationExchanger(theParagonConfig);
			
			this.InitializeComponent2();
		}

		private void InitializeComponent2()
		{
			// A binding failure is reported and the dialog still opens, but the text boxes and
			// buttons after the failing line stay unwired.
			try {
				// Property names are passed as strings, so renaming a model property fails only at
				// run time, when this line throws.
				TextBox_GenericGroup.DataBindings.Add(new Binding("Text", this.ParagonConfig, "GenericGroupConfigUri"));
				TextBox_ElementPurpose.DataBindings.Add(new Binding("Text", this.ParagonConfig, "ElementPurposeConfigUri"));
				TextBox_DrawingRepresentation.DataBindings.Add(new Binding("Text", this.ParagonConfig, "DrawingRepresentationConfigUri"));
				TextBox_ReferenceArea.DataBindings.Add(new Binding("Text", this.ParagonConfig, "ReferenceAreaConfigUri"));

				Button_GenericGroup.Click += new EventHandler(Button_GenericGroup_Click);
				Button_ElementPurpose.Click += new EventHandler(Button_ElementPurpose_Click);
				Button_DrawingRepresentation.Click += new EventHandler(Button_DrawingRepresentation_Click);
				Button_ReferenceArea.Click += new EventHandler(Button_ReferenceArea_Click);
			} catch (Exception ex) {
				ErrorManager.Error(ex);
			}
		}

		private void UpdateUIOnModelChanged()
		{
			this.TextBox_GenericGroup.Text = this.ParagonConfig.GenericGroupConfigUri;
		}


		private void Button_GenericGroup_Click(object sender, EventArgs e) {
			string updatedUri = string.Empty;			
			if (!this.OnButtonClicked(GenericGroupConfigurationExchanger.DefaultFilter, ref updatedUri)) return;
			// Only a confirmed file choice flags unsaved changes. Both the text box and the model
			// are set, so the new path shows at once, whether or not the binding pushes the value
			// through.
			this.IsContentChanged = true;
			this.TextBox_GenericGroup.Text = updatedUri;
			this.ParagonConfig.GenericGroupConfigUri = updatedUri;
		}

		/// <summary>
		/// Same flow as the generic group button, for the element purpose path.
		/// </summary>
		private void Button_ElementPurpose_Click(object sender, EventArgs e) {
			string updatedUri = string.Empty;
			if (!this.OnButtonClicked(ElementPurposeConfigurationExchanger.DefaultFilter, ref updatedUri)) return;
			this.IsContentChanged = true;
			this.TextBox_ElementPurpose.Text = updatedUri;
			this.ParagonConfig.ElementPurposeConfigUri = updatedUri;
		}

		/// <summary>
		/// Same flow, for the drawing representation path.
		/// </summary>
		private void Button_DrawingRepresentation_Click(object sender, EventArgs e) {
			string updatedUri = string.Empty;
			if (!this.OnButtonClicked(DrawingRepresentationConfigurationExchanger.DefaultFilter, ref updatedUri)) return;
			this.IsContentChanged = true;
			this.TextBox_DrawingRepresentation.Text = updatedUri;
			this.ParagonConfig.DrawingRepresentationConfigUri = updatedUri;
		}

		/// <summary>
		/// Same flow, for the reference area path.
		/// </summary>
		private void Button_ReferenceArea_Click(object sender, EventArgs e) {
			string updatedUri = string.Empty;
			if (!this.OnButtonClicked(ReferenceAreaConfigurationExchanger.DefaultFilter, ref updatedUri)) return;
			this.IsContentChanged = true;
			this.TextBox_ReferenceArea.Text = updatedUri;
			this.ParagonConfig.ReferenceAreaConfigUri = updatedUri;
		}

		/// <summary>
		/// Returns false and leaves updatedUri untouched when the user cancels, so callers change
		/// nothing and do not mark the content as changed.
		/// </summary>
		private bool OnButtonClicked(string filter, ref string updatedUri) {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = filter;
			// Passing this as owner makes the chooser modal to this form.
			DialogResult dr = ofd.ShowDialog(this);
			if (dr != DialogResult.OK) return false;
			// FileName holds the full path of the chosen file, and this path is stored as the URI.
			updatedUri = ofd.FileName;
			return true;
		}

		protected override void AfterNew()
		{
			// Swap in a fresh model, then reuse the Open path so the text boxes are rebound to it
			// instead of the discarded one.
			this.ParagonConfigExchanger.ParagonConfig = new ParagonConfiguration();
			this.AfterOpen();
		}

		protected override void AfterOpen()
		{
			// Only bindings are rebuilt here. The button Click handlers from InitializeComponent2
			// stay wired, because they read the model through ParagonConfig at click time.
			try {
				// Clear first, because a control cannot hold two bindings for the same "Text"
				// property; adding again without clearing throws.
				this.TextBox_GenericGroup.DataBindings.Clear();
				this.TextBox_ElementPurpose.DataBindings.Clear();
				this.TextBox_DrawingRepresentation.DataBindings.Clear();
				this.TextBox_ReferenceArea.DataBindings.Clear();
				// Each Binding keeps a reference to the model object it was created with. Once New
				// or Open replaces the exchanger's model, the old bindings would still point at
				// the previous object, so every text box is rebound here.
				this.TextBox_GenericGroup.DataBindings.Add(new Binding("Text", this.ParagonConfig, "GenericGroupConfigUri"));
				this.TextBox_ElementPurpose.DataBindings.Add(new Binding("Text", this.ParagonConfig, "ElementPurposeConfigUri"));
				this.TextBox_DrawingRepresentation.DataBindings.Add(new Binding("Text", this.ParagonConfig, "DrawingRepresentationConfigUri"));
				this.TextBox_ReferenceArea.DataBindings.Add(new Binding("Text", this.ParagonConfig, "ReferenceAreaConfigUri"));
			} catch (Exception ex) {
				ErrorManager.Error(ex);
			}
		}

		/// <summary>
		/// The base persistent-settings form reaches the model through this for new, open and save.
		/// </summary>
		protected override PersistenceExchanger PersistenceExchanger
		{
			get { return this.ParagonConfigExchanger; }
		}

		/// <summary>
		/// Read anew on every access, so after AfterNew it returns the fresh ParagonConfiguration
		/// and not the one passed to the constructor.
		/// </summary>
		private ParagonConfiguration ParagonConfig
		{
			get { return this.ParagonConfigExchanger.ParagonConfig; }

		}


	}
}
