/*
 * Sets up a stiffener dialog for circular hosts, built on RECTSTIF. The check methods accept only
 * a CIRC PipeComponent whose owner's owner is of HVAC type, and they store it in curNode, which
 * InitForCreate and SetParticularDesignParm then read. On create the dialog looks up the HVAC spec
 * for the host's sizes. It fills BJA, BJB and BJC from the matching STIFSIZES entry and derives
 * the stiffener count and spacing. CheckForOKSRbtn adds further gates: an existing STIF is
 * refused, a spec must exist, the count must be nonzero, and a count above 20 needs confirmation.
 */
using System;
using System.Windows.Forms;
using Pelretec.Design.Pipe;
using System.Xml;
using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class CIRCSTIF : RECTSTIF
    {
        public CIRCSTIF(OPNEMODEL openModel)
            : base(openModel)
        {
        }

		protected override void SetParticularDesignParm()
		{
			PipeComponent pc = curNode as PipeComponent;
			// Copies the host's joints and values; ALEA comes from the AARR box so both ends share
			// one size.
			workedComponent.SetDesparamByDkey("ARRJ", pc.GetDesparamByDkey("ARRJ"));
			workedComponent.SetDesparamByDkey("LEAJ", pc.GetDesparamByDkey("LEAJ"));
			workedComponent.SetDesparamByDkey("AVAL", pc.GetDesparamByDkey("AVAL"));
			workedComponent.SetDesparamByDkey("LVAL", pc.GetDesparamByDkey("LVAL"));
			workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
		}

        protected override void InitForCreate()
        {
            // Runs the shared create setup instead of base.InitForCreate, then sets m_STIFShape to
            // CIRC before the spec lookup below, which keys on it.
            InitForCreateImplementation();
            m_STIFShape = "CIRC";
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");

            AdjustOKSRbtnPos();

            PipeComponent pc = curNode as PipeComponent;
            // The spec is found by shape and the host's AARR, BARR, ALEA and BLEA; with no match
            // the method returns early, leaving the stiffener sizes, count and spacing at their
            // defaults.
            HvacSpecItem spec = HvacSpecManagger.Instance.GetHvacSpecItem(m_STIFShape, pc.GetDesparamByDkey("AARR"), pc.GetDesparamByDkey("BARR"),
                                                                          pc.GetDesparamByDkey("ALEA"), pc.GetDesparamByDkey("BLEA"));
            if (spec == null)
            {
                return;
            }

            XmlNodeList nodeList = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
            foreach (XmlNode node in nodeList)
            {
                // Every STIFSIZES child whose SIZE exactly equals spec.StifSize writes the three
                // boxes, so if several match, the last one wins.
                if (double.Parse(node.Attributes["SIZE"].Value) == spec.StifSize)
                {
                    FindControlByName("BJA").Text = node.Attributes["STIFA"].Value;
                    FindControlByName("BJB").Text = node.Attributes["STIFB"].Value;
                    FindControlByName("BJC").Text = node.Attributes["STIFC"].Value;
                }
            }

            int num = CalculateStifNum(spec.MaxSpace);
            // SREQ is disabled after being filled, so the computed count is shown but cannot be
            // typed over.
            FindControlByName("SREQ").Text = num.ToString();
            FindControlByName("SREQ").Enabled = false;
            // The host LENG is split into num + 1 equal spans: LENG 3000 with 2 stiffeners gives a
            // spacing of 1000.
            FindControlByName("LENG").Text = ((curNode as PipeComponent).GetDesparamByDkey("LENG") / (num + 1)).ToString();
        }

        protected override void InitForModify()
        {
            // Modify runs the shared modify setup and button layout, and only resets the shape to
            // CIRC.
            InitForModifyImplementation();
            AdjustOKSRbtnPos();
            m_STIFShape = "CIRC";
        }

        protected override bool CanCreate()
        {
            return CheckForOKbtn();
        }

        public override bool CanShowForm()
        {
            return CheckForOKbtn();
        }

        /// <summary>
        /// Anything that is not a PipeComponent under an HVAC owner shows an error; a non-CIRC
        /// shape shows a different error; on success the active object becomes curNode.
        /// </summary>
        protected override bool CheckForOKbtn()
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if ((node is PipeComponent) && (node.Owner.Owner.Type == PdmsTypeManager.HVAC))
            {
                string shape = StringOperations.DecodeFloat((node as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
                if (shape != "CIRC")
                {
                    MessageBox.Show(this.Text + "只能在圆形管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Assigns actiive object to current node
                curNode = node;
                return true;
            }
            else
            {
                MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        protected override bool CheckForOKSRbtn()
        {
            NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if ((node is PipeComponent) && (node.Owner.Owner.Type == PdmsTypeManager.HVAC))
            {
                // An active object that is already a STIF is refused with a hint to use the OK
                // button instead.
                if (node.Type == PdmsTypeManager.STIF)
                {
                    MessageBox.Show("请点击“确定”按钮进行创建！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                string shape = StringOperations.DecodeFloat((node as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
                if (shape != "CIRC")
                {
                    MessageBox.Show(this.Text + "只能在圆形管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Assigns actiive object to current node
                curNode = node;

                PipeComponent par = node as PipeComponent;
                // The lookup keys on m_STIFShape, which InitForCreate and InitForModify set to
                // CIRC.
                HvacSpecItem spec = HvacSpecManagger.Instance.GetHvacSpecItem(m_STIFShape, par.GetDesparamByDkey("AARR"), par.GetDesparamByDkey("BARR"),
                                                                              par.GetDesparamByDkey("ALEA"), par.GetDesparamByDkey("BLEA"));
                if (spec == null)
                {
                    MessageBox.Show("未找到对应的规格，无法创建加固肋！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The count is written to SREQ before it is checked, so SREQ shows it even when
                // creation is refused; zero stops here.
                int num = CalculateStifNum(spec.MaxSpace);
                FindControlByName("SREQ").Text = num.ToString();
                if (num == 0)
                {
                    MessageBox.Show("所需加固肋的数量为0， 不需要创建加固肋！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (num > 20)
                {
                    // Above 20 stiffeners, answering No cancels and Yes falls through to accept.
                    if (DialogResult.No == MessageBox.Show("所需加固肋的数量大于20个，是否坚持创建？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
    }
}
