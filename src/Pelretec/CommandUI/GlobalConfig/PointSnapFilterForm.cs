/*
 * Builds a snap-filter dialog at run time with one check box per non-zero ObjectSnapMasks member.
 * Initialize must be called after construction, because the constructor only lays out the two
 * buttons. Each tick or untick rewrites the config's mask at once by setting or clearing that
 * box's bit. Because edits are already stored, both buttons just close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.CommandUI.GlobalConfig
{
    /// <summary>
    /// 点捕捉模式: one check box per kind of snap point. Like SelectFilterForm, edits write straight
    /// into the config, and both buttons only close the form.
    /// </summary>
    public class PointSnapFilterForm : Form
    {
        private Button Button_Ok;
        private Button Button_Cancel;
        private PointSnapFilterConfig m_config;

        public PointSnapFilterForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Button_Ok = new Button();
            this.Button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // Button_Ok
            // 
            this.Button_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Button_Ok.Location = new Point(109, 199);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new Size(65, 23);
            this.Button_Ok.TabIndex = 1;
            this.Button_Ok.Text = "确 定";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new EventHandler(this.Button_Close_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Button_Cancel.DialogResult = DialogResult.Cancel;
            this.Button_Cancel.Location = new Point(191, 199);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new Size(65, 23);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = "取 消";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new EventHandler(this.Button_Close_Click);
            // 
            // PointSnapFilterForm
            // 
            this.AcceptButton = this.Button_Ok;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new Size(267, 234);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Name = "PointSnapFilterForm";
            this.Text = "点捕捉模式";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one check box for each snap kind of ObjectSnapMasks, checked when the config's
        /// mask holds it.
        /// </summary>
        public void Initialize(PointSnapFilterConfig config)
        {
            // The config is kept so that CheckBoxCheckedChanged can read and write its mask later.
            m_config = config;
            this.SuspendLayout();

            FlowLayoutPanel fp = new FlowLayoutPanel();
            fp.SuspendLayout();
            fp.Name = "flowLayoutPanel";
            fp.AutoSize = true;
            fp.FlowDirection = FlowDirection.TopDown;
            fp.Location = new Point(12, 12);

            // The mask is handled as a long so the bit tests work whatever the enum's underlying
            // type is.
            long mask = Convert.ToInt64(config.ObjectSnapMasks);
            foreach (ObjectSnapMasks snap in Enum.GetValues(typeof(ObjectSnapMasks)))
            {
                long bit = Convert.ToInt64(snap);
                // A zero member has to be skipped, since (mask & 0) == 0 always holds and its box
                // would always show checked.
                if (bit == 0)
                {
                    continue;
                }
                CheckBox checkBox = new CheckBox();
                checkBox.AutoSize = true;
                checkBox.Text = snap.ToString();
                // The bit is boxed as a long, and the handler unboxes it with a (long) cast, so
                // the two types must match.
                checkBox.Tag = bit;
                // For example, with mask 0b0101, bit 0b0100 is checked and bit 0b0010 is not; a
                // member that combines several bits is checked only when all of them are set.
                checkBox.Checked = (mask & bit) == bit;
                // The handler is attached after Checked is set, so setting the starting state does
                // not write back to the config.
                checkBox.CheckedChanged += new EventHandler(this.CheckBoxCheckedChanged);
                fp.Controls.Add(checkBox);
            }
            this.Controls.Add(fp);
            fp.ResumeLayout(false);
            fp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            long bit = (long)checkBox.Tag;
            long mask = Convert.ToInt64(m_config.ObjectSnapMasks);
            // For example, unticking bit 0b0100 with mask 0b0101 gives 0b0101 & ~0b0100 = 0b0001.
            mask = checkBox.Checked ? (mask | bit) : (mask & ~bit);
            // Enum.ToObject turns the long back into the enum type before it is stored.
            m_config.ObjectSnapMasks = (ObjectSnapMasks)Enum.ToObject(typeof(ObjectSnapMasks), mask);
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
