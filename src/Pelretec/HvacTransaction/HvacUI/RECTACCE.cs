/*
 * A component dialog that fills its size fields from the selected node when creating, and writes
 * the form's values into workedComponent when saving. InitForCreate and InitForModify both call
 * InitComboBoxValue. That method sets ABRA and BBRA to one common square size and hooks the preset
 * combo box, so picking a preset rewrites both fields. AOFF is shown with half of ABRA taken off,
 * and SetParticularDesignParm adds that half back when saving. Creation and showing both depend on
 * CheckForSubComponent.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 弯管
    /// </summary>
    public class RECTACCE : HvacComponentsBaseDialog {
        public RECTACCE(OPNEMODEL openModel)
            : base(openModel) {
        }

        /// <summary>
        /// 指定特有的设计属性，由子类继承实现
        /// </summary>
        protected override void SetParticularDesignParm() {
            // curNode is cast without a check. The four copies below pass ARRJ, LEAJ, AVAL and
            // LVAL from it to the new component unchanged.
            PipeComponent PipeParams = curNode as PipeComponent;

            //设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");

            //继承与切弯相同的参数
            workedComponent.SetDesparamByDkey("ARRJ", PipeParams.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", PipeParams.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", PipeParams.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", PipeParams.GetDesparamByDkey("LVAL"));

            #region 尺寸参数
            // AARR and BARR come from the ALEA and BLEA fields, which InitForCreate seeded from
            // ABRA and BBRA. double.Parse throws if a field is empty or not a number.
            workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));//初始ALEA
            workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));//BLEA
            #endregion

            // This adds back the half of ABRA that was taken off when the form was filled. For
            // example, a shown AOFF of 50 with ABRA 200 stores 150.
            double AOFF = double.Parse(FindControlByName("AOFF").Text) + double.Parse(FindControlByName("ABRA").Text) / 2;
            workedComponent.SetDesparamByDkey("AOFF", AOFF);

            // If the source tube reference is exactly the pair 15194/5953, the new component gets
            // 15194/5954. Any other reference is copied as it is.
            ObjectId tube = PipeParams.Lstube;
            if (tube.EnvId == 15194 && tube.ObjId == 5953) {
                workedComponent.Lstube = new ObjectId(15194, 5954);
            }
            else {
                workedComponent.Lstube = tube;
            }
        }

        /// <summary>
        /// 创建时初始化UI控件的值
        /// </summary>
        protected override void InitForCreate() {
            base.InitForCreate();
            // These copies run before InitComboBoxValue changes ABRA and BBRA, so ALEA and BLEA
            // keep the sizes the base class filled in.
            this.FindControlByName("ALEA").Text = this.FindControlByName("ABRA").Text;
            this.FindControlByName("BLEA").Text = this.FindControlByName("BBRA").Text;

            // Here ABRA 300 and BBRA 200 would both become 200, and the "200x200" preset would be
            // selected.
            InitComboBoxValue();

            //弯管下的异波接头的方尺寸继承于弯管
            if (curNode.Type == PdmsTypeManager.HSAD) {
                PipeComponent PipeParams = curNode as PipeComponent;
                this.FindControlByName("ABRA").Text = PipeParams.GetDesparamByDkey("ABRA").ToString();
                this.FindControlByName("BBRA").Text = PipeParams.GetDesparamByDkey("BBRA").ToString();
                this.FindControlByName("HEIG").Text = PipeParams.GetDesparamByDkey("BRLE").ToString();
                // The shown offset is the stored AOFF minus half the stored ABRA, the reverse of
                // SetParticularDesignParm. A stored 150 with ABRA 200 shows 50.
                this.FindControlByName("AOFF").Text = (PipeParams.GetDesparamByDkey("AOFF") - PipeParams.GetDesparamByDkey("ABRA") / 2).ToString();
                this.FindControlByName("BOFF").Text = PipeParams.GetDesparamByDkey("BOFF").ToString();
            }
        }

        /// <summary>
        /// 窗口初始化时，控件初始化
        /// </summary>
        protected override void InitForModify() {
            base.InitForModify();
            double savedABRA = double.Parse(this.FindControlByName("ABRA").Text);

            InitComboBoxValue();
            // The stored AOFF includes half of ABRA, so the dialog shows it without that half.
            // ABRA here is the saved value, read before InitComboBoxValue clamps it.
            DoubleTextBox AOFFTextBox = this.FindControlByName("AOFF") as DoubleTextBox;
            AOFFTextBox.Value = AOFFTextBox.Value - savedABRA / 2;
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        protected override bool CanCreate() {
            return this.CheckForSubComponent();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        public override bool CanShowForm() {
            return this.CheckForSubComponent();
        }

        /// <summary>
        /// 初始化combox的值，使之调用方尺寸的值
        /// </summary>
        private void InitComboBoxValue() {
            ComboBox comboBoxDSIZE = this.FindControlByName("ASIZE") as ComboBox;
            ComboBox.ObjectCollection items = comboBoxDSIZE.Items;
            // Fifteen presets are added. The first, at index 0, holds {0, 0} and stands for a size
            // the user types; the change handler ignores it.
            items.Add(new ComboBoxItem("自定义", new double[] { 0, 0 }));
            items.Add(new ComboBoxItem("100x100", new double[] { 100, 100 }));
            items.Add(new ComboBoxItem("150x150", new double[] { 150, 150 }));
            items.Add(new ComboBoxItem("200x150", new double[] { 200, 150 }));
            items.Add(new ComboBoxItem("200x200", new double[] { 200, 200 }));
            items.Add(new ComboBoxItem("300x200", new double[] { 300, 200 }));
            items.Add(new ComboBoxItem("300x250", new double[] { 300, 250 }));
            items.Add(new ComboBoxItem("300x300", new double[] { 300, 300 }));
            items.Add(new ComboBoxItem("400x350", new double[] { 400, 350 }));
            items.Add(new ComboBoxItem("400x400", new double[] { 400, 400 }));
            items.Add(new ComboBoxItem("450x350", new double[] { 450, 350 }));
            items.Add(new ComboBoxItem("450x450", new double[] { 450, 450 }));
            items.Add(new ComboBoxItem("500x500", new double[] { 500, 500 }));
            items.Add(new ComboBoxItem("600x400", new double[] { 600, 400 }));
            items.Add(new ComboBoxItem("600x600", new double[] { 600, 600 }));

            DoubleTextBox btextDSIZE = FindControlByName("ABRA") as DoubleTextBox;
            DoubleTextBox ctextDSIZE = FindControlByName("BBRA") as DoubleTextBox;
            // The common size is the smaller of ABRA and BBRA, capped at 600. If that comes out 0
            // because one field is 0, the other field, capped, is used. ABRA 0 and BBRA 450 give
            // 450; both 0 stay 0.
            double MinSize = System.Math.Min(System.Math.Min(btextDSIZE.Value, ctextDSIZE.Value), 600);
            if (MinSize == 0) {
                if (btextDSIZE.Value == 0) {
                    MinSize = System.Math.Min(ctextDSIZE.Value, 600);
                }
                else {
                    MinSize = System.Math.Min(btextDSIZE.Value, 600);
                }
            }
            // Both fields get the same value, so the form always starts with a square section.
            btextDSIZE.Value = MinSize;
            ctextDSIZE.Value = MinSize;

            // This selects the preset whose two sides both equal the common size. A size such as
            // 250 matches none, so the selection is left as it was.
            foreach (object item in comboBoxDSIZE.Items) {
                double[] value = (item as ComboBoxItem).Tag as double[];
                if (value[0] == MinSize && value[1] == MinSize) {
                    comboBoxDSIZE.SelectedItem = item;
                    break;
                }
            }

            // The handler is attached after SelectedItem is set, so the selection above does not
            // rewrite ABRA and BBRA.
            comboBoxDSIZE.SelectedIndexChanged += new System.EventHandler(combox_SelectedIndexChanged);
        }

        void combox_SelectedIndexChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.ComboBox combox = sender as System.Windows.Forms.ComboBox;
            // Index 0 is the custom entry and -1 means nothing is selected. Both leave the size
            // fields alone so the user can type them.
            if (combox.SelectedIndex <= 0) {
                return;
            }

            double[] size = (combox.SelectedItem as ComboBoxItem).Tag as double[];
            // The preset's first value goes to ABRA and its second to BBRA, so "300x200" gives 300
            // and 200.
            this.FindControlByName("ABRA").Text = size[0].ToString();
            this.FindControlByName("BBRA").Text = size[1].ToString();
        }
    }
}
