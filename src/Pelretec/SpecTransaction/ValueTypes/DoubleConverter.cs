/*
 * Checks, converts and formats Double cell values through the inherited DoubleConverter, reached
 * only via the explicit ITypePraser members. Null, DBNull and an exact empty string count as valid
 * input and parse to null.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelretec.SpecTransaction.ValueTypes
{
    //DLDY:Double类型数据解析器
    class DoubleConverter : System.ComponentModel.DoubleConverter, ITypePraser
    {
        private static readonly Type SOURCE_TYPE = typeof(Double);
        private static readonly Type DIM_TYPE = typeof(System.String);


        /// <summary>
        /// Reports Double as the type this parser yields, while DIM_TYPE (string) is the target
        /// type of FormattingTo.
        /// </summary>
        Type ITypePraser.DimType()
        {
            return SOURCE_TYPE;
        }

        bool ITypePraser.IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
        {
            strMessage = null;
            if (obj == null || obj is System.DBNull)
            {
                return true;
            }

            // Only a zero-length string is caught here; any other text, including spaces, goes to
            // the converter.
            if (obj is string && (string)obj == string.Empty)
            {
                return true;
            }

            try
            {
                base.ConvertFrom(obj);

                return true;
            }
            catch (Exception ex)
            {
                strMessage = ex.Message;
                return false;
            }
        }

        object ITypePraser.ParsingFrom(object obj, DataGridViewCell cell)
        {
            if (obj == null || obj is System.DBNull)
            {
                return null;
            }

            if (obj is string && (string)obj == string.Empty)
            {
                return null;
            }

            // There is no catch here, so text the converter rejects throws to the caller.
            // IsInputValid reports the same failure as a message instead.
            return base.ConvertFrom(obj);
        }

        object ITypePraser.FormattingTo(object obj, DataGridViewCell cell)
        {
            return base.ConvertTo(obj, DIM_TYPE);
        }
    }
}
