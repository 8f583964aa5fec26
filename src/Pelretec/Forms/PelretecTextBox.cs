/*
 * A TextBox that checks its text against a pattern chosen by InputType and turns it into a typed
 * value. Pressing Enter, or calling GetPelretecText, runs Check, which sends the text to one of
 * the per-type checks. A passing check restores the background color saved at construction and
 * moves focus to the next control. A failing check turns the box orange, keeps focus on it and
 * throws. The Enter handler catches that exception and shows its message, while GetPelretecText
 * lets it reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    public class PelretecTextBox
        :TextBox
    {
        /// <summary>
        /// Background color captured once in Init, when the box is built; every successful check
        /// restores this color after a failure has turned the box orange.
        /// </summary>
        Color m_clr;

        public PelretecTextBox()
        {
            this.Init();
        }

        void Init()
        {
            this.KeyPress += new KeyPressEventHandler(this.PdmaTextBox_KeyPress);
            this.AcceptsReturn = true;

            m_clr = this.BackColor;
        }

        TextType m_inputType;
        /// <summary>
        /// Setting this replaces the text with a default that passes the matching check, such as
        /// "=0/0" for object ids; eText and eDirection keep the current text.
        /// </summary>
        public TextType InputType
        {
            set
            {
                m_inputType = value;
                switch (m_inputType)
                {
                    case TextType.eObjectId:
                        this.Text = "=0/0";
                        break;
                    case TextType.eInt:
                    case TextType.eShort:
                    case TextType.eDouble:
                    case TextType.eDesignParm:
                        this.Text = "0";
                        break;
                }
            }
            get
            {
                return m_inputType;
            }
        }

        /// <summary>
        /// Check runs first, so invalid text throws before any conversion, and valid text also
        /// moves focus to the next control; types without a case here return null.
        /// </summary>
        public object GetPelretecText()
        {
            this.Check();

            switch (this.InputType)
            {
                case TextType.eText:
                case TextType.eDirection:
                    if (this.Text == "unset")
                    {
                        return "";
                    }
                    return this.Text;

                case TextType.eInt:
                    return Convert.ToInt32(this.Text);

                // IntCheck accepts any number of digits, so "40000" passes it and then makes
                // Convert.ToInt16 throw OverflowException.
                case TextType.eShort:
                    return Convert.ToInt16(this.Text);

                case TextType.eDouble:
                    return Convert.ToDouble(this.Text);

                case TextType.eDesignParm:
                    return StringOperations.EncodeString(this.Text);

                case TextType.eObjectId:
                    return new ObjectId(this.Text);
            }
            return null;
        }
        /// <summary>
        /// The value is cast to string, so a non-string argument throws InvalidCastException; no
        /// check runs on the new text.
        /// </summary>
        public void SetPelretecText(object value)
        {
            this.Text = (string)value;
        }

        void PdmaTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                try
                {
                    // With no parent there is nothing to move focus to, so Enter is ignored.
                    if (this.Parent == null)
                        return;

                    this.Check();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误提示");
                }
            }
        }

        void Check()
        {
            switch (this.InputType)
            {
                case TextType.eText:
                    this.SetNextCtrlFocus();
                    break;

                case TextType.eInt:
                case TextType.eShort:
                    this.IntCheck();
                    break;

                case TextType.eDouble:
                    this.DoubleCheck();
                    break;

                case TextType.eDirection:
                    this.DirectionCheck();
                    break;

                case TextType.eObjectId:
                    this.ObjectIdCheck();
                    break;

                case TextType.eDesignParm:
                    this.DesignParmCheck();
                    break;

            }
        }

        void DesignParmCheck()
        {
            // Accepts either a signed decimal number or letters only: "-3.5" and "abc" pass, "a1"
            // and "1." fail.
            Regex r = new Regex(@"(^-?\d+(\.\d+)?$)|(^[A-Za-z]+$)");
            if (r.IsMatch(this.Text))
            {
                this.BackColor = m_clr;
                this.SetNextCtrlFocus();

            }
            else
            {
                this.BackColor = Color.Orange;
                this.Focus();
                throw new Exception("输入数据不合法！");

            }
        }

        void IntCheck()
        {
            Regex r = new Regex(@"^-?\d+$");
            if (!r.IsMatch(this.Text))
            {
                this.BackColor = Color.Orange;
                this.Focus();
                throw new Exception("整型数据不合法！");
            }
            else
            {
                 this.BackColor = m_clr;
                this.SetNextCtrlFocus();
            }
        }

        void DoubleCheck()
        {
            Regex r = new Regex(@"^-?\d+(\.\d+)?$");
            if (!r.IsMatch(this.Text))
            {
                this.BackColor = Color.Orange;
                this.Focus();
                throw new Exception("浮点数据不合法！");
            }
            else
            {
                this.BackColor = m_clr;
                this.SetNextCtrlFocus();
            }
        }

        /// <summary>
        /// 返回true表示没有问题
        /// </summary>
        bool DirectionExtraCheck(string strValue)
        {
            // Occurrence counts for X, Y and Z, taken over the whole text in upper case.
            int[] flags = new int[] { 0, 0, 0 };
            string sVal = strValue.ToUpper();
            foreach (var v in sVal)
            {
                switch (v)
                {
                    case 'X':
                        flags[0]++;
                        break;

                    case 'Y':
                        flags[1]++;
                        break;

                    case 'Z':
                        flags[2]++;
                        break;
                }
            }

            // Each axis may appear at most once: "X10Y" passes, "X10X" fails here even though it
            // matches the pattern.
            if ((flags[0] <= 1) && (flags[1] <= 1) && (flags[2] <= 1))
                return true;

            return false;
        }

        void DirectionCheck()
        {
            string s = this.Text;
            // Up to two axis-number pairs and then a final axis, each axis with an optional minus
            // sign and with spaces allowed between parts; "-X 30 Y" matches, "30 X" does not.
            Regex r = new Regex(@"^( *-?(X|Y|Z) *-?(\d+(\.\d+)?)){0,2} *-?(X|Y|Z) *$");
            if (r.IsMatch(s.ToUpper()) && DirectionExtraCheck(s))
            {
                this.BackColor = m_clr;
                this.SetNextCtrlFocus();

            }
            else
            {
                this.BackColor = Color.Orange;
                this.Focus();
                throw new Exception("方向不合法！");
            }
        }

        void ObjectIdCheck()
        {
            // An optional "=" and then two digit groups separated by "/"; "=12/3" and "12/3" pass,
            // "=12" fails.
            Regex r = new Regex(@"^(=)?\d+(/)\d+$");
            if (r.IsMatch(this.Text))
            {
                this.BackColor = m_clr;
                this.SetNextCtrlFocus();

            }
            else
            {
                this.BackColor = Color.Orange;
                this.Focus();
                throw new Exception("引用输入不合法！");
            }
        }

        void SetNextCtrlFocus()
        {
            if (this.Parent == null)
            {
                return;
            }

            // Asks the parent for the next control after this one in tab order, going forward;
            // null means there is no next control, so focus stays here.
            Control nextCtrl = this.Parent.GetNextControl(this, true);
            if (nextCtrl != null)
            {
                nextCtrl.Focus();
            }
        }

        /// <summary>
        /// Selecting all text on focus means typing replaces the old value, including the default
        /// set through InputType.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.SelectAll();
        }
    }
}
