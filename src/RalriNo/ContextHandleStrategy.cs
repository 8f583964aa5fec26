/*
 * Acts as the evaluation context for an expression parser. The public methods that take a
 * List<Variant> are built-in functions: hyperbolic and degree-based trigonometry, two-argument
 * arithmetic, and string operations that use 1-based positions. The virtual hooks resolve
 * identifiers, properties, objects and geometry, and return neutral defaults or throw until a
 * subclass overrides them. Arguments are read through GetParam, which counts from 1 and rejects
 * missing ones, and are then converted with Variant's explicit casts. Discrete evaluates an
 * expression for every combination of stepped parameter ranges. Before each evaluation by
 * ExpParser.ParseExp it stores the current combination in a cloned context's DiscreteParams, so
 * DiscreteParam(n) inside the expression reads the current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
    /// <summary>
    /// 处理上下文的类型,主要有以下几个功能:
    /// 1.函数的解析,主要是一些 数学函数? 一般函数
    /// 2.变量的解析,有些工程上的变量 需要通过上下文的特性来进行
    /// </summary>
    public class ContextHandleStrategy
    {
        DesiParamEvent m_DesiParamEvent;
        public DesiParamEvent DesiParamEvent
        {
            get { return m_DesiParamEvent; }
            set { m_DesiParamEvent = value; }
        }

        // 批量导出PPSize时使用的参?
        List<double> m_DiscreteParams;
        /// <summary>
        /// Discrete assigns this the current combination of sampled values during its evaluation,
        /// and DiscreteParam(n) reads it with a 1-based n.
        /// </summary>
        public List<double> DiscreteParams
        {
            get { return m_DiscreteParams; }
            set { m_DiscreteParams = value; }
        }

        /// <summary>
        /// 复制对象,用于构件内部的克隆
        /// </summary>
        /// <returns></returns>
        public ContextHandleStrategy Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same DesiParamEvent and
            // DiscreteParams objects. Reassigning a property on the clone, as Discrete does,
            // leaves this instance's fields as they were.
            return this.MemberwiseClone() as ContextHandleStrategy;
        }

        /// <summary>
        /// Returns the argument at the 1-based position nIndex. A null list throws ParseException,
        /// and so does an index below 1 or past the end. With two arguments, nIndex 3 fails the
        /// vars.Count &lt; nIndex test, while nIndex 2 returns vars[1].
        /// </summary>
        protected Variant GetParam(List<Variant> vars, int nIndex)
        {
            if (vars == null)
            {
                throw new ParseException("函数后传入的参数不能为空!");
            }
            if (vars.Count < nIndex || nIndex < 1)
            {
                string strMsg = "函数的缺少第" + nIndex + "参数";
                throw new ParseException(strMsg);
            }

            return vars[nIndex - 1];
        }

        // 获取函数参数，并将结果强制转换为double
        protected double GetParam_d(List<Variant> vars, int nIndex)
        {
            // The conversion is Variant's explicit cast to double, so a non-numeric argument
            // behaves however that operator defines.
            return (double)this.GetParam(vars, nIndex);
        }

        // 获取函数参数，并将结果强制转换为int
        protected int GetParam_n(List<Variant> vars, int nIndex)
        {
            return (int)this.GetParam(vars, nIndex);
        }

        #region 数学函数解?
        /// <summary>
        /// 反双曲正弦
        /// </summary>
        /// <param name="vars"></param>
        /// <returns></returns>
        public Variant ASinh(List<Variant> vars)
        {
            double param = this.GetParam_d(vars, 1);

            // Uses the identity asinh(x) = ln(x + sqrt(x*x + 1)); for x = 0 the sum is 1 and the
            // result is ln 1 = 0.
            param = param + Math.Sqrt(param * param + 1);

            return new Variant(Math.Log(param));
        }

        /// <summary>
        /// 双曲正弦
        /// </summary>
        public Variant Sinh(List<Variant> vars)
        {
            return new Variant(Math.Sinh(this.GetParam_d(vars, 1)));
        }

        /// <summary>
        /// 双曲余弦
        /// </summary>
        public Variant Cosh(List<Variant> vars)
        {
            return new Variant(Math.Cosh(this.GetParam_d(vars, 1)));
        }
        /// <summary>
        /// 双曲切函数
        /// </summary>
        public Variant Tanh(List<Variant> vars)
        {
            return new Variant(Math.Tanh(this.GetParam_d(vars, 1)));
        }
        /// <summary>
        /// 正弦函数
        /// </summary>
        public Variant Sin(List<Variant> vars)
        {
            // The input is in degrees and is converted to radians by dividing by 180 and
            // multiplying by PI, so Sin(30) gives 0.5 up to rounding.
            return new Variant(Math.Sin(this.GetParam_d(vars, 1) / 180 * Math.PI));
        }
        /// <summary>
        /// 余弦函数
        /// </summary>
        public Variant Cos(List<Variant> vars)
        {
            return new Variant(Math.Cos(this.GetParam_d(vars, 1) / 180 * Math.PI));
        }
        /// <summary>
        /// 正切函数
        /// </summary>
        public Variant Tan(List<Variant> vars)
        {
            // Tan(90) passes PI/2 rounded to a double, so Math.Tan returns a very large finite
            // number rather than infinity.
            return new Variant(Math.Tan(this.GetParam_d(vars, 1) / 180 * Math.PI));
        }
        /// <summary>
        /// 向量正弦函数
        /// </summary>
        public Variant SinF(List<Variant> vars)
        {
            double amp = this.GetParam_d(vars, 1);
            double ang = (double)this.GetParam_d(vars, 2);

            // The angle is divided by 360 rather than 180, so the sine is taken of half the given
            // degrees and then scaled by amp. For example, amp 2 and ang 180 give 2 * sin(90°) =
            // 2.
            return new Variant(amp * Math.Sin(ang / (360) * Math.PI));

        }
        /// <summary>
        /// 向量余弦函数
        /// </summary>
        public Variant CosF(List<Variant> pVars)
        {
            double amp = (double)this.GetParam_d(pVars, 1);
            double ang = (double)this.GetParam_d(pVars, 2);

            // Uses the same half-angle conversion as SinF: amp 2 and ang 180 give 2 * cos(90°),
            // which is about 0.
            return new Variant(amp * Math.Cos(ang / (360) * Math.PI));
        }
        /// <summary>
        /// 向量正切函数
        /// </summary>
        public Variant TanF(List<Variant> pVars)
        {
            double amp = (double)this.GetParam_d(pVars, 1);
            double ang = (double)this.GetParam_d(pVars, 2);
            double val = 0;
            // When ang is within 1e-6 of a whole multiple of 180 (ang/180 truncated toward zero),
            // val stays 0 and the result is 0. Otherwise the tangent is taken of half the angle.
            // For ang 90, 0.5 - 0 exceeds the tolerance, val becomes PI/4 and the result is amp *
            // 1. For ang 360, 2 - 2 = 0 and the result is 0.
            if (Math.Abs(ang / 180 - (int)(ang / 180)) > 0.000001)
            {
                val = ang / (360) * Math.PI;
            }

            return new Variant(amp * Math.Tan(val));
        }
        /// <summary>
        /// 反正弦函数
        /// </summary>
        public Variant ASin(List<Variant> pVars)
        {

            // Math.Asin returns radians, which are converted to degrees; arguments outside [-1, 1]
            // yield NaN. ASin(0.5) is about 30.
            return new Variant(Math.Asin((double)this.GetParam_d(pVars, 1)) * 180 / Math.PI);
        }
        /// <summary>
        /// 反余弦函数
        /// </summary>
        public Variant ACos(List<Variant> pVars)
        {

            // ACos(0) gives 90 degrees.
            return new Variant(Math.Acos(this.GetParam_d(pVars, 1)) * 180 / Math.PI);
        }
        /// <summary>
        /// 反正切函数
        /// </summary>
        public Variant ATan(List<Variant> pVars)
        {

            return new Variant(Math.Atan(this.GetParam_d(pVars, 1)) * 180 / Math.PI);
        }
        //统一坐标变换函?
        public Variant ATanT(List<Variant> pVars)
        {
            double dysVal = this.GetParam_d(pVars, 1);
            double dlsVal = this.GetParam_d(pVars, 2);

            // Treats dlsVal as the x component and dysVal as the y component and returns an angle
            // in degrees. A near-zero x short-circuits to -90 for negative y and to 90 otherwise,
            // including y = 0.
            if (Math.Abs(dlsVal) <= 0.000001)
            {
                if (dysVal < 0)
                    return new Variant(-90);
                else
                {
                    return new Variant(90);
                }

            }



            double value = Math.Atan(dysVal / dlsVal) * 180.0 / Math.PI;
            // Math.Atan only covers -90 to 90, so for negative x the result is moved into the left
            // half-plane. For y = 1, x = -1 it gives -45 + 180 = 135; for y = -1, x = -1 it gives
            // 45 - 180 = -135.
            if (dlsVal < 0)
            {
                if (dysVal < 0)
                    value -= 180;
                else
                {
                    value += 180;
                }

            }

            return new Variant(value);
        }
        /// <summary>
        /// 向量和函?
        /// </summary>
        public Variant Sum(List<Variant> pVars)
        {
            // Relies on Variant's + operator, so the result type follows that operator rather than
            // being forced to double as in Max, Min and Pow.
            return this.GetParam(pVars, 1) + this.GetParam(pVars, 2);
        }
        /// <summary>
        /// 向量的最大?
        /// </summary>
        public Variant Max(List<Variant> pVars)
        {
            double a = this.GetParam_d(pVars, 1);
            double b = this.GetParam_d(pVars, 2);
            // Both arguments are converted to double first; on a tie, a is returned.
            return new Variant(a >= b ? a : b);
        }
        /// <summary>
        /// 向量的最小?
        /// </summary>
        public Variant Min(List<Variant> pVars)
        {
            double a = this.GetParam_d(pVars, 1);
            double b = this.GetParam_d(pVars, 2);
            return new Variant(a <= b ? a : b);
        }
        /// <summary>
        /// 乘方计算?
        /// </summary>
        public Variant Pow(List<Variant> pVars)
        {
            double doubleVal = this.GetParam_d(pVars, 1);
            double power = this.GetParam_d(pVars, 2);

            return new Variant(Math.Pow(doubleVal, power));
        }
        /// <summary>
        /// 开方
        /// </summary>
        public Variant Sqrt(List<Variant> pVars)
        {
            double doubleVal = this.GetParam_d(pVars, 1);
            // Math.Sqrt of a negative value returns NaN rather than throwing.
            return new Variant(Math.Sqrt(doubleVal));

        }
        /// <summary>
        /// 差函数
        /// </summary>
        public Variant Diff(List<Variant> pVars)
        {
            // Relies on Variant's - operator, so the result type follows that operator.
            return this.GetParam(pVars, 1) - this.GetParam(pVars, 2);
        }

        /// <summary>
        /// 将变量转为字符串
        /// </summary>
        public Variant Str(List<Variant> pVars)
        {
            Variant varParam = this.GetParam(pVars, 1);
            object refObj = varParam.Value;

            // A null value yields an empty string before any format argument is read.
            if (refObj == null)
            {
                return new Variant("");
            }

            // With one argument, the underlying object's ToString is used. A second argument must
            // convert to a string and is passed to Variant.ToString as the format.
            if (pVars.Count == 1)
            {
                return new Variant(refObj.ToString());
            }
            else
            {
                string strFormat = (string)this.GetParam(pVars, 2);
                return new Variant(varParam.ToString(strFormat));
            }
        }

        public Variant SubString(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);

            // The start position is 1-based: "abcdef", 2 gives "bcdef", and "abcdef", 2, 3 gives
            // "bcd" through Substring(1, 3). Any other argument count throws.
            if (pVars.Count == 2)
            {
                return new Variant(strVal.Substring(this.GetParam_n(pVars, 2) - 1));
            }
            else if (pVars.Count == 3)
            {
                return new Variant(strVal.Substring(this.GetParam_n(pVars, 2) - 1, this.GetParam_n(pVars, 3)));
            }
            else
            {
                throw (new Exception(" the 'substring' function's param count is error! "));
            }
        }

        public Variant Length(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            return new Variant(strVal.Length);
        }

        public Variant Before(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            string strKey = (string)this.GetParam(pVars, 2);

            // An empty key yields an empty string and a missing key yields the whole input.
            // Before("w=3", "=") returns "w", the text up to the first match.
            if (strKey == "")
            {
                return new Variant("");
            }

            int nIndex = strVal.IndexOf(strKey);
            if (nIndex == -1)
            {
                return new Variant(strVal);
            }

            return new Variant(strVal.Substring(0, nIndex));
        }

        public Variant After(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            string strKey = (string)this.GetParam(pVars, 2);

            // Mirrors Before: an empty key returns the whole input and a missing key returns an
            // empty string. After("w=3", "=") returns "3", the text after the first match.
            if (strKey == "")
            {
                return new Variant(strVal);
            }

            int nIndex = strVal.IndexOf(strKey);
            if (nIndex == -1)
            {
                return new Variant("");
            }

            return new Variant(strVal.Substring(nIndex + strKey.Length));
        }

        public Variant Find(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            string strKey = (string)this.GetParam(pVars, 2);
            // Returns the 1-based position of the nFindCount-th occurrence of strKey. A positive
            // count searches from the start and a negative count from the end; a result of 0 means
            // not found. A count of 0 skips both loops and returns 1.
            int nFindCount = 1;

            if (pVars.Count >= 3)
            {
                nFindCount = this.GetParam_n(pVars, 3);
            }

            int nIndex = 0;
            int nLen = strKey.Length;

            if (nFindCount > 0)
            {
                // Starting at -nLen makes the first search begin at 0, and each later search
                // starts just past the previous match. Find("a,b,c", ",", 2): the first match is
                // at 1 (count becomes 1), the next search from 2 finds 3 (count becomes 0), and
                // the result is 4.
                nIndex = -nLen;
                while ((nIndex = strVal.IndexOf(strKey, nIndex + nLen)) != -1) if (--nFindCount <= 0) break;
            }
            else if (nFindCount < 0)
            {
                // In the backward search, each LastIndexOf starts one character before the
                // previous hit, and reaching index 0 forces -1 to end the loop. Each hit raises
                // the negative count toward 0.
                nIndex = strVal.Length + 1;
                while ((nIndex = (nIndex == 0) ? -1 : strVal.LastIndexOf(strKey, nIndex - 1)) != -1)
                    if (++nFindCount >= 0) break;
            }

            // Converts the 0-based index to 1-based, so a failed search (-1) returns 0.
            return new Variant(nIndex + 1);
        }

        public Variant Part(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            int nIndex = this.GetParam_n(pVars, 2);
            // The default separator is a single space. Empty pieces are dropped, so a run of
            // separators counts as one.
            string strKey = " ";

            if (pVars.Count >= 3)
            {
                strKey = (string)this.GetParam(pVars, 3);
            }

            string[] arrString = strVal.Split(new string[] { strKey }, StringSplitOptions.RemoveEmptyEntries);

            // The index is 1-based from the front when positive and counts back from the end when
            // negative. An index of 0, or one beyond the number of pieces, gives an empty string.
            // With "a  b c", 2 gives "b" and -1 gives arrString[3 - 1] = "c".
            if ((Math.Abs(nIndex) > arrString.Length) || nIndex == 0)
            {
                return new Variant("");
            }

            if (nIndex > 0)
            {
                return new Variant(arrString[nIndex - 1]);
            }
            else
            {
                return new Variant(arrString[arrString.Length + nIndex]);
            }
        }

        public Variant Replace(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            string strKey = (string)this.GetParam(pVars, 2);
            string strNokey = (string)this.GetParam(pVars, 3);
            // Splitting keeps empty pieces, so arrString.Length - 1 equals the number of
            // occurrences of strKey, numbered 1 to nSumi.
            string[] arrString = strVal.Split(new string[] { strKey }, StringSplitOptions.None);

            int nSumi = arrString.Length - 1;

            int nBegin = 1;
            if (pVars.Count >= 4)
            {
                nBegin = this.GetParam_n(pVars, 4);
            }
            // A negative start counts from the last occurrence: -1 becomes nSumi and -2 becomes
            // nSumi - 1.
            if (nBegin < 0)
            {
                nBegin = nSumi + nBegin + 1;
            }

            // The large default count replaces every occurrence from nBegin on. A negative count
            // selects that many occurrences ending at nBegin: nBegin 3 with nNum -2 becomes nBegin
            // 2 with nNum 2, covering occurrences 2 and 3.
            int nNum = 100000000;
            if (pVars.Count >= 5)
            {
                nNum = this.GetParam_n(pVars, 5);
                if (nNum < 0)
                {
                    nBegin = nBegin + nNum + 1;
                    nNum = -nNum;
                }
            }

            int end = nBegin + nNum;
            string strResult = arrString[0];

            // Rebuilds the string, putting strNokey between pieces i-1 and i when occurrence i
            // lies in [nBegin, end) and the original key otherwise. Replace("a-b-c-d", "-", "+",
            // 2) gives "a-b+c+d".
            for (int i = 1; i <= nSumi; i++)
            {
                string str = (i >= nBegin) && (i < end) ? strNokey : strKey;
                strResult = strResult + str + arrString[i];
            }

            return new Variant(strResult);
        }

        public Variant Expression(List<Variant> pVars)
        {
            Variant varParam = this.GetParam(pVars, 1);

            // A non-string argument returns an empty string. A string is trimmed and parsed with
            // this context only if it starts with "(", "'" or "STR"; anything else is returned as
            // literal text.
            if (!(varParam.Value is string))
            {
                return new Variant("");
            }

            string strVal = (string)this.GetParam(pVars, 1);

            strVal = strVal.Trim();
            if (strVal.StartsWith("(") || strVal.StartsWith("'") || strVal.StartsWith("STR"))
            {
                return ExpParser.ParseExp(strVal, this);
            }
            else
            {
                return new Variant(strVal);
            }
        }

        public Variant Twice(List<Variant> pVars)
        {
            return new Variant(this.GetParam_d(pVars, 1) * 2);

        }

        public Variant Num(List<Variant> pVars)
        {
            // Uses Variant's int conversion, so the result wraps an int.
            return new Variant(this.GetParam_n(pVars, 1));
        }

        public Variant DistConvert(List<Variant> pVars) 
        { 
            // Returns the first argument unchanged.
            return this.GetParam(pVars,1);
        }

        public Variant Abs(List<Variant> pVars) 
        {
            return new Variant(Math.Abs(this.GetParam_d(pVars, 1)));
        }

        public Variant IntFun(List<Variant> pVars) 
        {
            // Converts through double and then truncates toward zero: 2.7 gives 2 and -2.7 gives
            // -2.
            return new Variant((int)(double)this.GetParam(pVars , 1));
        }

        public Variant RealFun(List<Variant> pVars) 
        { 
            // The argument must convert to a string; double.Parse uses the current culture and
            // throws FormatException on text it cannot parse.
            return new Variant(double.Parse((string)this.GetParam(pVars,1)));
        }

        public Variant Match(List<Variant> pVars)
        {
            string strVal = (string)this.GetParam(pVars, 1);
            string strKey = (string)this.GetParam(pVars, 2);

            // An empty key returns 1 and a missing key returns 0 (IndexOf's -1 plus 1).
            if (strKey == "")
            {
                return new Variant(1);
            }

            int nIndex = strVal.IndexOf(strKey);
            return new Variant(nIndex + 1);
        }

        public Variant EQ(List<Variant> pVars) 
        { 
           // Equality is whatever Variant's == operator defines; the resulting bool is wrapped in
           // a new Variant.
           return new Variant(this.GetParam(pVars,1) == this.GetParam(pVars,2)) ;
        }
        public Variant GetDateTime(List<Variant> pVars) 
        {
            // Ignores its arguments and returns the current local time, so repeated evaluation
            // gives different values.
            return new Variant( DateTime.Now);
        }
        #endregion

        #region  离散分析函数
        public virtual Variant Discrete(List<Variant> pVars)
        {
            // The first argument is the expression text and each following triple is start, end
            // and step for one parameter, so valid counts are 4, 7, 10 and so on.
            if (pVars.Count % 3 != 1)
            {
                throw new Exception("Discrete 函数传入的参数个数不对,应为 3n+1个");
            }

            // The clone receives each sampled combination through its DiscreteParams, leaving this
            // instance's reference as it was.
            ContextHandleStrategy newContext = this.Clone();

            List<DiscreteParam> lsDiscreteParam = new List<DiscreteParam>();

            //第一个为需要表达式求值的语句
            string strFun = (string)this.GetParam(pVars, 1);

            for (int i = 2; i <= pVars.Count - 2; i += 3)
            {
                DiscreteParam discreteParam = new DiscreteParam();
                discreteParam.Start = (double)(double)this.GetParam(pVars, i);
                discreteParam.End = (double)(double)this.GetParam(pVars, i + 1);
                discreteParam.Dif = (double)(double)this.GetParam(pVars, i + 2);
                if (discreteParam.Dif == 0)
                {
                    throw new Exception("Discrete 函数的步长不能为0");
                }
                // A negative step is made positive and start and end are swapped, so the range is
                // always walked upward: start 5, end 1, step -2 becomes 1 to 5 by 2.
                if (discreteParam.Dif < 0)
                {
                    discreteParam.Dif = -discreteParam.Dif;
                    double temp = discreteParam.Start;
                    discreteParam.Start = discreteParam.End;
                    discreteParam.End = temp;
                }
                lsDiscreteParam.Add(discreteParam);
            }

            List<double> lsResult = new List<double>();//初始化结果

            List<List<double>> lsListVal = Discrete(strFun, lsResult, newContext, lsDiscreteParam, 0);

            return new Variant(lsListVal);
        }

        private List<List<double>> Discrete(string strFun, List<double> existList, ContextHandleStrategy context, List<DiscreteParam> paramList, int nIndex)
        {
            List<List<double>> lsReturn = new List<List<double>>(); //保存返回的结?
            // Builds the Cartesian product depth-first and returns one row per combination. Level
            // nIndex loops over its range and either recurses to the next parameter or, at the
            // last parameter, evaluates the expression. With ranges 0..1 step 1 and 0..2 step 1
            // this gives 2 × 3 = 6 rows, with the last parameter varying fastest.
            DiscreteParam discreteParam = paramList[nIndex];

            //是最后一个?
            if (nIndex == paramList.Count - 1)
            {
                // The bound End + Dif makes End itself a sample when the steps land on it: start
                // 0, end 1, step 0.5 visits 0, 0.5 and 1. Values accumulate by repeated addition,
                // so floating-point rounding decides whether an end value that is not hit exactly
                // is included.
                for (double val = discreteParam.Start; val < discreteParam.End + discreteParam.Dif; val += discreteParam.Dif)
                {
                    // Each value gets its own copy, so sibling iterations never append to a shared
                    // list.
                    List<double> list = new List<double>(existList);

                    list.Add(val);

                    lsReturn.Add(Discrete(strFun, list, context));
                }
            }
            else
            {
                for (double val = discreteParam.Start; val < discreteParam.End + discreteParam.Dif; val += discreteParam.Dif)
                {
                    List<double> list = new List<double>(existList);

                    list.Add(val);

                    lsReturn.AddRange(Discrete(strFun, list, context, paramList, nIndex + 1));
                }
            }

            return lsReturn;
        }

        private List<double> Discrete(string strFun, List<double> paramList, ContextHandleStrategy context)
        {
            List<double> lsNums = new List<double>();

            // Setting the combination before parsing lets DiscreteParam(n) inside strFun read the
            // n-th sampled value. The same context object is reused and overwritten for every row.
            context.DiscreteParams = paramList;

            double val = (double)ExpParser.ParseExp(strFun, context);

            // Each row holds the sampled values in parameter order followed by the expression's
            // value cast to double.
            lsNums.AddRange(paramList);

            lsNums.Add(val);

            return lsNums;
        }
        #endregion

        /// <summary>
        /// 通过上下文的Id进行解析,主要用于构件信息中的参数表达?
        /// <param name="strId">Id的名称,可以带$,也可以不带</param>
        /// </summary>
        public virtual Variant RunId(string strId)
        {
            // The base context has no identifiers to resolve and always throws; overriding
            // contexts supply the lookup.
            throw new Exception("Id can't find ");
        }

        // 根据属性的名字找到属性
        protected virtual Variant QueryProperty(string strPropName, object refObj)
        {
            // Looks up a public instance property by name, ignoring case, reads it through
            // reflection and wraps it with Variant.Create. A name with no such property throws,
            // and a null refObj fails at GetType.
            Type t = refObj.GetType();
             //寻找属性
            PropertyInfo pInfo = t.GetProperty(strPropName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
            if (pInfo != null)
            {
                object val = pInfo.GetValue(refObj, null);
                return Variant.Create(val);
            }

            throw new Exception(string.Format("{0}类型的数据没有属性{1}", refObj.GetType(), strPropName));
        }

        #region 虚拟函数 以便用户进一步扩?Start
        /// <summary>
        /// 通过上下文的Id进行解析
        /// </summary>
        /// <param name="strId">Id的名称</param>
        public virtual Variant RunId(string strId, object refObj)
        {
            // In this base implementation every path ends by throwing, whether or not refObj is
            // null.
            if (refObj != null)
                this.QueryObjectBy(strId, refObj);

            throw new Exception("Id can't find ");
        }

        /// <summary>
        /// 通过Id进行解析 
        /// </summary>
        /// <param name="strRpro">Id后带有"."的属性名</param>
        /// <param name="strId">Id的名称</param>
        /// <returns></returns>
        public virtual Variant RunRproId(string strRpro, string strId)
        {
            throw new Exception("Id can't find ");
        }

        /// <summary>
        /// 通过Id进行解析 
        /// </summary>
        /// <param name="strRpro">Id后带有"."的属性名</param>
        /// <param name="strId">Id的名称</param>
        /// <param name="refObj">对special强制类型转换后的ref</param>
        /// <returns></returns>
        public virtual Variant RunRproId(string strRpro, string strId, object refObj)
        {
            throw new Exception("Id can't find ");
        }

        /// <summary>
        /// The base context has no current object.
        /// </summary>
        public virtual object GetThisObject()
        {
            return null;
        }

        /// <summary>
        /// 获取该对象所属的Context对象
        /// </summary>
        /// <param name="refObj">对象</param>
        /// <returns>该对象所属的Context对象</returns>
        public virtual ContextHandleStrategy GetContextBy(object refObj)
        {
            // The base returns itself for any object, so callers always receive a context even
            // without an override.
            return this;
        }

        /// <summary>
        /// 根据类型来进行查找对象
        /// </summary>
        /// <param name="strType">需要查找的类型</param>
        /// <returns>返回的结?我们不进行转换成object类型,因此考虑到有些类型独立存在</returns>
        public virtual object QueryObjectBy(string strType)
        {
            // The base object lookups return null, so callers must handle null when no override
            // resolves the request.
            return null;
        }

        /// <summary>
        /// 根据类型来进行查找对象
        /// <param name="strType">需要查找的类型</param>
        /// <param name="refObj">对象</param>
        /// </summary>
        /// <returns>返回的结?我们不进行转换成object类型,因此考虑到有些类型独立存在</returns>
        public virtual object QueryObjectBy(string strType, object refObj)
        {
            return null;
        }

        /// <summary>
        /// 根据类型和序号来进行查找对象
        /// <param name="strType">需要查找的类型</param>
        /// <param name="nNum">编号</param>
        /// </summary>
        /// <returns>返回的结?我们不进行转换成object类型,因此考虑到有些类型独立存在</returns>
        public virtual object QueryObjectBy(string strType, int nNum)
        {
            return null;
        }

        /// <summary>
        /// 根据类型和序号来进行查找对象
        /// <param name="strType">需要查找的类型</param>
        /// <param name="nNum">编号</param>
        /// <param name="refObj">对象</param>
        /// </summary>
        /// <returns>返回的结?我们不进行转换成object类型,因此考虑到有些类型独立存在</returns>
        public virtual object QueryObjectBy(string strType, int nNum, object refObj)
        {
            return null;
        }

        public virtual object QueryObjectIdByName(string strName)
        {
            return null;
        }

        public virtual object QueryObjectByName(string strName)
        {
            return null;
        }

        public virtual object QueryObjectByLocalName(string strName)
        {
            return null;
        }

        public virtual object QueryObjectByLocalName(string strName, object refObj)
        {
            return null;
        }

        public virtual object QueryObjectByMLocalName(string strLocalName)
        {
            return null;
        }

        public virtual bool CheckType(string strType)
        {
            // The base accepts every type name.
            return true;
        }

        public virtual bool CheckMemType(string strType)
        {
            return true;
        }

        //点配位
        public virtual GeAxis3d PPointBy(int nIndex)
        {
            // The default point placement is the fixed GeAxis3d.OZ, whatever the index.
            return GeAxis3d.OZ;
        }

        public virtual GeAxis3d PPointBy(object refObj, int nIndex)
        {
            return GeAxis3d.OZ;
        }

        //关键点
        public virtual GeKeyPoint KeyPointBy(int nIndex, object refObj)
        {
            // Returns the default key point whatever the index or object.
            return GeKeyPoint.kDefault;
        }

        public virtual GeKeyPoint KeyPointBy(int nIndex)
        {
            return GeKeyPoint.kDefault;
        }

        public virtual Variant KeyPointByPn(string strId, int nIndex, object refObj)
        {
            // Returns an empty Variant when no override resolves the key point.
            return new Variant();
        }

        public virtual Variant KeyPointByPn(string strId, int nIndex)
        {
            return new Variant();
        }

        public virtual GeCoordinateSystem3d TransPPointTo(int nIndex, GeDirection3d dir)
        {
            // The default transform is the XOY coordinate system, whatever the index or direction.
            return GeCoordinateSystem3d.XOY;
        }

        #endregion




        #region 用户函数接口Start
        public virtual Variant DesOwnParam(List<Variant> pVars)
        {
            // The base returns 0.0 for this hook, so an expression calling it still evaluates when
            // no override exists.
            return new Variant(0.0);
        }

        public virtual Variant DesAttParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant StrOwnParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant StrAttParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant HXYsize(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant TXYsize(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant DesParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        public virtual Variant CParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        /// <summary>
        /// 构件继承过来的参数解?
        /// </summary>
        public virtual Variant Param(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        /// <summary>
        /// 离散分析中的离散的参数
        /// </summary>
        public virtual Variant DiscreteParam(List<Variant> pVars)
        {
            // n indexes from 1 into the combination set during a Discrete evaluation. A null list
            // throws here, and so does an n larger than the list. With values [0.5, 2], n = 2
            // returns 2.
            int n = this.GetParam_n(pVars, 1);
            if (this.DiscreteParams != null && this.DiscreteParams.Count >= n)
            {
                return new Variant(this.DiscreteParams[n-1]);
            }
            throw new Exception(String.Format("don't exist discrete param {0}",n));
        }

        public virtual Variant Rpro(List<Variant> pVars)
        {
            // Always throws in the base class.
            throw new Exception("Id can't find ");
        }

        /// <summary>
        /// 接口参数解析
        /// </summary>
        public virtual Variant IParam(List<Variant> pVars)
        {
            return new Variant(0.0);
        }

        /// <summary>
        /// 主点与附点
        /// </summary>
        public virtual Variant PointPos(List<Variant> pVars)
        {
            // The default position is the origin point.
            return new Variant(GePoint3d.Origin);
        }

        /// <summary>
        /// 四舵机定?
        /// </summary>
        public virtual Variant SDTH(List<Variant> pVars)
        {
            return new Variant(0.0);
        }
        #endregion
        //用户函数结?

        public static ContextHandleStrategy kDefaultContext = new ContextHandleStrategy();

    }
}
