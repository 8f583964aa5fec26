/*
 * Handles a comma-separated list of doubles in a grid cell, held as a StdArrayList. IsInputValid
 * accepts null, DBNull, blank text, or text whose every comma-separated piece parses as a double.
 * ParsingFrom turns such text into a StdArrayList, and FormattingTo joins one back into
 * comma-separated text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.FrameWork.BaseType;
using System.Collections;

namespace Pelretec.SpecTransaction.ValueTypes
{
    //DLDY:数组(Array)类型数据解析器
    sealed public class PraserForDoubleStdArrayList : ITypePraser
    {
        public Type DimType()
        {
            return typeof(StdArrayList);
        }

        public bool IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
        {
            try
            {
                strMessage = string.Empty;

                if (obj == null || obj is System.DBNull)
                {
                    return true;
                }

                if (obj is string)
                {
                    string str = (string)obj;
                    if (str.Trim() == string.Empty)
                    {
                        return true;
                    }

                    // Each piece must parse on its own, so "1, 2.5,3" passes while "1,,2" fails on
                    // the empty middle piece.
                    string[] ss = str.Split(',');
                    foreach (string s in ss)
                    {
                        double.Parse(s);
                    }

                    return true;
                }
                else
                {
                    // Any non-string value lands in the catch below and gets the same message as
                    // bad text.
                    throw new InvalidCastException();
                }
            }
            catch
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("'{0}'不能转换为数组。", obj);
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("合法的形式如下：");
                sb.AppendLine("num1, num2, num3...");
                sb.AppendLine();
                sb.AppendLine("其中，num1、num2等是Double类型值对应的字符串。");

                strMessage = sb.ToString();
                return false;
            }
        }

        public object ParsingFrom(object obj, DataGridViewCell cell)
        {
            try
            {
                if (obj == null)
                {
                    return null;
                }

                // DBNull and any other non-string value become null through the as cast, so they
                // give null.
                string str = obj as string;
                if (str == null || str.Trim() == string.Empty)
                {
                    return null;
                }

                str = "Double," + str;

                return StdArrayList.CreateBy(str.Replace(',', '\u0007')); 
            }
            catch
            {
               // When CreateBy throws, the cell keeps the value it already holds.
               return cell.Value;
            }
        }

        public object FormattingTo(object obj, DataGridViewCell cell)
        {
            if (obj is StdArrayList)
            {
                StdArrayList al = (StdArrayList)obj;

                StringBuilder sb = new StringBuilder();
                // Elements are joined with bare commas, and null or DBNull elements leave an empty
                // slot: 1, null, 3 gives "1,,3".
                foreach (object temp in (ArrayList)al)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }

                    if(temp == null || temp is System.DBNull)
                    {
                        sb.Append(string.Empty);
                    }
                    else
                    {
                        sb.Append(temp.ToString());
                    }
                }

                return sb.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
