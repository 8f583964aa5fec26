/*
 * A tree node whose text shows the editing state of a catalogue object. It holds two slots: Node
 * for the stored object and NodeTemp for a pending definition. Both empty means "(无)". Only
 * NodeTemp set means new, both set means modified, and only Node set means normal. A separate
 * deleted flag adds a prefix to the text. Setting Node or NodeTemp always rebuilds Text through
 * UpdateText, and setting IsDeleted rebuilds it only when the flag actually changes.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
	/// <summary>
	/// 封装图元模型对应目录树的节点类；
	/// </summary>
	/// <remark>
	/// 1、目录树的节点能以特征化的方式显示，根据节点得对象是修改、删除、新建、正常等情况；
	/// </remark>
	internal sealed class GmTreeNode : System.Windows.Forms.TreeNode
	{
		private bool m_bDelete;

		/// <summary>
		/// 指示是否删除的标记，若被标记为删除，则相应的节点也需要更新；
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				return m_bDelete;
			}
			set
			{
				// 引起节点的访问状态更新；
				if(m_bDelete && !(value) || !(m_bDelete) && value)
				{
					m_bDelete = value;
					// 更新节点文本，表示需显示的内容(可能需展示是否删除)；
					UpdateText();
				}
			}
		}

		private NodeObject m_node;
		/// <summary>
		/// 存储在目录树节点的对象；
		/// </summary>
		public NodeObject Node
		{
			get
			{
				return m_node;
			}
			set
			{
				m_node = value;
				UpdateText();
			}
		}
		
		private NodeObject m_nodeTemp;
		/// <summary>
		/// 元件库相关的临时定义的节点；
		/// </summary>
		public NodeObject NodeTemp
		{
			get
			{
				return m_nodeTemp;
			}
			set
			{
				m_nodeTemp = value;
				UpdateText();
			}
		}
		
		/// <summary>
		/// 判断是否无内容存储；
		/// </summary>
		public bool IsNull()
		{
			return Node == null && NodeTemp == null;
		}
		
		/// <summary>
		/// 判断树节点对应的对象是否是新建；
		/// </summary>
		public bool IsNewNode()
		{
			return Node == null && NodeTemp != null;
		}
		
		/// <summary>
		/// 判断树节点对应的图元是否被修改；
		/// </summary>
		public bool IsModified()
		{
			return Node != null && NodeTemp != null;
		}

		/// <summary>
		/// 判断跟节点对应的对象是否是正常显示的；
		/// </summary>
		public bool IsNormal()
		{
			return Node != null && NodeTemp == null;
		}
	
		/// <summary>
		/// 更新节点文本，标识图元修改情况；
		/// </summary>
		private void UpdateText()
		{
			try
			{
				string strNodeText = null;
				if(IsNull())
				{
					strNodeText = "(无)";
				}
				else if(IsNewNode())
				{
					const string ms_strTemplate = "{0}(新建)";	// 模版；
					strNodeText = 
						string.Format(ms_strTemplate, Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(m_nodeTemp.Type));
				}
				else if(IsModified())
				{
					const string ms_strModifyMarkTemplate = "(修改)";
					// For a modified node the prefix goes before the stored object's navigation
					// name.
					strNodeText = ms_strModifyMarkTemplate + m_node.GetNavigationName();
				}
				else if(IsNormal())
				{
					strNodeText = m_node.GetNavigationName();
				}
				else
				{
					strNodeText = "错误，未知类型节点";
				}

				// 若被标记为删除对象，则加上标识；
				if(IsDeleted)
				{
					const string ms_strModifyMarkTemplate = "(删除)";
					// The deleted mark goes in front of whichever text was chosen above, giving
					// for example "(删除)(修改)Name".
					strNodeText = ms_strModifyMarkTemplate + strNodeText;
				}
				
				Text = strNodeText;
			}
			catch(Exception ex)
			{
				ApplicationService.WriteMessageOfException(ex);
				// On failure the node shows the exception message, so the problem stays visible in
				// the tree.
				Text = "错误，" + ex.Message;
			}
		}
		/// <summary>
		/// GmTreeNode构造方法；
		/// </summary>
		public GmTreeNode()
		{
		}

		/// <summary>
		/// GmTreeNode构造方法；
		/// </summary>
		/// <param name="nodeText">节点的显示文本；</param>
		public GmTreeNode(string nodeText) : base(nodeText)
		{
		}

		/// <summary>
		/// GmTreeNode构造方法；
		/// </summary>
		/// <param name="node">存储在节点中的对象；</param>
		public GmTreeNode(NodeObject node)
		{
			// Assigning through the property sets the text at once. The other constructors do not
			// call UpdateText, so their text stays empty or as passed in until a slot is set.
			Node = node;
		}
	}
}
