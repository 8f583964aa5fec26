using System;
using System.Windows.Forms;
using Pelretec.SpecTransaction.ValueTypes;

namespace Pelretec.SpecTransaction.ValueTypes
{
    //DLDY:整数类型数据解析器
    class PraserForInt : ITypePraser
    {
        public bool IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
        {
            try
            {
                strMessage = null;

                if (obj == null || obj is System.DBNull)
                {
                    return true;
                }

                // An int already in the cell is accepted as it is. Any other non-string type
                // throws and is reported as not convertible.
                if (obj is int)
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

                    // The check uses double.Parse, so "3.7" passes here as valid input for an
                    // integer; a value outside the Int32 range is reported.
                    int nValue = checked((int)double.Parse((string)obj));

                    return true;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
            catch
            {
                strMessage = string.Format("'{0}'不能转换为'整数(Int32)'！", obj);
                return false;
            }
        }

        public object ParsingFrom(object obj, DataGridViewCell cell)
        {
            try
            {
                // An empty input keeps the cell's existing value, so clearing the cell does not
                // clear it.
                if (obj == null || obj is System.DBNull)
                {
                    return cell.Value;
                }

                if (obj is string)
                {
                    string str = (string)obj;
                    if (str.Trim() == string.Empty)
                    {
                        return cell.Value;
                    }

                    // The cast truncates toward zero: "3.7" gives 3 and "-3.7" gives -3. A value
                    // outside the Int32 range throws here, because the cast is checked,
                    // so the cell keeps its existing value.
                    return checked((int)double.Parse((string)obj));
                }

                return cell.Value;
            }
            catch (System.Exception)
            {
                return cell.Value;
            }
        }

        public Type DimType()
        {
            return typeof(Int32);
        }

        public object FormattingTo(object obj, DataGridViewCell cell)
        {
            if (obj != null)
            {
                return obj.ToString();
            }

            return string.Empty;
        }

    }
}
