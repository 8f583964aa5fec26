/*
 * Runs an interactive command that draws a chain of wall sections from points picked in the CAD
 * editor. Start first calls CanCreate to set m_Parent, then DoIt copies that parent and the
 * current wall setting into the shared m_wallCreator and its target section. DoIt asks for a start
 * point and offers keywords to pick a profile (P) or edit design parameters (S). Once a profile
 * exists and a point is given, CreatWall keeps collecting points, asking m_wallCreator to build,
 * undo or close walls. The command ends when closing succeeds, on cancel, or on any unhandled
 * keyword.
 */
using Pelretec.CommandUI;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.Design.DesignTransaction.ModifyDesParam;

namespace Pelretec.Design.StructureTransaction
{
    class CreateWallTrans : StructBaseAction
    {
        public StructSection TargetSctn
        {
            get { return m_wallCreator.TargetSctn; }
        }
        public StructureTransaction.BeamsColumns.sctnProfileSetting WallSetting
        {
            get { return m_wallCreator.WallSetting; }
            set { m_wallCreator.WallSetting = value; }
        }
        /// <summary>
        /// Holds the point list, the wall setting and the target section that every method here
        /// reads or changes.
        /// </summary>
        WallCreator m_wallCreator = new WallCreator();

        public CreateWallTrans(NodeObject owner)
            : base(owner)
        { }

        /// <summary>
        /// CanCreate must run first because it sets m_Parent, which DoIt hands to the wall creator.
        /// Any exception is reported through ErrorManager instead of escaping the command.
        /// </summary>
        public void Start()
        {
            try
            {
                if (!CanCreate(PdmsTypeManager.SCTN))
                {
                    return;
                }
                DoIt();
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        private void DoIt()
        {
            // Applies the current setting to the target section before the first prompt.
            InitDesignParam();
            m_wallCreator.Parent = m_Parent;
            IEditor editor = GetEditor();
            editor.SetFocusToCad();
            PromptPointOptions ppo = new PromptPointOptions("\n请输入起点[或选择截面类型(P)/设置墙参数(S)]:");
            ppo.AllowArbitraryInput = true;
            ppo.UseDashedLine = true;
            ppo.Keywords.Add("S");
            ppo.Keywords.Add("P");
            PromptPointResult ppr = null;
            // S or P runs its dialog and prompts again. An OK point with no profile opens the
            // profile dialog and prompts again. An OK point with a profile goes to CreatWall, and
            // the command then ends. Cancel ends the command. Any other status or keyword prompts
            // again.
            while (true)
            {
                editor.SetFocusToCad();
                ppr = editor.GetPoint(ppo);
                if (ppr.Status == PromptStatus.Keyword)
                {
                    string strStatus = ppr.StringResult.ToUpper();
                    if (strStatus == "S")
                    {
                        SetWallParam();
                        continue;
                    }
                    if (strStatus == "P")
                    {
                        SetWallProfile();
                        continue;
                    }
                }
                else
                {
                    if (ppr.Status == PromptStatus.OK)
                    {
                        if (WallSetting.ProfileRef == null)
                        {
                            SetWallProfile();
                        }
                        else
                        {
                            CreatWall(ppr.Value);
                            return;
                        }
                        continue;
                    }
                    else if (ppr.Status == PromptStatus.Cancel)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each call copies the alignment lines, the "WALL" type and the saved node's accessor into
        /// the section.
        /// </summary>
        private void InitDesignParam()
        {

            TargetSctn.Jusline = WallSetting.JustificationLine;
            TargetSctn.MemLine = WallSetting.MemberLine;
            TargetSctn.Jline   = WallSetting.JointLine;
            TargetSctn.Gtype = "WALL";
            TargetSctn.Accessor = m_SaveNode.Accessor;

            // Spref and the design parameters are reset only when the profile id changes, so
            // parameters edited through S survive repeated calls with the same profile.
            if (WallSetting.ProfileRef != null && WallSetting.ProfileRef.Id != TargetSctn.Spref)
            {
                TargetSctn.Spref = WallSetting.ProfileRef.Id;
                TargetSctn.InitDesparam();
            }
        }

        /// <summary>
        /// On OK the setting is read again from the BeamColumnSetting singleton and applied to the
        /// section. A cancelled dialog leaves the setting as it was.
        /// </summary>
        public void SetWallProfile()
        {
            System.Windows.Forms.Form frm = null;
            PelretecBaseForm.CreateWindow(typeof(BeamsColumnDefaultSetting), out frm);
            if (((PelretecBaseForm)frm).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                WallSetting = BeamColumnSetting.Instance.GetWallSetting();                        
                InitDesignParam();
            }
        }

        /// <summary>
        /// The parameter editor belongs to TargetSctn, so a profile must exist first. If the
        /// profile dialog still leaves none, a message is printed and nothing opens.
        /// </summary>
        private void SetWallParam()
        {
            if (WallSetting.ProfileRef == null)
            {
                SetWallProfile();

                if (WallSetting.ProfileRef == null)
                {
                    GetEditor().WriteMessage("\n没有设置墙的截面！");
                    return;
                }
            }
            EditorDesParamForm frm = new EditorDesParamForm(TargetSctn.DesiParamEditor);

            frm.ShowDialog();
        }

        /// <summary>
        /// Builds the prompt from the point count. Example: start point plus two more gives 3,
        /// which offers undo (Z) and close (C). 1 or 2 points offer only undo, and 0 asks for a
        /// start point.
        /// </summary>
        private string GetOptionMessage()
        {
            int pointCount = m_wallCreator.pt.Count;
            if (pointCount > 2)
            {
                return "\n请输入下一点或[删除前一个顶点(Z)/闭合(C)]:";
            }
            else if (pointCount > 0)
            {
                return "\n请输入下一点或[删除前一个顶点(Z)]";
            }
            return "\n请输入起点";
        }

        private void CreatWall(GePoint3d ptStart)
        {
            // The start point from DoIt becomes the first entry of the point list.
            m_wallCreator.pt.Add(ptStart);
            PromptPointOptions ppo = new PromptPointOptions("");
            ppo.Keywords.Add("Z");
            ppo.UseDashedLine = true;
            ppo.AllowArbitraryInput = true;
            IEditor editor = GetEditor();
            while (true)
            {
                // The rubber-band base point is used only after the creator reports it is past its
                // first point.
                ppo.UseBasePoint = !m_wallCreator.IsFirstPoint;
                ppo.BasePoint = m_wallCreator.LastPoint();
                ppo.Message = GetOptionMessage();

                PromptPointResult ppr = ppr = editor.GetPoint(ppo);
                if (ppr.Status == PromptStatus.OK)
                {
                    // A point equal to the previous one is rejected and is not added.
                    if (ppr.Value == ppo.BasePoint)
                    {
                        editor.WriteMessage("\n输入的点和上一个点重合，请重新输入");
                    }
                    else if (!m_wallCreator.IsFirstPoint)
                    {
                        // When IsFirstPoint is false, the point is appended and CreateWall(false)
                        // is called. When it is true, the point is only appended.
                        m_wallCreator.pt.Add(ppr.Value);
                        m_wallCreator.CreateWall(false);
                    }
                    else
                    { 
                        m_wallCreator.pt.Add(ppr.Value);
                    }
                }
                else if (ppr.Status == PromptStatus.Keyword)
                {
                        string strStatus = ppr.StringResult.ToUpper();
                        if (strStatus == "Z")
                        {
                            m_wallCreator.RemoveLastWall();
                        }
                        else if (strStatus == "C")
                        {
                            // Closing needs at least 3 points and a last point that differs from
                            // the first. Only this path breaks the loop to reach CloseWall. Every
                            // other exit returns without closing.
                            if (m_wallCreator.pt.Count < 3)
                            {
                                editor.WriteMessage("\n输入的点少于三个，无法闭合");
                            }
                            else if (m_wallCreator.pt[0] == m_wallCreator.pt[m_wallCreator.pt.Count - 1])
                            {
                                editor.WriteMessage("\n起点和终点重合，无法闭合，请删除最后一面墙后在闭合");
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            return;
                        }
                }
                else
                {
                    return;
                }
            }
            m_wallCreator.CloseWall();
        }
    }
}
