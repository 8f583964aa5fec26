/*
 * Opens and tracks element editor windows through a static registry shared by every editor type.
 * Each constructor adds the new form to AllInstances and OnClosed removes it, so the list holds
 * the open editors. ShowElementEditor and ShowElementBuilder create an editor by reflection and
 * show it owned by the CAD main window. Under AllElementTypeOneEditor they instead reuse an open
 * editor of exactly the requested type, re-point its model at the new element and refresh its
 * view. The work mode is derived from the model each time the source changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Msg;

namespace Pelretec.Forms
{
    /// <summary>
    /// 元素管理窗口基类
    /// </summary>
    public class Form_ElementEditor : Form_ElementModelEditor
    {
        /// <summary>
        /// Registers the form but leaves WorkMode untouched, because there is no model yet to
        /// derive it from.
        /// </summary>
        protected Form_ElementEditor()
        {
            AllInstances.Add(this);
        }

        /// <summary>
        /// The base constructor has already stored the model, so GetWorkModeFromModel can inspect
        /// its source element here.
        /// </summary>
        protected Form_ElementEditor(Object theElementModel)
            : base(theElementModel)
        {
            WorkMode = GetWorkModeFromModel();
            AllInstances.Add(this);
        }

        /// <summary>
        /// Wraps the bare element in an ElementItself; ShowElementEditor reaches this overload by
        /// passing a single NodeObject to Activator.CreateInstance.
        /// </summary>
        public Form_ElementEditor(NodeObject theSourceOperatingElement)
            : this(new ElementItself(theSourceOperatingElement))
        {
        }

        public Form_ElementEditor(NodeObject theSourceOperatingElement, NodeObject theParentElement)
            : this(new ElementItself(theSourceOperatingElement, theParentElement))
        {
        }

        /// <summary>
        /// 按设计模式选择显示方式
        /// </summary>
        /// <param name="theEditorType"></param>
        /// <param name="theSourceOperatingElement"></param>
        /// <param name="theParentElement"></param>
        /// <returns></returns>
        public static Form_ElementEditor ShowElementBuilder(Type theEditorType,
            NodeObject theSourceOperatingElement, NodeObject theParentElement)
        {
            // Stays null when the strategy is OneElementTypeOneEditor, which neither branch
            // handles, or when creation throws and the error is reported.
            Form_ElementEditor theEditor = null;
            try
            {
                if (InstanceStrategy == EditorStyle.OneElementOneEditor)
                {
                    // Activator.CreateInstance binds only public constructors by default, so
                    // theEditorType needs a public (NodeObject, NodeObject) constructor or the
                    // call throws into the catch below.
                    theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement, theParentElement) as Form_ElementEditor;
                    theEditor.Show(MainWindow);
                }
                else if (InstanceStrategy == EditorStyle.AllElementTypeOneEditor)
                {
                    if (AllInstances.Count > 0)
                    {
                        foreach (Form_ElementEditor anInstance in AllInstances)
                        {
                            // The types must match exactly, so an open subclass editor is not
                            // reused when its base type is requested.
                            if (anInstance.GetType() == theEditorType)
                            {
                                theEditor = anInstance;
                                break;
                            }
                        }
                        if (theEditor != null)//如果显示一样的类型窗口.重新设置当前模型中的原始对象
                        {
                            theEditor.SetSourceOperatingElementAndUpdateView(theSourceOperatingElement, theParentElement);
                            // Only forms that have a maximize box are reset to Normal, which also
                            // brings a minimized one back before it takes focus.
                            if (theEditor.MaximizeBox)
                            {
                                theEditor.WindowState = FormWindowState.Normal;
                            }
                            theEditor.Focus();
                        }
                        else
                        {
                            theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement, theParentElement) as Form_ElementEditor;
                            theEditor.Show(MainWindow);
                        }
                    }
                    else
                    {
                        theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement, theParentElement) as Form_ElementEditor;
                        theEditor.Show(MainWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return theEditor;
        }

        /// <summary>
        /// 按设计模式选择显示方式
        /// </summary>
        /// <param name="theEditorType"></param>
        /// <param name="theSourceOperatingElement"></param>
        /// <returns></returns>
        public static Form_ElementEditor ShowElementEditor(Type theEditorType, NodeObject theSourceOperatingElement)
        {
            // Mirrors ShowElementBuilder but uses the single-element constructor and SetSource
            // overload, so the reused editor gets no parent element.
            Form_ElementEditor theEditor = null;
            try
            {
                if (InstanceStrategy == EditorStyle.OneElementOneEditor)
                {
                    theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement) as Form_ElementEditor;
                    theEditor.Show(MainWindow);
                }
                else if (InstanceStrategy == EditorStyle.AllElementTypeOneEditor)
                {
                    if (AllInstances.Count > 0)
                    {
                        foreach (Form_ElementEditor anInstance in AllInstances)
                        {
                            if (anInstance.GetType() == theEditorType)
                            {
                                theEditor = anInstance;
                                break;
                            }
                        }
                        if (theEditor != null)//如果显示一样的类型窗口.重新设置当前模型中的原始对象
                        {
                            theEditor.SetSourceOperatingElementAndUpdateView(theSourceOperatingElement);
                            if (theEditor.MaximizeBox)
                            {
                                theEditor.WindowState = FormWindowState.Normal;
                            }
                            theEditor.Focus();
                        }
                        else
                        {
                            theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement) as Form_ElementEditor;
                            theEditor.Show(MainWindow);
                        }
                    }
                    else
                    {
                        theEditor = Activator.CreateInstance(theEditorType, theSourceOperatingElement) as Form_ElementEditor;
                        theEditor.Show(MainWindow);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return theEditor;
        }

        /// <summary>
        /// Cached lazily: the first read sends the GetAutoCADMainWindow message and keeps its first
        /// return value. If that value is not an IWin32Window, the field stays null and the message
        /// is sent again on the next read.
        /// </summary>
        private static IWin32Window m_AutoCADMainWnd = null;
        public static IWin32Window MainWindow
        {
            get
            {
                if (m_AutoCADMainWnd == null)
                {
                    Pelretec.Msg.Message aMessage = new Pelretec.Msg.Message("GetAutoCADMainWindow").Invoke();
                    m_AutoCADMainWnd = aMessage.Returns[0] as IWin32Window;
                }
                return m_AutoCADMainWnd;
            }
        }

        /// <summary>
        /// OneElementTypeOneEditor has no branch in either Show method, so with that strategy they
        /// return null and show nothing.
        /// </summary>
        protected enum EditorStyle
        {
            OneElementOneEditor,
            OneElementTypeOneEditor,
            AllElementTypeOneEditor,
        }
        protected static EditorStyle InstanceStrategy = EditorStyle.AllElementTypeOneEditor;
        /// <summary>
        /// Static and shared by every editor type. Entries are added in the constructors and
        /// removed in OnClosed.
        /// </summary>
        private static List<Form_ElementEditor> AllInstances = new List<Form_ElementEditor>();

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Removing the form only after the base close has run means a closed editor is never
            // found and reused by the Show methods.
            AllInstances.Remove(this);
        }

        #region 窗体模型相关

        /// <summary>
        /// The work mode is recomputed before the view refresh, so the refreshed view reflects
        /// whether the new source is being created or edited.
        /// </summary>
        private void SetSourceOperatingElementAndUpdateView(NodeObject theSourceOperatingElement, NodeObject theParentElement)
        {
            this.ElementModel.SetSource(theSourceOperatingElement, theParentElement);
            WorkMode = GetWorkModeFromModel();
            UpdateViewByModel();
        }

        private void SetSourceOperatingElementAndUpdateView(NodeObject theSourceOperatingElement)
        {
            this.ElementModel.SetSource(theSourceOperatingElement);
            WorkMode = GetWorkModeFromModel();
            UpdateViewByModel();
        }

        private WorkMode GetWorkModeFromModel()
        {
            // Query is sticky: once an editor is read-only, changing its source never switches it
            // to Create or Edit.
            if (WorkMode == WorkMode.Query)
            {
                return this.WorkMode;// 如果窗体是只读，则工作模式无法更改。
            }
            else
            {
                if (this.ElementModel.SourceOperatingElement == null)
                {
                    return WorkMode.Create;  // 元素ev为空，则为创建模式
                }
                else if (this.ElementModel.SourceOperatingElement.Owner == null)
                {
                    // For example, a World with no Owner is edited, while any other element with
                    // no Owner is treated as not yet placed and opens in Create mode.
                    if (this.ElementModel.SourceOperatingElement is World)// 元素ev不为空且没父元素有，要么是世界要么出现乱七八糟的情况
                    {
                        return WorkMode.Edit;
                    }
                    else
                    {
                        return WorkMode.Create;
                    }
                }
                else
                {
                    return WorkMode.Edit;
                }
            }
        }

        protected new ElementItself ElementModel
        {
            // Returns null if the model is not an ElementItself, for instance when it was supplied
            // through the Object constructor.
            get { return base.Model as ElementItself; }
        }
        #endregion
    }
}
