/*
 * Acts as a static hub through which the program raises UI requests without referring to forms:
 * message output, page display and component-model display are forwarded to whatever handlers are
 * subscribed to the static events, and nothing happens when none are subscribed. Every message
 * helper funnels into the three-argument WriteMessage, which swallows handler exceptions, while
 * ShowPage and ShowModel report their own failures back through that message path. A single
 * ConfigService instance is created lazily on first access and shared from then on.
 */
using System;
using System.Diagnostics;
using System.IO;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.SpecTransaction.UI;

namespace Pelretec.SpecTransaction
{
    /// <summary>
    /// 应用程序服务。
    /// </summary>
    public static class ApplicationService
    {
        #region 事件声明
        /// <summary> 响应显示选项卡的事件。 </summary>
        public static event dShowPage eShowPage;
        /// <summary> 响应显示编辑器的事件。 </summary>
        public static event dShowEditor eShowEditor;
        /// <summary> 响应显示设计库组件模型的事件。 </summary>
        public static event dShowScom eShowScom;
        /// <summary> 响应显示消息的事件。 </summary>
        public static event dWriteMessage eWriteMessage;
        #endregion

        #region 公共方法
        public static void WriteMessage(string strMessage)
        {
            WriteMessage(WriteType.eBoth, InfoType.eCommon, strMessage);
        }
        public static void WriteMessageToStatus(string strMessage)
        {
            WriteMessage(WriteType.eStatus, InfoType.eCommon, strMessage);
        }
        public static void WriteMessageToOutputForm(InfoType eType, string strMessage)
        {
            WriteMessage(WriteType.eOutputForm, eType, strMessage);
        }

        public static void WriteMessageOfException(Exception e)
        {
            if (e != null)
            {
                // A short notice goes to the status target, while the full exception text,
                // including its stack trace, goes to the output form.
                WriteMessage(WriteType.eStatus, InfoType.eException, "[!]操作发生异常，详情请查看信息输出窗口。");
                WriteMessage(WriteType.eOutputForm, InfoType.eException, e.ToString());
            }
        }

        public static void WriteMessageWithPos(InfoType eType, string strMessage)
        {
            // 获取当前的堆栈
            StackTrace st = new StackTrace(true);
            // 获取写入文本的方法时的堆栈
            StackFrame sf = st.GetFrame(1);
            // 写到输出信息中
            if (sf != null)
            {
                // Frame 1 is the caller of this method, not this method itself; file, line and
                // column come from debug symbols and are null or 0 when those are absent, giving
                // e.g. "<文件: Foo.cs, 位置: 42,9，信息> text" when present.
                string strText = string.Format(
                        "<文件: {0}, 位置: {1},{2}，信息> {3}"
                        , Path.GetFileName(sf.GetFileName())
                        , sf.GetFileLineNumber()
                        , sf.GetFileColumnNumber()
                        , strMessage);
                WriteMessage(WriteType.eOutputForm, eType, strText);
            }
        }
        public static void WriteMessage(WriteType eType, InfoType eInfoType, string strMessage)
        {
            try
            {
                // Handler exceptions are discarded rather than reported, since reporting them
                // would go back through this same method.
                if (eWriteMessage != null) eWriteMessage(eType, eInfoType, strMessage);
            }
            catch (Exception)
            {
                // 无操作
            }
        }

        public static void ShowPage(Type pageType)
        {
            try
            {
                if (eShowPage != null) eShowPage(pageType);
            }
            catch (Exception e)
            {
                WriteMessageOfException(e);
            }
        }
        public static void ShowModel(CatalogueComponent scom)
        {
            try
            {
                // The model-viewer page is requested before the component event is raised, so
                // handlers receive the component after the page switch has been asked for.
                ShowPage(typeof(FormModelViewer));
                if (eShowScom != null) eShowScom(scom);
            }
            catch (Exception e)
            {
                WriteMessageOfException(e);
            }
        }
        #endregion
        #region 配置服务
        public static ConfigService ConfigService
        {
            get
            {
                if (ms_configService == null)
                {
                    // Falls back to a default Config when loading from the configured path yields
                    // null, so the property never returns null.
                    Config cfgTemplate = ConfigService.LoadFrom(ConfigService.ConfigPath);
                    if (cfgTemplate == null) cfgTemplate = new Config();
                    ms_configService = new ConfigService(cfgTemplate);
                }
                return ms_configService;
            }
        }
        private static ConfigService ms_configService;
        #endregion
    }
}
