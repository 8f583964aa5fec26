/*
 * Base class for docking windows that reacts to the application's configuration service. The
 * constructor takes the service once, subscribes to its change events and to Load, and each
 * handler passes the event to an overridable hook inside a try/catch that reports exceptions
 * through ApplicationService.WriteMessageOfException. During config-change and category-created
 * notifications, IsUpdataing is true while the hook runs and is cleared in a finally block.
 * ContextModified marks unsaved edits with an asterisk on the tab text. Two helpers fill a grouped
 * combo box from material or detail sections, one group per section that has matching children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.SpecTransaction.UI
{
    //单一窗体事件处理类
    public class FormEventHandler : DockContent
    {
        #region 成员变量
        /// <summary>
        /// Set by the handlers below only while OnConfigChanged or OnCategoryCreated runs;
        /// subclasses read it through IsUpdataing.
        /// </summary>
        private bool m_bIsUpdataing = false;
        private bool m_IsContextModified = false;
        /// <summary>
        /// Stays null when no service existed at construction; each config-change notification
        /// replaces it with the service's current value.
        /// </summary>
        protected ConfigService CurrentConfigService = null;
        #endregion

        public FormEventHandler()
        {
            // The window is hidden on close instead of disposed, so it keeps its event
            // subscriptions and can be shown again.
            this.HideOnClose = true;
            ConfigService svr = ApplicationService.ConfigService;
            // With no service, the method returns early: no events are hooked, and Load is not
            // wired either, so OnFirstLoad never runs for this instance.
            if (svr == null) return;
            CurrentConfigService = svr;
            svr.eConfigChanged += new dConfigChanged(ConfigService_ConfigChanged);
            svr.eCurrentCataChanged += new dNodeObjectChanged(ConfigService_eCurrentCataChanged);
            svr.eCurrentSectChanged += new dNodeObjectChanged(ConfigService_eCurrentSectChanged);
            svr.eCurrentSpecChanged += new dNodeObjectChanged(configService_eCurrentSpecChanged);
            svr.eCurrentPropChanged += new dNodeObjectChanged(configService_eCurrentPropChanged);
            svr.eCategoryCreated +=new dConfigChanged(ConfigService_eCategoryCreated);

            this.Load += new EventHandler(FormEventHandler_Load);
        }

        #region 事件处理方法

        void FormEventHandler_Load(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from the subclass hook are reported rather than escaping the Load
                // event.
                OnFirstLoad();
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }

        }

        private void configService_eCurrentPropChanged(NodeObject obj)
        {
            try
            {
                // Each selection handler takes the same approach: forward the node to its hook and
                // report any exception, without touching IsUpdataing.
                OnCurrentPropChanged(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void configService_eCurrentSpecChanged(NodeObject obj)
        {
            try
            {
                OnCurrentSpecChanged(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void ConfigService_eCurrentSectChanged(NodeObject obj)
        {
            try
            {
                OnCurrentSectChanged(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void ConfigService_eCurrentCataChanged(NodeObject obj)
        {
            try
            {
                OnCurrentCataChanged(obj);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        private void ConfigService_eCategoryCreated()
        {
            try
            {
                // The flag is set before the hook and reset in finally, so it returns to false
                // even when the hook throws.
                IsUpdataing = true;
                OnCategoryCreated(ApplicationService.ConfigService);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                IsUpdataing = false;
            }
        }

        private void ConfigService_ConfigChanged()
        {
            try
            {
                //设定frmUpdateing为True用于阻止ConfigService的操作
                IsUpdataing = true;
                // The cached reference is refreshed before the hook runs, so overrides that use
                // CurrentConfigService see the new service.
                CurrentConfigService = ApplicationService.ConfigService;
                OnConfigChanged(ApplicationService.ConfigService);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                IsUpdataing = false;
            }
        }

        #endregion

        #region 虚方法

        //框架加载之后发生的事件
        protected virtual void OnFirstLoad()
        { 
        }

        //当配置服务中的配置改变之后执行的事件
        protected virtual void OnConfigChanged(ConfigService configService)
        { 
        }

        //当配置服务中的分类创建之后执行的事件
        protected virtual void OnCategoryCreated(ConfigService configService)
        {
        }

        //当配置服务中的分类导航树目录选择改变之后执行的事件
        protected virtual void OnCurrentCataChanged(NodeObject cata)
        {
        }

        protected virtual void OnCurrentSectChanged(NodeObject sect)
        {
        }

        protected virtual void OnCurrentSpecChanged(NodeObject spec)
        { 
        }

        protected virtual void OnCurrentPropChanged(NodeObject prop)
        { 
        }

        #endregion

        #region public properties
        /// <summary>
        /// 窗口的内容是否已经修改
        /// </summary>
        protected virtual bool ContextModified
        {
            get { return m_IsContextModified; }
            set
            {
                // Only a real state change edits TabText, so setting true twice still adds a
                // single asterisk, e.g. "Spec" becomes "Spec*".
                if (value && !m_IsContextModified)
                {
                    TabText += "*";
                    m_IsContextModified = true;
                }
                else if (!value && m_IsContextModified)
                {
                    // Removes every asterisk in the tab text, including any that were part of the
                    // title before the window was marked modified.
                    TabText = TabText.Replace("*", "");
                    m_IsContextModified = false;
                }
            }
        }

        /// <summary>
        /// 窗口当前是否处于更新数据的状态,此状态下不会触发ConfigService的任何事件操作
        /// </summary>
        protected virtual bool IsUpdataing
        {
            get { return m_bIsUpdataing; }
            set { m_bIsUpdataing = value; }
        }
        #endregion

        /// <summary>
        /// Static, so it can fill a combo box without a window instance; the box is cleared first,
        /// so calling it again rebuilds the list instead of appending.
        /// </summary>
        public static void FillMaterialComboBox(ControlGroupComboBox groupComboBox)
        {
            if (groupComboBox == null) return;
            groupComboBox.ClearAll();
            List<NodeObject> sects = ApplicationService.ConfigService.GetMaterialSections();
            // The list holds NodeObject, and the foreach casts each element to Section; an element
            // of another type would throw InvalidCastException.
            foreach (Section item in sects)
            {
                List<ComboBoxItem> boxItemLst = new List<ComboBoxItem>();
                foreach (NodeObject node in item.SubObjects)
                {
                    MaterialText text = node as MaterialText;
                    if (text != null)
                    {
                        // Shows name and the three texts, e.g. name "A" with X "1", Y "2", Z "3"
                        // gives "A: 1;2;3"; the MaterialText object itself is stored as the item's
                        // value.
                        ComboBoxItem boxItem = new ComboBoxItem(string.Format("{0}: {1};{2};{3}", text.Name, text.Xtext, text.Ytext, text.Ztext), text);
                        boxItemLst.Add(boxItem);
                    }
                }
                // Sections with no MaterialText children add no group, so empty headings never
                // appear.
                if (boxItemLst.Count > 0)
                {
                    string strGrpNm = item.GetNavigationName();
                    groupComboBox.AddGroup(strGrpNm, boxItemLst.ToArray());
                }
            }
        }

        /// <summary>
        /// Same approach as FillMaterialComboBox but over detail sections and DetailText children;
        /// unlike that helper, this one is an instance method.
        /// </summary>
        public void FillDetailComboBox(ControlGroupComboBox groupComboBox)
        {
            if (groupComboBox == null) return;
            groupComboBox.ClearAll();
            List<NodeObject> sects = ApplicationService.ConfigService.GetDetailSections();
            foreach(Section item in sects)
            {
                List<ComboBoxItem> boxItemLst = new List<ComboBoxItem>();
                foreach(NodeObject node in item.SubObjects)
                {
                    DetailText text = node as DetailText;
                    if (text != null)
                    {
                        // Five fields, e.g. name "D", key "k", R "1", S "2", T "3" gives "D:
                        // k;1;2;3".
                        ComboBoxItem boxItem = new ComboBoxItem(string.Format("{0}: {1};{2};{3};{4}", text.Name, text.Skey, text.Rtext, text.Stext, text.Ttext),text);
                        boxItemLst.Add(boxItem);
                    }
                }
                if (boxItemLst.Count > 0)
                {
                    string strGrpNm = item.GetNavigationName();
                    groupComboBox.AddGroup(strGrpNm, boxItemLst.ToArray());
                }
            }
        }
    }
}
