/*
 * Trims sections that hang on the selected sections through secondary joints. For each selected
 * section it walks the SecondaryJoint children of its SecondaryNode children and resolves each
 * joint's Cref to a section. That section is trimmed against the selected one when its start or
 * end joint is this joint. One clone per trimmed section is kept in SectionMap, and all clones are
 * committed in one multi-modify.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Msg;

namespace Pelretec.Design.StructureTransaction
{
    /// <summary>
    /// 用于批量裁剪梁
    /// </summary>
    internal class TrimBeamsAction : StructBaseAction
    {
        public TrimBeamsAction(NodeObject parent)
            : base(parent) { }

        void DoIt(List<StructSection> list)
        {
            Dictionary<StructSection, StructSection> SectionMap = new Dictionary<StructSection, StructSection>();
            MultiModifyOperate modifyOper = new MultiModifyOperate();
            foreach(StructSection sctn in list)
            {
                foreach (NodeObject obj in sctn.SubObjects)
                {
                    if (obj is SecondaryNode)
                    {
                        foreach (SecondaryJoint secJoint in obj.SubObjects)
                        {
                            // Results that are missing or are not sections are skipped.
                            StructSection sction2 = secJoint.Accessor.Get(secJoint.Cref) as StructSection;
                            if (sction2 != null)
                            {
                                // Only sections attached by one of their own ends at this joint
                                // are trimmed.
                                if (sction2.JoiStart == secJoint.Id || sction2.JoiEnd == secJoint.Id)
                                {
                                    StructSection newStruct = null;
                                    // Reusing the clone means a section attached to several
                                    // selected sections is trimmed against each of them in turn on
                                    // the same copy.
                                    if (SectionMap.ContainsKey(sction2))
                                    {
                                        newStruct = SectionMap[sction2];
                                    }
                                    else
                                    {
                                        newStruct = sction2.Clone() as StructSection;
                                        SectionMap.Add(sction2, newStruct);
                                    }
                                    SectionMethod.TrimTwoSection(sctn, newStruct);
                                }
                            }
                        }
                    }
                }
            }
            // Each affected section is queued once, paired with its final clone.
            foreach (KeyValuePair<StructSection, StructSection> pair in SectionMap)
            {
                modifyOper.Add(pair.Key, pair.Value, true);
            }
            CommonTransInterface.ModifyMultiNode(modifyOper);
        }

        public void Start()
        {
            List<StructSection> sctns = new List<StructSection>();
            if (SelectEntities(sctns))
            {
                DoIt(sctns);
            }
        }
    }
}
