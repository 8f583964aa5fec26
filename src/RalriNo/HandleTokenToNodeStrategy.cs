/*
 * Turns a lexer's token list into a flat list of nodes, one token at a time, and ends the list
 * with an end marker. The public Run walks the tokens through an enumerator kept in a field and
 * passes each token's text and state to a private dispatcher. The dispatcher hands the token to a
 * Trans helper or builds a simple marker node. TransId can advance that same enumerator to consume
 * a following token, and it can edit the output list directly. The handling strategy held by the
 * instance is passed into the this and key point nodes it creates.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RalriNo
{
    #region HandleTokenToNodeStrategy
    /// <summary>
    /// Holds per-run state in m_curIt, so one instance should not run two conversions at the same
    /// time.
    /// </summary>
    class HandleTokenToNodeStrategy
    {
        #region Construstor   
        /// <summary>
        /// The strategy given here is handed to every ThisNode and KeyPointNode this instance
        /// creates.
        /// </summary>
        public HandleTokenToNodeStrategy(ContextHandleStrategy strategy)
        {
            m_HandleStrategy = strategy;
        }

        /// <summary>
        /// Leaves the strategy null until HandleStrategy is set, so ThisNode and KeyPointNode would
        /// receive null.
        /// </summary>
        public HandleTokenToNodeStrategy()
        { }
        #endregion

        #region Property
        public ContextHandleStrategy HandleStrategy
        {
            get
            {
                return m_HandleStrategy;
            }
            set
            {
                m_HandleStrategy = value;
            }
        }
        #endregion

        /// <summary>
        /// Appends to nodes without clearing it, and skips tokens that convert to null. The end
        /// node is added even when tokens is empty. For example, "3 + 4" yields IntegralNode(3),
        /// PlusNode, IntegralNode(4) and then the end node.
        /// </summary>
        public void Run(List<Token> tokens, List<Node> nodes)
        {
            // Kept in a field so that TransId can call MoveNext on the same enumerator, and the
            // loop below then skips any token TransId consumed.
            m_curIt = tokens.GetEnumerator();
            while (m_curIt.MoveNext())
            {
                Token t = m_curIt.Current;
                // The partly built list is passed in because TransId reads its last node and may
                // remove or insert nodes before the returned one is appended.
                Node node = Run(t.Context, t.Type, nodes);
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
            nodes.Add(new HelperNode(NodeType.eEndNode));
        }

        #region Helper
        /// <summary>
        /// The int state is cast to TransStates, and any state not listed returns null, so Run
        /// drops that token.
        /// </summary>
        private Node Run(string strId, int nState, List<Node> nodes)
        {
            TransStates state = (TransStates)nState;
            switch (state)
            {
                case TransStates.eNumState:
                case TransStates.eNumStateWithE:
                    return TransNum(strId, nState);
                case TransStates.eRealState:
                case TransStates.eRealStateWithE:
                    return TransReal(strId, nState);
                case TransStates.eStringState:
                    return TransString(strId, nState);
                case TransStates.eIDState:
                    return TransId(strId, nState, nodes);
                case TransStates.ePlusOperatorState:
                    return TransPlus(strId, nState);
                case TransStates.eSubtractOperatorState:
                    return TransSubtract(strId, nState);
                case TransStates.eMultiplyOperatorState:
                    return TransMultiply(strId, nState);
                case TransStates.eDivideOperatorState:
                    return TransDivide(strId, nState);
                case TransStates.eSignIdState:
                    return TransSignId(strId, nState);
                case TransStates.ePreParenthesesState:
                    return new HelperNode(NodeType.ePreParenthesesNode);
                case TransStates.eAfterParenthesesState:
                    return new HelperNode(NodeType.eAfterParenthesesNode);
                case TransStates.ePreSquareBracketState:
                    return new HelperNode(NodeType.ePreSquareBracketNode);
                case TransStates.eAfterSquareBracketState:
                    return new HelperNode(NodeType.eAfterSquareBracketNode);
                case TransStates.eCommaState:
                    return new HelperNode(NodeType.eCommaNode);
                case TransStates.eEqualOperatorState:
                    return new EqOperatorNode();
                case TransStates.eDotState:
                    return new HelperNode(NodeType.eDotNode);
                default:
                    return null;                    
            }
        }

        /// <summary>
        /// Int32.Parse uses the current culture and throws FormatException or OverflowException
        /// when the text is not a valid Int32.
        /// </summary>
        private Node TransNum(string strId, int nState)
        {
            return new IntegralNode(Int32.Parse(strId));
        }

        /// <summary>
        /// Double.Parse reads the text with the current culture's number format.
        /// </summary>
        private Node TransReal(string strId, int nState)
        {
            return new RealNode(Double.Parse(strId));
        }

        private Node TransString(string strId, int nState)
        {
			// Removes the first and last character, which are the string delimiters, so "\"abc\""
			// becomes abc. Text shorter than two characters makes Substring throw.
			string actualString = strId.Substring(1, strId.Length - 2);
            return new StringNode(actualString);
        }

        /// <summary>
        /// Matches the uppercased text against keywords and operator spellings. Unknown words fall
        /// through to the key point and context map checks. A null result means no node is emitted.
        /// </summary>
        private Node TransId(string strOriId, int nState, List<Node> nodes)
        {
            string str = strOriId.ToUpper();
            switch (str)
            {
                //mm的单位无需进行处理
                case "mm":
                case "MM":
                    // Returning null drops the unit token, so a number followed by MM yields only
                    // the number node.
                    return null;
                case "TRUE":
                    return new BoolNode(true);
                case "FALSE":
                case "FALS":
                    return new BoolNode(false);
                case "E":
                case "W":
                case "N":
                case "S":
                case "U":
                case "D":
                    return new AxisNode(str);
                case "X":
                case "Y":
                case "Z":
                    // Folds a preceding minus into the axis. For the tokens "-" and "x", the
                    // SubtractNode is removed and AxisNode("-X") is returned. The exact type check
                    // does not match subclasses of SubtractNode.
                    if (nodes.Count > 0 && nodes[nodes.Count - 1].GetType() == typeof(SubtractNode))
                    {
                        nodes.RemoveAt(nodes.Count - 1);
                        return new AxisNode("-" + str);
                    }
                    else
                    {
                        return new AxisNode(str);
                    }
                case "TIMES":
                    return new TimesNode();
                case "ATTRIB":
                    return new HelperNode(NodeType.eAttributeNode);
                case "OF":
                    return new HelperNode(NodeType.eOfNode);
                case "ID":
                    return new HelperNode(NodeType.eObjIdNode);
                case "POLAR":
                    return new HelperNode(NodeType.ePolarNode);
                case "DISTANCE":
                    return new HelperNode(NodeType.eDistNode, str);
                case "FROM":
                    return new HelperNode(NodeType.eFromNode, str);
                case "IS":
                    return new HelperNode(NodeType.eIsNode);
                case "AND":
                    return new AndOperatorNode(NodeType.eAndNode);
                case "LNID":
                    return new HelperNode(NodeType.eLnidNode);
                case "MLNID":
                    return new HelperNode(NodeType.eMLnidNode);
                case "AT":
                    return new HelperNode(NodeType.eAtNode);
                case "AXES":
                    return new HelperNode(NodeType.eAxesNode);
                case "PP":
                    return new HelperNode(NodeType.ePPointNode);
                case "LOCATE":
                    return new HelperNode(NodeType.eLocateNode);
                case "ALL":
                    return new HelperNode(NodeType.eAllNode);
                case "MEM":
                case "MEMB":
                case "MEMBE":
                case "MEMBER":
                    return new HelperNode(NodeType.eMemNode);
                case "WITH":
                    return new HelperNode(NodeType.eWithNode);
                case "THIS":
                    // Gives the node the strategy it needs to resolve this.
                    return new ThisNode(m_HandleStrategy);
                case "RPRO":
                case "CDPL":
                case "CDPR":
                case "TCDP":
                case "TCDD":
                case "CFDP":
                case "DEPL":
                case "LDPR":
                case "DEPR":
                case "DEPD":
                case "LFDP":
                case "PRLS":
                case "TDPR":
                case "PROP":
                case "PRDE":
                case "TFDP":
                    // Each of these codes becomes an IdNode of type eRproNode that carries the
                    // uppercased name.
                    return new IdNode(str, NodeType.eRproNode);
                // Glues the next token onto the keyword. For example, DESIGN followed by para
                // gives ArrayNode("DESIGNPARA"), and the consumed token is not visited again by
                // Run. With no following token, the original spelling becomes a plain IdNode.
                case "DESIGN":
                    if (m_curIt.MoveNext())
                    {
                        string strTemp = str + m_curIt.Current.Context.ToUpper();
                        return new ArrayNode(strTemp, null, null);
                    }
                    return new IdNode(strOriId);
                case "WRT":
                    // Produces two nodes: the wrt sign is added here and Run then appends the
                    // returned of node, so the order is WrtSign followed by Of.
                    nodes.Add(new HelperNode(NodeType.eWrtSign));
                    return new HelperNode(NodeType.eOfNode);
                case "NOT":
                    return new NotOperatorNode();
                case "EQ":
                case "==":
                    return new EqOperatorNode();
                case "NE":
                case "NEQ":
                case "!=":
                    return new NotEqOperatorNode();
                case "GT":
                case ">":
                    return new GreaterThanOperatorNode();
                case "GE":
                case ">=":
                case "GEQ":
                    return new GreaterThanOrEqOperatorNode();
                case "LT":
                case "<":
                    return new LessThanOperatorNode();
                case "LE":
                case "LEQ":
                case "<=":
                    return new LessThanOrEqOperatorNode();
                case "&&":
                    return new AndOperatorNode();
                case "OR":
                case "||":
                    return new OrOperatorNode();
                case "?":
                    return new QuestionNode();
                case ":":
                    return new HelperNode(NodeType.eColonNode);
                default:
                    // The regex is tested on the original spelling and is case-sensitive, so P12
                    // becomes a key point and p12 does not.
                    if (m_Judge.IsMatch(strOriId))
                    {                        
                        // Takes the digits after the leading P, so P12 gives key point number 12.
                        int nKeyPointNum = Int32.Parse(strOriId.Substring(1));
                        return new KeyPointNode(strOriId, nKeyPointNum, HandleStrategy);
                    }
                    else
                    {
                        // Known function and array names get nodes with null arguments. Any other
                        // kind of key, or a name not in the map, becomes an IdNode with the
                        // original spelling.
                        if (ContextMap.kDefaultContextMap.IsKey(str))
                        {
                            ContextMap.IdType idType = ContextMap.kDefaultContextMap.GetKeyType(str);
                            if (idType == ContextMap.IdType.eFunc)
                            {
                                return new FuncNode(str, null, null);
                            }
                            if (idType == ContextMap.IdType.eArray)
                            {
                                return new ArrayNode(str, null, null);
                            }
                        }
                        return new IdNode(strOriId);
                    }
            }
        }

        private Node TransPlus(string strId, int nState)
        {
            return new PlusNode();
        }

        private Node TransSubtract(string strId, int nState)
        {
            return new SubtractNode();
        }

        private Node TransMultiply(string strId, int nState)
        {
            return new MultiplyNode();
        }

        private Node TransDivide(string strId, int nState)
        {
            return new DivideNode();
        }

        /// <summary>
        /// Builds an ordinary IdNode and then changes its type to eSignIdNode.
        /// </summary>
        private Node TransSignId(string strId, int nState)
        {
            Node node = new IdNode(strId);
            node.Type = NodeType.eSignIdNode;
            return node;
        }
        #endregion

        #region data member
        private ContextHandleStrategy m_HandleStrategy;
        /// <summary>
        /// List&lt;Token&gt;.Enumerator is a struct, and keeping it in a field lets the MoveNext
        /// calls in Run and TransId advance the same position.
        /// </summary>
        private List<Token>.Enumerator m_curIt;
        /// <summary>
        /// Matches a whole string made of a capital P followed by one or more digits.
        /// </summary>
        protected static Regex m_Judge = new Regex("^(P)(\\d)+$");
        protected static Regex m_Match = new Regex(@"\d+");
        #endregion
    }
    #endregion
}
