/*
 * Lets the user reassign one kind of positioning line on the selected sections. m_strFlag chooses
 * the attribute: JUSL changes Jusline, MEML changes MemLine and JLIN changes Jline. Start selects
 * the entities, DoIt prompts with the line names the sections offer, and Modify applies the typed
 * name in one multi-modify operation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction
{
    class JustificationEditor : StructBaseAction
    {
        string m_strFlag;

        List<NodeObject> m_SelectEntities = new List<NodeObject>();

        public JustificationEditor(string strFlag)
        {
            m_strFlag = strFlag;
        }

        void DoIt()
        {
            // Distinct names from GetPLines across all selected sections, in first-seen order.
            List<string> StrList = new List<string>();
            foreach(NodeObject entity in m_SelectEntities)
            {
                if (entity is StructSection)
                {
                    StructSection struct_section = entity as StructSection;
                    System.Collections.Generic.IList<string> list = struct_section.GetPLines();
                    foreach (string name in list)
                    {
                        if (StrList.IndexOf(name) < 0)
                        {
                            StrList.Add(name);
                        }
                    }
                }
            }
            // The names are joined with slashes, so A, B and C give "A/B/C" before the exit
            // keyword is appended.
            string strKeyword = "";
            for (int i = 0; i < StrList.Count; i++)
            {
                if (i == 0)
                {
                    strKeyword += StrList[i];
                }
                else
                {
                    strKeyword += string.Format("/{0}", StrList[i]);
                }
            }
            // With no sections or no line names, nothing is prompted and nothing changes.
            if (strKeyword == "")
            {
                return;
            }
            strKeyword += "退出(U)";

            PromptStringOptions pmStrOption = new PromptStringOptions(strKeyword);
            PromptResult pmResult = GetEditor().GetString(pmStrOption);

            // Exact "U" or a cancel ends the command; other input is upper-cased before matching.
            if (pmResult.StringResult == "U" || pmResult.Status == PromptStatus.Cancel)
            {
                return;
            }
            Modify(pmResult.StringResult.ToUpper());
        }

        /// <summary>
        /// Each section whose own GetPLines contains strLine gets a clone with the chosen attribute
        /// set. Sections that lack the name are left out of the operation.
        /// </summary>
        public void Modify(string strLine)
        {
            MultiModifyOperate modifyOper = new MultiModifyOperate();
            foreach (NodeObject entity in m_SelectEntities)
            {
                if (entity is StructSection)
                {
                    System.Collections.Generic.IList<string> Jusline = (entity as StructSection).GetPLines();
                    StructSection clone = (entity.Clone() as StructSection);
                    if (Jusline.IndexOf(strLine) >= 0)
                    {
                        if (m_strFlag == "JUSL")
                        {
                            clone.Jusline = strLine;
                        }
                        else if (m_strFlag == "MEML")
                        {
                            clone.MemLine = strLine;

                        }
                        else if (m_strFlag == "JLIN")
                        {
                            clone.Jline=strLine;
                        }
                        // The original and its clone are paired so that ModifyMultiNode applies
                        // every change together.
                        modifyOper.Add(entity, clone, true);
                    }

                }
            }

            CommonTransInterface.ModifyMultiNode(modifyOper);
        }

        public void Start()
        {
            if (SelectEntities(m_SelectEntities))
            {
                DoIt();
            }
        }
    }
}
