/*
 * Pairs a syntax-tree node with an automaton state, forming one entry of the stack used by LR(1)
 * parsing.
 */
namespace RalriNo
{
	/// <summary>
	/// StackNode 分析树栈中的分析树结点。
	/// </summary>
	public struct StackNode
	{
		public StackNode(Node node,int nState)
		{
			m_pNode = node;
			m_nState = nState;
		}
		public Node Node {
			get{return m_pNode;}
			set{m_pNode = value;}
		}
		public int State {
			get{return m_nState;}
			set{m_nState = value;}
		}
		private Node m_pNode;		//语法分析树结点
		private int m_nState;		//自动机状态，用于LR(1)分析算法
	}
}
