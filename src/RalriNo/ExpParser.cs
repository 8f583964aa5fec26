using System;
using System.Collections.Generic;

namespace RalriNo
{
    /// <summary>
    /// Reads a formula text and evaluates it in a context. The text is scanned into tokens,
    /// HandleTokenToNodeStrategy turns the tokens into nodes, and the nodes are parsed from left
    /// to right on a stack: each node read is pushed, and each grammar rule matched is handed to
    /// RepeatStrategy, which pops the rule's entries and pushes the node it builds. The one node
    /// left is the parse tree; running it gives the value.
    ///
    /// The grammar, from the loosest binding to the tightest:
    ///   exp      := or [ ? exp : exp ]
    ///   or       := and { (OR | ||) and }
    ///   and      := not { (AND | &amp;&amp;) not }
    ///   not      := NOT not | compare
    ///   compare  := sum [ (EQ | NE | GT | GE | LT | LE | = | == | != ...) sum ]
    ///   sum      := term { (+ | -) term }
    ///   term     := unary { (* | / | TIMES) unary }
    ///   unary    := - unary | + unary | postfix
    ///   postfix  := primary { . name }
    ///   primary  := number | string | TRUE | FALSE | ( exp ) | name [ OF ref ] | THIS
    ///             | func [ ( [ exp { [,] exp } ] ) ] | array [ index ] [ OF ref ]
    ///             | ATTRIB attr [ OF ref ] | RPRO-word attr [ OF ref ] | Pn [ OF ref ]
    ///             | position [ (OF | WRT) ref ] | direction | axis IS direction [ (AND | ,) axis IS direction ]
    ///             | POLAR direction DISTANCE sum [ FROM position ] | ID name
    ///             | AT ( exp ref ) | AT ref | AXES ( exp , direction ) | LOCATE ( integer ) position
    ///             | ALL type { ALL type } [ WITH exp ] | ALL MEM ( type )
    ///   index    := [ exp ] | unary                      (PARAM[1], PARAM 1, TWICE PARAM 2)
    ///   attr     := name | array index | axis            (after RPRO-word: name | array index)
    ///   position := axis sum { axis sum }                (E 100 N 200 U 0)
    ///   direction:= axis { sum axis }                    (E, E 45 N, E 45 N 30 U)
    ///   ref      := OF target { OF target }
    ///   target   := name [ integer ] | LNID name | MLNID name | /name . name | MEM integer
    /// </summary>
    public class ExpParser
    {
        private List<Node> m_Nodes = new List<Node>();
        private int m_nPos;
        private Stack<StackNode> m_Stack = new Stack<StackNode>();
        private RepeatStrategy m_Repeat;
        private string m_strExp;

        private ExpParser(string strExp, ContextHandleStrategy context)
        {
            m_strExp = strExp;
            m_Repeat = new RepeatStrategy(context);
            HandleTokenToNodeStrategy handle = new HandleTokenToNodeStrategy(context);
            try
            {
                handle.Run(Scan(strExp), m_Nodes);
            }
            catch (OverflowException)
            {
                throw new ParseException("表达式" + strExp + "中的整数超出范围");
            }
        }

        /// <summary>
        /// Evaluates the formula in the default context (functions and literals only).
        /// </summary>
        public static Variant ParseExp(string strExp)
        {
            return ParseExp(strExp, ContextHandleStrategy.kDefaultContext);
        }

        /// <summary>
        /// Evaluates the formula in context: names, parameters and references are answered by it.
        /// A formula that cannot be read throws ParseException; errors of the evaluation itself
        /// (a missing name, a wrong argument) come out as they are thrown.
        /// </summary>
        public static Variant ParseExp(string strExp, ContextHandleStrategy context)
        {
            ExpParser parser = new ExpParser(strExp, context);
            Node node = parser.Parse();
            node.Run();
            return node.Var;
        }

        /// <summary>
        /// Text that may hold a formula (material and detail texts): a text starting with "(",
        /// a quote or STR is evaluated and its value given as text; any other text is given back
        /// as written, trimmed. This is the rule of the formula function EXPRESSION.
        /// </summary>
        public static string ParseString(string strText, ContextHandleStrategy context)
        {
            List<Variant> vars = new List<Variant>();
            vars.Add(new Variant(strText));
            return context.Expression(vars).ToString();
        }

        #region 词法分析
        /// <summary>
        /// Splits the text into tokens. Blanks separate tokens and are dropped.
        /// </summary>
        private static List<Token> Scan(string strExp)
        {
            List<Token> tokens = new List<Token>();
            if (strExp == null)
            {
                throw new ParseException("表达式为空");
            }

            int i = 0;
            int n = strExp.Length;
            while (i < n)
            {
                char c = strExp[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }

                int nStart = i;
                TransStates state;
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(strExp[i + 1])))
                {
                    state = TransStates.eNumState;
                    while (i < n && char.IsDigit(strExp[i]))
                        i++;
                    if (i < n && strExp[i] == '.')
                    {
                        state = TransStates.eRealState;
                        i++;
                        while (i < n && char.IsDigit(strExp[i]))
                            i++;
                    }
                    if (i < n && (strExp[i] == 'E' || strExp[i] == 'e'))
                    {
                        // An exponent needs digits after the E (and its sign). Without them the
                        // number ends before the E, which is read as the next token ("45E").
                        int j = i + 1;
                        if (j < n && (strExp[j] == '+' || strExp[j] == '-'))
                            j++;
                        if (j < n && char.IsDigit(strExp[j]))
                        {
                            while (j < n && char.IsDigit(strExp[j]))
                                j++;
                            i = j;
                            state = TransStates.eRealStateWithE;
                        }
                        else
                        {
                            state = (state == TransStates.eNumState) ? TransStates.eNumStateWithE : TransStates.eRealStateWithE;
                        }
                    }
                }
                else if (c == '\'' || c == '"' || (c == '|' && !(i + 1 < n && strExp[i + 1] == '|')))
                {
                    int nEnd = strExp.IndexOf(c, i + 1);
                    if (nEnd == -1)
                    {
                        throw new ParseException("表达式" + strExp + "中的字符串没有结束符号" + c);
                    }
                    i = nEnd + 1;
                    state = TransStates.eStringState;
                }
                else if (IsIdChar(c))
                {
                    i++;
                    while (i < n && (IsIdChar(strExp[i]) || char.IsDigit(strExp[i])))
                        i++;
                    state = TransStates.eIDState;
                }
                else if (c == '/' && IsSignIdStart(strExp, i, tokens))
                {
                    i++;
                    while (i < n && !char.IsWhiteSpace(strExp[i]) && "()[],".IndexOf(strExp[i]) == -1)
                        i++;
                    state = TransStates.eSignIdState;
                }
                else
                {
                    string strTwo = i + 1 < n ? strExp.Substring(i, 2) : "";
                    if (strTwo == "==" || strTwo == "!=" || strTwo == ">=" || strTwo == "<=" || strTwo == "&&" || strTwo == "||")
                    {
                        i += 2;
                        state = TransStates.eIDState;
                    }
                    else
                    {
                        i++;
                        switch (c)
                        {
                            case '+': state = TransStates.ePlusOperatorState; break;
                            case '-': state = TransStates.eSubtractOperatorState; break;
                            case '*': state = TransStates.eMultiplyOperatorState; break;
                            case '/': state = TransStates.eDivideOperatorState; break;
                            case '=': state = TransStates.eEqualOperatorState; break;
                            case '(': state = TransStates.ePreParenthesesState; break;
                            case ')': state = TransStates.eAfterParenthesesState; break;
                            case '[': state = TransStates.ePreSquareBracketState; break;
                            case ']': state = TransStates.eAfterSquareBracketState; break;
                            case ',': state = TransStates.eCommaState; break;
                            case '.': state = TransStates.eDotState; break;
                            case '<':
                            case '>':
                            case '?':
                            case ':':
                                state = TransStates.eIDState;
                                break;
                            default:
                                throw new ParseException("表达式" + strExp + "的第" + (nStart + 1) + "个字符" + c + "不能识别");
                        }
                    }
                }

                tokens.Add(new Token(strExp.Substring(nStart, i - nStart), (int)state));
            }
            return tokens;
        }

        private static bool IsIdChar(char c)
        {
            return char.IsLetter(c) || c == '_' || c == '$';
        }

        /// <summary>
        /// A '/' starts a name (/PIPE-1) where no operand stands before it: at the start, after an
        /// operator, a bracket or a comma when a letter follows, and always after OF, ID, AT, WRT,
        /// FROM, LNID or MLNID. Elsewhere it divides.
        /// </summary>
        private static bool IsSignIdStart(string strExp, int i, List<Token> tokens)
        {
            if (i + 1 >= strExp.Length || char.IsWhiteSpace(strExp[i + 1]) || "()[],".IndexOf(strExp[i + 1]) != -1)
            {
                return false;
            }
            if (tokens.Count == 0)
            {
                return true;
            }
            Token last = tokens[tokens.Count - 1];
            switch ((TransStates)last.Type)
            {
                case TransStates.eNumState:
                case TransStates.eNumStateWithE:
                case TransStates.eRealState:
                case TransStates.eRealStateWithE:
                case TransStates.eStringState:
                case TransStates.eSignIdState:
                case TransStates.eAfterParenthesesState:
                case TransStates.eAfterSquareBracketState:
                    return false;
                case TransStates.eIDState:
                    switch (last.Context.ToUpper())
                    {
                        case "OF":
                        case "ID":
                        case "AT":
                        case "WRT":
                        case "FROM":
                        case "LNID":
                        case "MLNID":
                            return true;
                    }
                    return !IsIdChar(last.Context[0]) && IsIdChar(strExp[i + 1]);
                default:
                    return IsIdChar(strExp[i + 1]);
            }
        }
        #endregion

        #region 语法分析
        /// <summary>
        /// Parses the whole node list into one node.
        /// </summary>
        private Node Parse()
        {
            try
            {
                ParseExpression();
                if (!Is(NodeType.eEndNode))
                {
                    throw Error();
                }
                if (m_Stack.Count != 1)
                {
                    throw Error();
                }
                return m_Stack.Pop().Node;
            }
            catch (InvalidCastException)
            {
                // A rule found an entry of another kind than it takes.
                throw Error();
            }
            catch (InvalidOperationException)
            {
                // A rule found fewer entries than it takes.
                throw Error();
            }
        }

        private ParseException Error()
        {
            return new ParseException("表达式" + m_strExp + "的语法不正确(第" + (m_nPos + 1) + "个单词)");
        }

        private Node Peek()
        {
            return Peek(0);
        }

        private Node Peek(int nAhead)
        {
            int n = m_nPos + nAhead;
            return n < m_Nodes.Count ? m_Nodes[n] : m_Nodes[m_Nodes.Count - 1];
        }

        private bool Is(NodeType type)
        {
            Node node = Peek();
            return node is HelperNode && node.Type == type;
        }

        private bool Is(int nAhead, NodeType type)
        {
            Node node = Peek(nAhead);
            return node is HelperNode && node.Type == type;
        }

        /// <summary>
        /// Pushes the current node and moves on.
        /// </summary>
        private void Shift()
        {
            m_Stack.Push(new StackNode(Peek(), -1));
            m_nPos++;
        }

        /// <summary>
        /// The current node has to be a helper of the given kind; it is pushed.
        /// </summary>
        private void Expect(NodeType type)
        {
            if (!Is(type))
            {
                throw Error();
            }
            Shift();
        }

        /// <summary>
        /// The current node has to be a helper of the given kind; it is passed over, as the rule
        /// it closes takes no entry for it.
        /// </summary>
        private void Skip(NodeType type)
        {
            if (!Is(type))
            {
                throw Error();
            }
            m_nPos++;
        }

        /// <summary>
        /// Hands the matched rule to RepeatStrategy and pushes the node it builds.
        /// </summary>
        private void Reduce(RepeatState state)
        {
            Node node = m_Repeat.Repeat(m_Stack, (int)state);
            m_Stack.Push(new StackNode(node, (int)state));
        }

        private bool IsStartOfExpression(Node node)
        {
            if (node is HelperNode)
            {
                switch (node.Type)
                {
                    case NodeType.ePreParenthesesNode:
                    case NodeType.eAttributeNode:
                    case NodeType.ePolarNode:
                    case NodeType.eAtNode:
                    case NodeType.eAxesNode:
                    case NodeType.eLocateNode:
                    case NodeType.eObjIdNode:
                    case NodeType.eAllNode:
                        return true;
                }
                return false;
            }
            if (node is OperatorNode)
            {
                return node is SubtractNode || node is PlusNode || node is NotOperatorNode;
            }
            return node is ExpressNode || node is AxisNode;
        }

        private void ParseExpression()
        {
            ParseOr();
            if (Peek() is QuestionNode)
            {
                Shift();
                ParseExpression();
                Expect(NodeType.eColonNode);
                ParseExpression();
                Reduce(RepeatState.eQuestionExpress);
            }
        }

        private void ParseOr()
        {
            ParseAnd();
            while (Peek() is OrOperatorNode)
            {
                Shift();
                ParseAnd();
                Reduce(RepeatState.eAndOrExpress);
            }
        }

        private void ParseAnd()
        {
            ParseNot();
            while (Peek() is AndOperatorNode)
            {
                Shift();
                ParseNot();
                Reduce(RepeatState.eAndOrExpress);
            }
        }

        private void ParseNot()
        {
            if (Peek() is NotOperatorNode)
            {
                Shift();
                ParseNot();
                Reduce(RepeatState.eNotBool);
                return;
            }
            ParseCompare();
        }

        private void ParseCompare()
        {
            ParseSum();
            Node node = Peek();
            if (node is EqOperatorNode || node is NotEqOperatorNode
                || node is GreaterThanOperatorNode || node is GreaterThanOrEqOperatorNode
                || node is LessThanOperatorNode || node is LessThanOrEqOperatorNode)
            {
                Shift();
                ParseSum();
                Reduce(RepeatState.eEqExpress);
            }
        }

        private void ParseSum()
        {
            ParseTerm();
            while (true)
            {
                Node node = Peek();
                if (node is PlusNode)
                {
                    Shift();
                    ParseTerm();
                    Reduce(RepeatState.eAddExp);
                }
                else if (node is SubtractNode)
                {
                    Shift();
                    ParseTerm();
                    Reduce(RepeatState.eSubstractExp);
                }
                else
                {
                    break;
                }
            }
        }

        private void ParseTerm()
        {
            ParseUnary();
            while (true)
            {
                Node node = Peek();
                if (node is MultiplyNode)
                {
                    Shift();
                    ParseUnary();
                    Reduce(RepeatState.eMutiplyExp);
                }
                else if (node is DivideNode)
                {
                    Shift();
                    ParseUnary();
                    Reduce(RepeatState.eDividExp);
                }
                else if (node is TimesNode)
                {
                    Shift();
                    ParseUnary();
                    Reduce(RepeatState.eTimesExp);
                }
                else
                {
                    break;
                }
            }
        }

        private void ParseUnary()
        {
            Node node = Peek();
            if (node is SubtractNode)
            {
                Shift();
                ParseUnary();
                Reduce(RepeatState.eNegativeExp);
            }
            else if (node is PlusNode)
            {
                m_nPos++;
                ParseUnary();
            }
            else
            {
                ParsePostfix();
            }
        }

        private void ParsePostfix()
        {
            ParsePrimary();
            while (Is(NodeType.eDotNode))
            {
                Shift();
                Node node = Peek();
                if (node is AxisNode)
                {
                    Shift();
                    Reduce(RepeatState.eDotAxsNode);
                    Reduce(RepeatState.eDotNode);
                }
                else if (node is HelperNode && ((HelperNode)node).Id != null)
                {
                    Shift();
                    Reduce(RepeatState.eDotHelperNode);
                }
                else
                {
                    PushName();
                    Reduce(RepeatState.eDotNode);
                }
            }
        }

        /// <summary>
        /// A name in the place of an attribute or a member: a plain name, or a word that is also
        /// a function, an array or an axis name, pushed as the name it is written with.
        /// </summary>
        private void PushName()
        {
            Node node = Peek();
            if (node is FuncNode)
            {
                m_Stack.Push(new StackNode(new IdNode(((FuncNode)node).FunName), -1));
                m_nPos++;
            }
            else if (node is ArrayNode)
            {
                m_Stack.Push(new StackNode(new IdNode(((ArrayNode)node).ArrayName), -1));
                m_nPos++;
            }
            else if (node is IdNode)
            {
                Shift();
            }
            else if (node is AxisNode)
            {
                // An axis letter (X, E ...) used as a name.
                Shift();
                Reduce(RepeatState.eObjAttAxis);
            }
            else
            {
                throw Error();
            }
        }

        private void ParsePrimary()
        {
            Node node = Peek();
            if (node is IntegralNode)
            {
                Shift();
                Reduce(RepeatState.eNumExp);
            }
            else if (node is RealNode)
            {
                Shift();
                Reduce(RepeatState.eRealExp);
            }
            else if (node is StringNode)
            {
                Shift();
                Reduce(RepeatState.eStringExp);
            }
            else if (node is BoolNode)
            {
                Shift();
                Reduce(RepeatState.eBoolExp);
            }
            else if (node is ThisNode)
            {
                Shift();
            }
            else if (node is KeyPointNode)
            {
                Shift();
                if (IsRef())
                {
                    ParseRef();
                    Reduce(RepeatState.ePnRefNode);
                }
                else
                {
                    Reduce(RepeatState.ePnNode);
                }
            }
            else if (node is FuncNode)
            {
                ParseFunction();
            }
            else if (node is ArrayNode)
            {
                ParseArray();
                if (IsRef())
                {
                    Reduce(RepeatState.eAttributeArr);
                    ParseAttributeOf();
                }
                else
                {
                    Reduce(RepeatState.eArrayExpToExpress);
                }
            }
            else if (node is IdNode && node.Type == NodeType.eRproNode)
            {
                Shift();
                if (Peek() is ArrayNode)
                {
                    ParseArray();
                    Reduce(RepeatState.eAttributeRproArr);
                }
                else
                {
                    PushName();
                    Reduce(RepeatState.eAttributeRproId);
                }
                ParseAttributeOf();
            }
            else if (node is IdNode)
            {
                Shift();
                if (IsRef())
                {
                    Reduce(RepeatState.eAttributeId);
                    ParseAttributeOf();
                }
                else
                {
                    Reduce(RepeatState.eVariableExp);
                }
            }
            else if (node is AxisNode)
            {
                if (Is(1, NodeType.eIsNode))
                {
                    ParseOrientation();
                }
                else if (ParseAxes())
                {
                    Reduce(RepeatState.eCoorPos);
                    ParsePositionOf();
                    Reduce(RepeatState.ePos);
                }
                else
                {
                    Reduce(RepeatState.eDir);
                }
            }
            else if (Is(NodeType.ePreParenthesesNode))
            {
                Shift();
                ParseExpression();
                Expect(NodeType.eAfterParenthesesNode);
                Reduce(RepeatState.eBracketExp);
            }
            else if (Is(NodeType.eAttributeNode))
            {
                ParseAttribute();
            }
            else if (Is(NodeType.ePolarNode))
            {
                ParsePolar();
            }
            else if (Is(NodeType.eAtNode))
            {
                ParseAt();
            }
            else if (Is(NodeType.eAxesNode))
            {
                Shift();
                Expect(NodeType.ePreParenthesesNode);
                ParseExpression();
                Expect(NodeType.eCommaNode);
                ParseDirection();
                Skip(NodeType.eAfterParenthesesNode);
                Reduce(RepeatState.eAxesNode);
            }
            else if (Is(NodeType.eLocateNode))
            {
                Shift();
                Expect(NodeType.ePreParenthesesNode);
                if (!(Peek() is IntegralNode))
                {
                    throw Error();
                }
                Shift();
                Skip(NodeType.eAfterParenthesesNode);
                ParsePosition();
                Reduce(RepeatState.eLocateNode);
                Reduce(RepeatState.ePos);
            }
            else if (Is(NodeType.eObjIdNode))
            {
                Shift();
                PushName();
                Reduce(RepeatState.eObjIdNode);
            }
            else if (Is(NodeType.eAllNode))
            {
                ParseAll();
            }
            else
            {
                throw Error();
            }
        }

        /// <summary>
        /// func ( ), func ( exp {[,] exp} ), or func alone (called with no argument).
        /// </summary>
        private void ParseFunction()
        {
            Shift();
            if (!Is(NodeType.ePreParenthesesNode))
            {
                Reduce(RepeatState.eFunNoParam);
                return;
            }
            if (Is(1, NodeType.eAfterParenthesesNode))
            {
                m_nPos += 2;
                Reduce(RepeatState.eFunNoParam);
                return;
            }

            Shift();
            ParseExpression();
            Reduce(RepeatState.eExpFuncParam);
            while (!Is(NodeType.eAfterParenthesesNode))
            {
                if (Is(NodeType.eCommaNode))
                {
                    Shift();
                    ParseExpression();
                    Reduce(RepeatState.eLeftSeperatedParam);
                }
                else if (IsStartOfExpression(Peek()))
                {
                    ParseExpression();
                    Reduce(RepeatState.eLeftFuncParam);
                }
                else
                {
                    throw Error();
                }
            }
            Shift();
            Reduce(RepeatState.eExpFuncParamWithBracket);
            Reduce(RepeatState.eFuncHasParam);
        }

        /// <summary>
        /// array [ exp ], array operand (PARAM 1, TWICE PARAM 2), or the array alone. Leaves the
        /// array node on the stack.
        /// </summary>
        private void ParseArray()
        {
            Shift();
            if (Is(NodeType.ePreSquareBracketNode))
            {
                Shift();
                ParseExpression();
                Expect(NodeType.eAfterSquareBracketNode);
                Reduce(RepeatState.eArrayExp);
            }
            else if (IsStartOfExpression(Peek()) && !(Peek() is AxisNode) && !(Peek() is NotOperatorNode))
            {
                ParseUnary();
                Reduce(RepeatState.eFunSingleParam);
            }
        }

        /// <summary>
        /// ATTRIB name | ATTRIB array index | ATTRIB axis | ATTRIB RPRO-word name/array, then an
        /// optional OF ref.
        /// </summary>
        private void ParseAttribute()
        {
            Shift();
            Node node = Peek();
            if (node is IdNode && node.Type == NodeType.eRproNode)
            {
                Shift();
                if (Peek() is ArrayNode)
                {
                    ParseArray();
                    Reduce(RepeatState.eAttributeRproArr);
                }
                else
                {
                    PushName();
                    Reduce(RepeatState.eObjAttRpro);
                }
            }
            else if (node is ArrayNode)
            {
                ParseArray();
                Reduce(RepeatState.eAttributeArr);
            }
            else if (node is AxisNode)
            {
                Shift();
                Reduce(RepeatState.eObjAttAxis);
                Reduce(RepeatState.eAttributeId);
            }
            else
            {
                PushName();
                Reduce(RepeatState.eAttributeId);
            }
            ParseAttributeOf();
        }

        /// <summary>
        /// Makes the attribute on the stack an operand; with OF ref, it is read from the
        /// referenced object.
        /// </summary>
        private void ParseAttributeOf()
        {
            if (IsRef())
            {
                ParseRef();
                Reduce(RepeatState.eObjAttRef);
            }
            else
            {
                Reduce(RepeatState.eAttributeToE);
            }
        }

        private bool IsRef()
        {
            return Is(NodeType.eOfNode) || (Is(NodeType.eWrtSign) && Is(1, NodeType.eOfNode));
        }

        /// <summary>
        /// OF target { OF target }: leaves one RefNode, the head of the chain.
        /// </summary>
        private void ParseRef()
        {
            ParseRefTarget();
            while (IsRef())
            {
                ParseRefTarget();
                Reduce(RepeatState.eRefRef);
            }
        }

        private void ParseRefTarget()
        {
            if (Is(NodeType.eWrtSign))
            {
                m_nPos++;
            }
            Expect(NodeType.eOfNode);
            if (Is(NodeType.eLnidNode))
            {
                Shift();
                PushName();
                Reduce(RepeatState.eRefLnid);
                return;
            }
            if (Is(NodeType.eMLnidNode))
            {
                Shift();
                PushName();
                Reduce(RepeatState.eRefMlnid);
                return;
            }
            if (Is(NodeType.eMemNode))
            {
                m_Stack.Push(new StackNode(new IdNode("MEM"), -1));
                m_nPos++;
            }
            else
            {
                PushName();
            }
            if (Peek() is IntegralNode)
            {
                Shift();
                Reduce(RepeatState.eRefNum);
            }
            else if (Is(NodeType.eDotNode))
            {
                m_nPos++;
                PushName();
                Reduce(RepeatState.eFullRef);
            }
            else
            {
                Reduce(RepeatState.eRefId);
            }
        }

        /// <summary>
        /// An axis with its expressions: "E 100 N 200" is a position, "E" and "E 45 N" are
        /// directions. Leaves a CoorPosNode (true) or a DirNode (false) on the stack.
        /// </summary>
        private bool ParseAxes()
        {
            Shift();
            Node node = Peek();
            if (!IsStartOfExpression(node) || node is AxisNode || node is NotOperatorNode)
            {
                Reduce(RepeatState.eAxis);
                return false;
            }
            ParseSum();
            if (!(Peek() is AxisNode))
            {
                Reduce(RepeatState.eAxisExp);
                return true;
            }
            if (ParseAxes())
            {
                Reduce(RepeatState.eAxisExpPos);
                return true;
            }
            Reduce(RepeatState.eAxisExpDir);
            return false;
        }

        private void ParseDirection()
        {
            if (!(Peek() is AxisNode) || ParseAxes())
            {
                throw Error();
            }
        }

        private void ParsePosition()
        {
            if (!(Peek() is AxisNode) || !ParseAxes())
            {
                throw Error();
            }
            Reduce(RepeatState.eCoorPos);
            ParsePositionOf();
        }

        /// <summary>
        /// position OF ref / position WRT ref: the position is taken from the referenced object.
        /// </summary>
        private void ParsePositionOf()
        {
            if (IsRef())
            {
                ParseRef();
                Reduce(RepeatState.eRelativePos);
            }
        }

        /// <summary>
        /// axis IS direction [ (AND | ,) axis IS direction ].
        /// </summary>
        private void ParseOrientation()
        {
            ParseSingleOri();
            Node node = Peek();
            if ((node is AndOperatorNode || Is(NodeType.eCommaNode)) && Peek(1) is AxisNode && Is(2, NodeType.eIsNode))
            {
                Shift();
                ParseSingleOri();
                Reduce(RepeatState.eOri);
            }
        }

        private void ParseSingleOri()
        {
            Shift();
            Expect(NodeType.eIsNode);
            ParseDirection();
            Reduce(RepeatState.eSingleOri);
        }

        /// <summary>
        /// POLAR direction DISTANCE sum [ FROM position ]; without FROM the distance is measured
        /// from the origin.
        /// </summary>
        private void ParsePolar()
        {
            Shift();
            ParseDirection();
            Expect(NodeType.eDistNode);
            ParseSum();
            if (Is(NodeType.eFromNode))
            {
                Shift();
                ParsePosition();
            }
            else
            {
                m_Stack.Push(new StackNode(new HelperNode(NodeType.eFromNode), -1));
                m_Stack.Push(new StackNode(new CoorPosNode("E", new IntegralNode(0), null), -1));
            }
            Reduce(RepeatState.ePolarPos);
            Reduce(RepeatState.ePos);
        }

        /// <summary>
        /// AT ( exp ref ): point exp of the referenced object; AT ref: its origin.
        /// </summary>
        private void ParseAt()
        {
            Shift();
            if (Is(NodeType.ePreParenthesesNode))
            {
                Shift();
                ParseExpression();
                ParseRef();
                Skip(NodeType.eAfterParenthesesNode);
                Reduce(RepeatState.eAtPos);
            }
            else
            {
                ParseRef();
                Reduce(RepeatState.eAtRefNode);
            }
            Reduce(RepeatState.ePos);
        }

        /// <summary>
        /// ALL type { ALL type } [ WITH exp ], or ALL MEM ( type ).
        /// </summary>
        private void ParseAll()
        {
            ParseAllType();
            while (Is(NodeType.eAllNode))
            {
                ParseAllType();
                Reduce(RepeatState.eTwoTypeNode);
            }
            if (Is(NodeType.eWithNode))
            {
                Shift();
                ParseExpression();
                Reduce(RepeatState.eConditionNode);
            }
        }

        private void ParseAllType()
        {
            if (Is(1, NodeType.eMemNode))
            {
                m_nPos += 2;
                Expect(NodeType.ePreParenthesesNode);
                PushName();
                Expect(NodeType.eAfterParenthesesNode);
                Reduce(RepeatState.eAllMemNode);
                return;
            }
            Shift();
            PushName();
            Reduce(RepeatState.eAllTypeNode);
        }
        #endregion
    }
}
