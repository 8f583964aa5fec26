/*
 * Defines an expression tree whose nodes each hold a Variant result in Var. Run evaluates a node
 * and stores the outcome in Var. Operator nodes run their children first and then combine the
 * children's Var values. QuestionNode runs only the branch chosen by its condition. Literal nodes
 * get their value at construction and do nothing in Run, so their Var is ready without evaluation.
 * HelperNode marks punctuation and keywords and carries an optional Id string.
 */
using System;

namespace RalriNo
{
    public abstract class Node
    {   
        /// <summary>
        /// Node kind. It starts as the kind passed to the constructor, but the Type setter lets
        /// reduction code retag a node later without replacing it.
        /// </summary>
        protected NodeType m_nType;
        public Node()
        {
            m_nType = NodeType.eBaseNode;
        }

        public Node(NodeType type)
        {
            m_nType = type;
        }

        public NodeType Type
        {
            set { m_nType = value; }
            get { return m_nType;  }
        }
        
        /// <summary>
        /// Must leave the node's result in Var, because parent nodes read their children's Var
        /// right after calling Run.
        /// </summary>
        public abstract void Run();
        
        /// <summary>
        /// Each node gets its own Variant at construction. Literal and operator nodes replace it
        /// rather than mutate it.
        /// </summary>
        protected Variant m_var = new Variant();
        public Variant Var
        {   
            get { return m_var; }
            set { m_var = value; }
        }
    }
 
    // helper 类型的节点不需要做run处理
    // 冒号 点 空格等 等括号，
    public class HelperNode : Node
    {
        public HelperNode(NodeType nType) :
            base(nType)
        { }
        
        public HelperNode(NodeType nType, string strId) :
            base(nType)
        {
            this.m_strId = strId;
        }

        public override void Run()
        { }

        private string m_strId;
        public string Id
        {
            set { m_strId = value; }
            get { return m_strId; }
        }
    }

	public class ExpressNode : Node
    {
        public ExpressNode(NodeType type) :
            base(type)
        { }

        /// <summary>
        /// These overloads tag the node by the CLR type of the literal, so ExpressNode(3) is
        /// eIntegralNode and ExpressNode(3.0) is eRealNode.
        /// </summary>
        public ExpressNode(int nVal) :
            base(NodeType.eIntegralNode)
        {
            m_var = (Variant)nVal;
        }

        public ExpressNode(double dVal) :
            base(NodeType.eRealNode)
        {
            m_var = (Variant)dVal;
        }

        public ExpressNode(string strVal) :
            base(NodeType.eStringNode)
        {
            m_var = (Variant)strVal;
        }

        /// <summary>
        /// A plain expression node keeps the default Variant made by the field initializer.
        /// </summary>
        public ExpressNode() :
            base(NodeType.eExpressNode)
        { }
        	
        /// <summary>
        /// Does nothing, so Var keeps whatever value it was given when the node was built.
        /// </summary>
        public override void Run() { }
    
    }//class

    public class QuestionNode : ExpressNode
    {
        public QuestionNode() :
            base(NodeType.eQuestionNode)
        { }

        private ExpressNode m_JudgeExp;
        public ExpressNode JudgeExp
        {
            set { m_JudgeExp = value; }
            get { return m_JudgeExp; }
        }

        private ExpressNode m_FirstExp;
        public ExpressNode FirstExp
        {
            set { m_FirstExp = value; }
            get { return m_FirstExp; }
        }

        private ExpressNode m_SecondExp;
        public ExpressNode SecondExp
        {
            set { m_SecondExp = value; }
            get { return m_SecondExp; }
        }

        /// <summary>
        /// Evaluates the condition, then runs only one branch, so the other branch's side effects
        /// never happen. The condition's Var must convert to bool. A false condition takes
        /// SecondExp. All three child expressions must be set before Run.
        /// </summary>
        public override void Run()
        {
            m_JudgeExp.Run();
            bool judge = (bool)m_JudgeExp.Var;
            
            if (judge)
            {
                m_FirstExp.Run();
                m_var = m_FirstExp.Var;
            }
            else
            {
                m_SecondExp.Run();
                m_var = m_SecondExp.Var;
            }
         }
    }
	/// <summary>
	/// Summary description for Integral.
	/// </summary>
	public class IntegralNode : ExpressNode
	{
        /// <summary>
        /// Default values are 0, 0d, "" and false in the literal subclasses, so a literal node
        /// always has a typed value.
        /// </summary>
        public IntegralNode() : base(NodeType.eIntegralNode)
        { m_var = (Variant)0; }

        public IntegralNode(int nVal) :
            base(NodeType.eIntegralNode) 
        {
            m_var = (Variant)nVal;
        }
	}//class

    /// <summary>
    /// Summary description for Real.
    /// </summary>
    public class RealNode : ExpressNode
    {
        public RealNode() : base(NodeType.eRealNode)
        { m_var = (Variant)0d; }

        public RealNode(double dVal) :
            base(NodeType.eRealNode)
        {
            m_var = (Variant)dVal;
        }
    }//class

    /// <summary>
    /// Summary description for String.
    /// </summary>
    public class StringNode : ExpressNode
    {
        public StringNode() : base(NodeType.eStringNode)
        { m_var = (Variant)""; }

        public StringNode(string strVal) :
            base(NodeType.eStringNode)
        {
            m_var = (Variant)strVal;
        }
    }//class

    /// <summary>
    /// Summary description for Bool.
    /// </summary>
    public class BoolNode : ExpressNode
    {
        public BoolNode() : base(NodeType.eBoolNode)
        { m_var = (Variant)false; }

        public BoolNode(bool val) :
            base(NodeType.eBoolNode)
        {
            m_var = (Variant)val;
        }
    }//class


    /// <summary>
    /// Summary description for OperatorNode.
    /// </summary>
    public class OperatorNode : ExpressNode
    {
        /// <summary>
        /// The constructor is protected, so only the concrete operator subclasses below can be
        /// built. Their operands can only be set and are read directly through the protected
        /// fields.
        /// </summary>
        protected OperatorNode(NodeType type) :
            base(type)
        { }

        protected Node m_LeftNode;
		public Node LeftNode
		{
			set { this.m_LeftNode = value; }
		}
		
		protected Node m_RightNode;
		public Node RightNode
		{
			set { this.m_RightNode = value; }
		}

        /// <summary>
        /// Runs left then right. Subclasses call this first so that both operand Vars are current
        /// before they combine them. Both operands must be assigned, including the constant 0 used
        /// for unary minus.
        /// </summary>
        public override void Run()
        {
            m_LeftNode.Run();
            m_RightNode.Run();           
        }
    }

	public class PlusNode : OperatorNode
	{		
        public PlusNode() :
            base(NodeType.ePlusNode)
        { }

        public override void Run()
        {
            base.Run();
            // The result type depends on Variant's + operator applied to the two operand values.
            Var = m_LeftNode.Var + m_RightNode.Var;
        }
	}//class

	public class SubtractNode : OperatorNode
	{		
        public SubtractNode() :
            base(NodeType.eSubtractNode)
        { }

        public override void Run()
        {
            base.Run();
            Var = m_LeftNode.Var - m_RightNode.Var;
        }
    }//class

	public class MultiplyNode : OperatorNode
	{		
        public MultiplyNode() :
            base(NodeType.eMultiplyNode)
        { }

		public override void Run()
		{
            base.Run();
            Var = m_LeftNode.Var * m_RightNode.Var;
		}
    }//class

	public class DivideNode : OperatorNode
	{		
        public DivideNode() :
            base(NodeType.eDivideNode)
        { }

		/// <summary>
		/// Both operands are converted to double, so integer division is not truncated: 7 / 2 gives
		/// 3.5.
		/// </summary>
		public override void Run()
		{
			base.Run();
            double dNumerator = (double)m_LeftNode.Var;
            double dDenominator = (double)m_RightNode.Var;

            // Division by zero returns a value instead of throwing. 5/0 gives double.MaxValue,
            // -5/0 gives double.MinValue, and 0/0 gives the integer 1.
            if (dDenominator == 0)
            {
                if (dNumerator > 0)
                {
                    Var = (Variant)double.MaxValue;
                }
                else if (dNumerator < 0)
                {
                    Var = (Variant)double.MinValue;
                }
                else
                {
                    Var = (Variant)1;
                }
            }
            else
            {
                Var = (Variant)(double)(dNumerator / dDenominator);
            }
		}
    }//class

	public class TimesNode : OperatorNode
	{		
        public TimesNode() :
            base(NodeType.eTimesNode)
        { }

		public override void Run()
		{
			base.Run();
			// Computes the same product as MultiplyNode, using Variant's * operator.
			Var = m_LeftNode.Var * m_RightNode.Var;
		}
    }//class

    /// <summary>
    /// Summary description for NotOperatorNode.
    /// </summary>
    public class NotOperatorNode : OperatorNode
    {
        public NotOperatorNode() :
            base(NodeType.eNotOperatorNode)
        { }

        /// <summary>
        /// Unary: only the right operand is run, so LeftNode may stay unset. The operand's Var must
        /// convert to bool.
        /// </summary>
        public override void Run()
        {
            m_RightNode.Run();
            Variant var = m_RightNode.Var;
            Var = (Variant) !(bool)var;
        }
    }

    public class EqOperatorNode : OperatorNode
    {
        public EqOperatorNode() :
            base(NodeType.eEqOperatorNode)
        { }
        
        public override void Run()
        {
            base.Run();
            // Stores the bool result of comparing the two operand Variants with the == operator.
            Var = (Variant)(m_LeftNode.Var == m_RightNode.Var);
        }

    }//class

    public class NotEqOperatorNode : OperatorNode
    {
        public NotEqOperatorNode() :
            base(NodeType.eEqOperatorNode)
        { }

        public override void Run()
        {
            base.Run();
            Var = (Variant)(m_LeftNode.Var != m_RightNode.Var);
        }
    }
}
