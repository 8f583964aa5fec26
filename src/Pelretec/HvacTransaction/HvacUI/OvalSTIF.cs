/*
 * Builds on RECTSTIF for items that may only be placed on an HVAC pipe component whose decoded
 * SHAP is OVAL. CheckForOKbtn and CheckForOKSRbtn test the active object and, on success, store it
 * in curNode; SetParticularDesignParm and InitForCreate later cast curNode to PipeComponent to
 * copy the host's joints, values and sizes. InitForCreate looks up an HvacSpecItem for the host
 * sizes, fills BJA, BJB and BJC from the matching STIFSIZES config entry, and derives the required
 * count and LENG from that spec.
 */
using System;
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using System.Xml;
using Pelretec.Design.Pipe;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALSTIF : RECTSTIF
    {
        #region 构造函数
        public OVALSTIF(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion


        #region 抽象方法的实现


        /// <summary>
        /// 设置OVALSTIF件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
            // Within this class, curNode is assigned only by the two check methods, so one of them
            // must have passed first; a null curNode makes the next call throw.
            PipeComponent objPipe = curNode as PipeComponent;
            workedComponent.SetDesparamByDkey("ARRJ", objPipe.GetDesparamByDkey("ARRJ"));
            workedComponent.SetDesparamByDkey("LEAJ", objPipe.GetDesparamByDkey("LEAJ"));
            workedComponent.SetDesparamByDkey("AVAL", objPipe.GetDesparamByDkey("AVAL"));
            workedComponent.SetDesparamByDkey("LVAL", objPipe.GetDesparamByDkey("LVAL"));

            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));
        }
        #endregion

        #region 各控件在Stiffener界面显示的内容和界面的表现形式
        /// <summary>
        /// 创建时，初始化各控件,连接界面上的控件与流程控制对象及界面上各控件的联结关系
        /// </summary>
        protected override void InitForCreate()
        {
            // base.InitForCreate is not called; setup comes from InitForCreateImplementation plus
            // the steps below.
            this.InitForCreateImplementation();

            // m_STIFShape has to be OVAL before the spec lookup below, which passes it as the
            // first argument; CheckForOKSRbtn reads it too.
            m_STIFShape = "OVAL";
            workedComponent.SetDesparamByDkey("WKSF", "TRUE");
            //OK SR按钮的位置
            this.AdjustOKSRbtnPos();

            PipeComponent objPipe = curNode as PipeComponent;

            // With no matching spec the method returns early, leaving BJA, BJB, BJC, SREQ and LENG
            // as the earlier setup left them.
            HvacSpecItem objSpec = HvacSpecManagger.Instance.GetHvacSpecItem(m_STIFShape, objPipe.GetDesparamByDkey("AARR"), objPipe.GetDesparamByDkey("BARR"), objPipe.GetDesparamByDkey("ALEA"), objPipe.GetDesparamByDkey("BLEA"));
            //对应的加固肋的大小
            if (objSpec == null)
            {
                return;
            }
            XmlNodeList lstSizes = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
            // Every entry whose SIZE equals StifSize is applied with no break, so the last match
            // wins. No match leaves the three fields unchanged, and a missing or non-numeric SIZE
            // throws.
            foreach (XmlNode node in lstSizes)
            {
                if (Double.Parse(node.Attributes["SIZE"].Value) == objSpec.StifSize)
                {
                    FindControlByName("BJA").Text = node.Attributes["STIFA"].Value;
                    FindControlByName("BJB").Text = node.Attributes["STIFB"].Value;
                    FindControlByName("BJC").Text = node.Attributes["STIFC"].Value;
                }
            }

            // SREQ is locked to the computed count. LENG then becomes the host length divided by
            // iNum + 1, e.g. 3000 with an iNum of 2 gives 1000, and an iNum of 0 keeps the full
            // length.
            int iNum = CalculateStifNum(objSpec.MaxSpace);
            FindControlByName("SREQ").Text = iNum.ToString();
            FindControlByName("SREQ").Enabled = false;
            //加固肋的长度按所需的数量平均分配
            FindControlByName("LENG").Text = (objPipe.GetDesparamByDkey("LENG") / (iNum + 1)).ToString();
        }
        /// <summary>
        /// 修改时，初始化各控件,连接界面上的控件与流程控制对象及界面上各控件的联结关系
        /// </summary>
        protected override void InitForModify()
        {
            InitForModifyImplementation();

            //OK SR按钮的位置
            this.AdjustOKSRbtnPos();
            m_STIFShape = "OVAL";
        }

        #endregion

        /// <summary>
        /// CanCreate and CanShowForm both defer to CheckForOKbtn, so either one also sets curNode
        /// on success.
        /// </summary>
        protected override bool CanCreate()
        {
            return CheckForOKbtn();
        }

        public override bool CanShowForm()
        {
            return CheckForOKbtn();
        }

        protected override bool  CheckForOKbtn()
        {
            // A null active object fails the is test and gets the pipe-only error; SHAP is
            // compared as decoded text, case-sensitively, against OVAL.
            NodeObject obj = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (obj is PipeComponent && obj.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                string strShape = StringOperations.DecodeFloat((obj as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
                if (strShape != "OVAL")
                {
                    MessageBox.Show(this.Text + "只能在扁圆形管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                curNode = obj;
                return true;
            }
            else
            {
                MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        protected override bool CheckForOKSRbtn()
        {
            NodeObject obj = Pelretec.FrameWork.Application.Instance().ActiveObject;
            if (obj is PipeComponent && obj.Owner.Owner.Type == PdmsTypeManager.HVAC)
            {
                if (obj.Type == PdmsTypeManager.STIF)
                {
                    MessageBox.Show("请点击“确定”按钮进行创建！","提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                string strShape = StringOperations.DecodeFloat((obj as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
                if (strShape != "OVAL")
                {
                    MessageBox.Show(this.Text + "只能扁圆形管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // curNode changes here, before the spec and count checks, so it stays on this pipe
                // even if those checks fail.
                curNode = obj;
                PipeComponent pipe = obj as PipeComponent;
                // As in InitForCreate, objSpec is checked for null before MaxSpace is read.
                HvacSpecItem objSpec = HvacSpecManagger.Instance.GetHvacSpecItem(m_STIFShape, pipe.GetDesparamByDkey("AARR"), pipe.GetDesparamByDkey("BARR"), pipe.GetDesparamByDkey("ALEA"), pipe.GetDesparamByDkey("BLEA"));
                if (objSpec == null)
                {
                    MessageBox.Show("未找到对应的规格，无法创建加固肋！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                int iNum = CalculateStifNum(objSpec.MaxSpace);
                FindControlByName("SREQ").Text = iNum.ToString();
                // The count is shown in SREQ before it is judged: 0 refuses creation, 1 to 20 pass
                // silently, and above 20 only a Yes answer lets it continue.
                if (iNum == 0)
                {
                    MessageBox.Show("所需加固肋的数量为0， 不需要创建加固肋！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (iNum > 20)
                {
                    if (DialogResult.No == MessageBox.Show("所需加固肋的数量大于20个，是否坚持创建？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
       

    }
}
