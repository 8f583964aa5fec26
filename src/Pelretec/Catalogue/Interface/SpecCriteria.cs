/*
 * Filters a catalogue specification tree by caller-supplied criteria and either collects the
 * component entries that satisfy them or gathers the distinct answers offered for type and bore
 * questions. Add stores each criterion in a dictionary under one or more question keys, with a
 * companion "_Condition" entry. List then walks the spec's Sele tree depth-first, keeping parallel
 * stacks of questions, answers and Sele nodes, and tests each answer against the criterion for the
 * question it answers. Matching Spco nodes receive a copy of their path and are returned by
 * GetListSpco, while wildcard keys fill dictionaries that GetListType and GetListBore read back.
 * Criteria persist across List calls until Clear or a collect-all Add.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Interface {
    public class SpecCriteria {

        /// <summary>
        /// Maps question keys such as "PBOR1" to a criterion value, which is an upper-case string,
        /// a double, a SearchValueType, or a collecting dictionary. Each key also has key +
        /// "_Condition" mapped to its Condition. Keys ending in "*" mark collection instead of
        /// filtering.
        /// </summary>
        private Dictionary<string, object> m_mapCriteria = new Dictionary<string, object>();
        /// <summary>
        /// Questions on the current path from the spec downward. The answer at position i answers
        /// the question at position i, so while a node is being tested this list is one entry
        /// longer than the answer list.
        /// </summary>
        private LinkedList<DueQuestion> m_listDueQuestion = new LinkedList<DueQuestion>();
        private LinkedList<DueAnswer> m_listDueAnswer = new LinkedList<DueAnswer>();

        private List<Spco> m_listSpco = new List<Spco>();
        /// <summary>
        /// Sele nodes on the current path, outermost first. The node whose own answer is being
        /// tested is not in it yet.
        /// </summary>
        private List<Sele> m_listSele = new List<Sele>();

        private int m_nCount;

        /// <summary>
        /// 清空当前查询条件
        /// </summary>
        public void Clear() {
            // Also empties the path stacks, so a following List starts from a clean state.
            m_mapCriteria.Clear();
            m_listSpco.Clear();

            m_listDueAnswer.Clear();
            m_listDueQuestion.Clear();
        }

        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="searchWhat">该查询条件针对的数据关键字</param>
        /// <param name="value">与之配对的不为 null 的值</param>
        /// <param name="condition">描述查询条件的值</param>
        /// <returns></returns>
        public SpecCriteria Add(SearchFor searchWhat, object value, Condition condition) {

            // Both collect-all modes discard every criterion added before, so they must be added
            // first. One fresh dictionary replaces the value and is stored under every key the
            // call produces; eAllBores puts the same instance under all eight bore keys.
            if (searchWhat == SearchFor.eAllBores || (searchWhat == SearchFor.eAllTypes)) {
                m_mapCriteria.Clear();
                value = new Dictionary<string, object>();
            }


            // Normalises values so that CompareValue's type test sees a string or a double: true
            // becomes "TRUE", "rf" becomes "RF", and 25 becomes 25.0. Other numeric types such as
            // float pass through unchanged and later match everything.
            if (value is bool || value is string) {
                value = value.ToString().ToUpper();
            } else if (value is int) {
                value = (double)((int)value);
            }

            // Writes value and condition under each key. eByBore1, for example, fills both "BORE"
            // and "PBOR", and a later Add for the same key overwrites both entries.
            string[] keys = this.MakeQuestionKey(searchWhat, ref condition);
            foreach (string key in keys) {
                m_mapCriteria[key] = value;
                m_mapCriteria[key + "_Condition"] = condition;
            }

            return this;
        }
        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="searchWhat">该查询条件针对的数据关键字</param>
        /// <param name="value">与之配对的不为 null 的值</param>
        /// <returns></returns>
        public SpecCriteria Add(SearchFor searchWhat, object value) {
            // Defaults to an inclusive range test against each answer.
            return this.Add(searchWhat, value, Condition.eEqual);
        }
        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="searchWhat">该查询条件针对的数据关键字</param>
        /// <returns></returns>
        public SpecCriteria Add(SearchFor searchWhat) {
            // Only the two collect-all modes work without a value; any other single-argument call
            // leaves the criteria unchanged.
            if (searchWhat == SearchFor.eAllBores || searchWhat == SearchFor.eAllTypes) {
                return Add(searchWhat, null, Condition.eNone);
            }

            return this;
        }
        /// <summary>
        /// 根据添加的查询条件查询一个规格
        /// </summary>
        /// <param name="spec"></param>
        /// <returns></returns>
        public SpecCriteria List(Spec spec) {
            // Resets the path stacks but keeps the criteria, so collecting dictionaries keep
            // answers from earlier List calls until an Add re-creates them.
            m_listSpco.Clear();

            m_listDueAnswer.Clear();
            m_listDueQuestion.Clear();
            m_nCount = 0;
            SpecInterface.CurrentCataModule().Accessor.GetTree(spec.Id);
            this.SearchInSpec(spec);

            return this;
        }

        /// <summary>
        /// 获取当前查询条件下，所查出的 100 - S 表库的 TYPE* 属性集合。
        /// </summary>
        /// <returns></returns>
        public List<string> GetListType() {
            List<string> listType = new List<string>();

            object objGive;
            // TryGetValue leaves objGive null when the key is absent, which yields an empty list.
            // The dictionary keys are the recorded answers and its values are all null.
            m_mapCriteria.TryGetValue("TYPE*", out objGive);
            if (objGive != null) {
                Dictionary<string, object> map = objGive as Dictionary<string, object>;
                foreach (string strKey in map.Keys) {
                    listType.Add(strKey);
                }
                listType.Sort();
            }

            return listType;
        }

        /// <summary>
        /// 获取当前查询条件下，所查出的 100 - S 表库的 BORE* 属性集合。
        /// </summary>
        /// <returns></returns>
        public List<string> GetListBore() {
            List<string> listBore = new List<string>();

            object objGive;
            // "PBOR" holds the dictionary shared by all eight bore keys, so the list gathers
            // numeric answers from every bore question, each in the padded four-character form.
            m_mapCriteria.TryGetValue("PBOR", out objGive);
            if (objGive != null) {
                Dictionary<string, object> map = objGive as Dictionary<string, object>;
                foreach (string strKey in map.Keys) {
                    listBore.Add(strKey);
                }
                listBore.Sort();
            }

            return listBore;
        }

        /// <summary>
        /// 获取符合查询条件的 500 - C 表库列表。
        /// </summary>
        /// <returns></returns>
        public List<Spco> GetListSpco() {
            // Returns the live list that each List call clears and refills.
            return m_listSpco;
        }

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 检查添加的查询条件是否符合格式要求
        /// </summary>
        /// <param name="searchWhat"></param>
        /// <param name="value"></param>
        /// <param name="condition"></param>
        [System.Diagnostics.Conditional("DEBUG")]
        private void CheckSearchCondition(SearchFor searchWhat, object value, Condition condition) {
            bool bCorrect = true;

            if (searchWhat == SearchFor.eAllBores) {

            } else if (searchWhat == SearchFor.eAllTypes) {

            } else if (searchWhat == SearchFor.eByAnyBore || 
                searchWhat == SearchFor.eByBore1 || 
                searchWhat == SearchFor.eByBore2 ||
                searchWhat == SearchFor.eByBore3 ||
                searchWhat == SearchFor.eByBore4 ||
                searchWhat == SearchFor.eByBoltDiameter) {
                bCorrect = value != null && condition != Condition.eNone && 
                    (value is double || value is int || value is SearchValueType);
                if (!bCorrect)
                    throw new Exception("添加管径查询条件时，须为value指定double类型的非null值，condition须指定为非Condition.eNone的条件！");
            } else if (searchWhat == SearchFor.eByShop) {
                bCorrect = value != null && value is bool;
                if (!bCorrect)
                    throw new Exception("添加Shop查询条件时，须为value指定bool类型的非null值！");
            } else if (searchWhat == SearchFor.eByTemp) {
                bCorrect = value != null && (value is double || value is SearchValueType);
                if (!bCorrect)
                    throw new Exception("添加Temp查询条件时，须为value指定double类型的非null值！");
            } else {
                bCorrect = value != null && (value is string || value is SearchValueType);
                if (!bCorrect)
                    throw new Exception("添加值类型为string的查询条件时，须为value指定string类型的非null值！");
            }
        }

        /// <summary>
        /// 根据查询方式生成 SEARCH 元素的 100 - S 属性。这是一系列为充分利用哈希表的 O(1) 查询时间，而构造的伪查询关键字。
        /// </summary>
        /// <param name="searchWhat"></param>
        /// <param name="condition">设为输入参数，是生成这个键的条件。如果应该生成多个键，condition 为最后一个构造的键的条件。</param>
        /// <returns></returns>
        private string[] MakeQuestionKey(SearchFor searchWhat, ref Condition condition) {
            // Returns the key names that DueQuestion builds from a question plus a qualifier; a
            // question "PBOR" with qualifier 2, for example, becomes "PBOR2", which eByBore3
            // covers. Any SearchFor value not listed yields null, so only the listed members can
            // be passed to Add.
            switch (searchWhat) {
                case SearchFor.eAllBores:
                    return new string[] { "BORE", "BORE1", "BORE2", "BORE3", "PBOR", "PBOR1", "PBOR2", "PBOR3" };
                case SearchFor.eAllTypes:
                    return new string[] { "TYPE*", "GTYP*" };
                case SearchFor.eByAnyBore:
                    return new string[] { "PBOR_ANY" };
                case SearchFor.eByBore1:
                    return new string[] { "BORE", "PBOR" };
                case SearchFor.eByBore2:
                    return new string[] { "BORE1", "PBOR1" };
                case SearchFor.eByBore3:
                    return new string[] { "BORE2", "PBOR2" };
                case SearchFor.eByBore4:
                    return new string[] { "BORE3", "PBOR3" };
                case SearchFor.eByShop:
                    return new string[] { "SHOP"};
                case SearchFor.eBySType:
                    return new string[] { "STYP"};
                case SearchFor.eByType:
                    return new string[] { "TYPE", "GTYP" };
                case SearchFor.eByTemp:
                    return new string[] { "TEMP" };
                case SearchFor.eByBoltDiameter:
                    return new string[] { "BDIA" };
                case SearchFor.eByBoltType:
                    return new string[] { "BTYP" };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses the comparison from the runtime type of the stored criterion, which Add has
        /// already normalised.
        /// </summary>
        private bool CompareValue(object objGive, DueAnswer answer, Condition condition) {
            if (objGive is double) {
                return CompareValue((double)objGive, answer, condition);
            } else if (objGive is string) {
                return CompareValue((string)objGive, answer, condition);
            } else if (objGive is Dictionary<string, object>) {
                // In a collecting dictionary only numeric answers are recorded, padded to width
                // four: 50 becomes "  50" and 150.7 becomes " 151". The method returns true, so
                // the walk carries on below a bore question.
                if (answer.AnswerType == AnswerType.eDouble) {
                    string strAnswer = string.Format("{0,4:###0}", answer.Answer);
                    (objGive as Dictionary<string, object>)[strAnswer] = null;
                }
                return true;
            } else if (objGive is SearchValueType) {
                //如果 m_listSele.Count == 0 ，应允许通过。
                if (m_listSele.Count == 0)
                    return true;
                // Because a Sele's own answer is tested before that Sele is pushed, the last entry
                // is the enclosing Sele whose default is compared.
                Sele pJustSele = m_listSele[m_listSele.Count - 1];
                SearchValueType v = (SearchValueType)objGive;
                if (v == SearchValueType.eStringForDefault) {
                    return CompareValue(pJustSele.Tdefault, answer, condition);
                } else {
                    // Any SearchValueType other than the two default markers fails the match.
                    return (v == SearchValueType.eDoubleForDefault) && CompareValue(pJustSele.Default, answer, condition);
                }
            }

            // Criterion values of any other type match every answer.
            return true;
        }
        /// <summary>
        /// Builds the answer range [Answer, Maxanswer] for numeric answers. A text answer is parsed
        /// as a single value, so "80" gives 80..80, while text such as "ABC" makes the comparison
        /// fail.
        /// </summary>
        private bool CompareValue(double dbValue, DueAnswer answer, Condition condition) {
            double dbLower = 0, dbUpper = 0;

            if (answer.AnswerType == AnswerType.eDouble) {
                dbLower = answer.Answer;
                dbUpper = answer.Maxanswer;
            } else {
                try {
                    dbUpper = dbLower = double.Parse(answer.Tanswer);
                } catch {
                    return false;
                }
            }

            // Swaps the bounds without a temporary. For lower 80 and upper 50, lower becomes 130,
            // upper becomes 80, and then lower becomes 50.
            if (dbLower > dbUpper) {
                dbLower += dbUpper;
                dbUpper = dbLower - dbUpper;
                dbLower -= dbUpper;
            }

            // With criterion 50: eEqual passes a 40..60 answer, eLower passes only when the whole
            // range lies below 50 (for example 20..30), and eUpper passes only when it lies above
            // 50.
            switch (condition) {
                case Condition.eAll:
                    return true;
                case Condition.eEqual:
                    return dbValue >= dbLower && dbValue <= dbUpper;
                case Condition.eLower:
                    return dbUpper < dbValue;
                case Condition.eUpper:
                    return dbLower > dbValue;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Tests whether the answer text occurs inside the criterion text and ignores the
        /// condition. With criterion "150" and numeric answer 50, "150" contains "50", so it
        /// matches.
        /// </summary>
        private bool CompareValue(string strValue, DueAnswer answer, Condition condition) {
            if (answer.AnswerType == AnswerType.eString) {
                return strValue.IndexOf(answer.Tanswer) >= 0;
            } else {
                return strValue.IndexOf(answer.Answer.ToString()) >= 0;
            }
        }

        /// <summary>
        /// Has three outcomes: an exact criterion key is compared, a wildcard key records the
        /// answer and rejects it, and a question with no criterion matches.
        /// </summary>
        private bool Matching(DueQuestion dueQuestion, DueAnswer dueAnswer) {
            object objGive = null;
            object oCondition = null;
            if (m_mapCriteria.TryGetValue(dueQuestion.Question, out objGive)) {
                m_mapCriteria.TryGetValue(dueQuestion.Question + "_Condition", out oCondition);
                return CompareValue(objGive, dueAnswer, (Condition)oCondition);
            } else if (m_mapCriteria.TryGetValue(dueQuestion.Question + "*", out objGive)) {
                string strAnswer = "";
                if (dueAnswer.AnswerType == AnswerType.eDouble) {
                    strAnswer = string.Format("{0,4:###0}", dueAnswer.Answer);
                } else {
                    strAnswer = dueAnswer.Tanswer;
                }

                Dictionary<string, object> map = objGive as Dictionary<string, object>;
                map[strAnswer] = null;

                return false;
            } else {
                return true;
            }
        }
        /// <summary>
        /// Walks answers and questions in step from the spec down and succeeds if any question
        /// whose name contains "BOR" has an answer that meets the "PBOR_ANY" criterion. For
        /// example, "PBOR1" answered 100 passes a criterion of 100 under eEqual.
        /// </summary>
        private bool MatchingAnyBore() {
            object oGive;
            if (m_mapCriteria.TryGetValue("PBOR_ANY", out oGive)) {
                // The stored value may be a double or a SearchValueType; CompareValue handles both.
                object oValue = oGive;
                m_mapCriteria.TryGetValue("PBOR_ANY_Condition", out oGive);

                var pNodeQuestion = m_listDueQuestion.First;
                var pNodeAnswer = m_listDueAnswer.First;
                // When this is called, both stacks have the same length because the Spco answer
                // has just been pushed, so the question pointer cannot run out first.
                while (pNodeAnswer != null) {
                    if (pNodeQuestion.Value.Question.IndexOf("BOR") >= 0 && CompareValue(oValue, pNodeAnswer.Value, (Condition)oGive))
                        return true;
                    pNodeAnswer = pNodeAnswer.Next;
                    pNodeQuestion = pNodeQuestion.Next;
                }

                return false;
            } else {
                return true;
            }
        }

        private int GetCurrentBoreCount() {
            int iCount = 0;
            var iterQue = m_listDueQuestion.First;
            while (iterQue != null) {
                if (iterQue.Value.Question.IndexOf("BOR") >= 0)
                    iCount++;
                iterQue = iterQue.Next;
            }
            return iCount;
        }

        private void SearchInSpec(Spec spec) {
            // The spec's question opens the question stack and is answered by each top-level Sele.
            // An empty question defaults to "TYPE".
            DueQuestion pDueQuestion = new DueQuestion(spec.Question, spec.Qualifier);
            if (pDueQuestion.Question == "")
                pDueQuestion.Question = "TYPE";

            m_listDueQuestion.AddLast(pDueQuestion);

            // Only Sele children are searched, so an Spco placed directly under the spec is never
            // considered.
            foreach (NodeObject pItem in spec.SubObjects) {
                if (pItem is Sele)
                    SearchInSele(pItem as Sele);
            }
        }
        /// <summary>
        /// Tests this Sele's answer against the question on top of the stack, which is the parent's
        /// question. On success it pushes the answer, its own question and itself, visits the
        /// children, and pops all three before returning.
        /// </summary>
        private void SearchInSele(Sele sele) {
            m_nCount++;
            DueAnswer pDueAnswer = new DueAnswer(sele.Answer, sele.Maxanswer, sele.Tanswer);
            // A failed match prunes the whole subtree before anything is pushed, so nothing has to
            // be undone.
            if (!Matching(m_listDueQuestion.Last.Value, pDueAnswer))
                return;

            m_listDueAnswer.AddLast(pDueAnswer);
            m_listDueQuestion.AddLast(new DueQuestion(sele.Question, sele.Qualifier));
            m_listSele.Add(sele);
            foreach (NodeObject pItem in sele.SubObjects) {
                if (pItem is Sele) {
                    // Each recursive call restores the stacks before it returns, so the next
                    // sibling sees the same path.
                    SearchInSele(pItem as Sele);
                    continue;
                } else if (pItem is Spco) {
                    m_nCount++;
                    Spco pSpco = pItem as Spco;
                    // The Spco's answer is pushed for the duration of the checks so that
                    // MatchingAnyBore and FillSpco see it, and every exit branch pops it again.
                    m_listDueAnswer.AddLast(new DueAnswer(pSpco.Answer, pSpco.Maxanswer, pSpco.Tanswer));

                    if (!Matching(m_listDueQuestion.Last.Value, m_listDueAnswer.Last.Value)) {
                        m_listDueAnswer.RemoveLast();
                        continue;
                    }

                    if (!this.MatchingAnyBore()) {
                        m_listDueAnswer.RemoveLast();
                        continue;
                    }

                    // Copies the path into the Spco before it is added, so each returned entry
                    // carries the questions, answers and Sele chain that led to it.
                    FillSpco(pSpco);
                    m_listSpco.Add(pSpco);
                    m_listDueAnswer.RemoveLast();
                } else {
                    // A child that is neither Sele nor Spco is skipped, and the walk goes on to
                    // the next child.
                    continue;
                }
            }
            // Pops in reverse push order so that the parent's loop resumes with its own path
            // intact.
            m_listDueAnswer.RemoveLast();
            m_listDueQuestion.RemoveLast();
            m_listSele.Remove(sele);
        }
        /// <summary>
        /// Replaces whatever path data the Spco held from a previous search. Questions and answers
        /// are copied in path order with equal counts, and numeric answers use plain ToString, so
        /// 50 becomes "50" and not the padded form.
        /// </summary>
        private void FillSpco(Spco spco) {
            spco.GetAnswers().Clear();
            spco.GetQuestions().Clear();
            spco.GetSelePath().Clear();

            foreach (DueQuestion due in m_listDueQuestion)
                spco.GetQuestions().Add(due.Question);

            foreach (DueAnswer due in m_listDueAnswer) {
                if (due.AnswerType == AnswerType.eDouble) {
                    spco.GetAnswers().Add(due.Answer.ToString());
                } else {
                    spco.GetAnswers().Add(due.Tanswer);
                }
            }

            foreach (Sele sel in m_listSele)
                spco.GetSelePath().AddLast(sel);            
        }

        /// <summary>
        /// Upper-cases the question and appends the qualifier, truncated to int, when it is
        /// nonzero. "pbor" with 1.0 becomes "PBOR1", with 2.7 becomes "PBOR2", and with 0 stays
        /// "PBOR". A null question becomes an empty string before the qualifier is appended.
        /// </summary>
        private class DueQuestion {
            public DueQuestion(string strQuestion, double dbQualifer) {
                this.m_nQualifer = (int)dbQualifer;
                if (strQuestion == null) {
                    this.m_strQuestion = "";
                } else {
                    this.m_strQuestion = strQuestion.ToUpper();
                }
                if (m_nQualifer != 0) {
                    m_strQuestion += this.m_nQualifer.ToString();
                }
            }

            private int m_nQualifer;
            private string m_strQuestion = "";
            public string Question {
                set { this.m_strQuestion = value; }
                get { return this.m_strQuestion; }
            }
            public int Qualifer {
                get { return this.m_nQualifer; }
            }
        }
        private class DueAnswer {
            public DueAnswer(double dbAnswer, double dbMaxanswer, string strTanswer) {
                // An answer within 0.00001 of zero that has non-blank text is treated as text: 0
                // with "rf" gives "RF". A zero answer with blank text stays numeric.
                if (dbAnswer > -0.00001 && dbAnswer < 0.00001 && strTanswer != null && strTanswer.Trim() != string.Empty) {
                    m_eAnswerType = AnswerType.eString;
                    m_strTanswer = strTanswer.ToUpper();
                    m_dbMaxanswer = dbMaxanswer;
                } else {
                    m_eAnswerType = AnswerType.eDouble;
                    m_dbAnswer = dbAnswer;
                    m_dbMaxanswer = dbMaxanswer;

                    // An upper bound below the answer, or at least 100000, collapses the range to
                    // one value. Answer 50 with Maxanswer 0 gives 50..50, while 50 with 80 keeps
                    // 50..80.
                    if (!IsValidMaxanswer(this.m_dbAnswer, this.m_dbMaxanswer))
                        m_dbMaxanswer = m_dbAnswer;
                }
            }
            public static bool IsValidMaxanswer(double dbAnswer, double dbMaxanswer) {
                return dbMaxanswer >= dbAnswer && dbMaxanswer < 100000d;
            }

            AnswerType m_eAnswerType;
            double m_dbAnswer;
            double m_dbMaxanswer;
            string m_strTanswer = "";           
            public AnswerType AnswerType {
                get { return this.m_eAnswerType; }
            }
            public double Answer {
                get { return this.m_dbAnswer; }
            }
            public double Maxanswer {
                get { return this.m_dbMaxanswer; }
            }
            public string Tanswer {
                get { return this.m_strTanswer; }
            }
        };
    }

}
