/*
 * Connects the selected sections to one another at their open ends in one combined transaction.
 * Each non-column section with an open end collects other selected sections that may connect
 * there. FindBestFit chooses one target per end, and CreateProecssor adds the connection to a
 * clone of that target. m_ModifyNodes keeps one clone per target and the sections already linked
 * to it, so the same pair is not connected in reverse. Modifications are added to the combo before
 * creations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction
{
    class MutiConnectAction : StructBaseAction
    {
        /// <summary>
        /// The clone that gathers changes for one target section, plus the sections already
        /// connected to that target.
        /// </summary>
        private class LinkInfo
        {
            public StructSection CloneStruct;
            public List<StructSection> LinkStructSection = new List<StructSection>();
        }

        /// <summary>
        /// Keyed by the original target section and kept for the life of the instance.
        /// </summary>
        Dictionary<StructSection, LinkInfo> m_ModifyNodes = new Dictionary<StructSection,LinkInfo>();

        void DoIt(List<StructSection> sctns)
        {
            ComboMultiTransaction combo = new ComboMultiTransaction();
            MultiCreateOperate createOper = new MultiCreateOperate();
            createOper.IsImport = true;
            MultiModifyOperate modifyOper = new MultiModifyOperate();
            foreach (StructSection structSec in sctns)
            {
                // Columns are never the section being connected; they can only be targets.
                if (structSec.Purpose == null || structSec.Purpose != "COLUMN")
                {

                    // An end counts as open unless its joint exists and its Connect is this same
                    // section.
                    bool bStart = !((structSec.JointStart != null) && (structSec.JointStart.Connect == structSec));
                    bool bEnd = !((structSec.JointEnd != null) && (structSec.JointEnd.Connect == structSec));
                    if (bStart || bEnd)
                    {

                        List<StructSection> LeftList = new List<StructSection>();
                        List<StructSection> RightList = new List<StructSection>();
                        foreach (StructSection pSection in sctns)
                        {
                            // Skips a candidate that was already connected to structSec while
                            // structSec was a target.
                            if (pSection != structSec && (!IsLinked(structSec, pSection)))
                            {
                                {
                                    // StartHeadNearReference decides which end of structSec the
                                    // candidate belongs to. The candidate qualifies only if that
                                    // end is open and CanConnect allows the pair.
                                    bool isStart = SectionMethod.StartHeadNearReference(pSection, structSec);
                                    if ((isStart && bStart == true) || (!isStart && bEnd == true))
                                    {
                                        {
                                            string message = "";
                                            if (SectionMethod.CanConnect(pSection, structSec, isStart, out message))
                                            {
                                                if (isStart)
                                                {
                                                    LeftList.Add(pSection);
                                                }
                                                else
                                                {
                                                    RightList.Add(pSection);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Connections for both ends go onto this one clone before it is queued
                        // against the original.
                        StructSection newStruct = structSec.Clone() as StructSection;
                        ConnectStructSection(structSec, newStruct, LeftList, true, createOper);
                        ConnectStructSection(structSec, newStruct, RightList, false, createOper);
                        modifyOper.Add(structSec, newStruct, true);
                    }
                }
            }
            combo.Add(modifyOper);
            combo.Add(createOper);
            CommonTransInterface.ComboMultiTrans(combo);
        }

        /// <summary>
        /// Makes at most one connection per end: the best target from the list gets its clone
        /// modified at sctn's end, and sctnOrigin is recorded as linked to that target. An empty
        /// list does nothing.
        /// </summary>
        void ConnectStructSection(StructSection sctnOrigin, StructSection sctn, List<StructSection> list, bool bStart, MultiCreateOperate createOper)
        {
            if (list.Count == 0)
            {
                return;
            }
            GePoint3d connectPoint = bStart ? sctn.StartPositionWCS() : sctn.EndPositionWCS();
            StructSection sctnConnect = FindBestFit(connectPoint, list);
            LinkInfo info = GetCloneStructSection(sctnConnect);
            SectionMethod.CreateProecssor(sctnConnect, info.CloneStruct, sctn, bStart, createOper);
            info.LinkStructSection.Add(sctnOrigin);
        }

        bool IsLinked(StructSection ownerSctn, StructSection linkSctn)
        {
            if (!m_ModifyNodes.ContainsKey(ownerSctn))
            {
                return false;
            }
            LinkInfo info = m_ModifyNodes[ownerSctn];
            return (info.LinkStructSection.IndexOf(linkSctn) != -1);
        }

        /// <summary>
        /// Returns the stored entry, or clones the section once and stores it, so later connections
        /// to the same target add up on one clone.
        /// </summary>
        LinkInfo GetCloneStructSection(StructSection sctn)
        {
            if (m_ModifyNodes.ContainsKey(sctn))
            {
                return m_ModifyNodes[sctn];
            }
            LinkInfo info = new LinkInfo();
            StructSection clone = sctn.Clone() as StructSection;
            info.CloneStruct = clone;
            m_ModifyNodes.Add(sctn, info);
            return info;
        }

        /// <summary>
        /// Picks the first column in the list. Failing that, it picks the first section whose ends
        /// are both farther than JointRadius from the point; failing that, the first element.
        /// Example: with JointRadius 50, a beam whose start is 30 away is passed over in the second
        /// search.
        /// </summary>
        StructSection FindBestFit(GePoint3d pointConnect, List<StructSection> list)
        {
            foreach (StructSection sec in list)
            {
                if (sec.Purpose == PdmsTypeManager.COLUMN)
                {
                    return sec;
                }
            }
            foreach (StructSection sec in list)
            {
                double jointRadius = BeamColumnSetting.Instance.JointRadius;

                {
                    GePoint3d st = sec.StartPositionWCS();
                    if (st.DistanceTo(pointConnect) > jointRadius)
                    {
                        if (sec.EndPositionWCS().DistanceTo(pointConnect) > jointRadius)
                        {
                            return sec;
                        }
                    }
                }
            }
            // The list is never empty here, because ConnectStructSection returns early on an empty
            // list.
            return list[0];
        }

        public void Start()
        {
            List<StructSection> sections = new List<StructSection>();
            if (SelectEntities(sections))
            {
                DoIt(sections);
            }
        }
    }
}
