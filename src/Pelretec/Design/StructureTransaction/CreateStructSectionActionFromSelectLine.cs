/*
 * Lets the user select entities, gathers every StructSection found in them, and applies one
 * profile chosen in a modal dialog. Start collects the selection and searches each picked object's
 * sub-object tree. DoIt shows the dialog, whose callback selecedColumnProfile stores the choice in
 * m_ProfileSetting. It then builds an edited clone of each section and submits every original
 * paired with its clone as one multi-node modify.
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


    class CreateStructSectionActionFromSelectLine : StructBaseAction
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
        /// Depth-first search: a StructSection is collected and its own sub-objects are not
        /// searched, while any other node is descended into.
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
            // m_ProfileSetting is set only by the dialog's callback, so null here means no profile
            // was chosen and no section is touched.
            if (m_ProfileSetting == null)
            {
                return;
            }
            MultiModifyOperate trans = new MultiModifyOperate();
            StructSection newSctn;
            foreach (StructSection sctn in sctns)
            {
                // Edits go to a clone, and the original is passed alongside it, so the modify step
                // gets both the old and the new state.
                newSctn = sctn.Clone() as StructSection;
                newSctn.Spref = m_ProfileSetting.ProfileRef.Id;
                newSctn.Jusline = m_ProfileSetting.JustificationLine;
                newSctn.Jline = m_ProfileSetting.JointLine;
                newSctn.MemLine = m_ProfileSetting.MemberLine;
                // Design parameters are replaced, not merged: an existing list is emptied or a
                // missing one is created, then the profile's values are appended in order. With no
                // DesParam the section ends with an empty list.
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
