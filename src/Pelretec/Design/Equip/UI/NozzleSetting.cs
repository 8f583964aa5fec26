/*
 * A dialog that edits a nozzle's properties through an ItemClass handed over in the form's Tag. On
 * load it shows the item's NAME. On confirm it reads temperature and pressure as doubles, refills
 * the item with the five field values, calls Invoke and closes. A close with reason UserClosing
 * becomes a hide, so the same instance can be shown again.
 */
#region usr add
using System.Windows.Forms;
using Pelretec.Design.Equip;
using Pelretec.Design;
using Pelretec.Msg;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
#endregion

namespace Pelretec.Design.Equip.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Pelretec.CommandUI;
    using Pelretec.Forms;

    /// <summary>
    /// NozzleSetting 对话框
    /// </summary>
    public class NozzleSetting : PelretecBaseForm
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label NozzName;
        private PelretecTextBox NozzTemp;
        private PelretecTextBox NozzDuty;
        private PelretecTextBox NozzPress;
        private PelretecTextBox NozzDescrip;
        private PelretecTextBox NozzPurpose;
        private Button button1;
        private Button button2;

        /// <summary>
        /// Initializes a new instance of the <see cref="NozzleSetting"/> class.
        /// </summary>
        public NozzleSetting()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The caller must set Tag to an ItemClass before this runs, because every value below
            // is written into it.
            ItemClass ic = this.Tag as ItemClass;

            // A non-numeric temperature or pressure is reported here, before the item data is touched.
            double temp;
            double press;
            try
            {
                temp = (double)NozzTemp.GetPelretecText();
                press = (double)NozzPress.GetPelretecText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return;
            }

            // Clearing comes only after both numbers parsed, so a bad entry leaves the item's
            // previous contents untouched.
            ic.Clear();

            ic.Add("TEMP", temp);
            ic.Add("DUTY", NozzDuty.GetPelretecText().ToString());
            ic.Add("PRESS", press);
            ic.Add("DESC", NozzDescrip.GetPelretecText().ToString());
            ic.Add("PURP", NozzPurpose.GetPelretecText().ToString());
            // Invoke runs only once all five keys are in place.
            ic.Invoke();
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NozzleSetting_Load(object sender, EventArgs e)
        {


            ItemClass ic = this.Tag as ItemClass;

            // Only NAME is read back, so the other fields keep their designer defaults: "0" for
            // temperature and pressure, empty for the rest.
            Object obj = ic["NAME"];
            if (obj != null)
            {
                this.NozzName.Text = obj.ToString();
            }
        }

        private void NozzleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the form object alive, so its Tag and typed values
            // remain for the next Show.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// NozzTemp and NozzPress take TextType.Double input, and the other text boxes take
        /// TextType.String.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.NozzName = new Label();
            this.NozzTemp = new PelretecTextBox();
            this.NozzDuty = new PelretecTextBox();
            this.NozzPress = new PelretecTextBox();
            this.NozzDescrip = new PelretecTextBox();
            this.NozzPurpose = new PelretecTextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名字:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(113, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "温度(Temperature):";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 29);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Duty:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(95, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "压力(Pressure):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 74);
            this.label5.Name = "label5";
            this.label5.Size = new Size(113, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "说明(Description):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 97);
            this.label6.Name = "label6";
            this.label6.Size = new Size(89, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "目的(Purpose):";
            // 
            // NozzName
            // 
            this.NozzName.AutoSize = true;
            this.NozzName.Enabled = false;
            this.NozzName.Location = new Point(51, 7);
            this.NozzName.Name = "NozzName";
            this.NozzName.Size = new Size(41, 12);
            this.NozzName.TabIndex = 6;
            this.NozzName.Text = "label7";
            // 
            // NozzTemp
            // 
            this.NozzTemp.AcceptsReturn = true;
            this.NozzTemp.InputType = TextType.Double;
            this.NozzTemp.Location = new Point(131, 6);
            this.NozzTemp.Name = "NozzTemp";
            this.NozzTemp.Size = new Size(144, 21);
            this.NozzTemp.TabIndex = 7;
            this.NozzTemp.Text = "0";
            // 
            // NozzDuty
            // 
            this.NozzDuty.AcceptsReturn = true;
            this.NozzDuty.InputType = TextType.String;
            this.NozzDuty.Location = new Point(131, 28);
            this.NozzDuty.Name = "NozzDuty";
            this.NozzDuty.Size = new Size(144, 21);
            this.NozzDuty.TabIndex = 8;
            // 
            // NozzPress
            // 
            this.NozzPress.AcceptsReturn = true;
            this.NozzPress.InputType = TextType.Double;
            this.NozzPress.Location = new Point(131, 50);
            this.NozzPress.Name = "NozzPress";
            this.NozzPress.Size = new Size(144, 21);
            this.NozzPress.TabIndex = 9;
            this.NozzPress.Text = "0";
            // 
            // NozzDescrip
            // 
            this.NozzDescrip.AcceptsReturn = true;
            this.NozzDescrip.InputType = TextType.String;
            this.NozzDescrip.Location = new Point(131, 71);
            this.NozzDescrip.Name = "NozzDescrip";
            this.NozzDescrip.Size = new Size(144, 21);
            this.NozzDescrip.TabIndex = 10;
            // 
            // NozzPurpose
            // 
            this.NozzPurpose.AcceptsReturn = true;
            this.NozzPurpose.InputType = TextType.String;
            this.NozzPurpose.Location = new Point(131, 93);
            this.NozzPurpose.Name = "NozzPurpose";
            this.NozzPurpose.Size = new Size(76, 21);
            this.NozzPurpose.TabIndex = 11;
            // 
            // button1
            // 
            this.button1.Location = new Point(3, 132);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 12;
            this.button1.Text = "确 定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(200, 132);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "退 出";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // NozzleSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(279, 160);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.NozzPurpose);
            this.Controls.Add(this.NozzDescrip);
            this.Controls.Add(this.NozzPress);
            this.Controls.Add(this.NozzDuty);
            this.Controls.Add(this.NozzTemp);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NozzName);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NozzleSetting";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "管嘴属性";
            this.Load += new EventHandler(this.NozzleSetting_Load);
            this.FormClosing += new FormClosingEventHandler(this.NozzleSetting_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}//end
