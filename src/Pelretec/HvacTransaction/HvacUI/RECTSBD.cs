/*
 * Dialog for a part that can only be created on a rectangular component accepted by
 * CheckForSubComponent. CheckForMe adds the RECT shape test on top of that check.
 * SetParticularDesignParm then copies four parameters from curNode, fills ALEA and BLEA from the
 * AARR and BARR fields, and sets WKSF to TRUE.
 */
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI {
    /// <summary>
    /// 伸缩接头
    /// </summary>
    public class RECTSBD : HvacComponentsBaseDialog {
        public RECTSBD(OPNEMODEL openModel)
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
            // double.Parse throws on a blank or non-numeric AARR or BARR field.
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));//初始ALEA
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));//BLEA
            #endregion

            //设置拉伸体可用
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        protected override bool CanCreate() {
            // Both CanCreate and CanShowForm go through this check, so either one can show the
            // shape message.
            return this.CheckForMe();
        }

        /// <summary>
        /// 是否可以创建，判断选中的图元是否是管道或者异波接头
        /// </summary>
        /// <returns></returns>
        public override bool CanShowForm() {
            return this.CheckForMe();
        }

        /// <summary>
        /// The shape is read from curNode, not from the active object, so a passing
        /// CheckForSubComponent must leave the selected component in curNode.
        /// </summary>
        private bool CheckForMe() {
            //能够在的方形的条件下创建
            if (CheckForSubComponent()) {
                //保护了curNode
                PipeComponent PipeParams = curNode as PipeComponent;
                string shap = StringOperations.DecodeFloat(PipeParams.GetDesparamByDkey("SHAP")).ToString();
                if (shap == "RECT") {
                    return true;
                }

                // The message is shown only for the shape failure. When CheckForSubComponent
                // fails, false is returned without this extra message.
                MessageBox.Show(this.Text + "只能在方形管件下才能创建！",
                    "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Returned both when CheckForSubComponent fails and after the shape message.
            return false;
        }
    }
}
