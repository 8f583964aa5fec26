/*
 * Lets a grid cell edit a ParamValue: text is accepted either as a number or as a letter string
 * that ConfigService.ConvertStringToDouble maps to a number, and a ParamValue is shown through its
 * ToString. IsInputValid and CanConvert decide whether text is acceptable, while ParsingFrom and
 * TryPrase build the value; blank or null input is valid and parses to null.
 */
using System.Windows.Forms;

namespace Pelretec.SpecTransaction.ValueTypes
{
    /// <summary>
    /// 将新输入的值转换成参数类型的对象，并且格式化参数类型的对象的类
    /// </summary>
    public class PraserForParamValue : ITypePraser
    {
        #region ITypePraser 成员

        /// <summary>
        /// 检查给定的输入是否合法。
        /// </summary>
        /// <param name="obj">当前输入</param>
        /// <param name="cell">数据表格的单元格。</param>
        /// <param name="strMessage">用于显示指定出错消息的字符串。</param>
        /// <returns>合法则返回 true，否则返回 false。</returns>
        public bool IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
        {
            strMessage = string.Empty;
            // 允许为空
            if (obj == null) return true;

            // A non-string object becomes null here and is then treated as blank input, so it is
            // accepted.
            string strValue = obj as string;
            if (!CanConvert(strValue))
            {
                System.Text.StringBuilder strb = new System.Text.StringBuilder();
                strb.Append("无法将'").Append(strValue).AppendLine("'转换为'数值类型'或'连接字符串'！");
                strb.AppendLine();
                strb.AppendLine("其中，");
                strb.AppendLine("数值类型是指：任意合法的浮点数；");
                strb.AppendLine("连接字符串是指：任意英文字母的组合。");
                strb.AppendLine();
                strMessage = strb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 通过给定的单元格和原始数据转换出表示的对象。
        /// </summary>
        /// <param name="obj">要转换的对象。</param>
        /// <param name="cell">数据表格的单元格。</param>
        /// <returns>返回转换后得到的对象。</returns>
        public object ParsingFrom(object obj, DataGridViewCell cell)
        {
            string strValue = obj as string;
            // Returns null both for blank text and for text that cannot be converted.
            return TryPrase(strValue);
        }

        /// <summary>
        /// 返回要转换为的类型对象。
        /// </summary>
        /// <returns></returns>
        public System.Type DimType()
        {
            return typeof(ParamValue);
        }

        /// <summary>
        /// 通过给定数据转换出需要显示的字符串。
        /// </summary>
        /// <param name="obj">要转换的对象。</param>
        /// <param name="cell">数据表格的单元格。</param>
        /// <returns>返回转换后得到的字符串。</returns>
        public object FormattingTo(object obj, DataGridViewCell cell)
        {
            // Anything else, including null, is displayed as an empty cell.
            if (obj is ParamValue) return obj.ToString();
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 判断是否可以将给定的字符串转换成 参数类型 对象。
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool CanConvert(string strValue)
        {
            if (strValue == null || strValue.Trim() == "") return true;
            // Uppercasing lets lowercase letters pass the A–Z check below, e.g. "ab" becomes "AB".
            strValue = strValue.ToUpper();
            // 尝试解析为数值类型
            double d;
            // double.TryParse uses the current culture, so the accepted decimal separator depends
            // on system settings.
            if (double.TryParse(strValue, out d)) return true;
            // 尝试是组合字母类型
            foreach (char c in strValue)
            {
                // Any character outside A–Z rejects the text, e.g. "A1" fails here after failing
                // the numeric parse.
                if (c < 'A' || c > 'Z') return false;
            }
            d = ConfigService.ConvertStringToDouble(strValue);
            // A NaN result from ConvertStringToDouble counts as unconvertible.
            if (!double.IsNaN(d)) return true;
            return false;
        }
        public static ParamValue TryPrase(string strValue)
        {
            if (strValue == null || strValue.Trim() == "") return null;
            strValue = strValue.ToUpper();
            // 尝试解析为数值类型
            double d;
            if (double.TryParse(strValue, out d)) return new ParamValue(d);
            // 尝试是组合字母类型
            d = ConfigService.ConvertStringToDouble(strValue);
            if (!double.IsNaN(d)) return new ParamValue(d);
            // 此时无法转换了
            return null;
        }
    }
}
