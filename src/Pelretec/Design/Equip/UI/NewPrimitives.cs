/*
 * List form that launches the dialog for a primitive kind. Each list entry is an ItemClass holding
 * a positive and a negative command name. Create or a double-click reads the selected entry and
 * picks the negative command when the check box is ticked. It then sends that command as a message
 * with the application's active object as its parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建基本体: the list of equipment primitive kinds; 创建 sends the chosen kind's command
    /// ("NewBox", "NewCYLI" ..., or its negative "NewNBox" ... when 负实体 is ticked) with the
    /// active node, which opens that kind's dialog.
    /// </summary>
    public class NewPrimitives : PelretecBaseForm
    {
        private ListBox listBox_Kinds;
        private CheckBox checkBox_Negative;
        private Button button_Create;
        private Button button_Quit;

        public NewPrimitives()
        {
            InitializeComponent();
            AddKind("盒子体(BOX)", "NewBox", "NewNBox");
            AddKind("圆柱体(CYLI)", "NewCYLI", "NewNCYL");
            AddKind("同心圆台(CONE)", "NewCone", "NewNCON");
            AddKind("偏心圆台(SNOU)", "NewSNOU", "NewNSNO");
            AddKind("圆盘(DISH)", "NewDish", "NewNDIS");
            AddKind("斜面圆柱(SLCY)", "NewSLCY", "NewNSLC");
            AddKind("金字塔体(PYRA)", "NewPYRA", "NewNPYR");
            AddKind("圆环体(CTOR)", "NewCTOR", "NewNCTO");
            AddKind("方形环体(RTOR)", "NewRTOR", "NewNRTO");
            AddKind("拉伸体(EXTR)", "NewEXTR", "NewNXTR");
            AddKind("旋转体(REVO)", "NewREVO", "NewNREV");
            // The nozzle has no negative kind, so its Negative value is null.
            AddKind("管嘴(NOZZ)", "NewNozz", null);
            // Starts with the first kind selected so Create has something to act on.
            listBox_Kinds.SelectedIndex = 0;
        }

        private void AddKind(string strName, string strCommand, string strNegative)
        {
            ItemClass item = new ItemClass(strName);
            item.Add("Command", strCommand);
            item.Add("Negative", strNegative);
            listBox_Kinds.Items.Add(item);
        }

        private void button_Create_Click(object sender, EventArgs e)
        {
            ItemClass item = listBox_Kinds.SelectedItem as ItemClass;
            // Nothing is selected, so there is no command to send.
            if (item == null)
            {
                return;
            }
            string strCommand = item["Command"] as string;
            if (checkBox_Negative.Checked)
            {
                strCommand = item["Negative"] as string;
                // A kind registered with a null negative, such as the nozzle, is refused with a
                // message instead of sending a null command.
                if (strCommand == null)
                {
                    MessageBox.Show(item + "没有负实体");
                    return;
                }
            }
            // The active object is passed as the parameter and is read at click time, not when the
            // form opens.
            new Message(strCommand).AddParam(Pelretec.FrameWork.Application.Instance().ActiveObject).Invoke();
        }

        private void button_Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.listBox_Kinds = new ListBox();
            this.checkBox_Negative = new CheckBox();
            this.button_Create = new Button();
            this.button_Quit = new Button();
            this.SuspendLayout();
            this.listBox_Kinds.Location = new Point(12, 12);
            this.listBox_Kinds.Name = "listBox_Kinds";
            this.listBox_Kinds.Size = new Size(180, 196);
            this.listBox_Kinds.DoubleClick += new EventHandler(this.button_Create_Click);
            this.checkBox_Negative.AutoSize = true;
            this.checkBox_Negative.Location = new Point(12, 214);
            this.checkBox_Negative.Name = "checkBox_Negative";
            this.checkBox_Negative.Text = "负实体";
            this.button_Create.Location = new Point(12, 240);
            this.button_Create.Name = "button_Create";
            this.button_Create.Size = new Size(75, 23);
            this.button_Create.Text = "创 建";
            this.button_Create.Click += new EventHandler(this.button_Create_Click);
            this.button_Quit.Location = new Point(117, 240);
            this.button_Quit.Name = "button_Quit";
            this.button_Quit.Size = new Size(75, 23);
            this.button_Quit.Text = "退 出";
            this.button_Quit.Click += new EventHandler(this.button_Quit_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(204, 275);
            this.Controls.Add(this.listBox_Kinds);
            this.Controls.Add(this.checkBox_Negative);
            this.Controls.Add(this.button_Create);
            this.Controls.Add(this.button_Quit);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NewPrimitives";
            this.Text = "创建基本体";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
