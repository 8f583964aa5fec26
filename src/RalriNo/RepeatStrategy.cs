/*
 * Performs the reduction step of a stack-based parser. Repeat takes the parse stack and a state
 * number cast to RepeatState, then dispatches to the handler for that grammar rule. Each handler
 * pops the rule's symbols from the top of the stack, so they come off in reverse input order
 * (rightmost first). It then wires the popped nodes into one tree node and returns it in their
 * place. Punctuation and keyword symbols are popped and discarded. Nodes that need to resolve
 * names, functions or references receive the shared ContextHandleStrategy. That strategy must be
 * supplied through the constructor or the Strategy setter before Repeat is called, or those nodes
 * get a null Context.
 */
using System;
using System.Collections.Generic;

namespace RalriNo
{
    class RepeatStrategy
    {
        /// <summary>
        /// Shared by every node built in this class that takes a Context or strategy argument. It
        /// stays null if the parameterless constructor is used and Strategy is never set.
        /// </summary>
        ContextHandleStrategy m_pFuncStrategy = null;
        public ContextHandleStrategy Strategy
        {            
            set { m_pFuncStrategy = value; }            
        }

        public RepeatStrategy()
        { }

        public RepeatStrategy(ContextHandleStrategy strategy)
        {
            m_pFuncStrategy = strategy;
        }

       //需要对展开后形成的节点做一件必要的处理
       public Node Repeat(Stack<StackNode> stackNodes, int nState)
        {
            // The number must match a RepeatState value. Any value not listed in the switch
            // reaches the default case and throws ParseException.
            RepeatState state = (RepeatState)nState;

            switch (state)
            {
                case RepeatState.eNumExp:
                case RepeatState.eRealExp:
                case RepeatState.eStringExp:
                case RepeatState.eBoolExp:
                    return RepeatSingleExpress(stackNodes);

                case RepeatState.eVariableExp:
                    return RepeatVariableExpress(stackNodes);

                case RepeatState.eBracketExp:
                    return RepeatParentheses(stackNodes);

                case RepeatState.eNegativeExp:
                    return RepeatNegativeExpress(stackNodes);

                case RepeatState.eAddExp:
                case RepeatState.eSubstractExp:
                case RepeatState.eMutiplyExp:
                case RepeatState.eDividExp:
                case RepeatState.eTimesExp:
                case RepeatState.eEqExpress:
                case RepeatState.eAndOrExpress:
                    return RepeatOperator(stackNodes);

                case RepeatState.eQuestionExpress:
                    return RepeatQuestion(stackNodes);

                case RepeatState.eFunNoParam:
                    return RepeatFuncNoParam(stackNodes);

                case RepeatState.eFunSingleParam:
                    return RepeatFuncSingleParam(stackNodes);
                
                case RepeatState.eFuncHasParam:
                    return RepeatFuncHasParam(stackNodes);

                case RepeatState.eExpFuncParam:
                    return RepeatExpFuncParam(stackNodes);

                case RepeatState.eLeftFuncParam:
                    return RepeatLeftFuncParam(stackNodes);

                //注意eFuncSingleParam 和eArrayExp 的合并
                case RepeatState.eArrayExpToExpress:
                    return RepeatArrayToExp(stackNodes);

                case RepeatState.eArrayExp:
                    return RepeatArray(stackNodes);

                case RepeatState.eAttributeArr:
                    return RepeatAttributeArr(stackNodes);

                case RepeatState.eAttributeId:
                    return RepeatAttributeId(stackNodes);

                case RepeatState.eAttributeToE:
                    return RepeatAttributeToExp(stackNodes);

                case RepeatState.eObjAttAxis:
                    return RepeatObjAttAxis(stackNodes);

                case RepeatState.eObjAttRef:
                    return RepeatObjAttRef(stackNodes);

                case RepeatState.eObjAttRpro:
                    return RepeatObjAttRpro(stackNodes);

                case RepeatState.eAttributeRproId:
                    return RepeatAttributeRproId(stackNodes);

                case RepeatState.eAttributeRproArr:
                    return RepeatAttributeRproArr(stackNodes);

                case RepeatState.eLeftSeperatedParam:
                    return RepeatLeftSeperatedParam(stackNodes);

                case RepeatState.eExpFuncParamWithBracket:
                    return RepeatExpFuncParamWithBracket(stackNodes);

                case RepeatState.eAxis:
                    return RepeatAxis(stackNodes);

                case RepeatState.eAxisExp:
                    return RepeatAxisExp(stackNodes);

                case RepeatState.eAxisExpDir:
                    return RepeatAxisExpDir(stackNodes);

                case RepeatState.eAxisExpPos:
                    return RepeatAxisExpPos(stackNodes);

                case RepeatState.ePos:
                    return RepeatPosExp(stackNodes);

                case RepeatState.eDir:
                    return RepeatDirExp(stackNodes);

                case RepeatState.ePolarPos:
                    return RepeatPolarPos(stackNodes);

                case RepeatState.eCoorPos:                    
                    return RepeatCoorPos(stackNodes);
                
                case RepeatState.eSingleOri:
                    return RepeatSingleOri(stackNodes);

                case RepeatState.eOri:
                    return RepeatOri(stackNodes);

                case RepeatState.eRefId:
                    return RepeatRefId(stackNodes);

                case RepeatState.eRefNum:
                    return RepeatNum(stackNodes);

                case RepeatState.eRefRef:
                    return RepeatRefRef(stackNodes);

                case RepeatState.eRefLnid:
                    return RepeatRefLnid(stackNodes);

                case RepeatState.eRefMlnid:
                    return RepeatRefMlnid(stackNodes);

                case RepeatState.eFullRef:
                    return RepeatFullRef(stackNodes);

                case RepeatState.eRelativePos:
                    return RepeatRelativePos(stackNodes);

                case RepeatState.eAtPos:
                    return RepeatAtPos(stackNodes);

                case RepeatState.eAxesNode:
                    return RepeatAxesNode(stackNodes);

                case RepeatState.eObjIdNode:
                    return RepeatObjIdNode(stackNodes);

                case RepeatState.eAtLnid:
                    return RepeatAtLnidNode(stackNodes);
                    
                case RepeatState.eAtRefNode:
                    return RepeatAtRefNode(stackNodes);

                case RepeatState.eLocateNode:
                    return RepeatLocateNode(stackNodes);

                case RepeatState.eWrtRef:
                    return RepeatWrtRef(stackNodes);

                case RepeatState.eNotBool:
                    return RepeatNotBoolNode(stackNodes);

                case RepeatState.eDotNode:
                    return RepeatDotNode(stackNodes);
                    
                case RepeatState.eDotHelperNode:
                    return RepeatDotHelperNode(stackNodes);

                case RepeatState.eDotAxsNode:
                    return RepeatDotAxsNode(stackNodes);

                case RepeatState.ePnNode:
                    return RepeatPnNode(stackNodes);

                case RepeatState.ePnRefNode:
                    return RepeatePnRefNode(stackNodes);

                case RepeatState.eAllTypeNode:
                    return RepeateAllTypeNode(stackNodes);

                case RepeatState.eAllMemNode:
                    return RepeateAllMemNode(stackNodes);

                case RepeatState.eTwoTypeNode:
                    return RepeateTwoTypeNode(stackNodes);

                case RepeatState.eConditionNode:
                    return RepeateConditionNode(stackNodes);
            
                default:
                    throw new ParseException("don't handle this repeated state !");
            }    
        }

        /// <summary>
        /// Returns only the tree node held by the stack entry and drops the rest of the StackNode.
        /// An empty stack makes Stack.Pop throw InvalidOperationException, so each handler relies
        /// on the caller's state having the exact number of symbols it pops.
        /// </summary>
        Node PopUp(Stack<StackNode> stackNodes)
        {
            StackNode node = stackNodes.Pop();
            return node.Node;
        }             

        /// <summary>
        /// Int, real, string and bool literals keep their value and node object. Only their tag
        /// changes to eExpressNode, so later rules treat them as a general expression.
        /// </summary>
        Node RepeatSingleExpress(Stack<StackNode> stackNodes)
        {
            Node node = PopUp(stackNodes);
            node.Type = NodeType.eExpressNode;
            return node;
        }

        /// <summary>
        /// A variable name becomes an expression. It gets the context strategy so its value can be
        /// looked up when it runs.
        /// </summary>
        Node RepeatVariableExpress(Stack<StackNode> stackNodes)
        {
            IdNode node = (IdNode)PopUp(stackNodes);
            node.Type = NodeType.eExpressNode;
            node.Context = m_pFuncStrategy;
            return node;
        }

        /// <summary>
        /// For "a + b" the stack holds a, +, b with b on top, so the pops yield right, operator,
        /// left in that order. The operator node parsed earlier becomes the parent, and the same
        /// handler serves every binary state listed in Repeat.
        /// </summary>
        Node RepeatOperator(Stack<StackNode> stackNodes)
        {
            Node rightNode = PopUp(stackNodes);
            OperatorNode opNode = (OperatorNode)PopUp(stackNodes);
            Node leftNode = PopUp(stackNodes);
            opNode.LeftNode = leftNode;
            opNode.RightNode = rightNode;   
            opNode.Type = NodeType.eExpressNode;
            return opNode;            
        }

        /// <summary>
        /// Discards the two bracket symbols and returns the inner node itself, so grouping adds no
        /// node to the tree.
        /// </summary>
        Node RepeatParentheses(Stack<StackNode> stackNodes)
        {
            PopUp(stackNodes); //PopUp LeftParentheses
            Node node = PopUp(stackNodes);
            PopUp(stackNodes); //PopUp RightParentheses
            return node;
        }
                
        /// <summary>
        /// Unary minus reuses the binary minus operator node with a constant 0 as the left operand:
        /// "-5" becomes 0 - 5 and yields -5 when run.
        /// </summary>
        Node RepeatNegativeExpress(Stack<StackNode> stackNodes)
        {
            Node rightExp = PopUp(stackNodes);
            
            // The 0 must be an integral node so that subtracting from it leaves the operand's own
            // numeric type to the Variant arithmetic.
            IntegralNode intNode = new IntegralNode(0);
            Node op = PopUp(stackNodes);
            
            OperatorNode minusNode = (OperatorNode)op;
            minusNode.LeftNode = intNode;
            minusNode.RightNode = rightExp;

            minusNode.Type = NodeType.eExpressNode;
            return minusNode;            
        }

        Node RepeatFuncNoParam(Stack<StackNode> stackNodes)
        {
            FuncNode funcNode = (FuncNode)PopUp(stackNodes);
            funcNode.Type = NodeType.eExpressNode;
            funcNode.Context = m_pFuncStrategy;
            return funcNode;
        }

        /// <summary>
        /// Combines an ArrayNode with a following expression that has no brackets around it. The
        /// result is the same eArrayExpNode shape that RepeatArray builds from the bracketed form.
        /// </summary>
        Node RepeatFuncSingleParam(Stack<StackNode> stackNodes)
        {   
            //只需合并eArrayExpToExpress 和generalArrayExp  
            ExpressNode singleNode = (ExpressNode)PopUp(stackNodes);
            ArrayNode arrayNode = (ArrayNode)PopUp(stackNodes);
            arrayNode.ExpNode = singleNode;
            arrayNode.Context = m_pFuncStrategy;
            arrayNode.Type = NodeType.eArrayExpNode;
            return arrayNode;
        }

        /// <summary>
        /// The top entry is the head of the argument list built by the parameter handlers below,
        /// and the function node sits under it.
        /// </summary>
        Node RepeatFuncHasParam(Stack<StackNode> stackNodes)
        {
            LeftParamNode paramNode = (LeftParamNode)PopUp(stackNodes);
            FuncNode func = (FuncNode)PopUp(stackNodes);
            func.Context = m_pFuncStrategy;
            func.LeftParam = paramNode;
            func.Type = NodeType.eExpressNode;
            return func;
        }
                
        /// <summary>
        /// Starts an argument list with one entry. Further arguments are appended to it by
        /// RepeatLeftFuncParam or RepeatLeftSeperatedParam.
        /// </summary>
        Node RepeatExpFuncParam(Stack<StackNode> stackNodes)
        {
            LeftParamNode node = new LeftParamNode();
            node.ExpNode = (ExpressNode)PopUp(stackNodes);
            return node;
        }

        /// <summary>
        /// Walks the LeftParam chain to its tail and appends the new argument there, returning the
        /// head. For f(a, b, c) the chain stays a → b → c, in source order. Each append costs time
        /// in proportion to the list length.
        /// </summary>
        Node RepeatLeftFuncParam(Stack<StackNode> stackNodes)
        {                                    
            LeftParamNode node = new LeftParamNode();
            node.ExpNode = (ExpressNode)PopUp(stackNodes);
            
            LeftParamNode nodeLeft = (LeftParamNode) PopUp(stackNodes);
            LeftParamNode nodeTemp = nodeLeft;

            while (nodeTemp.LeftParam != null)
            {
                nodeTemp = nodeTemp.LeftParam;
            }
            nodeTemp.LeftParam = node;
            return nodeLeft;
        }

        /// <summary>
        /// Same tail append as RepeatLeftFuncParam, but a '|' separator lies between the list and
        /// the new expression and is discarded.
        /// </summary>
        Node RepeatLeftSeperatedParam(Stack<StackNode> stackNodes)
        {
            LeftParamNode node = new LeftParamNode();
            node.ExpNode = (ExpressNode)PopUp(stackNodes);
            PopUp(stackNodes);                                 // pop seperator -- '|'
            LeftParamNode nodeLeft = (LeftParamNode) PopUp(stackNodes);
            LeftParamNode nodeTemp = nodeLeft;

            while (nodeTemp.LeftParam != null)
            {
                nodeTemp = nodeTemp.LeftParam;
            }
            nodeTemp.LeftParam = node;
            return nodeLeft;
        }

        /// <summary>
        /// Strips the enclosing pair of symbols from a bracketed function argument and returns the
        /// inner node, like RepeatParentheses.
        /// </summary>
        Node RepeatExpFuncParamWithBracket(Stack<StackNode> stackNodes)
        {
            PopUp(stackNodes);
            Node node = PopUp(stackNodes);
            PopUp(stackNodes);
            return node;
        }
        
        /// <summary>
        /// Stack layout, top first, is "]", index expression, "[", array name. The index is stored
        /// on the ArrayNode itself, which becomes the array-access expression.
        /// </summary>
        Node RepeatArray(Stack<StackNode> stackNodes)
        {
            PopUp(stackNodes); // RightArrayIndex
            ExpressNode expNode = (ExpressNode)PopUp(stackNodes);
            PopUp(stackNodes); // LeftArrayIndex
            ArrayNode arrNode = (ArrayNode)PopUp(stackNodes);
            arrNode.ExpNode = expNode;
            arrNode.Context = m_pFuncStrategy;
            arrNode.Type = NodeType.eArrayExpNode;
            return arrNode;         
        }
      
        Node RepeatArrayToExp(Stack<StackNode> stackNodes)
        {
            ArrayNode node = (ArrayNode)PopUp(stackNodes);            
            node.Type = NodeType.eExpressNode;
            return node;
        }

        /// <summary>
        /// Removes an eAttributeNode marker only when it is on top. It does nothing on an empty
        /// stack, so the attribute rules below reduce the same way whether or not that marker
        /// precedes them.
        /// </summary>
        void PopUpAttributeNode(Stack<StackNode> stackNodes){
            if (stackNodes.Count == 0)
            {
                return;
            }
            if (stackNodes.Peek().Node.Type == NodeType.eAttributeNode)
            {
                PopUp(stackNodes);
            }
        
        }
        
        /// <summary>
        /// An attribute written without an owning object passes null as the object id.
        /// </summary>
        Node RepeatAttributeArr(Stack<StackNode> stackNodes)
        {
            ArrayNode array = (ArrayNode) PopUp(stackNodes);
            PopUpAttributeNode(stackNodes);
            return new ObjectAttributeNodeWithArray(null, array, m_pFuncStrategy);

        }

        Node RepeatAttributeId(Stack<StackNode> stackNodes)
        {
            IdNode attrId = (IdNode)PopUp(stackNodes);
            PopUpAttributeNode(stackNodes);
            return new ObjectAttributeNodeWithId(null, attrId, m_pFuncStrategy);
        }

        /// <summary>
        /// An axis name used as an attribute is turned into a plain IdNode with the same Id, so the
        /// attribute rules can treat it like any identifier.
        /// </summary>
        Node RepeatObjAttAxis(Stack<StackNode> stackNodes)
        {
            AxisNode axisNode = (AxisNode)PopUp(stackNodes);
            return new IdNode(axisNode.Id);
        }

        Node RepeatAttributeToExp(Stack<StackNode> stackNodes)
        {
            Node node = PopUp(stackNodes);            
            node.Type = NodeType.eExpressNode;
            return node;
        }

        /// <summary>
        /// The reference is on top and the attribute node lies under it. Both are kept together in
        /// one ObjAttRefNode.
        /// </summary>
        Node RepeatObjAttRef(Stack<StackNode> stackNodes)
        {
            RefNode refNode = (RefNode)PopUp(stackNodes);            
            ObjectAttributeNode objAttr = (ObjectAttributeNode)PopUp(stackNodes);

            return new ObjAttRefNode(objAttr, refNode);
        }
        
        /// <summary>
        /// The attribute id is on top and the owning object's id is under it. Only the object's Id
        /// string is passed on, and its IdNode is dropped.
        /// </summary>
        Node RepeatObjAttRpro(Stack<StackNode> stackNodes)
        {
            IdNode attrId = (IdNode)PopUp(stackNodes);
            IdNode objId = (IdNode)PopUp(stackNodes);
                        
            PopUpAttributeNode(stackNodes);
            return new ObjectAttributeNodeWithId(objId.Id, attrId, m_pFuncStrategy);
        }

        /// <summary>
        /// Builds the same node as RepeatObjAttRpro, for the state reached through a different
        /// grammar path.
        /// </summary>
        Node RepeatAttributeRproId(Stack<StackNode> stackNodes)
        {
            IdNode attrId = (IdNode)PopUp(stackNodes);
            IdNode objId = (IdNode)PopUp(stackNodes);
            PopUpAttributeNode(stackNodes);
            return new ObjectAttributeNodeWithId(objId.Id, attrId, m_pFuncStrategy);
        }

        /// <summary>
        /// Like RepeatAttributeRproId but with an array-indexed attribute, so an ArrayNode replaces
        /// the attribute IdNode.
        /// </summary>
        Node RepeatAttributeRproArr(Stack<StackNode> stackNodes)
        {
            ArrayNode array = (ArrayNode)PopUp(stackNodes);
            IdNode objId = (IdNode)PopUp(stackNodes);
            PopUpAttributeNode(stackNodes);
            return new ObjectAttributeNodeWithArray(objId.Id, array, m_pFuncStrategy);
        }
       

        //注意重新设计轴坐标的语法树， 为支持(dir, dir) 和 dir两种语法
        Node RepeatAxis(Stack<StackNode> stackNodes)
        {
            // A bare axis becomes a direction with no next direction and no expression.
            AxisNode axisNode = (AxisNode)PopUp(stackNodes);
            return new DirNode(axisNode.Id, null, null);
        }

        /// <summary>
        /// An axis followed by a coordinate expression starts a coordinate-position list. Passing
        /// null as the third argument marks it as the last element.
        /// </summary>
        Node RepeatAxisExp(Stack<StackNode> stackNodes)
        {
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);
            
            AxisNode axisNode = (AxisNode)PopUp(stackNodes);
            return new CoorPosNode(axisNode.Id, exp, null);
        }

        /// <summary>
        /// Stack, top first: an existing direction list, an expression, an axis. The loop finds the
        /// list's tail and links the new axis direction after it. The expression is stored on that
        /// old tail, not on the new node. The axis that appears earlier in the input therefore ends
        /// up after the entries already in the list, and the list head is returned.
        /// </summary>
        Node RepeatAxisExpDir(Stack<StackNode> stackNodes)
        {
            DirNode listDir = (DirNode)PopUp(stackNodes);
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);                                                           
            AxisNode axisNode = (AxisNode)PopUp(stackNodes);                                                                     
            DirNode node = new DirNode(axisNode.Id);                                                          

            //把前面node插在列表最后
            DirNode tmp = listDir;
            while (tmp != null)
            {   
                if (tmp.GetDirNode() != null)
                {
                    tmp = tmp.GetDirNode();
                }
                else
                {
                    tmp.SetDirNode(node);
                    tmp.SetExpNode(exp);
                    break;
                }
            }
            return listDir;
        }

        /// <summary>
        /// Unlike the direction list, a coordinate list grows at the front: the new axis node
        /// receives the already-reduced list as its third argument, the slot RepeatAxisExp fills
        /// with null.
        /// </summary>
        Node RepeatAxisExpPos(Stack<StackNode> stackNodes)
        {
            CoorPosNode listPos = (CoorPosNode)PopUp(stackNodes);
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);                                                           
            AxisNode axisNode = (AxisNode)PopUp(stackNodes);                                                                                                  
            
            return new CoorPosNode(axisNode.Id, exp, listPos);
        }

        /// <summary>
        /// Only retags the reduced position as ePosNode, so it can be used where a position is
        /// expected.
        /// </summary>
        Node RepeatCoorPos(Stack<StackNode> stackNodes)
        {
            PosNode posNode = (PosNode)PopUp(stackNodes);
            posNode.Type = NodeType.ePosNode;
            return posNode;
        }

        /// <summary>
        /// Retags a position as eExpressNode, so it can appear anywhere an expression may.
        /// </summary>
        Node RepeatPosExp(Stack<StackNode> stackNodes)
        {
            PosNode node = (PosNode)PopUp(stackNodes);
            node.Type = NodeType.eExpressNode;
            return node;
        }

        Node RepeatDirExp(Stack<StackNode> stackNodes)
        {
            DirNode dirNode = (DirNode)PopUp(stackNodes);
            dirNode.Type = NodeType.eExpressNode;
            return dirNode;
        }

        /// <summary>
        /// Stack, top first: position, "|", expression, "|", direction, "|". The three separators
        /// are discarded, and the remaining nodes go to PolarPosNode in source order: direction,
        /// expression, position.
        /// </summary>
        Node RepeatPolarPos(Stack<StackNode> stackNodes)
        {
            PosNode posNode = (PosNode)PopUp(stackNodes);
            PopUp(stackNodes); // PopUp Seperator - "|"

            ExpressNode exp = (ExpressNode)PopUp(stackNodes);
            PopUp(stackNodes); // PopUp Seperator - "|"

            DirNode dirNode = (DirNode)PopUp(stackNodes);
            PopUp(stackNodes); //PopUp Seperator - "|"

			PolarPosNode node = new PolarPosNode(dirNode, exp, posNode);
            node.Type = NodeType.ePosNode;
            return node;
        }

        /// <summary>
        /// Stack, top first: direction, one symbol that is discarded, axis. Only the axis Id string
        /// is kept, and its node is dropped.
        /// </summary>
        Node RepeatSingleOri(Stack<StackNode> stackNodes)
        {                                            
            DirNode dirNode = (DirNode)PopUp(stackNodes);
            PopUp(stackNodes);

            AxisNode axisNode = (AxisNode)PopUp(stackNodes);
            string id = axisNode.Id;
            
            //要完成的功能： 轴 + 轴表达式 + 方向
            //单个坐标轴旋转角度            
            return new SingleOriNode(id, dirNode);
        }

        /// <summary>
        /// Joins two single-axis orientations with the discarded separator between them. The one
        /// lower in the stack, earlier in the input, becomes the left part.
        /// </summary>
        Node RepeatOri(Stack<StackNode> stackNodes)
        {
            SingleOriNode rightOri = (SingleOriNode)PopUp(stackNodes);
            PopUp(stackNodes);
            
            SingleOriNode leftOri = (SingleOriNode)PopUp(stackNodes);

            OriNode node = new OriNode(leftOri, rightOri);
            node.Type = NodeType.eExpressNode;
            return node;
        }

        /// <summary>
        /// Builds a reference from the identifier on top and discards the one symbol beneath it.
        /// </summary>
        Node RepeatRefId(Stack<StackNode> stackNodes)
        {                         
            IdNode idNode = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes);
            return new RefNode(idNode.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// The number must be an IntegralNode, or the cast throws InvalidCastException. It is kept
        /// as a node rather than a value, with the identifier's Id and the discarded symbol below.
        /// </summary>
        Node RepeatNum(Stack<StackNode> stackNodes)
        {                                              
            IntegralNode expNode = (IntegralNode)PopUp(stackNodes);
            IdNode idNode = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes);
            return new RefNumNode(idNode.Id, expNode, m_pFuncStrategy);
        }

        /// <summary>
        /// Chains two references. The one on top, later in the input, becomes the returned head and
        /// points to the earlier one through NextRefNode.
        /// </summary>
        Node RepeatRefRef(Stack<StackNode> stackNodes)
        {
            RefNode nextRef = (RefNode)PopUp(stackNodes);
            RefNode node = (RefNode)PopUp(stackNodes);            
            nextRef.NextRefNode = node;
            return nextRef;
        }
        
        Node RepeatRefLnid(Stack<StackNode> stackNodes)
        {
            IdNode id = (IdNode)PopUp(stackNodes);           
            PopUp(stackNodes);       // PopUp 'lnid'
            PopUp(stackNodes);       // PopUp "."
            return new LnidRefNode(id.Id, m_pFuncStrategy);
        }

        Node RepeatRefMlnid(Stack<StackNode> stackNodes)
        {
            IdNode id = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes);       // PopUp 'mlnid'
            PopUp(stackNodes);       // PopUp "."
            return new MLnidRefNode(id.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// The top identifier is the ln part and the one under it the path. Both are passed to
        /// FullRefNode as strings.
        /// </summary>
        Node RepeatFullRef(Stack<StackNode> stackNodes)
        {
            IdNode ln = (IdNode)PopUp(stackNodes);
            IdNode path = (IdNode)PopUp(stackNodes);            
            PopUp(stackNodes);     // PopUp "."
            return new FullRefNode(path.Id, ln.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// The reference is on top and the position under it. The result is tagged ePosNode so it
        /// can take part in further position rules.
        /// </summary>
        Node RepeatRelativePos(Stack<StackNode> stackNodes)
        {
            RefNode refNode = (RefNode)PopUp(stackNodes);
            PosNode posNode = (PosNode)PopUp(stackNodes);
            RelativePosNode node = new RelativePosNode(posNode, refNode, m_pFuncStrategy);				
            node.Type = NodeType.ePosNode;
            return node;            
        }

        /// <summary>
        /// Stack, top first: reference, expression, "(", "at". The expression and reference are
        /// kept in AtPosNode together with the context strategy.
        /// </summary>
        Node RepeatAtPos(Stack<StackNode> stackNodes)
        {
            RefNode ref_ = (RefNode)PopUp(stackNodes);
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);            
            PopUp(stackNodes);     // PopUp "("
            PopUp(stackNodes);     // PopUp "at"
            return new AtPosNode(exp, ref_, m_pFuncStrategy);
        }

        /// <summary>
        /// Stack, top first: direction, ",", expression, "(", "axes". Only the expression and
        /// direction are kept.
        /// </summary>
        Node RepeatAxesNode(Stack<StackNode> stackNodes)
        {
            DirNode dir = (DirNode)PopUp(stackNodes);
            PopUp(stackNodes);     // PopUp ","
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);
            PopUp(stackNodes);     // PopUp "("
            PopUp(stackNodes);     // PopUp "axes"
            AxesNode node = new AxesNode(exp, dir, m_pFuncStrategy);								            
            node.Type = NodeType.eExpressNode;
            return node;
        }

        Node RepeatObjIdNode(Stack<StackNode> stackNodes)
        {
            IdNode id = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes);   // PopUp "."
            return new ObjIdNode(id.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// Pops nothing and leaves the stack as it was, adding a new eOfNode helper as the reduced
        /// symbol.
        /// </summary>
        Node RepeatAtLnidNode(Stack<StackNode> stackNodes)
        {
            return new HelperNode(NodeType.eOfNode);            
        }

        /// <summary>
        /// The form without an explicit expression gets a constant 0 as its expression, so it
        /// builds the same AtPosNode shape as RepeatAtPos.
        /// </summary>
        Node RepeatAtRefNode(Stack<StackNode> stackNodes)
        {
            RefNode refNode = (RefNode)PopUp(stackNodes);
            PopUp(stackNodes); // ")"
            ExpressNode expNode = new IntegralNode(0);
            return new AtPosNode(expNode, refNode, m_pFuncStrategy);
        }

        /// <summary>
        /// The second entry must be an IntegralNode, or the cast throws InvalidCastException. Other
        /// expression kinds are not accepted in that position.
        /// </summary>
        Node RepeatLocateNode(Stack<StackNode> stackNodes)
        {
            PosNode posNode = (PosNode)PopUp(stackNodes);
            IntegralNode expNode = (IntegralNode)PopUp(stackNodes);
            PopUp(stackNodes);  // PopUp ")"
            PopUp(stackNodes);  // PopUp "locate"
            return new LocateNode(expNode, posNode, m_pFuncStrategy);
        }

        Node RepeatWrtRef(Stack<StackNode> stackNodes)
        {
            HelperNode wrtType = (HelperNode)PopUp(stackNodes);
            RefNode refNode = (RefNode)PopUp(stackNodes);
            return null;
        }

        /// <summary>
        /// Pops only the operand, so NotOperatorNode's left side stays unset, matching its Run,
        /// which reads only the right operand. The result is tagged eBoolNode rather than
        /// eExpressNode.
        /// </summary>
        Node RepeatNotBoolNode(Stack<StackNode> stackNodes)
        {
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);
            NotOperatorNode notOp = (NotOperatorNode)PopUp(stackNodes);
            notOp.RightNode = exp;
            notOp.Type = NodeType.eBoolNode;
            return notOp;
        }

        /// <summary>
        /// For "c ? a : b" the stack holds c, ?, a, :, b with b on top. The pops therefore run in
        /// reverse, and the condition is the last one popped. The question node parsed earlier
        /// becomes the parent, and the colon helper is dropped.
        /// </summary>
        Node RepeatQuestion(Stack<StackNode> stackNodes)
        {
            ExpressNode third = (ExpressNode)PopUp(stackNodes); // third expression                        
            HelperNode helper = (HelperNode)PopUp(stackNodes);  // "colon" node
            ExpressNode second = (ExpressNode)PopUp(stackNodes); // second expression
            QuestionNode question = (QuestionNode)PopUp(stackNodes); // "question" node
            ExpressNode first = (ExpressNode)PopUp(stackNodes); // first expresson
            question.JudgeExp = first;
            question.FirstExp = second;
            question.SecondExp = third;
            question.Type = NodeType.eExpressNode;
            return question;
        }
            
        Node RepeatDotNode(Stack<StackNode> stackNodes)
        {
            ExpressNode exp = (ExpressNode)PopUp(stackNodes);
            HelperNode dotNode = (HelperNode)PopUp(stackNodes);
            ExpressNode leftExp = (ExpressNode)PopUp(stackNodes);
			return new DotNode(leftExp, exp, m_pFuncStrategy);
        }

        /// <summary>
        /// When the right side of a dot is a helper symbol, its Id string is wrapped in a new
        /// IdNode, so DotNode always gets an identifier node on its right.
        /// </summary>
        Node RepeatDotHelperNode(Stack<StackNode> stackNodes)
        {
            HelperNode helperNode = (HelperNode)PopUp(stackNodes);
            HelperNode dotNode = (HelperNode)PopUp(stackNodes);
            ExpressNode leftExp = (ExpressNode)PopUp(stackNodes);
			return new DotNode(leftExp, new IdNode(helperNode.Id), m_pFuncStrategy);
        }

        /// <summary>
        /// An axis after a dot is treated as a plain identifier with the same Id, so RepeatDotNode
        /// can then reduce it like any member name.
        /// </summary>
        Node RepeatDotAxsNode(Stack<StackNode> stackNodes)
        {
            AxisNode axis = (AxisNode)PopUp(stackNodes);
            return new IdNode(axis.Id);
        }
       
        Node RepeatPnNode(Stack<StackNode> stackNodes)
        {
            KeyPointNode node = (KeyPointNode)PopUp(stackNodes);
            node.Type = NodeType.eExpressNode;
            return node;
        }

        /// <summary>
        /// The reference on top is attached to the key-point node under it, and the key-point node
        /// is returned as an expression.
        /// </summary>
        Node RepeatePnRefNode(Stack<StackNode> stackNodes)
        {               
            RefNode refNode = (RefNode)PopUp(stackNodes);
            KeyPointNode keypointNode = (KeyPointNode)PopUp(stackNodes);
            keypointNode.RefNode = refNode;
            keypointNode.Type = NodeType.eExpressNode;
            return keypointNode;
        }

        Node RepeateAllTypeNode(Stack<StackNode> stackNodes)
        {
            IdNode typeNode = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes); // pop "."
            return new TypeNode(typeNode.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// Stack, top first: ")", type name, "(". Only the type name's Id reaches TypeMemNode.
        /// </summary>
        Node RepeateAllMemNode(Stack<StackNode> stackNodes)
        {
            PopUp(stackNodes);  //  pop ")"
            IdNode typeNode = (IdNode)PopUp(stackNodes);
            PopUp(stackNodes); // pop "("
            return new TypeMemNode(typeNode.Id, m_pFuncStrategy);
        }

        /// <summary>
        /// The node popped first, nearer the top and so later in the input, becomes the head. The
        /// node under it is attached as its LineTypeNode.
        /// </summary>
        Node RepeateTwoTypeNode(Stack<StackNode> stackNodes)
        {
            TypeNode leftType = (TypeNode)PopUp(stackNodes);
            TypeNode rightType = (TypeNode)PopUp(stackNodes);
            leftType.LineTypeNode = rightType;
            return leftType;
        }

        /// <summary>
        /// Stack, top first: expression, ",", type node. The type node and expression are joined
        /// into one condition node.
        /// </summary>
        Node RepeateConditionNode(Stack<StackNode> stackNodes)
        {
			ExpressNode exp = (ExpressNode)PopUp(stackNodes);
			PopUp(stackNodes); // pop ","
			TypeNode typeNode = (TypeNode)PopUp(stackNodes);
            return new ConditinoNode(typeNode, exp);
        }


    }//class



}
