/*
 * Base property class for components linked to a model view. The link is held both as a name and
 * as the resolved control. Setting ModelName stores only the name. Reading it resolves the link
 * against the current list of model view properties, caching the matching control and refreshing
 * the name. ModelIntacted reports whether that resolution has happened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Pelretec.Layout.Propertys.Converters;
namespace Pelretec.Layout.Propertys
{
    /// <summary>
    /// 控件支持关联模型控件时的基类
    /// </summary>
    public class PropertyForModelContacted : PropertyForComponent
    {
        string m_strModelName = null;
        Control m_theModel = null;
        /// <summary>
        /// 本视图关联的模型控件（ViewControl)
        /// </summary>
        [DisplayName("关联视图")]
        [Category("选项")]
        [Description("本视图关联的模型视图。如果本视图的某些内容取决于某个模型视图的内容，请将本属性设置为该模型视图。\n" +
            "-比如指北针需要关联视图以确定投影方向；\n" +
            "-统计表格需要关联视图以确定统计内容；\n" +
            "-图签需关联视图以确定出图比例。\n" +
            "+如果未设置此属性，出图时本视图将不被生成。")]
        [Editor(typeof(IntactedModelEditor), typeof(UITypeEditor))]
        public string   ModelName
        {
            get
            {
                // A view matches by the cached control or by name. A linked view that was renamed
                // is still found through its control, and the cached name is refreshed to the new
                // one.
                if (m_theModel == null && m_strModelName == null)   return null;
                List<PropertyForViewOfModel> prossViewOfModel = this.GetModelViewPropertyList();
                foreach (PropertyForViewOfModel prossView in prossViewOfModel)
                {
                    if (m_theModel == prossView.Control ||
                        m_strModelName == prossView.Name)
                    {
                        m_theModel = prossView.Control;
                        m_strModelName = prossView.Name;
                        // Each successful read invalidates the owning control, so painting that
                        // depends on ModelIntacted is redrawn once the link resolves.
                        this.Control.Invalidate(false);
                        return m_strModelName;
                    }
                }
                // When nothing matches, null is returned but the stored name and control are kept
                // for later reads.
                return null;
            }
            set
            {
                m_strModelName = value;
                // Clearing the control makes the next read resolve by name. A null, empty or
                // whitespace-only name clears the link completely.
                m_theModel = null;
                if (m_strModelName == null || m_strModelName.Trim() == "") 
                {
                    m_strModelName = null;
                    m_theModel = null;
                }
            }
        }
        /// <summary>
        /// 指示本表格控件是否已经和某个模型视图关联
        /// </summary>
        [Browsable(false)]
        public bool ModelIntacted
        {
            // This is true only after a read of ModelName has resolved the link; setting a name
            // alone leaves it false.
            get { return m_theModel != null; }
        }
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="control"></param>
        public PropertyForModelContacted(Control control) : base(control)
        {
        }
    }
}
