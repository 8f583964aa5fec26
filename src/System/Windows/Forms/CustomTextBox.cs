/*
 * Text boxes that check their own content. The abstract base wires Enter, focus-leave and
 * mouse-hover handlers. Each handler calls the subclass's Check, then paints the box OrangeRed on
 * failure or back to the colour captured during construction on success; Enter and leave also call
 * HandleError when ShowError is set. Check both decides validity and stores the failure text in
 * m_strError, which ErrorMessage, the hover tooltip and the default message box read. Subclasses
 * cover doubles, ints, existing directories and files, reference ids, free strings and
 * space-separated number lists, each converting Text to a typed Value on every read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// 自定义的TextBox
    /// </summary>
    public abstract class CustomTextBox : TextBox
    {
        /// <summary>
        /// 指明当输入的值不合法时是否弹出错误提示
        /// </summary>
        protected bool m_bShowError;

        /// <summary>
        /// 输入错误时的提示信息
        /// </summary>
        protected string m_strError = "";

        /// <summary>
        /// 原先的背景色
        /// </summary>
        protected Color m_OldBackColor;

        /// <summary>
        /// 输入错误时的背景色
        /// </summary>
        protected static Color m_ErrorColor = Color.OrangeRed;

        /// <summary>
        /// 实现错误提示功能
        /// </summary>
        protected ToolTip m_ToolTip = new ToolTip();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bShowError">输入的参数是否合法，并在不合法时弹出错误提示</param>
        public CustomTextBox(bool bShowError)
        {
            // Stored before Init runs; the parameterless constructor passes false, so such a box
            // only recolours itself on invalid input.
            this.m_bShowError = bShowError;

            // Init is virtual and runs inside this base constructor, so an override executes after
            // a subclass's field initializers but before its constructor body; DoubleTextBox and
            // IntTextBox set their range and initial Text only after Init has returned.
            Init();
        }

        /// <summary>
        /// 默认构造函数, 此时不弹出错误, ShowError属性为false
        /// </summary>
        public CustomTextBox()
            : this(false)
        { }

        /// <summary>
        /// 对象初始化
        /// </summary>
        protected virtual void Init()
        {
            // All three handlers call Check, which in DoubleTextBox also rewrites Text; Enter is
            // the only key that triggers validation.
            this.KeyPress += new KeyPressEventHandler(OnKeyPress);
            this.Leave += new EventHandler(OnFocusLeave);
            this.MouseHover += new EventHandler(OnShowState);

            // The colour restored on valid input is whatever BackColor holds at this point in
            // construction; later assignments to BackColor are not picked up.
            m_OldBackColor = this.BackColor;

            // Delays are in milliseconds: the tip appears after 1 s of hovering, stays 5 s, and
            // takes 0.5 s to show when moving from another tip.
            m_ToolTip = new ToolTip();
            m_ToolTip.AutoPopDelay = 5000;
            m_ToolTip.InitialDelay = 1000;
            m_ToolTip.ReshowDelay = 500;
        }

        /// <summary>
        /// 指示是否弹出错误提示信息
        /// </summary>
        public bool ShowError
        {
            get { return m_bShowError; }
            set { m_bShowError = value; }
        }

        /// <summary>
        /// 当前内容是否合法
        /// </summary>
        public bool IsValid
        {
            // Runs Check on each read, so it also refreshes ErrorMessage and carries Check's side
            // effects, such as DoubleTextBox replacing Text with the parsed value.
            get { return Check(); }
        }

        /// <summary>
        ///检查输入的值的合法性, 如果不合法, 则将错误信息设置到m_strError中
        /// </summary>
        /// <returns></returns>
        protected abstract bool Check();

        /// <summary>
        /// 获取错误信息
        /// </summary>
        protected virtual string ErrorMessage
        {
            // The Check implementations here assign m_strError only on failure, so this is
            // meaningful only right after Check returns false.
            get { return m_strError; }
        }

        /// <summary>
        /// Called by the Enter and leave handlers only when ShowError is true and Check failed; the
        /// default blocks on a modal message box, and DirectionOnPlaneTextBox overrides it to
        /// correct the text instead.
        /// </summary>
        protected virtual void HandleError()
        {
            MessageBox.Show(ErrorMessage);
        }

        /// <summary>
        /// 当失去焦点时验证输入的合法性, 如果不合法, 则改变BackColor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnFocusLeave(object sender, EventArgs e)
        {
            // Validation colours the box on leave, and the message box is shown when ShowError
            // is on and the text is invalid.
            bool ret = Check();
            if (ret == false)
            {
                this.BackColor = m_ErrorColor;
            }
            else
            {
                this.BackColor = m_OldBackColor;
            }

            // The colour is set before HandleError, so an override that edits Text, like
            // DirectionOnPlaneTextBox's, leaves the error colour until the next Enter, leave or
            // hover.
            if (ShowError && !ret)
            {
                HandleError();
            }
        }

        /// <summary>
        /// 当输入回车键时检查输入的合法性, 如果不合法, 则改变BackColor, 否则恢复原先的BackColor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar is '\r' for the Enter key; every other key returns at once and is not marked
            // handled, so normal typing is unaffected.
            if (e.KeyChar != '\r')
            {
                return;
            }

            if (!Check())
            {
                this.BackColor = m_ErrorColor;

                if (ShowError)
                {
                    HandleError();
                }

                // Pulls focus back to this box after a failed Enter so the user stays on the entry
                // to correct it.
                this.Focus();
            }
            else
            {
                // A successful Enter only restores the colour, with no HandleError call and no
                // focus change.
                this.BackColor = m_OldBackColor;
            }
        }

        /// <summary>
        /// 当鼠标滑过该控件时若此控件不合法, 则显示当前的错误状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnShowState(object sender, EventArgs e)
        {
            // Hovering over invalid text sets the tooltip to the current ErrorMessage and repaints
            // the error colour; valid text only gets its colour restored.
            if (!Check())
            {
                m_ToolTip.SetToolTip(this, this.ErrorMessage);
                this.BackColor = m_ErrorColor;
            }
            else
            {
                this.BackColor = m_OldBackColor;
            }
        }

        /// <summary>
        /// Moves focus to the next control in the parent's tab order, going forward; Parent must be
        /// set, and when there is no next control nothing happens.
        /// </summary>
        private void SetNextCtrlFocus()
        {
            Control ctrl = this.Parent.GetNextControl(this, true);
            if (ctrl != null)
            {
                ctrl.Focus();
            }
        }
    }

    /// <summary>
    /// Double input: Check accepts anything ParseExp turns into a number within MinValue..MaxValue,
    /// while Value reads Text through a plain-decimal regex and clamps it to the range.
    /// </summary>
    public class DoubleTextBox : CustomTextBox
    {
        //默认值
        static double m_dDefault = 0.0;

        //值域范围
        private double m_dMaxValue = Double.MaxValue;
        /// <summary>
        /// Both bounds are inclusive in Check and in clamping, and callers keep MinValue not above
        /// MaxValue.
        /// </summary>
        private double m_dMinValue = Double.MinValue;
        //验证正则表达式
        static Regex m_DoubleCheck = new Regex(@"^(-?[0-9]+(\.[0-9]+)?)$");

        /// <summary>
        /// Spans the whole double range, so only a ParseExp failure makes the text invalid.
        /// </summary>
        public DoubleTextBox() : this(Double.MinValue, Double.MaxValue) { }

        public DoubleTextBox(double dMinValue, double dMaxValue) : this(dMinValue, dMaxValue, false) { }

        public DoubleTextBox(double dMinValue, double dMaxValue, bool bShowError)
            : base(bShowError)
        {
            m_dMinValue = dMinValue;
            m_dMaxValue = dMaxValue;

            // Initial Text is the default 0 clamped into the range: range 5..10 starts at "5",
            // range -3..3 at "0".
            Text = GetValueInRange(m_dDefault).ToString();
        }

        /**
         * 从Text中获取数值, 并保证MinValue<=Value<=MaxValue
         * */
        private double GetCorrectValue()
        {
            double result = m_dDefault;
            // The regex takes only an optional minus, digits and an optional dot fraction, so
            // "1e3", "+2", ".5" or an expression that Check accepts all read as the default 0
            // before clamping.
            if (m_DoubleCheck.IsMatch(Text))
            {
                result = double.Parse(Text);
            }

            // Clamping means Value stays in range even when Check fails: with range 0..100 and
            // Text "150", Value is 100 while IsValid is false.
            return GetValueInRange(result);
        }

        /// <summary>
        /// 保证返回值在当前的取值范围之内
        /// </summary>
        /// <param name="dVal"></param>
        /// <returns></returns>
        private double GetValueInRange(double dVal)
        {
            // Example with range 0..10: -4 gives 0, 12 gives 10, 7 stays 7.
            if (m_dMinValue > dVal)
            {
                return m_dMinValue;
            }

            if (m_dMaxValue < dVal)
            {
                return m_dMaxValue;
            }

            return dVal;
        }

        //设置值域
        //MaxValue和MinValue可以分别调用来设置
        public void SetRange(double dMin, double dMax)
        {
            // Only the bounds change; Text is neither rechecked nor clamped until the next Check
            // or Value read.
            m_dMinValue = dMin;
            m_dMaxValue = dMax;
        }

        //最大值
        public double MaxValue
        {
            get { return m_dMaxValue; }
            set { m_dMaxValue = value; }
        }

        //最小值
        public double MinValue
        {
            get { return m_dMinValue; }
            set { m_dMinValue = value; }
        }

        //当前值, 通过Text获取
        public double Value
        {
            get { return GetCorrectValue(); }
            // Written as-is without clamping; clamping happens when it is read back through
            // GetCorrectValue.
            set { Text = value.ToString(); }
        }

        /// <summary>
        /// 检查输入内容的合法性, 如果合法, 将Text值设置为计算后的值
        /// </summary>
        /// <returns></returns>
        protected override bool Check()
        {
            double result;
            try
            {
                // Any exception thrown while parsing the text or converting the result to double
                // is reported with the generic message below.
                result = (double)RalriNo.ExpParser.ParseExp(Text, RalriNo.ContextHandleStrategy.kDefaultContext);
            }
            catch (Exception)
            {
                m_strError = "输入的双精度数不合法";
                return false;
            }

            // Bounds are inclusive, so a result equal to MinValue or MaxValue passes.
            if (result < m_dMinValue || result > m_dMaxValue)
            {
                m_strError = string.Format("{0}不在{1}~{2}范围之内", Text, m_dMinValue, m_dMaxValue);
                return false;
            }

            // Check is not read-only: every Enter, leave, hover or IsValid read on valid text
            // overwrites what was typed with the parsed result's ToString.
            Text = result.ToString();
            return true;
        }
    }

    /// <summary>
    /// Integer counterpart of DoubleTextBox; Check uses the same digits-only regex as Value instead
    /// of an expression parser and never rewrites Text.
    /// </summary>
    public class IntTextBox:CustomTextBox
    {
        //默认值
        static int m_nDefault = 0;


        //验证正则表达式
        static Regex m_CheckReg = new Regex(@"^-?[0-9]+$");

        //值域范围
        private int m_nMaxValue = int.MaxValue;
        private int m_nMinValue = int.MinValue;

        /// <summary>
        /// Whole int range: only non-digit text or a number beyond int fails.
        /// </summary>
        public IntTextBox() : this(int.MinValue, int.MaxValue) { }

        public IntTextBox(int nMinValue, int nMaxValue) : this(nMinValue, nMaxValue, false) { }

        public IntTextBox(int nMinValue, int nMaxValue, bool bShowError)
            : base(bShowError)
        {
            m_nMinValue = nMinValue;
            m_nMaxValue = nMaxValue;

            // As in DoubleTextBox, the default 0 clamped into the range; range 1..9 starts at "1".
            Text = GetValueInRange(m_nDefault).ToString();
        }

        /**
         * 从Text中获取数值, 并保证MinValue<=Value<=MaxValue
         * */
        private int GetCorrectValue()
        {
            int result = m_nDefault;
            // The regex allows leading zeros and "-0" but not "+", spaces or separators; any other
            // text reads as the default 0 and is then clamped.
            if (m_CheckReg.IsMatch(Text))
            {
                // A digit run too large for int falls back to the default.
                if (!int.TryParse(Text, out result))
                {
                    result = m_nDefault;
                }
            }

            return GetValueInRange(result);
        }

        /// <summary>
        /// 保证返回值在当前的取值范围之内
        /// </summary>
        /// <param name="nVal"></param>
        /// <returns></returns>
        private int GetValueInRange(int nVal)
        {
            // Example with range -5..5: -8 gives -5, 9 gives 5, 3 stays 3.
            if (m_nMinValue > nVal)
            {
                return m_nMinValue;
            }

            if (m_nMaxValue < nVal)
            {
                return m_nMaxValue;
            }

            return nVal;
        }

        //设置值域
        //MaxValue和MinValue可以分别调用来设置
        public void SetRange(int nMin, int nMax)
        {
            // As in DoubleTextBox, Text stays as typed; only later Check and Value reads apply the
            // new bounds.
            m_nMinValue = nMin;
            m_nMaxValue = nMax;
        }

        //最大值
        public int MaxValue
        {
            get { return m_nMaxValue; }
            set { m_nMaxValue = value; }
        }

        //最小值
        public int MinValue
        {
            get { return m_nMinValue; }
            set { m_nMinValue = value; }
        }

        //当前值, 通过Text获取
        public int Value
        {
            get { return GetCorrectValue(); }
            // Written without clamping; GetCorrectValue clamps when it is read back.
            set { Text = value.ToString(); }
        }

        /// <summary>
        /// 检查输入内容的合法性
        /// </summary>
        /// <returns></returns>
        protected override bool Check()
        {
            // Format is checked before parsing so the two failures get different messages: "abc"
            // gets the invalid-integer text, while "500" with range 0..100 gets the range text.
            if (!m_CheckReg.IsMatch(Text))
            {
                m_strError = "输入的整数不合法";
                return false;
            }

            int result = 0;
            // A number too large for int is reported as out of range.
            if (!int.TryParse(Text, out result) || result < m_nMinValue || result > m_nMaxValue)
            {
                m_strError = string.Format("{0}不在{1}~{2}范围之内", Text, m_nMinValue, m_nMaxValue);
                return false;
            }

            return true;

        }


    }


    /// <summary>
    /// 程序包的目录名
    /// </summary>
    public class DirectoryTextBox : CustomTextBox
    {

        /// <summary>
        /// 返回合法的目录名
        /// </summary>
        public string Value
        {
            // Returns Text as typed, without the '$' expansion that Check applies.
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 检查输入的目录是否存在
        /// </summary>
        /// <returns></returns>
        protected override bool Check()
        {
            System.IO.DirectoryInfo dir;

            string strPath;
            strPath = this.Text;

            int iLoc;
            // Everything up to and including the first '$' is replaced by the application
            // instance's path, with no separator added: "ab$\data" becomes that path followed
            // directly by "\data".
            iLoc = strPath.IndexOf("$");
            if (iLoc != -1)
            {
                strPath = Pelretec.FrameWork.Application.Instance().PelretecPath + strPath.Substring(iLoc + 1);
            }
            try
            {
                // DirectoryInfo throws for empty or malformed paths; the catch below turns that
                // exception's message into the error text instead of letting it escape from the
                // event handlers.
                dir = new System.IO.DirectoryInfo(strPath);
                // A well-formed path that names no existing directory, including one that names a
                // file, fails here.
                if (!dir.Exists)
                {
                    m_strError = "指定的目录不合法或者输入的目录不存在";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                m_strError = e.Message;
                return false;
            }
        }


    }

    /// <summary>
    /// 用于处理文件路径的串行输入的输入框类型
    /// </summary>
    public class FilePathTextBox : CustomTextBox
    {
        /// <summary>
        /// 返回字符串
        /// </summary>
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 检查输入的文件是否存在
        /// </summary>
        /// <returns></returns>
        protected override bool Check()
        {
            string strPath;
            strPath = this.Text;

            int iLoc;
            // Same '$' expansion as DirectoryTextBox: the prefix through the first '$' becomes the
            // application path.
            iLoc = strPath.IndexOf("$");
            if (iLoc != -1)
            {
                strPath = Pelretec.FrameWork.Application.Instance().PelretecPath + strPath.Substring(iLoc + 1);
            }

            // File.Exists returns false rather than throwing for empty, malformed or inaccessible
            // paths, so no try block is needed; a directory path also fails.
            if (!System.IO.File.Exists(strPath))
            {
                m_strError = "指定的文件路径不合法或者文件不存在";
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Every text is valid, so the handlers only ever restore the original colour and never call
    /// HandleError.
    /// </summary>
    public class StringTextBox : CustomTextBox
    {
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override bool Check()
        {
            return true;
        }
    }

    public class IdTextBox : CustomTextBox
    {
        /// <summary>
        /// Accepts an optional '=', digits, '/', digits, as in "=12/3" or "12/3"; spaces or signs
        /// fail.
        /// </summary>
        static Regex m_CheckReg = new Regex(@"^(=)?\d+(/)\d+$");
        public Pelretec.FrameWork.ObjectId Value
        {
            get
            {
                try
                {
                    // Value does not consult Check; any text the ObjectId constructor rejects with
                    // an exception yields a default ObjectId.
                    return new Pelretec.FrameWork.ObjectId(Text);
                }
                catch (Exception)
                {
                    return new Pelretec.FrameWork.ObjectId();
                }
            }
            set
            {
                if (value == null)
                {
                    // A null id is written as "=0/0", which passes the regex in Check.
                    Text = "=0/0";
                }
                else
                {
                    Text = value.ToString();
                }
            }
        }

        protected override bool Check()
        {
            if (!m_CheckReg.IsMatch(Text))
            {
                m_strError = "请输入一个引用ID";
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 输入数据的时候同时还有计算的功能
    /// </summary>
    public class ArrayNumberTextBox : CustomTextBox
    {
        //匹配一个数子或者N*数字
        static Regex m_PickupRegex = new Regex(@"(\d+\*)?-?\d+(\.\d+)?");
        /// <summary>
        /// Each item is an optional integer count with '*', then an optionally negative decimal,
        /// and every item must be followed by one or more spaces; nothing may come before the first
        /// item and fractions need a leading digit, so " 1 2" and ".5" fail.
        /// </summary>
        static Regex m_ArrayNumberCheck = new Regex(@"^(((\d+\*)?-?\d+(\.\d+)?) +)+$");

        /// <summary>
        /// 返回数组对象
        /// </summary>
        public System.Collections.Generic.IList<double> Value
        {
            // Read through GetCorrectValue, which does not run Check, so invalid text still yields
            // whatever numbers the pickup regex finds in it.
            get { return GetCorrectValue(); }
            set { Text = TransListToString(value); }
        }

        /// <summary>
        /// Run-length encodes adjacent equal values: [1, 1, 1, 2.5, 3, 3] becomes "3*1 2.5 2*3",
        /// [1, 2, 1] stays "1 2 1", and an empty list gives an empty string.
        /// </summary>
        protected string TransListToString(System.Collections.Generic.IList<double> list)
        {
            if (list.Count < 1)
                return "";

            StringBuilder strBuilder = new StringBuilder();

            // Passed to FormatItem by ref so that only the first item is written without a leading
            // space.
            bool isFirstValue = true;

            double dCurValue = list[0];
            int count = 1;

            for (int i = 1, nsize = list.Count; i < nsize; ++i)
            {
                if (list[i] == dCurValue)
                {
                    ++count;
                }
                else
                {
                    strBuilder.Append(FormatItem(count, dCurValue, ref isFirstValue));
                    dCurValue = list[i];
                    count = 1;
                }
            }

            // The loop writes a run only when the value changes, so the last run is written here.
            strBuilder.Append(FormatItem(count, dCurValue, ref isFirstValue));

            return strBuilder.ToString();
        }


        /// <summary>
        /// Returns one item, with a leading space unless it is the first, then clears the flag; a
        /// count of 1 omits the "N*" prefix.
        /// </summary>
        string FormatItem(int nCount, double dCurValue, ref bool bFirstValue)
        {
            if (bFirstValue)
            {
                bFirstValue = false;

                if (nCount > 1)
                    return string.Format("{0}*{1}", nCount, dCurValue);
                else
                    return string.Format("{0}", dCurValue);
            }
            else
            {
                if (nCount > 1)
                    return string.Format(" {0}*{1}", nCount, dCurValue);
                else
                    return string.Format(" {0}", dCurValue);
            }
        }

        //从Text中获取一个数据的集合
        protected System.Collections.Generic.IList<double> GetCorrectValue()
        {
            System.Collections.Generic.IList<double> lst = new System.Collections.Generic.List<double>();

            // Matches are found anywhere in Text, so separators and stray characters are skipped:
            // "3*1.5 -2" yields [1.5, 1.5, 1.5, -2].
            MatchCollection matches = m_PickupRegex.Matches(Text);

            foreach (Match match in matches)
            {
                string strItem = match.Value;
                // A match holds at most one '*', so the split gives one part for a plain number
                // and two for a count and a value.
                string[] strs = strItem.Split(new char[] { '*' });
                if (strs.Length == 1)
                {
                    lst.Add(double.Parse(strs[0]));
                }
                else if (strs.Length == 2)
                {
                    // The regex gives the count no sign, so it is never negative; a count too
                    // large for int makes int.Parse throw.
                    int nCount = int.Parse(strs[0]);
                    double dValue = double.Parse(strs[1]);

                    for (int i = 0; i < nCount; ++i)
                    {
                        lst.Add(dValue);
                    }
                }
            }

            return lst;
        }

        /// <summary>
        /// 检查输入内容的合法性
        /// </summary>
        /// <returns></returns>
        protected override bool Check()
        {
            // The trailing space lets the last item meet the regex's one-or-more-spaces rule; an
            // empty box becomes " " and fails because at least one item is required.
            string strTestText = Text + " ";

            if (!m_ArrayNumberCheck.IsMatch(strTestText))
            {
                m_strError = "输入的数据不合法";
                return false;
            }
            return true;
        }
    }
}
