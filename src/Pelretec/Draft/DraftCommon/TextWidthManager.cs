/*
 * Estimates the drawn width and height of short strings of letters, digits, spaces, dots and
 * commas from a few cached per-glyph measurements, and asks the vectorizing engine for exact sizes
 * through a "GetTextSize" message. GetASCIISize classifies each character, re-measures the cache
 * through Initialize whenever the requested height differs from the cached one, and then sums the
 * widths linearly. Initialize fills the cached fields from engine measurements of sample strings,
 * so the defaults below only hold until the first re-measurement. All state is static and shared
 * by every caller.
 */
using System;
using System.Xml.Xsl;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 字符串计数管理，该类主要针对中英文字符串计算长度的，由于中英文长度相差甚大
    /// 而且计算字符串长度时需要判断每个字符，而每次计算时将字符串传到矢量化引擎计数太浪费，所以
    /// 该模块为了实现较为快速的字符串长度计算。
    /// </summary>
    public static class TextWidthManager
    {
        #region 统计数据



        /// <summary>
        /// 两个字符之间的间隔
        /// </summary>
        private static double m_dTSPACE = 0.83;

        /// <summary>
        /// 保存'.'的宽度
        /// </summary>
        private static double m_dTDotWidth = 0.1;

        /// <summary>
        /// 保存','的宽度
        /// </summary>
        private static double m_dTCommaWidth = 0.42;

        /// <summary>
        /// 保存'1'的宽度
        /// </summary>
        private static double m_dT1Width = 0.42;

        /// <summary>
        /// 字符'8'的宽度
        /// </summary>
        private static double m_dTCharWidth = 1.667;

        /// <summary>
        /// 全局字高
        /// </summary>
        private static double m_dHeight = 2.5;

        /// <summary>
        /// Height reported by GetASCIISize for any string that contains a comma, whatever height
        /// was requested; Initialize takes it from the height the engine returns for "8,8".
        /// </summary>
        private static double m_dHeightWithComma = 0.415;
        #endregion

        #region 方法

        public static void GetASCIISize(string strText, double dHeight, out double dOutWidth, out double dOutHeight)
        {
            dOutWidth = 0;
            dOutHeight = 0;
            // Null or empty text yields width 0 and height 0 without touching the cache.
            if (strText == null || strText == string.Empty)
                return;
            int nDotCount = 0;
            int nCommaCount = 0;
            int n1Count = 0;
            // Characters are checked and counted before any re-measurement, so a string with an
            // unsupported character, such as a minus sign or a Chinese character, throws
            // ArgumentException and leaves the cache unchanged.
            foreach (char ch in strText)
            {
                // Letters, space, '0' and '2' to '9' are not counted; they all take the width of
                // '8' in the sum below.
                if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z')
                    || (ch >= '2' && ch <= '9') || ch == ' ' || ch == '0')
                    continue;
                if (ch == '1')
                {
                    ++n1Count;
                    continue;
                }
                if (ch == '.')
                {
                    ++nDotCount;
                    continue;
                }
                if (ch == ',')
                {
                    ++nCommaCount;
                    continue;
                }
                throw new ArgumentException("GetASCIIWidth，参数非法："+strText);
            }

            // Exact double comparison: any different height triggers a full re-measurement through
            // the engine, and that height becomes the cached one for later calls.
            if(m_dHeight != dHeight) {
                Initialize(dHeight);                
            }
            int nLength = strText.Length;

            // With the defaults, "1.5" has length 3, one dot and one '1': 1 × 1.667 + 2 gaps ×
            // 0.83 + 0.1 + 0.42 = 3.847.
            dOutWidth = (nLength - nDotCount - nCommaCount - n1Count) * m_dTCharWidth;
            dOutWidth += (nLength - 1) * m_dTSPACE;
            dOutWidth += nDotCount * m_dTDotWidth;
            dOutWidth += nCommaCount * m_dTCommaWidth;
            dOutWidth += n1Count * m_dT1Width;
            // Without a comma the requested height is returned as is.
            dOutHeight = (nCommaCount == 0) ? dHeight : m_dHeightWithComma;
        }

        public static void GetASCIISize(string strText, out double dOutWidth, out double dOutHeight)
        {
            // Uses the cached height, so this overload never re-measures.
            GetASCIISize(strText, m_dHeight, out dOutWidth, out dOutHeight);
        }

        /// <summary>
        /// 通过获取矢量化引擎计算字符串长度
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="dWidth"></param>
        /// <param name="dHeight"></param>
        /// <returns></returns>
        public static double GetTextSize(string strText, double dHeight_, out double dWidth, out double dHeight)
        {
            // Outputs stay 0 and 0 is returned when the engine reports failure; Returns[0] and
            // Returns[1] are unboxed as double, so they must hold doubles.
            dWidth = 0;
            dHeight = 0;
            Pelretec.Msg.Message message = new Pelretec.Msg.Message("GetTextSize");            
            message.AddParam(strText);
            message.AddParam(dHeight_);
            message.Invoke();
            if (message.Returns.IsSucceed)
            {
                dWidth = (double)message.Returns[0];
                dHeight = (double)message.Returns[1];
            }
            return dWidth;
        }

        /// <summary>
        /// 通过获取矢量化引擎计算字符串长度
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="dWidth"></param>
        /// <param name="dHeight"></param>
        /// <returns></returns>
        public static double GetTextSize(string strText, out double dWidth, out double dHeight)
        {
            return GetTextSize(strText, m_dHeight, out dWidth, out dHeight);
        }

        /// <summary>
        /// 初始化服务
        /// </summary>
        public static void Initialize(double dHeight)
        {
            // Heights below 0.1 throw before anything changes, and this exception is not caught by
            // the handler below.
            if (dHeight < 0.1)
            {
                throw new System.ArgumentException("dHeight");
            }
            // The height is stored first, so if a later measurement throws, GetASCIISize still
            // sees a matching height and keeps the partly updated widths.
            m_dHeight = dHeight;
            try
            {
                double dW, dH;
                m_dTCommaWidth = GetTextSize(",", m_dHeight, out dW, out dH);
                m_dTDotWidth = GetTextSize(".", m_dHeight, out dW, out dH);
                m_dTCharWidth = GetTextSize("8", m_dHeight, out dW, out dH);
                GetTextSize("汉", m_dHeight, out dW, out dHeight);
                // The width of "8,8" is two '8's, one comma and two gaps, so gap = width / 2 − '8'
                // width − comma / 2; with the defaults, 2 × 1.667 + 0.42 + 2 × 0.83 = 5.414 gives
                // back 0.83.
                m_dTSPACE = GetTextSize("8,8", m_dHeight, out dW, out dH) / 2 - m_dTCharWidth - m_dTCommaWidth / 2;
                m_dHeightWithComma = dH;
                // Two '1's and one gap: (width of "11" − gap) / 2. This reads m_dTSPACE, so it
                // must follow the line above.
                m_dT1Width = (GetTextSize("11", m_dHeight, out dW, out dH) - m_dTSPACE) / 2;
            }
            catch (System.Exception ex)
            {
                // Measurement failures are reported, not rethrown; fields set before the failure
                // keep their new values.
                Pelretec.ErrorManager.Error(ex);
            }
        }
        #endregion
    }
}
