using System;

namespace RalriNo
{
    /// <summary>
    /// A formula that cannot be read (bad character, unexpected token) or a value of the wrong
    /// type for an operation.
    /// </summary>
    public class ParseException : Exception
    {
        public ParseException(string strMsg)
            : base(strMsg)
        {
        }
    }
}
