/*
 * Lets the user move every pipe component of one branch onto a newly chosen trade and spec,
 * previewing the catalogue entry each component would get before anything is changed. The old list
 * view, the new list view and m_lstMatchInfo hold one row per component in the same order, so a
 * row index means the same component in all three, and the component id travels in a hidden
 * sub-item. Choosing trade, then spec, then bore cascades through the combo box handlers into
 * SiftComponents, which picks an entry for each component on its own working clone. Apply turns
 * those clones into one combined transaction that also updates the branch, and the old view is
 * then reloaded from the model.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;

using Pelretec.CommonTransaction;
using Pelretec.CommandUI;
using Color = System.Drawing.Color;


namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    public partial class ModifyBranchSpec :  Pelretec.CommandUI.PelretecBaseForm
    {
          /// <summary>
          /// Working state for one branch component, kept in m_lstMatchInfo at the same index as
          /// its rows in both list views.
          /// </summary>
          private struct MatchInfo
        {
            /// <summary>
            /// Subtype of the component's original catalogue entry, or "None" when it had none;
            /// sifting prefers candidates with this subtype.
            /// </summary>
            public string stype;

            /// <summary>
            /// Component type string, used as the type condition when querying candidate entries.
            /// </summary>
            public string type;

            /// <summary>
            /// Arrive bore used as the query bore when sifting.
            /// </summary>
            public double ArrBore;
            
            /// <summary>
            /// Leave bore that a candidate should reproduce to be preferred.
            /// </summary>
            public double LeaBore;

            /// <summary>
            /// Component id as a string; it links this entry to the hidden id sub-item of both list
            /// views.
            /// </summary>
            public string id;

            /// <summary>
            /// Clone of the live component that receives trial and chosen catalogue references; the
            /// model is only touched when Apply builds its transaction.
            /// </summary>
            public PipeComponent cloneObj;
        }

        /// <summary>
        /// True while InitSpecCombox fills the combos, so m_cmbTrade_SelectedIndexChanged ignores
        /// the selections made in code.
        /// </summary>
        bool m_bInitSpecComboxFlag = true;

        /// <summary>
        /// True while InitStypeCombox repopulates the subtype combo, so
        /// m_cmbStype_SelectedIndexChanged does not treat the preselection as a user choice.
        /// </summary>
        bool m_bInitStypeComboxFlag = true;

        /// <summary>
        /// Starts true, so the bore handler stays inert until a spec has first loaded a bore list;
        /// UpdateBoreCombox raises it briefly to show a bore without sifting.
        /// </summary>
        bool m_bInitBoreComboxFlag = true;

        /// <summary>
        /// Trade short name to the specs owned by that trade; filled by InitSpecCombox and read by
        /// the trade handler and GetCurSelSpec.
        /// </summary>
        Dictionary<string,List<Spec>> m_dicTrade2Speclist = new Dictionary<string,List<Spec>>();

        Branch m_curBranch;

        /// <summary>
        /// One entry per pipe component of m_curBranch, in SubObjects order.
        /// </summary>
        List<MatchInfo> m_lstMatchInfo = new List<MatchInfo>();

        /// <summary>
        /// Component id to the candidate entries found by the last sift for that component; read by
        /// the subtype combo and the new-list double click.
        /// </summary>
        Dictionary<string,IList<Spco>> m_dicSpco = new Dictionary<string,IList<Spco>>();

        /// <summary>
        /// Display string "subtype name description" to its entry, so a subtype combo item can be
        /// resolved back to a Spco.
        /// </summary>
        Dictionary<string,Spco> m_dicSpcoInfo2Spco = new Dictionary<string,Spco>();
        
        /// <summary>
        /// Reverse of m_dicSpcoInfo2Spco, used to find the combo item for a given entry; when two
        /// entries share a display string the later one replaces the earlier.
        /// </summary>
        Dictionary<Spco,string> m_dicSpco2SpcoInfo = new Dictionary<Spco,string>();

        public ModifyBranchSpec(Branch branch)
        {
            // Controls must exist before InitDlgControl fills them, and m_curBranch must be set
            // first because every init step reads it.
            InitializeComponent();
            m_curBranch = branch;
            InitDlgControl();
        }

        void InitDlgControl()
        {
            m_txtBranchName.Text = m_curBranch.GetPdmsName();
            // The members are loaded before the spec combo because selecting a spec and bore there
            // can start sifting, which needs m_lstMatchInfo filled.
            InitBranchMemberListView();
            InitSpecCombox();
        }

        /// <summary>
        /// Fills the trade combo with every trade that owns a spec and preselects the trade and
        /// spec the branch currently uses.
        /// </summary>
        void InitSpecCombox()
        {
            m_bInitSpecComboxFlag = true;
            m_cmbTrade.Items.Clear();
            m_cmbNewSpec.Items.Clear();
            m_cmbNewBore.Items.Clear();
            m_dicTrade2Speclist.Clear();

            // A branch whose spec is marked as tray is offered cable tray specs; every other
            // branch gets pipe specs.
            PelretecEnum pelretecEnum = IsCableTray(m_curBranch)? PelretecEnum.CATALOGUE_SPECS_FOR_CABLETRAY : PelretecEnum.CATALOGUE_SPECS_FOR_PIPE;
            IList<Spec> specList = SpecOperation.GetAllSpec(pelretecEnum);
            if (specList == null || specList.Count <= 0)
            {
                return;
            }
            // Specs are grouped by the prefix-stripped name of their owner, falling back to the
            // owner id; specs without an owner are skipped.
            foreach (Spec spec in specList)
            {
                if (spec.Owner != null)
                {
                    Spwl spwl = spec.Owner as Spwl;
                    string strShort = spwl.Name != null ? SpecNameTrans.RemovePrefix(spwl.Name) : spwl.Id.ToString();
                    if (m_dicTrade2Speclist.ContainsKey(strShort))
                    {
						// The list is fetched and appended to in place, so removing and re-adding
						// the key keeps the same list under the same key.
						List<Spec> value;
                        m_dicTrade2Speclist.TryGetValue(strShort, out value);
                        value.Add(spec);
                        m_dicTrade2Speclist.Remove(strShort);
                        m_dicTrade2Speclist.Add(strShort, value);
                    }
                    else
                    {
                        List<Spec> value = new List<Spec>();
                        value.Add(spec);
                        m_dicTrade2Speclist.Add(strShort, value);
                    }
                }
            }
            foreach (string key in m_dicTrade2Speclist.Keys)
            {
                m_cmbTrade.Items.Add(key);
            }


            Spec curSpec = SpecOperation.GetSpecById(m_curBranch.Pspec);
            if (curSpec != null && curSpec.Owner as Spwl != null)
            {
                Spwl spwl = curSpec.Owner as Spwl;
                string strshort = spwl.Name != null ? SpecNameTrans.RemovePrefix(spwl.Name) : spwl.Id.ToString();
                // Setting the trade here does not refill specs because m_bInitSpecComboxFlag is
                // still true; the spec list is filled directly below instead.
                m_cmbTrade.SelectedIndex = m_cmbTrade.FindStringExact(strshort);
                
                List<Spec> value = null;
                m_dicTrade2Speclist.TryGetValue(strshort, out value);
                foreach (Spec spec in value)
                {
                    string strname = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
	                m_cmbNewSpec.Items.Add(strname);
	            }
                string strCurName = curSpec.Name != null ? SpecNameTrans.RemovePrefix(curSpec.Name) : curSpec.Id.ToString();
                // This selection is not guarded by a flag, so it runs
                // m_cmbNewSpec_SelectedIndexChanged, which loads bores and, through the bore
                // handler, sifts the whole branch.
                m_cmbNewSpec.SelectedIndex = m_cmbNewSpec.FindStringExact(strCurName);
            }


            m_bInitSpecComboxFlag = false;
        }

        /// <summary>
        /// Rebuilds both list views and m_lstMatchInfo from the current branch, one row per
        /// PipeComponent child, in child order.
        /// </summary>
        void InitBranchMemberListView()
        {
            // ListView.Clear removes columns as well as items, so the columns are added again
            // below.
            m_lstMatchInfo.Clear();
            m_lsvOldBranchMembers.Clear();
            m_lsvNewBranchMembers.Clear();

            m_lsvOldBranchMembers.Columns.Add("管件类型", 65, HorizontalAlignment.Left);
            m_lsvOldBranchMembers.Columns.Add("小类型", 55, HorizontalAlignment.Left);
            m_lsvOldBranchMembers.Columns.Add("管件等级", 100, HorizontalAlignment.Left);
            m_lsvOldBranchMembers.Columns.Add("管子等级", 100, HorizontalAlignment.Left);
            // A width of -2 sizes the last column to the remaining space.
            m_lsvOldBranchMembers.Columns.Add("管件描述", -2, HorizontalAlignment.Left);

            m_lsvNewBranchMembers.Columns.Add("新的小类型", 75, HorizontalAlignment.Left);
            m_lsvNewBranchMembers.Columns.Add("新的管件等级", 100, HorizontalAlignment.Left);
            m_lsvNewBranchMembers.Columns.Add("新的管件描述", -2, HorizontalAlignment.Left);

            // Children that are not PipeComponent get no row, so row indices count only pipe
            // components.
            foreach (NodeObject nodeObj in m_curBranch.SubObjects)
            {
                PipeComponent pipe = nodeObj as PipeComponent;
                if (pipe != null)
                {
                    string type = Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(pipe.Type);
                    string strSType = "None";
                    string strDescri = "None";
                    string strSpecName = "None";
                    Spco spco = pipe.GetSpco();
                    if(spco != null)
                    {
                        strSType = spco.GetSType();
                        strSpecName = spco.Name;
                        strDescri = spco.GetSdteRtext();
                    }

                    string strTubeSpecName = pipe.Tube.GetSpco() == null ? "没有引用管子" : pipe.Tube.GetSpco().Name;
                    string strPipeID = pipe.Id.ToString();
                    
                    ListViewItem lvi = new ListViewItem(type);
                    lvi.SubItems.Add(strSType);
                    lvi.SubItems.Add(strSpecName);
                    lvi.SubItems.Add(strTubeSpecName);
                    lvi.SubItems.Add(strDescri);
                    // The id is a sixth sub-item with no column of its own, so it stays hidden and
                    // is read back at index 5.
                    lvi.SubItems.Add(strPipeID);
                    m_lsvOldBranchMembers.Items.Add(lvi);

                    ListViewItem lvi2 = new ListViewItem("");
                    lvi2.SubItems.Add("");
                    lvi2.SubItems.Add("");
                    // In the new view the hidden id sits at sub-item 3, after its three visible
                    // columns.
                    lvi2.SubItems.Add(strPipeID);
                    m_lsvNewBranchMembers.Items.Add(lvi2);

                    MatchInfo info;
                    info.ArrBore = pipe.GetArrivePointBore();
                    info.LeaBore = pipe.GetLeavePointBore();
                    info.stype = strSType;
                    info.type = pipe.Type;
                    info.id = strPipeID;
                    // Sifting and subtype choices edit this clone instead of the live component.
                    info.cloneObj = (pipe.Clone()) as PipeComponent;
                    m_lstMatchInfo.Add(info);
                }
            }
        }

        /// <summary>
        /// Fills the subtype combo with the candidates of the selected new-list row and preselects
        /// the entry its clone holds now; the finally block clears the guard flag on every return
        /// path.
        /// </summary>
        void InitStypeCombox()
        {
            try
            {
                m_bInitStypeComboxFlag = true;
                m_cmbStype.Items.Clear();
                if (m_lsvNewBranchMembers.SelectedIndices.Count == 0)
                {
                    return;
                }
                // Sub-item 3 of a new-list row holds the component id.
                string strID = m_lsvNewBranchMembers.SelectedItems[0].SubItems[3].Text;

                IList<Spco> spcoList = null;
                m_dicSpco.TryGetValue(strID, out spcoList);
                if (spcoList == null)
                {
                    return;
                }

                foreach (Spco spco in spcoList)
                {
                    string strValue = spco.GetSType() + " " + spco.Name + " " + spco.GetSdteRtext();
                    m_cmbStype.Items.Add(strValue);
                }

                Spco specCur = null;
                foreach (MatchInfo info in m_lstMatchInfo)
                {
                    if (info.id == strID)
                    {
                        specCur = info.cloneObj.GetSpco();
                        break;
                    }
                }
                // If the clone has no entry, the list stays filled but nothing is preselected.
                if (specCur == null)
                {
                    return;
                }

                string strtmpInfo;
                m_dicSpco2SpcoInfo.TryGetValue(specCur, out strtmpInfo);
                int index = -1;
                index = m_cmbStype.FindStringExact(strtmpInfo);
                if (index >= 0)
                {
                    m_cmbStype.SelectedIndex = index;
                }
                m_bInitStypeComboxFlag = false;
            }
            finally
            {
                m_bInitStypeComboxFlag = false;
            }
        }

        /// <summary>
        /// Rebinds the dialog to the active object, taking the owner when a component is active,
        /// and reloads everything for that branch.
        /// </summary>
        private void m_btnCE_Click(object sender, EventArgs e)
        {
            try
            {
                NodeObject curObj = Pelretec.FrameWork.Application.Instance().ActiveObject;
                if (curObj is Branch)
                {
                    m_curBranch = curObj as Branch;
                }
                else if (curObj is PipeComponent)
                {
                    m_curBranch = curObj.Owner as Branch;
                }
                else
                {
                    MessageBox.Show("请选择一个分支!");
                    return;
                }

                
                
                InitDlgControl();
                // The subtype combo still lists candidates of the previous branch, so it is
                // emptied.
                m_cmbStype.Items.Clear();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Commits the previewed choices: each component is replaced by a copy of its working
        /// clone, and the branch gets the selected spec, head and tail bores and a head tube, all
        /// in one combined transaction.
        /// </summary>
        private void m_btnReplace_Click(object sender, EventArgs e)
        {
            try
            {
                Spec curSel = GetCurSelSpec();
                if (curSel == null)
                {
                    MessageBox.Show("所选等级有误，请重新选择!");
                    return;
                }

                Branch clone = m_curBranch.Clone() as Branch;
                ComboMultiTransaction transaction = new ComboMultiTransaction();
				SpcoSelectTrans trans = new SpcoSelectTrans();
				Spco spco = null;
                foreach (MatchInfo info in m_lstMatchInfo)
                {
                    // The live component is looked up by id so the transaction can pair it with
                    // its new version.
                    PipeComponent oldObj = m_curBranch.Accessor.Get(new ObjectId(info.id)) as PipeComponent;
					if(info.cloneObj.GetSpco() != null)
					{
						// Components that have an entry get a tube from the selected spec at their
						// leave bore; components without one have their tube reference cleared.
						trans.ResetCondition(GetCurSelSpec(), "TUBE", info.cloneObj.GetLeavePointBore());
						spco = trans.Select(false);
						if(spco != null)
						{
							info.cloneObj.Lstube = spco.Id;
						}
					}
					else
					{
						info.cloneObj.Lstube = null;
					}
					
					// A further clone goes into the transaction, so the working clone in
					// m_lstMatchInfo can still be edited and applied again.
					NodeObject newobj = (info.cloneObj.Clone()) as NodeObject;
					transaction.AddModify(oldObj, newobj,false);
                }

                Spec curSpec = GetCurSelSpec();
                clone.Pspec = curSpec == null ? null : curSpec.Id;

                // Head bore comes from the first component's arrive bore and tail bore from the
                // last component's leave bore; a value of zero or less leaves the branch bore
                // unchanged.
                if (m_lstMatchInfo.Count > 0)
                {
                    double newBore = m_lstMatchInfo[0].cloneObj.GetArrivePointBore();
                    if (newBore > 0)
                    {
                        clone.Hbore = newBore;
                    }
                    newBore = m_lstMatchInfo[m_lstMatchInfo.Count - 1].cloneObj.GetLeavePointBore();
                    if (newBore > 0)
                    {
                        clone.Tbore = newBore;
                    }
                }

				// The head tube is chosen from the branch's new spec at its head bore, which may
				// just have been updated above.
				trans.ResetCondition(clone.Pspec, "TUBE", clone.Hbore);
				spco = trans.Select(false);
				if(spco != null)
				{
					clone.Hstube = spco.Id;
				}

                transaction.AddModify(m_curBranch, clone,true);
                if (!CommonTransInterface.ComboMultiTrans(transaction))
                {
                    MessageBox.Show("本次修改失败，请重试!");
                    return;
                }

                // After a successful commit the old view is refreshed from the model so it shows
                // the applied entries.
                UpdateOldListView();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Runs Apply and then closes, even when Apply has just shown a failure message.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_btnReplace_Click(sender,e);
            this.Close();
        }

        private void m_btnDimiss_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Re-sifts components when the user picks a bore, starting at the selected new-list row or
        /// at row 0 when nothing is selected.
        /// </summary>
        private void m_cmbNewBore_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_bInitBoreComboxFlag)
                {
                    return;
                }

                // Sifting stops if the stored components no longer match the branch's children.
                if (!CheckMatchIfo())
                {
                    return;
                }

                double newBore = double.Parse(m_cmbNewBore.Items[m_cmbNewBore.SelectedIndex] as string);
                int index = 0;
                if (m_lsvNewBranchMembers.SelectedIndices.Count > 0)
                {
                    index = m_lsvNewBranchMembers.SelectedIndices[0];
                }
                // With row 3 selected and bore 50 chosen, row 3 is sifted at 50 and rows 4 onward
                // follow from the clone before them; rows 0 to 2 keep their entries.
                SiftComponents(index, newBore);
                InitStypeCombox();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Refills the spec combo with the chosen trade's specs and selects the first, which runs
        /// the spec handler and so reloads bores.
        /// </summary>
        private void m_cmbTrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
					if(m_bInitSpecComboxFlag)
					{
					    return;
					}

                m_cmbNewSpec.Items.Clear();
                string strTrade = m_cmbTrade.Items[m_cmbTrade.SelectedIndex] as string;
                List<Spec> value = null;
                m_dicTrade2Speclist.TryGetValue(strTrade, out value);
                if (value == null)
                {
                    return;
                }

                foreach (Spec spec in value)
                {
                    string strname = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                    m_cmbNewSpec.Items.Add(strname);
                }

                if (m_cmbNewSpec.Items.Count <= 0)
                {
                    return;
                }
                m_cmbNewSpec.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Reloads the bore combo for the newly selected spec, keeping the current bore when the
        /// new spec offers it.
        /// </summary>
        private void m_cmbNewSpec_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strCurBore = m_cmbNewBore.Text.Trim();
            // On first load the bore combo is empty, so the branch head bore is the bore to keep.
            if (strCurBore == "")
            {
                strCurBore = m_curBranch.Hbore.ToString().Trim();
            }

            m_cmbNewBore.Items.Clear();
            Spec curSpec = GetCurSelSpec();
            if (curSpec == null)
            {
                return;
            }
            IList<string> boreList = null;
            boreList = SpecOperation.GetAllBoreBySpec(curSpec.Id);
            if (boreList == null || boreList.Count <= 0)
            {
                return;
            }
            foreach (string bore in boreList)
            {
                m_cmbNewBore.Items.Add(bore.Trim());
            }

            // From here on bore selections are live, so the selection below runs the bore handler
            // and sifts the components.
            m_bInitBoreComboxFlag = false;

            int index = m_cmbNewBore.FindStringExact(strCurBore);
            // If the current bore is "80" and the spec offers only "50" and "100", no match is
            // found and the first bore "50" is selected.
            m_cmbNewBore.SelectedIndex = index < 0 ? 0 : index;
        }

        /// <summary>
        /// Applies the subtype entry the user picked to the selected component and re-sifts the
        /// components after it, since its leave bore may have changed.
        /// </summary>
        private void m_cmbStype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_bInitStypeComboxFlag)
                {
                    return;
                }
                string strValue = m_cmbStype.Items[m_cmbStype.SelectedIndex] as string;
                Spco desSpco = null;
                m_dicSpcoInfo2Spco.TryGetValue(strValue, out desSpco);
                if (desSpco == null)
                {
                    return;
                }

                double newBore = 0; //查找管子的公称直径
                string strId = m_lsvNewBranchMembers.SelectedItems[0].SubItems[3].Text;
                foreach (MatchInfo info in m_lstMatchInfo)
                {
	                if(info.id == m_lsvNewBranchMembers.SelectedItems[0].SubItems[3].Text)
                    {
                        // cloneObj is a reference, so this change reaches the clone held in
                        // m_lstMatchInfo even though info is a copy of the struct.
                        info.cloneObj.Spref = desSpco.Id;
                        info.cloneObj.Shop = desSpco.GetShopFlag();
                        info.cloneObj.InitDesparam();
                        newBore = info.cloneObj.GetLeavePointBore();
                        break;
                    }
	            }

                m_lsvNewBranchMembers.SelectedItems[0].Text = desSpco.GetSType();
                m_lsvNewBranchMembers.SelectedItems[0].SubItems[1].Text = desSpco.Name;
                m_lsvNewBranchMembers.SelectedItems[0].SubItems[2].Text = desSpco.GetSdteRtext();

                // The next row is sifted at this component's new leave bore; the rows after it
                // follow from their predecessors in SiftComponents.
                int index = m_lsvNewBranchMembers.SelectedIndices[0];
                if (index + 1 < m_lsvNewBranchMembers.Items.Count)
                {
                    SiftComponents(index + 1,newBore);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error("等级替换时出错了！");
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Handles selection in the new view: paints the selected row, mirrors the selection into
        /// the old view, and loads the subtype and bore combos for that row.
        /// </summary>
        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in m_lsvNewBranchMembers.Items)
            {
                if (item.Selected)
                {
                    item.BackColor = SystemColors.MenuHighlight;
                    item.ForeColor = Color.White;
                }
                else
                {
                    item.BackColor = m_lsvNewBranchMembers.BackColor;
                    item.ForeColor = m_lsvNewBranchMembers.ForeColor;
                }
            }


            // Clearing the new selection also clears the old one, which keeps both views pointing
            // at the same row.
            if (m_lsvNewBranchMembers.SelectedIndices.Count == 0)
            {
                if (m_lsvOldBranchMembers.SelectedIndices.Count == 0)
                {
                    return;
                }
                m_lsvOldBranchMembers.SelectedIndices.Clear();
                return;
            }

            int index = m_lsvNewBranchMembers.SelectedIndices[0];

            if (m_lsvOldBranchMembers.SelectedIndices.Count == 0)
            {
                m_lsvOldBranchMembers.Items[index].Selected = true;
                m_lsvOldBranchMembers.EnsureVisible(index);
            }
            else
            {
                int oldIndex = m_lsvOldBranchMembers.SelectedIndices[0];
                // When the old view already holds a different row, the new view's selection is
                // reset to this row.
                if (index != oldIndex)
                {
                    m_lsvNewBranchMembers.SelectedIndices.Clear();
                    m_lsvNewBranchMembers.Items[index].Selected = true;
                    m_lsvNewBranchMembers.EnsureVisible(index);
                }
            }

            double curBore = m_lstMatchInfo[index].cloneObj.GetArrivePointBore();
            InitStypeCombox();
            // The bore combo shows this row's arrive bore without sifting, because
            // UpdateBoreCombox raises the bore guard flag.
            UpdateBoreCombox(curBore);
        }

        /// <summary>
        /// Handles selection in the old view: paints the selected row, activates the matching
        /// component in the application and mirrors the selection into the new view.
        /// </summary>
        private void m_lsvOldBranchMembers_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in m_lsvOldBranchMembers.Items)
            {
                if (item.Selected)
                {
                    item.BackColor = SystemColors.MenuHighlight;
                    item.ForeColor = Color.White;
                }
                else
                {
                    item.BackColor = m_lsvOldBranchMembers.BackColor;
                    item.ForeColor = m_lsvOldBranchMembers.ForeColor;
                }
            }

            if (m_lsvOldBranchMembers.SelectedIndices.Count == 0)
            {
                if (m_lsvNewBranchMembers.SelectedIndices.Count == 0)
                {
                    return;
                }
                m_lsvNewBranchMembers.SelectedIndices.Clear();
                return;
            }

            int index = m_lsvOldBranchMembers.SelectedIndices[0];
            string strID = m_lsvOldBranchMembers.Items[index].SubItems[5].Text;
            CommonTransInterface.ActiveNode(m_curBranch.Accessor.Get(new ObjectId(strID)));

            if (m_lsvNewBranchMembers.SelectedIndices.Count == 0)
            {
                m_lsvNewBranchMembers.Items[index].Selected = true;
                m_lsvNewBranchMembers.EnsureVisible(index);
            }
            else
            {
                int oldIndex = m_lsvNewBranchMembers.SelectedIndices[0];
                if (oldIndex != index)
                {
                    m_lsvNewBranchMembers.SelectedIndices.Clear();
                    m_lsvNewBranchMembers.Items[index].Selected = true;
                    m_lsvNewBranchMembers.EnsureVisible(index);
                }
            }
        }

        /// <summary>
        /// Opens the entry picker on the selected component's candidates; the pick is applied by
        /// selecting its display string in the subtype combo, which runs the subtype handler.
        /// </summary>
        private void m_lsvNewBranchMembers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string strID = m_lsvNewBranchMembers.SelectedItems[0].SubItems[3].Text;
                IList<Spco> spcoList = null;
                m_dicSpco.TryGetValue(strID, out spcoList);
                if (spcoList == null)
                {
                    return;
                }

                Spco desSpco = null;
                string strInfo = "";
                foreach (MatchInfo info in m_lstMatchInfo)
                {
	                if(info.id == strID)
                    {
                        desSpco = info.cloneObj.GetSpco();
                        strInfo = string.Format("当前公称直径：{0:s}mm  管件类型：{1:s}  管件等级：{2:s}", info.ArrBore.ToString(), info.type, m_cmbNewSpec.Items[m_cmbNewSpec.SelectedIndex]);
                        break;
                    }
	            }

                SpcoSelectForm frm = new SpcoSelectForm(spcoList, desSpco, strInfo, false);
				if( DialogResult.OK == frm.ShowDialog())
				{
					string strcurInfo;
					// The picker's selected index is used as an index into spcoList.
					m_dicSpco2SpcoInfo.TryGetValue(spcoList[frm.ListView.SelectedIndices[0]],out strcurInfo);
					m_cmbStype.SelectedIndex = m_cmbStype.FindStringExact(strcurInfo);
				}
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

        }

        /// <summary>
        /// Shows, for viewing only, the entries the branch's current spec offers for the
        /// component's type at its arrive bore; the dialog result is not used.
        /// </summary>
        private void m_lsvOldBranchMembers_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string strID = m_lsvOldBranchMembers.SelectedItems[0].SubItems[5].Text;
                PipeComponent elem = m_curBranch.Accessor.Get(new ObjectId(strID)) as PipeComponent;

                double curBore = elem.GetArrivePointBore();
                string elemCatalogStype = elem.Type;
                string strSpecName = SpecNameTrans.GetUINameById(m_curBranch.Pspec);
                Spco curDesSpco = elem.GetSpco();
                
                IList<Spco> spcoList = SpecOperation.GetAllSpcoByCondition(m_curBranch.Pspec, elemCatalogStype, curBore);
                if (spcoList == null)
                {
                    return;
                }

                string strInfo = string.Format("当前公称直径：{0:s}mm  管件类型：{1:s}  管件等级：{2:s}", curBore.ToString(), elemCatalogStype, strSpecName);
                SpcoSelectForm frm = new SpcoSelectForm(spcoList, curDesSpco, strInfo,false);
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        #region PublicFunc

        /// <summary>
        /// Reloads every old-list row from the live component with the id stored in that row; rows
        /// whose id no longer resolves are left unchanged.
        /// </summary>
        void UpdateOldListView()
        {
            for (int i = 0; i < m_lsvOldBranchMembers.Items.Count; i++)
            {
                PipeComponent elem = m_curBranch.Accessor.Get(new ObjectId(m_lsvOldBranchMembers.Items[i].SubItems[5].Text)) as PipeComponent;
                if (elem != null)
                {
                    Spco spco = elem.GetSpco();
                    m_lsvOldBranchMembers.Items[i].Text = Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.GetNameByType(elem.Type);
                    m_lsvOldBranchMembers.Items[i].SubItems[1].Text = spco == null ? "None" : spco.GetSType();
                    m_lsvOldBranchMembers.Items[i].SubItems[2].Text = spco == null ? "None" : spco.Name;
                    m_lsvOldBranchMembers.Items[i].SubItems[3].Text = elem.Tube.GetSpco() == null ? "没有引用管子" : elem.Tube.GetSpco().Name;
                    m_lsvOldBranchMembers.Items[i].SubItems[4].Text = spco == null ? "None" : spco.GetSdteRtext();
                    m_lsvOldBranchMembers.Items[i].SubItems[5].Text = elem.Id.ToString();
                }
            }
        }

        /// <summary>
        /// Selects the combo item whose text equals newbore.ToString(); for example 50.0 is looked
        /// up as "50", and with no match the index is -1 and the selection is cleared.
        /// </summary>
        void UpdateBoreCombox(double newbore)
        {
            m_bInitBoreComboxFlag = true;
            int index = m_cmbNewBore.FindStringExact(newbore.ToString()) ;
            m_cmbNewBore.SelectedIndex = index;
            m_bInitBoreComboxFlag = false;
        }

        /// <summary>
        /// Sifts the component at index using newBore as its arrive bore, then every later
        /// component, each using the leave bore of the nearest earlier clone that has a leave
        /// point.
        /// </summary>
        void SiftComponents(int index, double newBore)
        {
            Spec specCur = GetCurSelSpec();
            if (specCur == null)
            {
                MessageBox.Show("等级不存在，请重新选择!");
                return;
            }

            // info is a copy of the struct, so the bores set here only feed this sift call;
            // changes made through cloneObj reach the shared clone.
            MatchInfo info = m_lstMatchInfo[index];
            info.ArrBore = newBore;
            info.LeaBore = info.cloneObj.GetLeavePointBore();
            SiftComponentsByMatchIfo(specCur, info, index);

            index++;
            for (; index < m_lstMatchInfo.Count; index++)
            {
                info = m_lstMatchInfo[index];
                // For rows 0 to 4 and index 2, row 3 arrives at row 2's leave bore; if row 2 has
                // no leave point, the loop below falls back to row 1, then row 0, and finally to
                // the branch head bore.
                GmPPoint arrpoint = m_lstMatchInfo[index - 1].cloneObj.GetLeavePoint();

                //如果所有的后继连接点都不存在分支的情况下
                for (int i = index - 2; arrpoint == null && i >= 0; i--)
                {
                    arrpoint = m_lstMatchInfo[i].cloneObj.GetLeavePoint();
                }
                if (arrpoint == null)
                {
                    info.ArrBore = m_curBranch.Hbore;
                }
                else
                {
                    info.ArrBore = arrpoint.Bore;
                }

                info.LeaBore = info.cloneObj.GetLeavePointBore();
                SiftComponentsByMatchIfo(specCur, info, index);
            }
        }

        /// <summary>
        /// Finds the candidates for one component and picks one by narrowing in stages: same
        /// subtype, same arrive bore, same leave bore, then the same bore at each connection point
        /// of the old entry; a stage that leaves nothing keeps the previous pick.
        /// </summary>
        void SiftComponentsByMatchIfo(Spec newSpec, MatchInfo info, int index)
        {
            IList<Spco> spcoList = SpecOperation.GetAllSpcoByCondition(newSpec, info.type, info.ArrBore);
            if (m_dicSpco.ContainsKey(info.id))
            {
                m_dicSpco.Remove(info.id);
            }
            // The candidate list is stored even when empty, replacing any earlier list for this
            // id.
            m_dicSpco.Add(info.id, spcoList);

            if (spcoList == null || spcoList.Count <= 0)
            {
                // With no candidate the clone loses its entry and the row is marked as not found.
                info.cloneObj.Spref = null;
                m_lsvNewBranchMembers.Items[index].Text = "未找到合适管件";
                m_lsvNewBranchMembers.Items[index].SubItems[1].Text = "";
                m_lsvNewBranchMembers.Items[index].SubItems[2].Text = "";
                return;
            }

            List<Spco> curStypeList = new List<Spco>();
            // With no narrowing the first candidate is used.
            Spco suitSpco = spcoList[0];
            foreach (Spco spco in spcoList)
            {
                string strInfo = spco.GetSType() + " " + spco.Name + " " + spco.GetSdteRtext();
                if (m_dicSpco2SpcoInfo.ContainsKey(spco))
                {
                    m_dicSpco2SpcoInfo.Remove(spco);
                }
                if (m_dicSpcoInfo2Spco.ContainsKey(strInfo))
                {
                    m_dicSpcoInfo2Spco.Remove(strInfo);
                }
                m_dicSpco2SpcoInfo.Add(spco, strInfo);
                m_dicSpcoInfo2Spco.Add(strInfo, spco);

                if (spco.GetSType() == info.stype)
                {
                    curStypeList.Add(spco);
                }
            }
            
            if (curStypeList.Count > 0)
            {
               suitSpco = curStypeList[0];
            }
            
            // The old entry is read before the trial assignments below overwrite Spref.
            Spco oldSpco = info.cloneObj.GetSpco();
            List<Spco> curArrBoreList = new List<Spco>();
            foreach (Spco spco in curStypeList)
            {
                // Each candidate is tried on the clone so its arrive bore can be measured; Spref
                // is set to the final pick at the end.
                info.cloneObj.Spref = spco.Id;
                // With candidates A (subtype X, arrive 100), B (subtype X, arrive 80) and C
                // (subtype Y), an old subtype X and ArrBore 80, this stage keeps only B.
                if (info.cloneObj.GetArrivePointBore() == info.ArrBore)
                {
                    curArrBoreList.Add(spco);
                }
            }
            if (curArrBoreList.Count > 0)
            {
                suitSpco = curArrBoreList[0];
            }

            List<Spco> curLeaBoreList = new List<Spco>();
            foreach (Spco spco in curArrBoreList)
            {
                info.cloneObj.Spref = spco.Id;
                if (info.cloneObj.GetLeavePointBore() == info.LeaBore)
                {
                    curLeaBoreList.Add(spco);
                }
            }
            if (curLeaBoreList.Count > 0)
            {
                suitSpco = curLeaBoreList[0];
            }

            List<Spco> curPortBoreList = new List<Spco>();
            if (oldSpco != null)
            {
                info.cloneObj.Spref = oldSpco.Id;
                // The connection points come from the old entry, so every candidate is checked
                // against the old bore at each point number.
                IList<GmPPoint> cpSet = info.cloneObj.GetConnectPointSet();
                foreach (GmPPoint point in cpSet)
                {
                    foreach (Spco spco in curLeaBoreList)
                    {
                        info.cloneObj.Spref = spco.Id;
                        GmPPoint curPoint = info.cloneObj.GetPoint(point.Number);
                        if (curPoint != null && point.Bore == curPoint.Bore)
                        {
                            curPortBoreList.Add(spco);
                        }
                    }

                    if (curPortBoreList.Count > 0)
                    {
                        suitSpco = curPortBoreList[0];
                    }

                    // Each point filters the survivors of the previous one; once a point leaves
                    // none, every later point has nothing left to match.
                    curLeaBoreList = curPortBoreList;
                    curPortBoreList = new List<Spco>();
                }
            }

            // The chosen entry is set last so the clone ends on it, whatever trial assignment came
            // before.
            info.cloneObj.Spref = suitSpco.Id;
            info.cloneObj.Shop = suitSpco.GetShopFlag();
            info.cloneObj.InitDesparam();

            m_lsvNewBranchMembers.Items[index].Text = suitSpco.GetSType();
            m_lsvNewBranchMembers.Items[index].SubItems[1].Text = suitSpco.Name;
            m_lsvNewBranchMembers.Items[index].SubItems[2].Text = suitSpco.GetSdteRtext();
        }

        /// <summary>
        /// Resolves the trade and spec combo texts back to a Spec by comparing prefix-stripped spec
        /// names, falling back to the spec id; returns null when either does not match.
        /// </summary>
        Spec GetCurSelSpec()
        {
            List<Spec> value = null;
            m_dicTrade2Speclist.TryGetValue(m_cmbTrade.Text, out value);
            if (value == null)
            {
                return null;
            }

            foreach (Spec spec in value)
            {
                string strname = spec.Name != null ? SpecNameTrans.RemovePrefix(spec.Name) : spec.Id.ToString();
                if (strname == m_cmbNewSpec.Text)
                {
                    return spec;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks that every stored component id still appears among the branch's pipe component
        /// ids, telling the user to reload the branch when one is missing; returns false when no
        /// components are stored.
        /// </summary>
        bool CheckMatchIfo()
        {
            int count = m_lstMatchInfo.Count;
            if (count == 0)
            {
                return false;
            }

            string strID = "";
            foreach (NodeObject node in m_curBranch.SubObjects)
            {
                PipeComponent pipe = node as PipeComponent;
                if (pipe != null)
                {
                    strID += pipe.Id.ToString() + "_";
                }
            }

            for (int i = 0; i < count; i++)
            {
                if (!strID.Contains(m_lstMatchInfo[i].id))
                {
                    string strInfo = "当前分支下不含管件" + m_lstMatchInfo[i].id + "，请点击当前分支按钮!";
                    System.Windows.Forms.MessageBox.Show(strInfo);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A branch counts as cable tray when its spec has a Text child whose trimmed, upper-cased
        /// text is "TRAY"; a branch with an unresolved spec does not.
        /// </summary>
        bool IsCableTray(Branch branch)
        {
            Spec spec = SpecOperation.GetSpecById(branch.Pspec);
            if(spec == null)
            {
                return false;
            }

            IList<NodeObject> subs = spec.SubObjects;
            foreach (NodeObject nodeObj in subs)
            {
                if(nodeObj is Text)
                {
                    string strType = (nodeObj as Text).Stext;
                    if(strType.Trim().ToUpper() == "TRAY")
                    {
                        return true;
                    }
                }
            }

            return false;
        }
 
        #endregion

       
    }
}
