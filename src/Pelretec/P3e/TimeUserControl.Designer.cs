namespace Pelretec.P3e
{
    partial class TimeUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DateTimePicker StartDateTimePicker;
        private System.Windows.Forms.DateTimePicker EndDateTimePicker;
        private System.Windows.Forms.DateTimePicker CurrentDateTimePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Button_MoveLast;
        private System.Windows.Forms.Button Button_DoubleMoveNext;
        private System.Windows.Forms.Button Button_MoveNext;
        private System.Windows.Forms.Button Button_MovePrevious;
        private System.Windows.Forms.Button Button_DoubleMovePrevious;
        private System.Windows.Forms.Button Button_MoveFirst;
        private System.Windows.Forms.TrackBar TimeTrackBar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_TimeUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownForTimeSeperate;
        private System.Windows.Forms.Button Button_Stop;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            CloseThread();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeUserControl));
            this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.Button_MoveLast = new System.Windows.Forms.Button();
            this.Button_DoubleMoveNext = new System.Windows.Forms.Button();
            this.Button_MoveNext = new System.Windows.Forms.Button();
            this.Button_MovePrevious = new System.Windows.Forms.Button();
            this.Button_DoubleMovePrevious = new System.Windows.Forms.Button();
            this.TimeTrackBar = new System.Windows.Forms.TrackBar();
            this.Button_MoveFirst = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.EndDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.CurrentDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Button_Stop = new System.Windows.Forms.Button();
            this.numericUpDownForTimeSeperate = new System.Windows.Forms.NumericUpDown();
            this.comboBox_TimeUnit = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TimeTrackBar)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForTimeSeperate)).BeginInit();
            this.SuspendLayout();
            // 
            // StartDateTimePicker
            // 
            this.StartDateTimePicker.Location = new System.Drawing.Point(312, 12);
            this.StartDateTimePicker.Name = "StartDateTimePicker";
            this.StartDateTimePicker.Size = new System.Drawing.Size(120, 21);
            this.StartDateTimePicker.TabIndex = 9;
            this.StartDateTimePicker.CloseUp += new System.EventHandler(this.StartDateTimePicker_CloseUp);
            // 
            // Button_MoveLast
            // 
            this.Button_MoveLast.Image = ((System.Drawing.Image)(resources.GetObject("Button_MoveLast.Image")));
            this.Button_MoveLast.Location = new System.Drawing.Point(112, 13);
            this.Button_MoveLast.Name = "Button_MoveLast";
            this.Button_MoveLast.Size = new System.Drawing.Size(19, 20);
            this.Button_MoveLast.TabIndex = 7;
            this.Button_MoveLast.UseVisualStyleBackColor = true;
            this.Button_MoveLast.Click += new System.EventHandler(this.Button_MoveLast_Click);
            // 
            // Button_DoubleMoveNext
            // 
            this.Button_DoubleMoveNext.Image = ((System.Drawing.Image)(resources.GetObject("Button_DoubleMoveNext.Image")));
            this.Button_DoubleMoveNext.Location = new System.Drawing.Point(93, 13);
            this.Button_DoubleMoveNext.Name = "Button_DoubleMoveNext";
            this.Button_DoubleMoveNext.Size = new System.Drawing.Size(19, 20);
            this.Button_DoubleMoveNext.TabIndex = 8;
            this.Button_DoubleMoveNext.UseVisualStyleBackColor = true;
            this.Button_DoubleMoveNext.Click += new System.EventHandler(this.Button_DoubleMoveNext_Click);
            // 
            // Button_MoveNext
            // 
            this.Button_MoveNext.Image = ((System.Drawing.Image)(resources.GetObject("Button_MoveNext.Image")));
            this.Button_MoveNext.Location = new System.Drawing.Point(74, 13);
            this.Button_MoveNext.Name = "Button_MoveNext";
            this.Button_MoveNext.Size = new System.Drawing.Size(19, 20);
            this.Button_MoveNext.TabIndex = 6;
            this.Button_MoveNext.UseVisualStyleBackColor = true;
            this.Button_MoveNext.Click += new System.EventHandler(this.Button_MoveNext_Click);
            // 
            // Button_MovePrevious
            // 
            this.Button_MovePrevious.Image = ((System.Drawing.Image)(resources.GetObject("Button_MovePrevious.Image")));
            this.Button_MovePrevious.Location = new System.Drawing.Point(55, 13);
            this.Button_MovePrevious.Name = "Button_MovePrevious";
            this.Button_MovePrevious.Size = new System.Drawing.Size(19, 20);
            this.Button_MovePrevious.TabIndex = 3;
            this.Button_MovePrevious.UseVisualStyleBackColor = true;
            this.Button_MovePrevious.Click += new System.EventHandler(this.Button_MovePrevious_Click);
            // 
            // Button_DoubleMovePrevious
            // 
            this.Button_DoubleMovePrevious.Image = ((System.Drawing.Image)(resources.GetObject("Button_DoubleMovePrevious.Image")));
            this.Button_DoubleMovePrevious.Location = new System.Drawing.Point(35, 13);
            this.Button_DoubleMovePrevious.Name = "Button_DoubleMovePrevious";
            this.Button_DoubleMovePrevious.Size = new System.Drawing.Size(20, 20);
            this.Button_DoubleMovePrevious.TabIndex = 4;
            this.Button_DoubleMovePrevious.UseVisualStyleBackColor = true;
            this.Button_DoubleMovePrevious.Click += new System.EventHandler(this.Button_DoubleMovePrevious_Click);
            // 
            // TimeTrackBar
            // 
            this.TimeTrackBar.Location = new System.Drawing.Point(11, 36);
            this.TimeTrackBar.Maximum = 20;
            this.TimeTrackBar.Name = "TimeTrackBar";
            this.TimeTrackBar.Size = new System.Drawing.Size(145, 45);
            this.TimeTrackBar.TabIndex = 10;
            this.TimeTrackBar.Scroll += new System.EventHandler(this.TimeTrackBar_Scroll);
            // 
            // Button_MoveFirst
            // 
            this.Button_MoveFirst.Image = ((System.Drawing.Image)(resources.GetObject("Button_MoveFirst.Image")));
            this.Button_MoveFirst.Location = new System.Drawing.Point(16, 13);
            this.Button_MoveFirst.Name = "Button_MoveFirst";
            this.Button_MoveFirst.Size = new System.Drawing.Size(19, 20);
            this.Button_MoveFirst.TabIndex = 5;
            this.Button_MoveFirst.UseVisualStyleBackColor = true;
            this.Button_MoveFirst.Click += new System.EventHandler(this.Button_MoveFirst_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(253, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "开始时间";
            // 
            // EndDateTimePicker
            // 
            this.EndDateTimePicker.Location = new System.Drawing.Point(312, 39);
            this.EndDateTimePicker.Name = "EndDateTimePicker";
            this.EndDateTimePicker.Size = new System.Drawing.Size(120, 21);
            this.EndDateTimePicker.TabIndex = 9;
            this.EndDateTimePicker.CloseUp += new System.EventHandler(this.EndDateTimePicker_CloseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(253, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "结束时间";
            // 
            // CurrentDateTimePicker
            // 
            this.CurrentDateTimePicker.Location = new System.Drawing.Point(312, 66);
            this.CurrentDateTimePicker.Name = "CurrentDateTimePicker";
            this.CurrentDateTimePicker.Size = new System.Drawing.Size(120, 21);
            this.CurrentDateTimePicker.TabIndex = 9;
            this.CurrentDateTimePicker.CloseUp += new System.EventHandler(this.CurrentDateTimePicker_CloseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(253, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "当前时间";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Button_Stop);
            this.groupBox1.Controls.Add(this.numericUpDownForTimeSeperate);
            this.groupBox1.Controls.Add(this.comboBox_TimeUnit);
            this.groupBox1.Controls.Add(this.TimeTrackBar);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.Button_MoveLast);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.Button_DoubleMoveNext);
            this.groupBox1.Controls.Add(this.Button_MoveNext);
            this.groupBox1.Controls.Add(this.Button_MovePrevious);
            this.groupBox1.Controls.Add(this.Button_DoubleMovePrevious);
            this.groupBox1.Controls.Add(this.Button_MoveFirst);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 89);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // Button_Stop
            // 
            this.Button_Stop.Image = ((System.Drawing.Image)(resources.GetObject("Button_Stop.Image")));
            this.Button_Stop.Location = new System.Drawing.Point(131, 13);
            this.Button_Stop.Name = "Button_Stop";
            this.Button_Stop.Size = new System.Drawing.Size(19, 20);
            this.Button_Stop.TabIndex = 16;
            this.Button_Stop.UseVisualStyleBackColor = true;
            this.Button_Stop.Click += new System.EventHandler(this.Button_Stop_Click);
            // 
            // numericUpDownForTimeSeperate
            // 
            this.numericUpDownForTimeSeperate.Location = new System.Drawing.Point(193, 15);
            this.numericUpDownForTimeSeperate.Name = "numericUpDownForTimeSeperate";
            this.numericUpDownForTimeSeperate.Size = new System.Drawing.Size(40, 21);
            this.numericUpDownForTimeSeperate.TabIndex = 15;
            // 
            // comboBox_TimeUnit
            // 
            this.comboBox_TimeUnit.FormattingEnabled = true;
            this.comboBox_TimeUnit.Location = new System.Drawing.Point(194, 47);
            this.comboBox_TimeUnit.Name = "comboBox_TimeUnit";
            this.comboBox_TimeUnit.Size = new System.Drawing.Size(39, 20);
            this.comboBox_TimeUnit.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(162, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 32);
            this.label5.TabIndex = 13;
            this.label5.Text = "时间单位";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(162, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 31);
            this.label4.TabIndex = 13;
            this.label4.Text = "时间间隔";
            // 
            // TimeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CurrentDateTimePicker);
            this.Controls.Add(this.EndDateTimePicker);
            this.Controls.Add(this.StartDateTimePicker);
            this.Name = "TimeUserControl";
            this.Size = new System.Drawing.Size(448, 108);
            ((System.ComponentModel.ISupportInitialize)(this.TimeTrackBar)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForTimeSeperate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
