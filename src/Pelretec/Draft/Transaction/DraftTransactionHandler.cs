/*
 * Maps command message names to handler methods through RegisterMessage attributes. Each
 * view-section command builds the matching CreateViewSection action on the application's active
 * object and runs it, so that object decides where the section is placed. The view commands run
 * their own actions, and ModifySymbol opens the symbol form as a modeless window.
 */
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 设计的消息处理的分发类
    /// </summary>
    public class DraftTransactionHandler
    {
        /// <summary>
        /// 用于注册关系面板剖面
        /// </summary>
        [RegisterMessage("NewVSECP")]
        public void NewVSECP()
        {
            // The active object becomes m_SaveNode; Run then decides whether the section goes
            // under it or under its owner.
            CreateViewSectionForPerPanel createAction = new CreateViewSectionForPerPanel(Application.Instance().ActiveObject);
            createAction.Run();
        }
        /// <summary>
        /// 用于注册常规面板剖面
        /// </summary>
        [RegisterMessage("NewVSECF")]
        public void NewVSECF()
        {
            CreateViewSectionForNormalPanel createAction = new CreateViewSectionForNormalPanel(Application.Instance().ActiveObject);
            createAction.Run();
        }

        /// <summary>
        /// 用于注册台阶面板剖面
        /// </summary>
        [RegisterMessage("NewVSECS")]
        public void NewVSECS()
        {
            CreateViewSectionForStepPanel createAction = new CreateViewSectionForStepPanel(Application.Instance().ActiveObject);
            createAction.Run();
        }

        /// <summary>
        /// 视图加载
        /// </summary>
        [RegisterMessage("UpdateView")]
        public void UpdateView()
        {
            ViewUpdateAction updateAction = new ViewUpdateAction();
            updateAction.Run();
        }


        /// <summary>
        /// 视图修改
        /// </summary>
        [RegisterMessage("ModifyView")]
        public void ModifyView()
        {
            ViewModifyAction updateAction = new ViewModifyAction();
            updateAction.Run();
        }

        /// <summary>
        /// 视图另存
        /// </summary>
        [RegisterMessage("SaveView")]
        public void SaveView()
        {
            ViewSaveAction updateAction = new ViewSaveAction();
            updateAction.Run();
        }

        /// <summary>
        /// 修改符号
        /// </summary>
        [RegisterMessage("ModifySymbol")]
        public void ModifySymbol()
        {
            //打开一个窗体
            //用于替换文件
            SymbolModifyForm form = new SymbolModifyForm();
            // Registering before Show closes any symbol form already open, so only one exists at a
            // time; the form is shown modeless, owned by the CAD main window.
            ModelessFormManager.Add(form);
            form.Show(Application.CadMainWnd);
        }

        /// <summary>
        /// 修改出图配置
        /// </summary>
        [RegisterMessage("ModifyDraftConfig")]
        public void ModifyDraftConfig()
        {
        }
    }
}
