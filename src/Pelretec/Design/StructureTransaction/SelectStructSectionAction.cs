/*
 * Applies a profile picked in a modal dialog to every StructSection inside the user's selection.
 * Start gathers the selection, GetSection recurses through sub-objects down to sections, and DoIt
 * opens the dialog. Its callback selecedColumnProfile records the choice in m_ProfileSetting. Each
 * section is then cloned, given that profile's reference, lines and design parameters, and queued
 * with its original in one MultiModifyOperate handed to ModifyMultiNode.
 */
namespace Pelretec.Design.StructureTransaction
{
    using System.Collections.Generic;

    using Pelretec.CommonTransaction;
    using Pelretec.Graphics.EditorInput;
    using Pelretec.Design.StructDomain;
    using Pelretec.FrameWork;

    using Pelretec.Design.StructureTransaction.BeamsColumns;
    using Pelretec.Graphics.Interface.DatabaseServices;


    class SelectStructSectionAction : StructBaseAction
    {
        List<StructSection> m_List;

        BeamsColumns.sctnProfileSetting m_ProfileSetting;
        
        public void Start()
        {
            List<StructSection> sctns = new List<StructSection>();
            List<NodeObject> objs = new List<NodeObject>();
            if (this.SelectEntities(objs))
            {
                foreach (NodeObject obj in objs)
                {
                    GetSection(obj, sctns);
                }
                this.DoIt(sctns);
            }
        }
        /// <summary>
        /// Recursion stops at the first StructSection on each branch; nodes that are not sections
        /// only contribute their descendants.
        /// </summary>
        private void GetSection(NodeObject curObj, List<StructSection> list)
        {
            if (curObj is StructSection)
            {
                list.Add(curObj as StructSection);
                return;
            }
            foreach (NodeObject subObj in curObj.SubObjects)
            {
                this.GetSection(subObj, list);
            }
        }
        public void DoIt(List<StructSection> sctns)
        {
            selectSctnProfileForm pForm = new selectSctnProfileForm();
            pForm.SpecType = PelretecEnum.DESIGNPARAM;
            pForm.Profileselected = new profileSelectEventHandler(this.selecedColumnProfile);
            pForm.Visible = false;
            pForm.ShowDialog(Pelretec.FrameWork.Application.CadMainWnd);
            // Null means the dialog closed without its callback setting a profile, so nothing is
            // modified.
            if (m_ProfileSetting == null)
            {
                return;
            }
            MultiModifyOperate trans = new MultiModifyOperate();
            StructSection newSctn;
            foreach (StructSection sctn in sctns)
            {
                // The clone receives the edits, and the untouched original is paired with it in
                // the transaction.
                newSctn = sctn.Clone() as StructSection;
                newSctn.Spref = m_ProfileSetting.ProfileRef.Id;
                newSctn.Jusline = m_ProfileSetting.JustificationLine;
                newSctn.Jline = m_ProfileSetting.JointLine;
                newSctn.MemLine = m_ProfileSetting.MemberLine;
                // Old design parameters never survive: the list is cleared or created, then filled
                // in order from the profile, or left empty when the profile has none.
                if (newSctn.Desparam != null)
                    newSctn.Desparam.Clear();
                else
                    newSctn.Desparam = new Pelretec.FrameWork.BaseType.StdArrayList();
                if (m_ProfileSetting.DesParam != null)
                {
                    double value;
                    foreach (double desparam in m_ProfileSetting.DesParam)
                    {
                        value = desparam;
                        newSctn.Desparam.Add(value);
                    }
                }
                trans.Add(sctn, newSctn, true);
            }
            CommonTransInterface.ModifyMultiNode(trans);
        }
        protected void selecedColumnProfile(BeamsColumns.sctnProfileSetting defaultset)
        {
            m_ProfileSetting = defaultset;
            return;
        }
    }
}
