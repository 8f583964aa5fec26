namespace RalriNo
{
    /// <summary>
    /// The final state the scanner of ExpParser is in when a token ends; it is the token's kind
    /// (Token.Type), which HandleTokenToNodeStrategy turns into a node.
    /// </summary>
    public enum TransStates
    {
        /// <summary>digits</summary>
        eNumState,
        /// <summary>digits directly followed by an E that starts no exponent ("45E"): the token is
        /// the digits, and the E is scanned as the next token</summary>
        eNumStateWithE,
        /// <summary>digits with a decimal point</summary>
        eRealState,
        /// <summary>a number with an exponent ("1E3", "2.5E-2"), or a real directly followed by an
        /// E that starts no exponent</summary>
        eRealStateWithE,
        /// <summary>text between quotes, the quotes included</summary>
        eStringState,
        /// <summary>a name, a keyword, or one of the symbols == != &lt; &lt;= &gt; &gt;= &amp;&amp; || ? :</summary>
        eIDState,
        /// <summary>a name that starts with '/', such as /PIPE-1</summary>
        eSignIdState,
        ePlusOperatorState,
        eSubtractOperatorState,
        eMultiplyOperatorState,
        eDivideOperatorState,
        /// <summary>a single '='</summary>
        eEqualOperatorState,
        ePreParenthesesState,
        eAfterParenthesesState,
        ePreSquareBracketState,
        eAfterSquareBracketState,
        eCommaState,
        eDotState
    }
}
