/*
 * Dialog for a rectangular HVAC part that can be created on a THRE or BEND fitting, or on an RSPL
 * part, and only when the shape is RECT. CheckForMe checks the active object and stores it in
 * curNode. InitForCreate then fills BRAD, RADI, ANGL and the extension fields from that source
 * according to its DESC. SetParticularDesignParm copies four source parameters into the new
 * component and fills ALEA and BLEA from the AARR and BARR fields. AdjustDirection negates the new
 * component's Y direction.
 */
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 应用短管
    /// </summary>
    public class RECTRSPL : HvacComponentsBaseDialog {
        public RECTRSPL(OPNEMODEL openModel)
            : base(openModel) {
        }

        /// <summary>
        /// 指定特有的设计属性，由子类继承实现
        /// </summary>
        protected override void SetParticularDesignParm() {
            // curNode is the part accepted by CheckForMe, so this cast yields a PipeComponent
            // whenever that check passed.
            PipeComponent PipeParams = curNode as PipeComponent;

            //继承于弯头的属性
            workedComponent.SetDesparamByDkey("ARRJ", PipeParams.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", PipeParams.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", PipeParams.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", PipeParams.GetDesparamByDkey("LVAL"));

            // Lengths flow the opposite way to RECTACCE, because the AARR and BARR fields feed
            // ALEA and BLEA here. double.Parse throws on a blank or non-numeric field.
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));//初始ALEA
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));//BLEA
        }

        /// <summary>
        /// 创建时初始化UI控件的值
        /// </summary>
        protected override void InitForCreate() {
            base.InitForCreate();
            //设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");

            //管件
            PipeComponent PipeParams = curNode as PipeComponent;
            // There is no BRAN early return here, so curNode must be a PipeComponent, and
            // CheckForMe only accepts PipeComponent nodes.
            string desc = StringOperations.DecodeFloat(PipeParams.GetDesparamByDkey("DESC")).ToString();

            //半径=RADI+AARR/2
            double A = double.Parse(FindControlByName("AARR").Text);
            // BRAD is RADI plus half of AARR. For example, AARR 400 and RADI 200 give 300. The
            // SQBE branch below replaces it with AARR.
            FindControlByName("BRAD").Text = (A / 2 + PipeParams.GetDesparamByDkey("RADI")).ToString();

            // For an RBEN or RSPL source, BRAD above already used the source RADI, which is also
            // copied into the RADI field, so the two stay consistent.
            if (desc == "RBEN" || desc == "RSPL") {
                this.FindControlByName("RADI").Text = PipeParams.GetDesparamByDkey("RADI").ToString();
                this.FindControlByName("ANGL").Text = PipeParams.GetDesparamByDkey("ANGL").ToString();
                this.FindControlByName("AEXT").Text = PipeParams.GetDesparamByDkey("AEXT").ToString();
                this.FindControlByName("LEXT").Text = PipeParams.GetDesparamByDkey("LEXT").ToString();
            }
            else if (desc == "SQBE" || desc == "RSPL") {
                // For an SQBE source, AARR 400 gives BRAD 400 rather than 400/2 plus RADI.
                this.FindControlByName("AEXT").Text = PipeParams.GetDesparamByDkey("ATHR").ToString();
                this.FindControlByName("BEXT").Text = PipeParams.GetDesparamByDkey("LTHR").ToString();
                this.FindControlByName("BRAD").Text = A.ToString();
            }
        }

        /// <summary>
        /// 调整朝向,同弯头相反
        /// </summary>
        protected override void AdjustDirection() {
            // The Y direction is flipped relative to the base orientation.
            workedComponent.DirY = -workedComponent.DirY;
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        protected override bool CanCreate() {
            // CanCreate and CanShowForm run the same check, so each call may show a message box
            // and reassign curNode.
            return this.CheckForMe();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        public override bool CanShowForm() {
            return this.CheckForMe();
        }

        private bool CheckForMe() {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            PipeComponent pipe = node as PipeComponent;
            // node.Owner.Owner must be the HVAC element. The pipe cast is only used inside this
            // branch, where it cannot be null.
            if (node is PipeComponent && node.Owner.Owner.Type == PdmsTypeManager.HVAC) {
                string desc = StringOperations.DecodeFloat(pipe.GetDesparamByDkey("DESC")).ToString();
                string shap = StringOperations.DecodeFloat(pipe.GetDesparamByDkey("SHAP")).ToString();
                // Only THRE or BEND parts, or an RSPL desc, are accepted, and in every case the
                // shape must be RECT.
                if (!(node.Type == PdmsTypeManager.THRE || node.Type == PdmsTypeManager.BEND || desc == "RSPL") || shap != "RECT") {
                    MessageBox.Show(this.Text + "不能在该管件上创建！",
                        "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //保存当前节点值
                curNode = node;
                return true;
            }

            // Reached when the active object is not a PipeComponent or does not sit two levels
            // below an HVAC element.
            MessageBox.Show(this.Text + "只能在管件上才能创建！",
                "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
