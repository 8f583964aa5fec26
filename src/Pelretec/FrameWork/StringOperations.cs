/*
 * Packs short letter words into ints, and back, so they can be stored in numeric design fields. A
 * word maps to base-27 digits 1..26 plus the base, and any value at or above the base reads as a
 * word. EncodeString and DecodeFloat wrap the int routines for the string and double forms that
 * are saved and read.
 */
using System;
using System.Globalization;
using System.Text;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 字符串与数值的编码转换：设计参数等数值属性中的文字 (如 "RECT"、"FLAN") 以整数保存。
    /// 文字由 1 至 6 个字母组成，A..Z 记作 1..26，第一个字母为最低位，按 27 进制累加后
    /// 加上编码基准 531442；不小于基准的数值即为编码的文字。
    /// </summary>
    public static class StringOperations
    {
        /// <summary>
        /// 编码基准
        /// </summary>
        private const int ENCODE_BASE = 531442;

        /// <summary>
        /// 进制
        /// </summary>
        private const int RADIX = 27;

        /// <summary>
        /// 可编码的最大字母数
        /// </summary>
        private const int MAX_LENGTH = 6;

        /// <summary>
        /// 文字编码为整数；不能编码的文字 (空、超过6个字符、含字母以外的字符) 抛出异常
        /// </summary>
        public static int EncodeStringToInt(string strText)
        {
            if (strText == null)
            {
                throw new ArgumentNullException("strText");
            }
            // Surrounding blanks are dropped and case is folded, so " rect" and "RECT" give the
            // same code.
            string strWord = strText.Trim().ToUpper();
            if (strWord.Length == 0 || strWord.Length > MAX_LENGTH)
            {
                throw new ArgumentException("无法编码的字符串: " + strText);
            }
            int nValue = 0;
            int nWeight = 1;
            foreach (char c in strWord)
            {
                if (c < 'A' || c > 'Z')
                {
                    throw new ArgumentException("无法编码的字符串: " + strText);
                }
                // Worked example: "AB" is 1·1 + 2·27 = 55, plus 531442 gives 531497. Six letters
                // reach at most 27^6−1 = 387420488 before the base is added, so the int cannot
                // overflow.
                nValue += (c - 'A' + 1) * nWeight;
                nWeight *= RADIX;
            }
            return nValue + ENCODE_BASE;
        }

        /// <summary>
        /// 整数解码为文字
        /// </summary>
        public static string DecodeIntToString(this int nValue)
        {
            if (!IsEncodedString(nValue))
            {
                throw new ArgumentException("不是编码的字符串: " + nValue);
            }
            int nCode = nValue - ENCODE_BASE;
            StringBuilder sb = new StringBuilder();
            while (nCode > 0)
            {
                int nDigit = nCode % RADIX;
                // Letters encode as 1..26, so a zero digit cannot come from EncodeStringToInt. For
                // example, 531442 + 27 gives digit 0 first and is rejected.
                if (nDigit == 0)
                {
                    throw new ArgumentException("不是编码的字符串: " + nValue);
                }
                // The lowest digit is the first letter, so appending in loop order rebuilds the
                // word left to right: 55 gives 1 → "A", then 2 → "B".
                sb.Append((char)('A' + nDigit - 1));
                nCode /= RADIX;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 整数是否为编码的文字
        /// </summary>
        public static bool IsEncodedString(this int nValue)
        {
            return nValue >= ENCODE_BASE;
        }

        /// <summary>
        /// 数值是否为编码的文字
        /// </summary>
        public static bool IsEncodedString(double dValue)
        {
            // The upper bound keeps the (int) cast in DecodeFloat within range.
            return dValue >= ENCODE_BASE && dValue <= int.MaxValue;
        }

        /// <summary>
        /// 文字转为保存用的数值字符串：数字原样返回，文字返回其编码；不能编码的文字原样返回
        /// </summary>
        public static string EncodeString(string strText)
        {
            double dValue;
            if (strText == null
                || double.TryParse(strText, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                // Null and anything double.TryParse reads under the invariant culture, such as
                // "12.5" or "1e3", pass through unchanged.
                return strText;
            }
            try
            {
                return EncodeStringToInt(strText).ToString(CultureInfo.InvariantCulture);
            }
            catch (ArgumentException)
            {
                // Words that EncodeStringToInt refuses, such as "PIPE1", are kept as text.
                return strText;
            }
        }

        /// <summary>
        /// 数值解码：编码的文字返回文字，其它返回数值本身
        /// </summary>
        public static object DecodeFloat(double dValue)
        {
            if (IsEncodedString(dValue))
            {
                // The cast drops any fraction, so 531497.7 decodes like 531497, as "AB".
                return DecodeIntToString((int)dValue);
            }
            return dValue;
        }
    }
}
