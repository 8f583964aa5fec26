using System;

namespace RalriNo
{
    /// <summary>
    /// A reference "OF id": the object of type (or of the kind) id, looked up from the context
    /// object or, in a chain, from the object the reference before it found.
    /// </summary>
    public class RefNode : ExpressNode
    {
        protected string m_strId;
        protected ContextHandleStrategy m_context;
        private RefNode m_NextRefNode;

        public RefNode(string strId, ContextHandleStrategy context)
            : this(strId, context, null)
        {
        }

        public RefNode(string strId, ContextHandleStrategy context, RefNode node)
            : base(NodeType.eRefNode)
        {
            m_strId = strId;
            m_context = context;
            m_NextRefNode = node;
        }

        /// <summary>
        /// The reference looked up from the object this one finds. In "OF A OF B" the head is
        /// B (found from the context object) and its next is A (found from B's object).
        /// </summary>
        public RefNode NextRefNode
        {
            set { m_NextRefNode = value; }
        }

        /// <summary>
        /// Walks the chain from the head; each reference is looked up from the object the one
        /// before it found. The contexts hand back a failed lookup as an Exception object, which
        /// is thrown here.
        /// </summary>
        public override void Run()
        {
            object refObj = null;
            RefNode node = this;
            while (node != null)
            {
                refObj = node.GetLocalObject(refObj);
                if (refObj is Exception)
                {
                    throw (Exception)refObj;
                }
                node = node.m_NextRefNode;
            }
            m_var = new Variant(refObj);
        }

        /// <summary>
        /// A name (starting with '/') is looked up by name, anything else by type.
        /// </summary>
        protected virtual object GetLocalObject(object refObj)
        {
            if (m_strId.StartsWith("/"))
            {
                return m_context.QueryObjectByName(m_strId);
            }
            if (refObj == null)
            {
                return m_context.QueryObjectBy(m_strId);
            }
            return m_context.QueryObjectBy(m_strId, refObj);
        }
    }
}
