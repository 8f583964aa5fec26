/*
 * A component dialog for a rectangular part. CheckForMe gates both creation and showing. It
 * accepts the active object only if it is a PipeComponent whose owner's owner is HVAC and whose
 * decoded SHAP is "RECT", and then stores it in curNode. The ATSI combo box holds eight labelled
 * entries, each tagged with an ObjectId. On save, the chosen tag becomes Spref and the label,
 * parsed as a number, becomes ATSI. On modify, the entry matching the stored ATSI is selected
 * again.
 */
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 预扎孔
    /// </summary>
    public class RECTTHOL : HvacComponentsBaseDialog {
        public RECTTHOL(OPNEMODEL openModel)
            : base(openModel) {
        }

        /// <summary>
        /// 指定特有的设计属性，由子类继承实现
        /// </summary>
        protected override void SetParticularDesignParm() {
            PipeComponent PipeParams = curNode as PipeComponent;

            //继承与切弯相同的参数
            workedComponent.SetDesparamByDkey("ARRJ", PipeParams.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", PipeParams.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", PipeParams.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", PipeParams.GetDesparamByDkey("LVAL"));

            #region 尺寸参数
            workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));//初始ALEA
            workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));//BLEA
            #endregion

            // If the source tube is exactly the pair 15194/5953, the new component gets
            // 15194/5954. Otherwise the reference is copied unchanged.
            ObjectId tube = PipeParams.Lstube;
            if (tube.EnvId == 15194 && tube.ObjId == 5953) {
                workedComponent.Lstube = new ObjectId(15194, 5954);
            }
            else {
                workedComponent.Lstube = tube;
            }

            #region 图例
            ComboBox comboBoxATSI = this.FindControlByName("ATSI") as ComboBox;
            // This needs an entry to be selected. InitComboBoxValue always selects one on
            // creation, but on modify only when the stored ATSI matches a label.
            workedComponent.Spref = (comboBoxATSI.SelectedItem as ComboBoxItem).Tag as ObjectId;
            // The label "1" to "8" is parsed as a number, so choosing "3" stores ATSI 3 while
            // Spref gets that entry's own ObjectId.
            workedComponent.SetDesparamByDkey("ATSI", double.Parse(comboBoxATSI.SelectedItem.ToString()));//1-8不同的图例
            #endregion
        }

        /// <summary>
        /// 创建时初始化UI控件的值
        /// </summary>
        protected override void InitForCreate() {
            base.InitForCreate();
            //设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");

            InitComboBoxValue();
        }

        /// <summary>
        /// 窗口初始化时，控件初始化
        /// </summary>
        protected override void InitForModify() {
            base.InitForModify();

            InitComboBoxValue();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是已定义截面的管件
        /// </summary>
        /// <returns></returns>
        protected override bool CanCreate() {
            return CheckForMe();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是已定义截面的管件
        /// </summary>
        /// <returns></returns>
        public override bool CanShowForm() {
            return CheckForMe();
        }

        private bool CheckForMe() {
            // The active object is read from the application, because curNode is assigned here
            // only when the checks pass.
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            // A node that is not a PipeComponent, or not two levels below an HVAC node, gets the
            // placement error. One with the wrong shape gets a separate error.
            if (node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC) {
                // SHAP is stored as a number and decoded to text before being compared with
                // "RECT".
                string shap = StringOperations.DecodeFloat((node as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
                if (shap != "RECT") {
                    MessageBox.Show("请选择一个方形管件！",
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //保存当前节点值
                curNode = node;
                // The curNode stored just above is the node that SetParticularDesignParm later
                // reads parameters and the tube reference from.
                return true;
            }

            MessageBox.Show("检测孔必须在管件上才能创建！",
                "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// 初始化COMBOX的值
        /// </summary>
        private void InitComboBoxValue() {
            ComboBox combox = this.FindControlByName("ATSI") as ComboBox;
            // Each label is paired with its own ObjectId. The pairs are not in object-number
            // order; "3" has a lower number than "1", so the label, not the position, fixes the
            // id.
            combox.Items.Add(new ComboBoxItem("1", new ObjectId(15194, 6098)));
            combox.Items.Add(new ComboBoxItem("2", new ObjectId(15194, 6099)));
            combox.Items.Add(new ComboBoxItem("3", new ObjectId(15194, 6097)));
            combox.Items.Add(new ComboBoxItem("4", new ObjectId(15194, 6100)));
            combox.Items.Add(new ComboBoxItem("5", new ObjectId(15194, 6101)));
            combox.Items.Add(new ComboBoxItem("6", new ObjectId(15194, 6102)));
            combox.Items.Add(new ComboBoxItem("7", new ObjectId(15194, 6103)));
            combox.Items.Add(new ComboBoxItem("8", new ObjectId(15194, 6104)));

            // A new component starts at index 1, the entry labelled "2".
            if (OpenModel == OPNEMODEL.eCREATE) {
                //初始为2
                combox.SelectedIndex = 1;
            }
            else {
                // Each label is compared as a number with the stored ATSI, so a stored 5 selects
                // "5". The labels are unique, so at most one entry matches. If none does, the
                // selection stays empty.
                double ATSI_VALUE = workedComponent.GetDesparamByDkey("ATSI");
                foreach (object o in combox.Items) {
                    if (double.Parse(o.ToString()) == ATSI_VALUE) {
                        combox.SelectedItem = o;
                    }
                }
            }
        }
    }
}
