/*
 * Supplies the design node an orientation step works on. The base class returns a stored node,
 * CurrentElementNode takes the application's active object, and SelectElementNode asks the user to
 * pick an entity; both subclasses cache their result in the shared field.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
namespace Pelretec.Design.DesignOrientation
{
    #region 定向动作使用的节点类

    /// <summary>
    /// 定向动作使用的节点
    /// </summary>
    public class DesOrientNode
    {
        protected NodeObject m_CurrentNode;
        public virtual NodeObject GetElement()
        {
            return m_CurrentNode;
        }

        string m_strDesc;
        public virtual string Description
        {
            get 
            {
                // Falls back to the node's GetPdmsName while no description is set, and returns
                // null when neither exists.
                if (m_strDesc == null && m_CurrentNode != null)
                    return m_CurrentNode.GetPdmsName();
                return m_strDesc; 
            }
            set { m_strDesc = value; }
        }
    }

    /// <summary>
    /// 当前图元
    /// </summary>
    public class CurrentElementNode : DesOrientNode
    {
        string m_strName;
        public override NodeObject  GetElement()
        {
            // Re-read on every call, so the node follows the active object as it changes.
            m_CurrentNode = Application.Instance().ActiveObject;
            return m_CurrentNode;
        }

        public CurrentElementNode()
        { }

        public CurrentElementNode(string strName)
        {
            m_strName = strName;
        }

        public override string  ToString()
        {
 	         // Without a name, a fixed default label is shown.
 	         if(m_strName == null)
                 return"当前节点";
             return m_strName;
        }

    }

    /// <summary>
    /// 选择的图元
    /// </summary>
    public class SelectElementNode : DesOrientNode
    {
        public override NodeObject GetElement()
        {
            IEditor pEditor = Application.DocumentManager.CurrentDocument.Editor;
            pEditor.SetFocusToCad();
            PromptEntityResult result = pEditor.GetEntity("\n");


            // The prompt result is cast as it stands; a pick that is not a NodeObject gives null,
            // which is stored and returned.
            m_CurrentNode = result.PickObject as NodeObject;

            return m_CurrentNode;
        }

        public override string ToString()
        {
              return "拾取节点";
        }
    }

    #endregion
}
