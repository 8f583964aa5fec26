/*
 * Supplies the points that movement actions measure from. DesOrientPosition.GetPosition first
 * calls GetElement, which resolves a source and stores a new processor in m_Processor, then hands
 * the style and axis query to that processor. Sources include a given node, the active object, the
 * neighbouring pipe component, a branch head or tail port, or a user pick. Because GetElement runs
 * on every GetPosition call, interactive subclasses prompt each time and stored sources are
 * resolved again. CurNormalPosition alone bypasses processors and returns a fixed point.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.Graphics.EditorInput;
namespace Pelretec.Design.DesignOrientation
{
    #region 定向动作使用的定位点

    /// <summary>
    /// 定向动作使用的定位点的基类
    /// </summary>
    public abstract class DesOrientPosition
    {
        string m_strName;
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        /// <summary>
        /// Set by GetElement, valid only after it returns true, and replaced on each call.
        /// </summary>
        protected PelretecOrientProcessor m_Processor;

        /// <summary>
        /// The node the subclass starts from; the interactive and active-object subclasses do not
        /// use it.
        /// </summary>
        protected NodeObject m_curNode;

        /// <summary>
        /// 得到元素
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        public abstract bool GetElement();

        public override string ToString()
        {
            return m_strName;
        }

        /// <summary>
        /// 求元件的位置
        /// </summary>
        /// <param name="ptResult">求出的位置及方向</param>
        /// <param name="Flag">位置类型</param>
        /// <param name="vtAxis">基准线信息</param>
        /// <returns>成功返回true，失败返回false</returns>
        public virtual bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis)
        {
            // GetElement must succeed first because it creates the processor used below; on
            // failure ptResult is left unchanged.
            if (GetElement() == false)
                return false;
            return m_Processor.GetPosition(ref ptResult, Flag, vtAxis);
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为图元的类
    /// </summary>
    public abstract class OrientElementPosition : DesOrientPosition
    {

    }

    /// <summary>
    /// 用绝对位置定位元素对象
    /// </summary>
    public class NormalElementPosition : OrientElementPosition
    {
        public NormalElementPosition(NodeObject node)
        {
            m_curNode = node;
        }

        public override bool  GetElement()
        {
            // Builds a new processor on each call and always reports success.
            m_Processor = new ElementAProcessor(m_curNode);
            return true;
        }
    }

    /// <summary>
    /// 当前激活定位点为当前图元对象
    /// </summary>
    public class CurElementPosition : OrientElementPosition
    {
        /// 基本元件图元
        /// 管件图元
        /// 构件节点
        /// 管部件元素
        public override bool GetElement()
        {
            Project pj = Application.Instance().ActiveProject;
            if (pj != null)
            {
                // The active object is taken from the DESI module of the active project.
                Module md = pj.OpenModule("DESI");
                NodeObject obj = md.ActiveObject;
                if (obj == null)
                    return false;
                // These are exact type comparisons, so only these three types themselves are
                // rejected here.
                if (obj.GetType() == typeof(Branch) ||
                    obj.GetType() == typeof(Pipe.Pipe) ||
                    obj.GetType() == typeof(Template.DesTemplate))
                    return false;
                // Components and primitives are tested before the general DesignNodeObject case,
                // so an object matching both gets the element processor.
                if (obj is DesignComponent || obj is DesPrimitive)
                {
                    m_Processor = new ElementAProcessor(obj);
                    return true;
                }
                else if (obj is DesignNodeObject)
                {
                    DesignNodeObject theNode = obj as DesignNodeObject;
                    GmPPoint thepoint = new GmPPoint();
                    // Any other design node becomes a synthetic port at its Pos, directed along
                    // DZ.
                    GeAxis3d theAxis = new GeAxis3d(theNode.Pos, GeDirection3d.DZ);
                    thepoint.Axis = theAxis;
                    m_Processor = new GmPPointProcessor(thepoint);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为下一个元件的类
    /// </summary>
    public class NextComponentPosition : OrientElementPosition
    {
        public NextComponentPosition(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        public override bool GetElement()
        {
            // The owner must be exactly a Branch; without an owner, or with any other owner, the
            // position fails.
            NodeObject theOwner = m_curNode.Owner;
            if (theOwner == null)
                return false;

            //所有者只能是分支
            if (theOwner.GetType() != typeof(Branch))
                return false;

            // PipeGlobalVar.Order sets the walk direction: true takes Next and false takes Prev; a
            // missing neighbour fails.
            Branch theBranch = theOwner as Branch;
            ITubeComponent theComponent= null;
            //如果是顺序模式获取节点的后一个元件
            if (PipeGlobalVar.Instance.Order)
                theComponent = theBranch.Next(m_curNode as ITubeComponent);
            else
                theComponent = theBranch.Prev(m_curNode as ITubeComponent);

            //若不存在则默认当前分支的定位点选项
            if (theComponent == null)
                return false;

            //若是虚元件（三叉或组合），则取分支的相应的定位点
            if(theComponent.GetType() != typeof(PipeComponent))
            {
                // A neighbour that is not exactly a PipeComponent is replaced by the branch port
                // in the walk direction: the tail when Order is true, the head otherwise.
                if (PipeGlobalVar.Instance.Order)
                    m_Processor = new GmPPointProcessor(theBranch.GetBranchTailPort());
                else
                    m_Processor = new GmPPointProcessor(theBranch.GetBranchHeadPort());
                return true;
            }
            // Real pipe components are measured through the element processor.
            m_Processor = new ElementAProcessor(theComponent as NodeObject);
            return true;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为前一个元件的类
    /// </summary>
    public class PreComponentPosition : OrientElementPosition
    {
        public PreComponentPosition(NodeObject curNode)
        {
            m_curNode = curNode;
        }

        public override bool GetElement()
        {
            NodeObject theOwner = m_curNode.Owner;
            if (theOwner == null)
                return false;

            //所有者只能是分支
            if (theOwner.GetType() != typeof(Branch))
                return false;

            // Mirrors NextComponentPosition: Order true takes Prev and false takes Next.
            Branch theBranch = theOwner as Branch;
            ITubeComponent theComponent = null;
            //如果是顺序模式获取节点的前一个元件
            if (PipeGlobalVar.Instance.Order)
                theComponent = theBranch.Prev(m_curNode as ITubeComponent);
            else
                theComponent = theBranch.Next(m_curNode as ITubeComponent);

            //若不存在则默认当前分支的定位点选项
            if (theComponent == null)
                return false;

            //若是虚元件（三叉或组合），则取分支的相应的定位点
            if (theComponent.GetType() != typeof(PipeComponent))
            {
                // A neighbour that is not exactly a PipeComponent falls back to the port at the
                // start of the walk: the head when Order is true, the tail otherwise.
                if (PipeGlobalVar.Instance.Order)
                    m_Processor = new GmPPointProcessor(theBranch.GetBranchHeadPort());
                else
                    m_Processor = new GmPPointProcessor(theBranch.GetBranchTailPort());
                return true;
            }
            m_Processor = new ElementAProcessor(theComponent as NodeObject);
            return true;
        }
    }


    /// <summary>
    /// 定向动作使用的定制点为ID拾取元素对象
    /// </summary>
    public class IDCursorElePosition : OrientElementPosition
    {
        public override bool GetElement()
        {
            // Asks the user to pick an entity each time GetElement runs.
            IEditor pEditor = Application.DocumentManager.CurrentDocument.Editor;
            pEditor.SetFocusToCad();
            PromptEntityResult result = pEditor.GetEntity("\n选择对象:");

            // Only a cancelled prompt stops here; other statuses go on to the check on the picked
            // object.
            if (result.Status == PromptStatus.Cancel)
                return false;

            //获取图元
            NodeObject elementObj = result.PickObject as NodeObject;
            // A pick that is not a NodeObject fails. A pick that is exactly a Branch uses
            // ElePointProcessor, and any other pick uses ElementAProcessor.
            if (elementObj == null)
                return false;
            
            //考虑分支类型需要特殊取定位点
            if (elementObj.GetType() != typeof(Branch))
                m_Processor = new ElementAProcessor(elementObj);
            else
                m_Processor = new ElePointProcessor(elementObj as DesignNodeObject);
            return true;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为定位点的类
    /// </summary>
    public abstract class OrientPointPosition : DesOrientPosition
    {
        protected IEditor GetEditor()
        {
            // The current document's editor, looked up on each call.
            return Application.DocumentManager.CurrentDocument.Editor;
        }
    }


    /// <summary>
    /// 定向动作使用的定制点为一个标准点的类
    /// </summary>
    public class CurNormalPosition : OrientPointPosition
    {
        /// <summary>
        /// Stays at the origin when the parameterless constructor is used.
        /// </summary>
        GePoint3d m_ptNomal = GePoint3d.Origin;
        public CurNormalPosition(GePoint3d ptCurrent)
        {
            m_ptNomal = ptCurrent;
        }
        public CurNormalPosition()
        {
            
        }
        public override bool GetPosition(ref GePoint3d ptResult, PelretecPosStyle Flag, GeAxis3d vtAxis)
        {
            
            // Flag and axis are ignored: the stored point is returned as it is, and the call
            // always succeeds.
            ptResult = m_ptNomal;
            return true;
        }
        /// <summary>
        /// 正常定位点
        /// </summary>
        public GePoint3d Position
        {
            get { return m_ptNomal; }
            set { m_ptNomal = value; }
        }
        public override bool GetElement()
        {
            // Needs no processor because GetPosition is overridden.
            return true;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为一个非正常点的类
    /// </summary>
    public class NormalPortPositon : OrientPointPosition
    {
        GmPPoint m_curPort;

        public NormalPortPositon(GmPPoint port)
        {
            m_curPort = port;
        }

        public override bool GetElement()
        {
            // A null port fails; otherwise each call wraps the same port object in a new
            // processor.
            if (m_curPort != null)
            {
                m_Processor = new GmPPointProcessor(m_curPort);
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为分支头点的类
    /// </summary>
    public class CurBranchHeadPosition : OrientPointPosition
    {
        public CurBranchHeadPosition(NodeObject curNode)
        {
            m_curNode = curNode;
        }
        
        public override bool GetElement()
        {

            // The owner, cast with as, must be a Branch, so subclasses are accepted here; any
            // other owner fails.
            Branch theBranch = m_curNode.Owner as Branch;
            if (theBranch == null)
                return false;
            GmPPoint thePort = theBranch.GetBranchHeadPort();
            m_Processor = new GmPPointProcessor(thePort);
            return true;
        }
    }

    /// <summary>
    /// 定向动作使用的定制点为分支尾点的类
    /// </summary>
    public class CurBranchTailPosition : OrientPointPosition
    {
        public CurBranchTailPosition(NodeObject curNode)
        {
            m_curNode = curNode;
        }
        
        public override bool GetElement()
        {

            // Works like the head variant but uses the branch's tail port.
            Branch theBranch = m_curNode.Owner as Branch;
            if(theBranch == null)
                return false;
            GmPPoint thePort = theBranch.GetBranchTailPort();
            m_Processor = new GmPPointProcessor(thePort);
            return true;
        }
    }

    /// <summary>
    ///  定向动作使用的定制点为通过ID号拾取的定位点的类
    /// </summary>
    public class IDPPointPosition : OrientPointPosition
    {
        public override bool GetElement()
        {
            IEditor pEditor = GetEditor();
            pEditor.SetFocusToCad();
            try
            {

                PromptKeyPointResult pprResult =
                pEditor.GetKeyPointAndPickedObject("\n正在选择关键点");
                // Any status other than OK fails, including a cancel.
                if (pprResult.Status != PromptStatus.OK)
                {
                    return false;
                }
                GePoint3d ptPickEnd = pprResult.Value;

                // The picked object must be an IPPointComponent, yet the processor is built from
                // the result's KeyPoint rather than from that object.
                IPPointComponent theKeyPoint = pprResult.PickedObject as IPPointComponent;
                if (theKeyPoint == null)
                    return false;



                //应用定位点求出定位点或PPOINT
                m_Processor = new GmPPointProcessor(pprResult.KeyPoint);
                return true;
            }
            catch (Exception e)
            {
                // Exceptions raised while picking are reported through ErrorManager and turned
                // into a false result.
                ErrorManager.Error(e);
                return false;
            }
        }
    }


    /// <summary>
    /// 定向动作使用的定制点为可捕捉关键点的类
    /// </summary>
    public class CursorOrientPosition : OrientPointPosition
    {
        /// <summary>
        /// 获取定向动作需要的定位点
        /// </summary>
        /// <returns>若成功则返回true，否则返回false</returns>
        public override bool GetElement()
        {
            IEditor pEditor = GetEditor();
            pEditor.SetFocusToCad();


            PromptPointResult result = pEditor.GetPoint("\n正在选择关键点");
            // Any status other than OK ends without setting a processor.
            if (result.Status != PromptStatus.OK)
            {
                return false;
            }
            //取位置
            GePoint3d ptEnd = result.Value;
            //根据现有模拟定位点类生成定位点
            GmPPoint thePort = new GmPPoint();
            // The picked point becomes a synthetic port directed along DZ, so it is measured by
            // the same processor type as real ports.
            GeAxis3d theAxis = new GeAxis3d(ptEnd, GeDirection3d.DZ);
            thePort.Axis = theAxis;
            //用应用定位点取位置的方法取出位置
            m_Processor = new GmPPointProcessor(thePort);
            return true;
        }
    }
    #endregion
}
