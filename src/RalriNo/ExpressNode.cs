/*
 * Builds and evaluates the nodes of an expression tree: comparison and boolean operators,
 * identifier, function and array lookups, object attribute access and references, and geometric
 * nodes that produce points, directions and coordinate systems. Most nodes compute their result in
 * Run and store it in m_var, which callers read through Var, so a parent must run a child before
 * reading that child's Var. Names are resolved through a ContextHandleStrategy, either directly
 * (RunId, RunRproId, QueryObjectBy) or by handing a name and a list of Variant arguments to
 * ContextMap.kDefaultContextMap.Run. Parameter lists, point chains and direction chains are singly
 * linked nodes that run the rest of their chain before combining it with their own value.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
    /// <summary>
    /// 小于
    /// </summary>
    public class LessThanOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LessThanOperatorNode() : base(NodeType.eEqOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();

            // 运算小于
            Var = m_LeftNode.Var < m_RightNode.Var;
        }
    }

    /// <summary>
    /// 小于或等于
    /// </summary>
    public class LessThanOrEqOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LessThanOrEqOperatorNode() : base(NodeType.eEqOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();

            // 运算小于或等于
            Var = m_LeftNode.Var <= m_RightNode.Var;
        }
    }

    /// <summary>
    /// 大于
    /// </summary>
    public class GreaterThanOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GreaterThanOperatorNode() : base(NodeType.eEqOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();

            // 运算大于
            Var = m_LeftNode.Var > m_RightNode.Var;
        }
    }
    
    /// <summary>
    /// 大于或等于
    /// </summary>
    public class GreaterThanOrEqOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GreaterThanOrEqOperatorNode():base(NodeType.eEqOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();

            // 运算大于或等于
            Var = m_LeftNode.Var >= m_RightNode.Var;
        }
    }

    /// <summary>
    /// 与操作符
    /// </summary>
    public class AndOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">节点类型</param>
        public AndOperatorNode(NodeType type)
            : base(type)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AndOperatorNode()
            : base(NodeType.eAndOrOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();
            
            // 实现与运算
            Var = (bool)m_LeftNode.Var && (bool)m_RightNode.Var;
        }
    }

    /// <summary>
    /// 或操作符
    /// </summary>
    public class OrOperatorNode : OperatorNode
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrOperatorNode()
            : base(NodeType.eAndOrOperatorNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 父类的运算
            base.Run();

            // 实现或运算
            Var = (bool)m_LeftNode.Var || (bool)m_RightNode.Var;     
        }
    }

    /// <summary>
    /// 连接的参数
    /// </summary>
    public class LeftParamNode : Node
    {
        /// <summary>
        /// 下一个参数
        /// </summary>
        private LeftParamNode m_pLeft;

        /// <summary>
        /// 本参数
        /// </summary>
        private ExpressNode m_pExp;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LeftParamNode()
            : base(NodeType.eLeftNode)
        {

        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 下一个参数
            if(m_pLeft != null)
            {
                // The next parameter is run before this one's expression, so one Run on the head
                // evaluates the whole list, from its tail back to its head.
                m_pLeft.Run();
            }

            // 计算本参数
            if(m_pExp != null)
            {
                // Only the expression is run; LeftParamNode keeps no value of its own, and
                // FuncNode reads each result through ExpNode.Var.
                m_pExp.Run();
            }
        }

        /// <summary>
        /// 左边
        /// </summary>
        public LeftParamNode LeftParam
        {
            get
            {
                return m_pLeft;
            }
            set
            {
                // Replaces the rest of the list; FuncNode follows LeftParam links until it meets
                // null.
                m_pLeft = value;
            }
        }

        /// <summary>
        /// 表达式
        /// </summary>
        public ExpressNode ExpNode
        {
            get
            {
                return m_pExp;
            }
            set
            {
                // FuncNode reads ExpNode.Var for every element it visits, so each linked element
                // needs an expression set here.
                m_pExp = value;
            }
        }
    }

    /// <summary>
    /// ID节点
    /// </summary>
    public class IdNode : ExpressNode
    {
        /// <summary>
        /// ID名称
        /// </summary>
        private string m_strId;

        /// <summary>
        /// 当前的上下文
        /// </summary>
        private ContextHandleStrategy m_ContextStrategy;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">指定的ID</param>
        /// <param name="type">类型</param>
        public IdNode(string strId, NodeType type)
            : base(type)
        {
            // 赋值
            m_strId = strId;

            m_nType = type;

            // 默认为
            m_ContextStrategy = null;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">指定的ID</param>
        public IdNode(string strId)
            : base(NodeType.eVariableNode)
        {
            // 赋值
            m_strId = strId;

            // 默认为
            m_ContextStrategy = null;
        }
        
        /// <summary>
        /// 运行计算
        /// </summary>
        public override void Run()
        {
            // Without a context nothing is looked up and Var keeps whatever value it held before.
            if (m_ContextStrategy != null)
            {
                // The context turns the identifier text into a value; the node itself holds only
                // the name.
                m_var = m_ContextStrategy.RunId(m_strId);
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                return m_strId;
            }

            set
            {
                m_strId = value;
            }
        }

        /// <summary>
        /// 当前的上下文
        /// </summary>
        public ContextHandleStrategy Context
        {
            get
            {
                return m_ContextStrategy;
            }

            set
            {
                m_ContextStrategy = value;
            }
        }
    }

    /// <summary>
    /// 函数节点
    /// </summary>
    public class FuncNode : ExpressNode
    {
        /// <summary>
        /// 当前的上下文
        /// </summary>
        private ContextHandleStrategy m_ContextStrategy;

        /// <summary>
        /// 参数
        /// </summary>
        private LeftParamNode m_pLeft;

        /// <summary>
        /// 函数名称
        /// </summary>
        private string m_strFun;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFun">函数名称</param>
        /// <param name="context">上下文</param>
        /// <param name="pLeft">参数</param>
        public FuncNode(string strFun, ContextHandleStrategy context, LeftParamNode pLeft)
            : base(NodeType.eFunctionNode)
        {
            // 赋值
            m_strFun = strFun;
            // context may be null, in which case Run returns without computing anything.
            m_ContextStrategy = context;
            m_pLeft = pLeft;
        }

        /// <summary>
        /// 运行计算
        /// </summary>
        public override void Run()
        {
            // 空闲就返回
            if (m_ContextStrategy == null)
            {
                // Var is left as it was, so an earlier or default value remains when no context is
                // set.
                return;
            }

            // 变体链表
            List<Variant> tlist = new List<Variant>();

            // 参数
            LeftParamNode p = m_pLeft;
            // A single Run on the head evaluates every parameter, because LeftParamNode.Run runs
            // its successors itself. The loop below then collects the values head first, so the
            // argument list keeps the written order even though evaluation went from the tail.
            if(p !=  null)
            {
                // 计算
                p.Run();
            }

            // 循环
            while(p != null)
            {
                // 加到链表中
                tlist.Add(p.ExpNode.Var);

                //继续下一个
                p = p.LeftParam;
            }

            // 运算函数
            m_var = ContextMap.kDefaultContextMap.Run(m_ContextStrategy, m_strFun, tlist);
        }

        /// <summary>
        /// 函数名
        /// </summary>
        public string FunName
        {
            get
            {
                return m_strFun;
            }

            set
            {
                m_strFun = value;
            }
        }

        /// <summary>
        /// 左边的参数
        /// </summary>
        public LeftParamNode LeftParam
        {
            get
            {
                return m_pLeft;
            }

            set
            {
                m_pLeft = value;
            }
        }

        /// <summary>
        /// 当前的上下文
        /// </summary>
        public ContextHandleStrategy Context
        {
            get
            {
                return m_ContextStrategy;
            }

            set
            {
                m_ContextStrategy = value;
            }
        }
    }
     
    /// <summary>
    /// 数组节点
    /// </summary>
    public class ArrayNode : ExpressNode
    {
        /// <summary>
        /// 数组名称
        /// </summary>
        private string m_strArray;

        /// <summary>
        /// 属性名称
        /// </summary>
        protected string m_strRpro;

        /// <summary>
        /// 参考的数据对象
        /// </summary>
        protected object m_RefObject;

        /// <summary>
        /// 当前的上下文
        /// </summary>
        private ContextHandleStrategy m_ContextStrategy;

        /// <summary>
        /// 下标节点
        /// </summary>
        private ExpressNode m_pExp;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strArray">数组名称</param>
        /// <param name="context">上下文</param>
        /// <param name="pExp">下标节点</param>
        public ArrayNode(string strArray, ContextHandleStrategy context, ExpressNode pExp)
            : base(NodeType.eArrayNode)
        {
            // 赋值
            m_strArray = strArray;
            // context may be null; Run then does nothing.
            m_ContextStrategy = context;
            // pExp is the subscript expression; when it is null the lookup is made with an empty
            // argument list.
            m_pExp = pExp;
        }

        /// <summary>
        /// 运行计算
        /// </summary>
        public override void Run()
        {
            // Without a context the node is skipped and Var keeps its previous value. Otherwise
            // the context is first narrowed with GetContextBy using RefObject, which may be null,
            // and that narrowed context performs the lookup.
            if (m_ContextStrategy != null)
            {
                // 得到具体的上下文对象
                ContextHandleStrategy c = m_ContextStrategy.GetContextBy(m_RefObject);

                // 变体链表
                List<Variant> tlist = new List<Variant>();

                // The three arguments are added in a fixed order: subscript value, property name,
                // referenced object, so the context receives either exactly three arguments or
                // none. The property name enters as a string and becomes a Variant through the
                // conversion that List<Variant>.Add requires. ObjectAttributeNodeWithArray assigns
                // RefObject and Rpro right before it calls this Run.
                if (m_pExp != null)
                {
                    // 计算
                    m_pExp.Run();

                    // 加到链表中
                    tlist.Add(m_pExp.Var);

                    // 加到链表中
                    tlist.Add(m_strRpro);

                    // 加到链表中
                    tlist.Add(new Variant(m_RefObject));
                }

                // 运算函数
                m_var = ContextMap.kDefaultContextMap.Run(c, m_strArray, tlist);
            }
        }

        /// <summary>
        /// 数组名
        /// </summary>
        public string ArrayName
        {
            get
            {
                return m_strArray;
            }

            set
            {
                m_strArray = value;
            }
        }

        /// <summary>
        /// 当前的上下文
        /// </summary>
        public ContextHandleStrategy Context
        {
            get
            {
                return m_ContextStrategy;
            }

            set
            {
                m_ContextStrategy = value;
            }
        }

        /// <summary>
        /// 表达式
        /// </summary>
        public ExpressNode ExpNode
        {
            get
            {
                return m_pExp;
            }

            set
            {
                m_pExp = value;
            }
        }

        /// <summary>
        /// 指定的数据对象
        /// </summary>
        public object RefObject
        {
            get
            {
                return m_RefObject;
            }
            set
            {
                m_RefObject = value;
            }
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string Rpro
        {
            get
            {
                return m_strRpro;
            }
            set
            {
                m_strRpro = value;
            }
        }
    }

    /// <summary>
    /// 数据对象的属性
    /// </summary>
    public class ObjectAttributeNode : ExpressNode
    {
        #region 变量

        /// <summary>
        /// 属性名称
        /// </summary>
        protected string m_strRpro;

        /// <summary>
        /// 参考的数据对象
        /// </summary>
        protected object m_RefObject;

        /// <summary>
        /// 具体的节点
        /// </summary>
        protected Node m_Node;

        /// <summary>
        /// 上下文
        /// </summary>
        protected ContextHandleStrategy m_ContextStrategy;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名称</param>
        /// <param name="node">节点</param>
        /// <param name="context">上下文</param>
        public ObjectAttributeNode(string strRpro, Node node, ContextHandleStrategy context)
        {
            // 赋值
            m_strRpro = strRpro;
            // node holds the inner IdNode or ArrayNode; the subclasses recover it with an as-cast.
            m_Node = node;
            // This constructor calls no base constructor with a type, so the node type is assigned
            // here through the Type property.
            Type = NodeType.eObjAttNode;
            // A null context is allowed at construction; ObjectAttributeNodeWithId throws on Run
            // if it is still null, while ObjectAttributeNodeWithArray then skips evaluation.
            m_ContextStrategy = context;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名称</param>
        /// <param name="node">节点</param>
        public ObjectAttributeNode(string strRpro, Node node)
            : this(strRpro, node, null)
        {

        }

        #endregion

        #region 属性方法

        /// <summary>
        /// 上下文
        /// </summary>
        public ContextHandleStrategy ContextStrategy
        {
            get
            {
                return m_ContextStrategy;
            }

            set
            {
                // Lets the context be supplied after one of the two-argument constructors left it
                // null.
                m_ContextStrategy = value;
            }
        }

        /// <summary>
        /// 指定的数据对象
        /// </summary>
        public object RefObject
        {
            get
            {
                return m_RefObject;
            }
            set
            {
                // ObjAttRefNode assigns this from the result of its reference node right before
                // calling Run, so the target object is decided at evaluation time.
                m_RefObject = value;
            }
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        public string Rpro
        {
            get
            {
                return m_strRpro;
            }
            set
            {
                m_strRpro = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 数据对象的属性
    /// </summary>
    public class ObjectAttributeNodeWithId : ObjectAttributeNode
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名字</param>
        /// <param name="node">ID节点</param>
        /// <param name="context">上下文</param>
        public ObjectAttributeNodeWithId(string strRpro, IdNode node, ContextHandleStrategy context)
            : base(strRpro, node, context)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名字</param>
        /// <param name="node">ID节点</param>
        public ObjectAttributeNodeWithId(string strRpro, IdNode node)
            : this(strRpro, node, null)
        {
        }

        #endregion

        #region 方法
        
        /// <summary>
        /// 运行计算
        /// </summary>
        public override void Run()
        {
            // Here the context is required; a missing one is reported as an exception instead of
            // leaving Var unchanged.
            if (m_ContextStrategy == null)
            {
                throw new Exception("ObjectAttributeNodeWithId has not context!");
            }

            // 没有参考的对象
            if (m_RefObject == null)
            {
                // Four lookups are chosen by two tests, whether an object is referenced and
                // whether a property name is given. With no object and no name the call is
                // RunId(id); with no object but a name it is RunRproId(name, id).
                if (m_strRpro == null)
                {
                    // 没有静态对象
                    m_var = m_ContextStrategy.RunId(IdNode.Id);
                }
                else
                {
                    // 没有静态对象
                    m_var = m_ContextStrategy.RunRproId(m_strRpro, IdNode.Id);
                }
            }
            else
            {
                // With a referenced object the same two lookups receive it as an extra last
                // argument, for example RunRproId(name, id, RefObject) when a name is set.
                if (m_strRpro == null)
                {
                    // 有参考的对象
                    m_var = m_ContextStrategy.RunId(IdNode.Id, m_RefObject);
                }
                else
                {
                    // 有参考的对象
                    m_var = m_ContextStrategy.RunRproId(m_strRpro, IdNode.Id, m_RefObject);
                }
            }
        }

        #endregion

        /// <summary>
        /// ID节点
        /// </summary>
        private IdNode IdNode
        {
            get
            {
                // Null when m_Node is not an IdNode, and reading Id from null throws
                // NullReferenceException; the constructors accept only IdNode.
                return m_Node as IdNode;
            }
        }
    }

    /// <summary>
    /// 数据对象的属性
    /// </summary>
    public class ObjectAttributeNodeWithArray : ObjectAttributeNode
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名字</param>
        /// <param name="node">数组节点</param>
        /// <param name="context">上下文</param>
        public ObjectAttributeNodeWithArray(string strRpro, ArrayNode node, ContextHandleStrategy context)
            : base(strRpro, node, context)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strRpro">属性名字</param>
        /// <param name="node">数组节点</param>
        public ObjectAttributeNodeWithArray(string strRpro, ArrayNode node)
            : this(strRpro, node, null)
        {
        }

        #endregion

        #region 方法

        /// <summary>
        /// 运行计算
        /// </summary>
        public override void Run()
        {
            // Nothing runs without this node's context and Var keeps its previous value; the
            // lookup itself uses the inner ArrayNode's own context.
            if (m_ContextStrategy != null)
            {
                // RefObject and Rpro must be copied into the array node before its Run, because
                // ArrayNode builds its argument list from them.
                ArrayNode.RefObject = m_RefObject;
                ArrayNode.Rpro = m_strRpro;
                ArrayNode.Run();

                // The result of the array node is taken over unchanged.
                m_var = ArrayNode.Var;
            }
        }

        #endregion

        /// <summary>
        /// 数组节点
        /// </summary>
        private ArrayNode ArrayNode
        {
            get
            {
                // Null when m_Node is not an ArrayNode; the constructors accept only ArrayNode.
                return m_Node as ArrayNode;
            }
        }
    }

    /// <summary>
    /// 坐标轴节点
    /// </summary>
    class AxisNode : Node
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string m_strId;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">名称</param>
        public AxisNode(string strId)
            : base(NodeType.eAxisNode)
        {
            // Only the axis name is stored; Run of this node computes nothing.
            m_strId = strId;
        }

        /// <summary>
        /// 运行方法
        /// </summary>
        public override void Run()
        {

        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                return m_strId;
            }

            set
            {
                m_strId = value;
            }
        }
    }

    /// <summary>
    /// 坐标点
    /// </summary>
    class PosNode : ExpressNode
    {
        /// <summary>
        /// A bare PosNode computes nothing in Run; CoorPosNode and PolarPosNode override Run to
        /// produce a point.
        /// </summary>
        public PosNode()
            : base(NodeType.ePosNode)
        {

        }

        /// <summary>
        /// 运行方法
        /// </summary>
        public override void Run()
        {

        }
    }

    /// <summary>
    /// 指定轴方向的坐标
    /// </summary>
    class CoorPosNode : PosNode
    {
        /// <summary>
        /// 表达式节点
        /// </summary>
        private ExpressNode m_pExpNode;

        /// <summary>
        /// 坐标点节点
        /// </summary>
        private CoorPosNode m_pPosNode;

        /// <summary>
        /// 轴名称
        /// </summary>
        private string m_strId;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">轴名称</param>
        /// <param name="pExp">表达式节点</param>
        /// <param name="pPos">坐标节点</param>
        public CoorPosNode(string strId, ExpressNode pExp, CoorPosNode pPos)
        {
            // 赋值
            m_pPosNode = pPos;
            // pPos is the rest of the chain; when it is null this term starts from the origin.
            m_strId = strId;
            m_pExpNode = pExp;
            // PosNode's constructor sets ePosNode; this overwrites it with eCoorPosNode.
            m_nType = NodeType.eCoorPosNode;
        }

        /// <summary>
        /// 运算方法
        /// </summary>
        public override void Run()
        {
            // 值不为空，得到坐标点的值
            if (m_pPosNode != null)
            {
                // The rest of the chain is evaluated first and its point becomes the start value,
                // so the offsets of all terms add up. Example: a node with id "E" and length 3
                // whose pPos has id "N" and length 4 gives (0,4,0) + (3,0,0) = (3,4,0).
                m_pPosNode.Run();

                // 得到所有的值
                m_var = m_pPosNode.Var;
            }
            else
            {
                // The last term of a chain starts from the origin.
                m_var = GePoint3d.Origin;
            }

            // 计算表达式
            double dLength = 0.0;
            // Without an expression the length stays 0.0 and this term adds nothing. Each id names
            // a signed axis: E or X, W or -X, N or Y, S or -Y, U or Z, D or -Z; any other id
            // leaves the point unchanged.
            if (m_pExpNode != null)
            {
                // The expression must yield a value convertible to double; it is the signed
                // distance along this term's axis, so a negative value moves the opposite way.
                m_pExpNode.Run();

                // 得到本轴方向的长度值
                dLength = (double)(double)m_pExpNode.Var;
            }

            // 得到本轴方向的值
            if (m_strId == "E" || m_strId == "X")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(dLength, 0.0, 0.0);
            }
            else if (m_strId == "W" || m_strId == "-X")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(-dLength, 0.0, 0.0);
            }
            else if (m_strId == "N" || m_strId == "Y")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(0.0, dLength, 0.0);
            }
            else if (m_strId == "S" || m_strId == "-Y")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(0.0, -dLength, 0.0);
            }
            else if (m_strId == "U" || m_strId == "Z")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(0.0, 0.0, dLength);
            }
            else if (m_strId == "D" || m_strId == "-Z")
            {
                // 叠加本轴方向的值
                m_var += new GePoint3d(0.0, 0.0, -dLength);
            }
        }

        /// <summary>
        /// 设置坐标节点
        /// </summary>
        /// <param name="pPosNode">坐标节点</param>
        private void SetPosNode(CoorPosNode pPosNode)
        {
            // Replaces the rest of the chain that Run evaluates before this term.
            m_pPosNode = pPosNode;
        }
    }

    /// <summary>
    /// 方向节点
    /// </summary>
    class DirNode : Node
    {
        /// <summary>
        /// 表达式节点
        /// </summary>
        private ExpressNode m_pExpNode;

        /// <summary>
        /// 方向节点
        /// </summary>
        private DirNode m_pDirNode;

        /// <summary>
        /// 轴名称
        /// </summary>
        private string m_strId;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">轴名称</param>
        /// <param name="pExp">表达式节点</param>
        /// <param name="pDir">方向节点</param>
        public DirNode(string strId, ExpressNode pExp, DirNode pDir)
            : base(NodeType.eDirNode)
        {
            // 赋值
            m_pDirNode = pDir;
            // pDir is the base direction that the angle in pExp is applied to; Run throws when an
            // expression is present without it.
            m_strId = strId;
            m_pExpNode = pExp;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strId">轴名称</param>
        public DirNode(string strId)
            : base(NodeType.eDirNode)
        {
            // 赋值
            m_pDirNode = null;
            // With only an axis name the node evaluates to that axis's unit direction.
            m_strId = strId;
            m_pExpNode = null;
        }

        /// <summary>
        /// 运算方法
        /// </summary>
        public override void Run()
        {
            // 本轴的方向
            GeDirection3d vec = GeDirection3d.DX;

            // 得到本轴方向
            if (m_strId == "W" || m_strId == "-X")
            {
                // Every name not matched below, including E and X, keeps the default DX.
                vec = -GeDirection3d.DX;
            }
            else if (m_strId == "N" || m_strId == "Y")
            {
                vec = GeDirection3d.DY;
            }
            else if (m_strId == "S" || m_strId == "-Y")
            {
                vec = -GeDirection3d.DY;
            }
            else if (m_strId == "U" || m_strId == "Z")
            {
                // U or Z selects plus Z and D or -Z minus Z, in the same pattern as the horizontal
                // axes.
                vec = GeDirection3d.DZ;
            }
            else if (m_strId == "D" || m_strId == "-Z")
            {
                vec = -GeDirection3d.DZ;
            }

            // 为空
            if (m_pExpNode == null)
            {
                // 赋值
                m_var = new Variant(vec);
                // With no angle the result is the axis direction alone and m_pDirNode is not used.
                return;
            }

            // 运行
            m_pExpNode.Run();

            // 得到角度
            double dAngle = (double)(double)m_pExpNode.Var;
            // An angle needs a base direction to rotate; without one the expression is rejected
            // with ParseException.
            if (m_pDirNode == null)
            {
                throw new ParseException("This Expression of Direction is Not Right");
            }

            // 向量
            m_pDirNode.Run();

            // 计算出结果
            GeDirection3d vec1 = (GeDirection3d)m_pDirNode.Var;

            // 处理
            if (vec1.IsParallelTo(vec, 1e-12))
            {
                // 返回
                m_var = new Variant(vec1);
                // A base direction parallel to the axis direction, within 1e-12, spans no rotation
                // plane, so it is returned unrotated. Otherwise it is rotated about vec1 crossed
                // with vec, the normal of the plane both directions span, through the origin, by
                // the angle converted from degrees: 90 becomes 90 / 180 × π = π/2 radians.
                return;
            }

            // 叉乘
            GeDirection3d vec2 = vec1.Crossed(vec);

            // 旋转
            GeDirection3d vec3 = vec1.Rotated(new GeAxis3d(GePoint3d.Origin, new GeDirection3d(vec2)), dAngle / 180.0 * Math.PI);

            // 返回
            m_var = new Variant(vec3);
        }


        /// <summary>
        /// 设置表达式节点
        /// </summary>
        /// <param name="pNode">表达式节点</param>
        public void SetExpNode(ExpressNode pNode)
        {
            // Lets the angle expression be attached after construction.
            m_pExpNode = pNode;
        }

        /// <summary>
        /// 设置方向节点
        /// </summary>
        /// <param name="pNode">方向节点</param>
        public void SetDirNode(DirNode pNode)
        {
            // Sets the base direction that the angle rotates.
            m_pDirNode = pNode;
        }

        /// <summary>
        /// 得到方向节点
        /// </summary>
        /// <returns>方向节点</returns>
        public DirNode GetDirNode()
        {
            return m_pDirNode;
        }
    }

    /// <summary>
    /// 方向坐标
    /// </summary>
    class PolarPosNode : PosNode
    {
        /// <summary>
        /// 方向节点
        /// </summary>
        private DirNode m_pDirNode;

        /// <summary>
        /// 表达式节点
        /// </summary>
        private ExpressNode m_pExpNode;

        /// <summary>
        /// 点节点
        /// </summary>
        private PosNode m_pPosNode;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pDirNode">方向节点</param>
        /// <param name="pExpNode">表达式节点</param>
        /// <param name="pPosNode">坐标节点</param>
        public PolarPosNode(DirNode pDirNode, ExpressNode pExpNode, PosNode pPosNode)
        {
            // 赋值
            m_pDirNode = pDirNode;
            m_pExpNode = pExpNode;
            m_pPosNode = pPosNode;
            // PosNode's constructor sets ePosNode; this overwrites it with ePolarPosNode.
            m_nType = NodeType.ePolarPosNode;
        }

        /// <summary>
        /// 运行方法
        /// </summary>
        public override void Run()
        {
            // Without both a direction and a length the point is the origin, and any base point is
            // ignored.
            if(m_pDirNode == null || m_pExpNode == null)
            {
                m_var = GePoint3d.Origin;
                return;
            }

            // 运行
            m_pDirNode.Run();
            // Direction and length are evaluated first; the base point runs only after the offset
            // has been formed.
            m_pExpNode.Run();

            // 方向
            GeVector3d vec = (GeVector3d)(GeDirection3d)m_pDirNode.Var;
            // The direction is converted to a vector and normalized below, so only its orientation
            // matters; the length must convert to double and scales it, a negative length pointing
            // the other way.
            double dLen = (double)(double)m_pExpNode.Var;

            // 单位化
            vec = vec.Normalized();

            // 赋值
            m_var = GePoint3d.Origin + vec * dLen;
            // Example: direction DX and length 5 give (5,0,0); a base point at (1,2,0) then yields
            // (6,2,0). Without a base point the offset from the origin is the result.
            if (m_pPosNode == null)
            {
                return;
            }

            // 运行
            m_pPosNode.Run();

            // 叠加
            m_var += m_pPosNode.Var;
        }

        /// <summary>
        /// 设置坐标节点
        /// </summary>
        /// <param name="pPosNode">坐标节点</param>
        public void SetPosNode(PosNode pPosNode)
        {
            // Sets the point that the polar offset is added to.
            m_pPosNode = pPosNode;
        }

        /// <summary>
        /// 得到坐标节点
        /// </summary>
        /// <returns>坐标节点</returns>
        public PosNode GetPosNode()
        {
            return m_pPosNode;
        }
    }

    /// <summary>
    /// 单轴的节点
    /// </summary>
    class SingleOriNode : ExpressNode
    {
        #region 定义

        /// <summary>
        /// 轴名
        /// </summary>
        private string m_strAxis;

        /// <summary>
        /// 方向节点
        /// </summary>
        private DirNode m_dirNode;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strAxis">轴名</param>
        /// <param name="dirNode">方向节点</param>
        public SingleOriNode(string strAxis, DirNode dirNode)
        {
            m_strAxis = strAxis;
            m_dirNode = dirNode;
            // This constructor calls no base constructor with a type, so the type is set through
            // the Type property.
            Type = NodeType.eSingleOriNode;
        }

        /// <summary>
        /// 计算
        /// </summary>
        public override void Run()
        {
            // 空
            if (m_dirNode == null)
            {
                // A missing direction after the axis name is reported as an exception that
                // includes the axis name.
                throw new Exception(m_strAxis + "IS 后面的方向不正确");
            }

            // 计算
            m_dirNode.Run();

            // 赋值
            m_var = m_dirNode.Var;
        }

        #endregion

        #region 属性设置

        /// <summary>
        /// 轴名
        /// </summary>
        public string Axis
        {
            get
            {
                return m_strAxis;
            }
            // OriNode compares this name against exactly "Y" and "Z"; any other text has no effect
            // on the system built.
            set
            {
                m_strAxis = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 坐标轴节点
    /// </summary>
    class OriNode : ExpressNode
    {
        #region 变量

        /// <summary>
        /// 左边的节点
        /// </summary>
        private SingleOriNode m_LeftSingleOri;

        /// <summary>
        /// 右边的节点
        /// </summary>
        private SingleOriNode m_RightSingleOri;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="leftSingleOri">左边的节点</param>
        /// <param name="rightSingleOri">右边的节点</param>
        public OriNode(SingleOriNode leftSingleOri, SingleOriNode rightSingleOri)
        {
            // 赋值
            m_LeftSingleOri = leftSingleOri;
            // Both sides must be set before Run, which uses them without checks; either side may
            // name Y or Z in either order.
            m_RightSingleOri = rightSingleOri;
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            // 运行
            m_LeftSingleOri.Run();
            // Both sides are evaluated before their axis names are compared, so a bad direction
            // fails before a duplicate axis is reported.
            m_RightSingleOri.Run();

            // 判断是否在同一轴方向上
            if (m_LeftSingleOri.Axis == m_RightSingleOri.Axis)
            {
                // Two terms for the same axis would leave the other axis undefined, so they are
                // rejected.
                throw new Exception("设置坐标的两个轴都相同");
            }

            // 确定坐标
            GeDirection3d yVec = GeDirection3d.DY;
            // Axes not given keep the defaults DY and DZ; a side named anything other than Y or Z
            // is ignored.
            GeDirection3d zVec = GeDirection3d.DZ;

            // 设置
            if (m_LeftSingleOri.Axis == "Y")
            {
                yVec = (GeDirection3d)m_LeftSingleOri.Var;
            }
            else if (m_LeftSingleOri.Axis == "Z")
            {
                zVec = (GeDirection3d)m_LeftSingleOri.Var;
            }

            // 设置
            if (m_RightSingleOri.Axis == "Y")
            {
                // The right side is applied after the left, but the same-axis check above keeps
                // the two from overwriting each other.
                yVec = (GeDirection3d)m_RightSingleOri.Var;
            }
            else if (m_RightSingleOri.Axis == "Z")
            {
                // After this block the system is built at the origin from zVec and yVec crossed
                // with zVec; with the defaults that is DZ and DY × DZ = DX.
                zVec = (GeDirection3d)m_RightSingleOri.Var;
            }

            // 构造
            GeCoordinateSystem3d ori = new GeCoordinateSystem3d(GePoint3d.Origin, zVec, yVec.Crossed(zVec));

            // 赋值
            m_var = ori;
        }
        #region 属性

        /// <summary>
        /// 右边的节点
        /// </summary>
        public SingleOriNode RightSingleOri
        {
            get
            {
                return m_RightSingleOri;
            }
            set
            {
                m_RightSingleOri = value;
            }
        }

        /// <summary>
        /// 左边的节点
        /// </summary>
        public SingleOriNode LeftSingleOri
        {
            get
            {
                return m_LeftSingleOri;
            }

            set
            {
                m_LeftSingleOri = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 数字引用
    /// </summary>
    class RefNumNode : RefNode
    {
        /// <summary>
        /// Evaluated on every lookup; its value must convert to int.
        /// </summary>
        private ExpressNode m_Exp;

        /// <summary>
        /// The shorter overloads default the context and the chained RefNode to null.
        /// </summary>
        public RefNumNode(string strId, ExpressNode exp)
            : this(strId, exp, null)
        {

        }

        public RefNumNode(string strId, ExpressNode exp, ContextHandleStrategy context)
            : this(strId, exp, context, null)
        {

        }

        /// <summary>
        /// context and node go to RefNode; only the number expression is kept here.
        /// </summary>
        public RefNumNode(string strId, ExpressNode exp, ContextHandleStrategy context, RefNode node)
            : base(strId, context, node)
        {
            m_Exp = exp;
        }

        /// <summary>
        /// The expression is run on every call, so the number follows current values; the context
        /// is then asked for the object named by m_strId with that number, within refObj when one
        /// is given.
        /// </summary>
        protected override object GetLocalObject(object refObj)
        {
            m_Exp.Run();
            // Example: an expression yielding 3 makes the query QueryObjectBy(m_strId, 3), or
            // QueryObjectBy(m_strId, 3, refObj) with a reference object.
            int nNum = (int)m_Exp.Var;

            if(refObj == null)
            {
                return m_context.QueryObjectBy(m_strId, nNum);
            }
            else
            {
                return m_context.QueryObjectBy(m_strId, nNum, refObj);
            }
        }
    }

    /// <summary>
    /// Finds its object by the sign id; strId, context and the chained node are passed on to
    /// RefNode.
    /// </summary>
    class FullRefNode : RefNode
    {
        private string m_strSignId;

        /// <summary>
        /// The shorter overloads default the context and the chained RefNode to null.
        /// </summary>
        public FullRefNode(string strId, string strSignId)
            : this(strId, strSignId, null)
        {

        }

        public FullRefNode(string strId, string strSignId, ContextHandleStrategy context)
            : this(strId, strSignId, context, null)
        {

        }

        public FullRefNode(string strId, string strSignId, ContextHandleStrategy context, RefNode node)
            : base(strId, context, node)
        {
            m_strSignId = strSignId;
        }

        public string SignId
        {
            get
            {
                return m_strSignId;
            }

            set
            {
                m_strSignId = value;
            }
        }

        /// <summary>
        /// Both branches make the same call, so refObj does not influence the lookup.
        /// </summary>
        protected override object GetLocalObject(object refObj)
        {
            if(refObj == null)
            {
                return m_context.QueryObjectByName(m_strSignId);
            }
            else
            {
                return m_context.QueryObjectByName(m_strSignId);
            }
        }
    }

    /// <summary>
    /// 数据对象的属性引用
    /// </summary>
    class ObjAttRefNode : ExpressNode
    {
        /// <summary>
        /// 数据对象的属性
        /// </summary>
        private ObjectAttributeNode m_FieldNode;

        /// <summary>
        /// 参考节点
        /// </summary>
        private RefNode m_RefNode;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fieldNode">数据对象的属性节点</param>
        /// <param name="refNode">参考节点</param>
        public ObjAttRefNode(ObjectAttributeNode fieldNode, RefNode refNode)
        {
            m_FieldNode = fieldNode;
            m_RefNode = refNode;
            // The node is typed as the generic eExpressNode through the Type property.
            Type = NodeType.eExpressNode;
        }

        /// <summary>
        /// 运算方法
        /// </summary>
        public override void Run()
        {
            // The reference must run first: the object inside its Var becomes the field node's
            // RefObject, and only then can the attribute be read. Reversing these steps would read
            // the attribute of the previous object.
            m_RefNode.Run();
            m_FieldNode.RefObject = m_RefNode.Var.Value;
            m_FieldNode.Run();
            m_var = m_FieldNode.Var;
        }
    }

    /// <summary>
    /// 取指定的对象属性
    /// </summary>
    class DotNode : ExpressNode
    {
        /// <summary>
        /// Expression whose value holds the object to read from.
        /// </summary>
        private ExpressNode m_Express;
        /// <summary>
        /// Must be an IdNode at run time; only its Id text is used.
        /// </summary>
        private ExpressNode m_Type;
        private ContextHandleStrategy m_ContextHandleStrategy;

        public DotNode(ExpressNode express, ExpressNode type, ContextHandleStrategy strategy)
        {
            m_Express = express;
            m_Type = type;
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            // 计算
            m_Express.Run();
            // Var.Value unwraps the object carried by the evaluated expression.
            object refObj = m_Express.Var.Value;
            // The cast throws InvalidCastException if m_Type is not an IdNode.
            string conType = ((IdNode)m_Type).Id;
            // The name is looked up with the object as target, the same RunId overload
            // ObjectAttributeNodeWithId uses when a reference object is present.
            m_var = m_ContextHandleStrategy.RunId(conType, refObj);
        }
    }

    /// <summary>
    /// 包含自己
    /// </summary>
    class ThisNode : ExpressNode
    {
        /// <summary>
        /// 策略
        /// </summary>
        private ContextHandleStrategy m_ContextHandleStrategy;

        public ThisNode(ContextHandleStrategy strategy)
        {
            m_ContextHandleStrategy = strategy;
        }

        public override void Run()
        {
            // The context supplies the current object, read again on every Run and wrapped in a
            // new Variant.
            m_var = new Variant(m_ContextHandleStrategy.GetThisObject());
        }
    }
}
