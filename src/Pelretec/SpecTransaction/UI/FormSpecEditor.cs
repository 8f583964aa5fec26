/*
 * Edits the Spco children of the current Spec, filtered by a question combo and an answer combo.
 * SetCurrentSpec rebuilds a question-to-answer-to-Spco index from each Spco's parallel question
 * and answer lists. It then refills the question combo and tries to restore the previous
 * selection. Choosing a question refills the answer combo, and choosing an answer rebuilds the
 * grid from the matching, deduplicated Spcos. While m_bUpdating is set, the combo event handlers
 * do nothing and the initialisation methods call the next step themselves. Each transaction
 * reported by the grid triggers a full rebuild from the spec.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.Interface;
using Pelretec.FrameWork;
using Pelretec.SpecTransaction.EditService;
using Pelretec.SpecTransaction.ValueTypes;
using Pelretec.Windows.Forms;

#endregion

namespace Pelretec.SpecTransaction.UI
{
    public partial class FormSpecEditor : FormEventHandler
    {
        /// <summary>
        /// Used as both the label and the tag of each combo's first entry. As a question key it
        /// normally finds no entry in the index, so the grid then shows every Spco.
        /// </summary>
        private static readonly string ITEM_ALL = "<All>";
        /// <summary>
        /// True only inside SetCurrentSpec, which resets it in finally. Handlers skip their work
        /// while it is set, and InitializeComboxQuestion and InitializeComboxAnswer chain directly
        /// instead.
        /// </summary>
        private bool m_bUpdating;
        private Spec m_currentSpec;
        /// <summary>
        /// Maps question to answer to Spcos. A Spco is listed once under each question/answer pair
        /// it carries, and null questions or answers are stored as empty strings.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<Spco>>> m_dicQuestionToDicAnswerToSpcos;

        /// <summary>
        /// Fetched in OnFirstLoad; its QuestionList is replaced before every grid fill.
        /// </summary>
        private EditServiceForSpcoInSpec m_editService;

        public FormSpecEditor()
        {
            InitializeComponent();
            m_dgViewEditor.eNodeTransactionOccured
                += m_dgViewEditor_eNodeTransactionOccured;
        }

        /// <summary>
        /// After the grid commits changes, the index and the combos are rebuilt from the same spec
        /// so that new or changed answers appear; nCount is not used.
        /// </summary>
        private void m_dgViewEditor_eNodeTransactionOccured(int nCount)
        {
            try
            {
                if (m_currentSpec != null)
                {
                    SetCurrentSpec(m_currentSpec);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// The edit service must be fetched and the grid initialised before SetCurrentSpec, because
        /// the grid refresh writes to m_editService.
        /// </summary>
        protected override void OnFirstLoad()
        {
            m_editService =
                EditServiceManager.Instance.GetEditService(
                    "SPCO", "SPEC") as
                EditServiceForSpcoInSpec;
            m_dgViewEditor.Initialize(
                CurrentConfigService.Config, m_editService);
            m_dgViewEditor.ShowApplyButton = true;
            SetCurrentSpec(CurrentConfigService.CurrentSpec);
        }


        /// <summary>
        /// A node that is not a Spec becomes null and clears the editor.
        /// </summary>
        protected override void OnCurrentSpecChanged(NodeObject spec)
        {
            SetCurrentSpec(spec as Spec);
        }

        protected void SetCurrentSpec(Spec spec)
        {
            try
            {
                m_bUpdating = true;

                // A spec no longer listed under its owner is treated like no spec: everything is
                // cleared and the tab title is reset.
                if (spec == null
                    || !spec.Owner.SubObjects.Contains(spec))
                {
                    m_currentSpec = null;
                    m_cBoxAnswer.Items.Clear();
                    m_cBoxQuestion.Items.Clear();
                    if (m_dicQuestionToDicAnswerToSpcos != null)
                    {
                        m_dicQuestionToDicAnswerToSpcos.Clear();
                        m_dicQuestionToDicAnswerToSpcos = null;
                    }
                    m_dgViewEditor.SetContentNull();
                    TabText = @"编辑等级";
                    return;
                }

                TabText = String.Format(@"编辑'{0}'",
                                        spec.GetNavigationName());

                // Read before the rebuild, because InitializeComboxQuestion clears both combos and
                // reselects their first entries.
                string strCurrentQ = CurrentQuestion;
                string strCurrentA = CurrentAnswer;
                m_currentSpec = spec; 
                if (m_dicQuestionToDicAnswerToSpcos == null)
                {
                    m_dicQuestionToDicAnswerToSpcos =
                        new Dictionary
                            <string, Dictionary<string, List<Spco>>>();
                }
                // Order matters: index first, then the question combo (which, while updating, also
                // fills the answer combo and the grid), then the restored selection.
                InitializeEdition();
                InitializeComboxQuestion();
                RecoverStatus(strCurrentQ, strCurrentA);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
            finally
            {
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// Runs only when both combos had a selection. Matching is by substring of the item text,
        /// and the last match wins; for example, previous question "A" matching both "x (A)" and "y
        /// (AB)" selects the latter. An empty previous answer matches every item, so the last
        /// answer is chosen.
        /// </summary>
        private void RecoverStatus(string strCurrentQ, string strCurrentA)
        {
            if (strCurrentQ != null && strCurrentA != null)
            {
                foreach (ComboBoxItem item in m_cBoxQuestion.Items)
                {
                    if (item.Text.IndexOf(strCurrentQ) >= 0)
                    {
                        m_cBoxQuestion.SelectedItem = item;
                    }
                }

                // The question combo's handler is suppressed during updates, so the answer combo
                // is refilled explicitly. That call also refreshes the grid, and the grid is
                // refreshed again below with the restored answer.
                InitializeComboxAnswer(CurrentQuestion);

                foreach (ComboBoxItem item in m_cBoxAnswer.Items)
                {
                    if (item.Text.IndexOf(strCurrentA) >= 0)
                    {
                        m_cBoxAnswer.SelectedItem = item;
                    }
                }

                RefreshDataGridView();
            }
        }

        /// <summary>
        /// Each Spco is filed once per question position, using the answer at the same index. For
        /// example, questions [Q1,Q2] with answers [a,b] put the Spco under [Q1][a] and [Q2][b].
        /// The answer list must be at least as long as the question list.
        /// </summary>
        private void InitializeEdition()
        {
            SpecCriteria criteria = new SpecCriteria();
            criteria.List(m_currentSpec);
            List<Spco> listSpco = criteria.GetListSpco();

            m_dicQuestionToDicAnswerToSpcos.Clear();
            foreach (Spco spco in listSpco)
            {
                List<string> listAnswer =
                    EditServiceForSpcoInSpec.GetAnswerList(spco);
                List<string> listQuestion =
                    EditServiceForSpcoInSpec.GetQuestionList(spco);

                for (int i = 0; i < listQuestion.Count; i++)
                {
                    string answer = listAnswer[i];
                    string question = listQuestion[i];
                    // Dictionary keys cannot be null, so missing values are stored under the empty
                    // string.
                    if (answer == null)
                    {
                        answer = String.Empty;
                    }

                    if (question == null)
                    {
                        question = String.Empty;
                    }

                    Dictionary<string, List<Spco>> dicAnswerToSpcos = null;
                    m_dicQuestionToDicAnswerToSpcos.TryGetValue(question,
                                                                out
                                                                    dicAnswerToSpcos);
                    if (dicAnswerToSpcos == null)
                    {
                        dicAnswerToSpcos =
                            new Dictionary<string, List<Spco>>();
                        m_dicQuestionToDicAnswerToSpcos.Add(question,
                                                            dicAnswerToSpcos);
                    }

                    List<Spco> spcosOfAnswer = null;
                    dicAnswerToSpcos.TryGetValue(answer, out spcosOfAnswer);
                    if (spcosOfAnswer == null)
                    {
                        spcosOfAnswer = new List<Spco>();
                        dicAnswerToSpcos.Add(answer, spcosOfAnswer);
                    }

                    spcosOfAnswer.Add(spco);
                }
            }
        }

        private void InitializeComboxQuestion()
        {
            m_cBoxQuestion.Items.Clear();
            // "<All>" is always item 0 and is selected below.
            m_cBoxQuestion.Items.Add(new ComboBoxItem(ITEM_ALL, ITEM_ALL));

            foreach (string key in m_dicQuestionToDicAnswerToSpcos.Keys)
            {
                ComboBoxItem cbItem =
                    new ComboBoxItem(String.Format("{0} ({1})",
                                                   SpecHiberarchyManager.
                                                       Instance.
                                                       GetQustionDisplayName(
                                                           key), key), key);
                m_cBoxQuestion.Items.Add(cbItem);
            }
            m_cBoxQuestion.SelectedIndex = 0;

            // Called with ITEM_ALL, which normally has no sub-dictionary, so the answer combo then
            // holds only "<All>".
            if (m_bUpdating)
                InitializeComboxAnswer(ITEM_ALL);
        }

        private void InitializeComboxAnswer(string strQuestion)
        {
            m_cBoxAnswer.Items.Clear();
            // The tag is a SpecAnswer so that CurrentAnswer can read its Value for every item.
            m_cBoxAnswer.Items.Add(new ComboBoxItem(ITEM_ALL,
                                                    new SpecAnswer(ITEM_ALL)));

            Dictionary<string, List<Spco>> dicAnswerToSpcos = null;
            m_dicQuestionToDicAnswerToSpcos.TryGetValue(strQuestion,
                                                        out dicAnswerToSpcos);
            if (dicAnswerToSpcos != null)
            {
                foreach (string answer in dicAnswerToSpcos.Keys)
                {
                    SpecAnswer specAnswer = new SpecAnswer(answer);
                    m_cBoxAnswer.Items.Add(new ComboBoxItem(specAnswer.ToString(),
                                                            specAnswer));
                }
            }
            // Outside updates, this selection fires the answer handler, which refreshes the grid;
            // during updates the refresh happens explicitly below.
            m_cBoxAnswer.SelectedIndex = 0;


            if (m_bUpdating)
                RefreshDataGridView();
        }

        /// <summary>
        /// The filter resolves in three ways. A question not in the index (for example
        /// "&lt;All&gt;") shows every Spco. A known question with an unknown answer shows all of
        /// that question's Spcos. Otherwise only the exact answer list is shown.
        /// </summary>
        private void RefreshDataGridView()
        {
            try
            {
                m_dgViewEditor.SetContentNull();
                string strQuestion = CurrentQuestion;
                string strAnswer = CurrentAnswer;
                if (strQuestion == null || strAnswer == null)
                {
                    return;
                }

                // Used as a set: values stay null, and a Spco reached through several questions or
                // answers is shown once.
                Dictionary<Spco, object> dicSpcoToCreated =
                    new Dictionary<Spco, object>();


                #region collect and merge node

                Dictionary<string, List<Spco>> dicAnswerToSpco = null;
                m_dicQuestionToDicAnswerToSpcos.TryGetValue(strQuestion,
                                                            out dicAnswerToSpco);

                if (dicAnswerToSpco == null)
                {
                    foreach (
                        KeyValuePair<string, Dictionary<string, List<Spco>>>
                            kv in m_dicQuestionToDicAnswerToSpcos)
                    {
                        dicAnswerToSpco = kv.Value;

                        foreach (var answerEntry in dicAnswerToSpco)
                        {
                            AddNoteExist(dicSpcoToCreated, answerEntry.Value);
                        }
                    }
                }
                else
                {
                    List<Spco> listElement = null;
                    dicAnswerToSpco.TryGetValue(strAnswer,
                                                out listElement);

                    if (listElement == null)
                    {
                        foreach (var answerEntry in dicAnswerToSpco)
                        {
                            AddNoteExist(dicSpcoToCreated, answerEntry.Value);
                        }
                    }
                    else
                    {
                        AddNoteExist(dicSpcoToCreated, listElement);
                    }
                }

                #endregion

                RefreshDataGridView(dicSpcoToCreated);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }


        private void RefreshDataGridView(Dictionary<Spco, object> dicSpcoToDisplay)
        {
            try
            {
                // Column headers are the union of the displayed Spcos' questions in first-seen
                // order, handed to the edit service before the grid receives the rows.
                List<string> listHeader = GetQuestions(dicSpcoToDisplay.Keys);
                m_editService.QuestionList = listHeader;
                List<NodeObject> listSpecSpco = new List<NodeObject>();

                foreach (Spco spco in dicSpcoToDisplay.Keys)
                {
                    listSpecSpco.Add(spco);
                }
                m_dgViewEditor.SetContent(m_currentSpec,
                                          "SPCO", listSpecSpco,
                                          true, true);
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Joins the display names of a Spco's questions with '-': [Q1,Q2] gives "N1-N2", one
        /// question gives no dash, and no questions give "".
        /// </summary>
        private string CreatePathKey(Spco spco)
        {
            List<string> arrPath = spco.GetQuestions();
            int nItems = arrPath.Count;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            foreach (string q in arrPath)
            {
                nItems--;
                stb.Append(
                    SpecHiberarchyManager.Instance.GetQustionDisplayName(q));
                if (nItems > 0)
                {
                    stb.Append('-');
                }
            }
            return stb.ToString();
        }


        private string CurrentQuestion
        {
            get
            {
                string returnValue = null;
                ComboBoxItem cbItem =
                    m_cBoxQuestion.SelectedItem as ComboBoxItem;
                if (cbItem != null)
                {
                    // For the first item this is ITEM_ALL itself.
                    returnValue = (string) cbItem.Tag;
                }
                return returnValue;
            }
        }

        private string CurrentAnswer
        {
            get
            {
                string returnValue = null;
                ComboBoxItem cbItem =
                    m_cBoxAnswer.SelectedItem as ComboBoxItem;
                if (cbItem != null)
                {
                    // Every answer item is built with a SpecAnswer tag, so the cast holds for any
                    // selection.
                    returnValue = ((SpecAnswer) cbItem.Tag).Value;
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Uses the indexer rather than Add, so a repeated Spco overwrites its entry instead of
        /// throwing.
        /// </summary>
        private void AddNoteExist(Dictionary<Spco, object> dicAddTo, List<Spco> sourceSpcoList)
        {
            foreach (Spco tmpSpco in sourceSpcoList)
            {
                dicAddTo[tmpSpco] = null;
            }
        }

        /// <summary>
        /// Null Spcos and null question lists are skipped; duplicates are removed while keeping the
        /// first-seen order.
        /// </summary>
        private List<string> GetQuestions(IEnumerable<Spco> spcos)
        {
            List<string> retValue = new List<string>();
            if (spcos != null)
            {
                foreach (Spco spco in spcos)
                {
                    if (spco != null)
                    {
                        List<string> arr =
                            EditServiceForSpcoInSpec.GetQuestionList(spco);
                        if (arr != null)
                        {
                            foreach (string q in arr)
                            {
                                if (!retValue.Contains(q))
                                {
                                    retValue.Add(q);
                                }
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        #region Events

        /// <summary>
        /// Ignored during SetCurrentSpec, which fills the answer combo itself.
        /// </summary>
        private void m_cBoxQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_bUpdating)
                {
                    InitializeComboxAnswer(CurrentQuestion);
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Ignored during SetCurrentSpec, which refreshes the grid itself.
        /// </summary>
        private void m_cBoxAnswer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_bUpdating)
                {
                    RefreshDataGridView();
                }
            }
            catch (Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        #endregion
    }
}
