/*
 * Defines a contract for checking, parsing and formatting cell values of one value type in a
 * DataGridView.
 */
using System;
using System.Windows.Forms;

namespace Pelretec.SpecTransaction.ValueTypes
{
    public interface ITypePraser
    {
        Type DimType();
        bool IsInputValid(object obj, DataGridViewCell cell, out string strMessage);
        object ParsingFrom(object obj, DataGridViewCell cell);
        object FormattingTo(object obj, DataGridViewCell cell);
    }
}
