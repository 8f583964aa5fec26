/*
 * Turns a pipe branch into bolt units and lets each unit create its bolt items. A bolt unit is a
 * group of consecutive components between two connection faces whose type starts with F or L.
 * GetComponentsBy flattens the branch into head, tube subcomponents and tail. CreateBoltUnit walks
 * that list once, opening a unit at a component whose leave face starts with F or L and closing it
 * at the next component whose arrive face does; malformed runs are reported through ErrorManager
 * and dropped. StartBolt is the entry point: it calls CreateBoltItem with the shared dictionary
 * only on units that pass CanStatic for the given material spec.
 */
using System;
using System.Collections.Generic;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;



using Pelretec.Draft.Specification;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Report
{
    /// <summary>
    /// 封闭类BasicItemFactoryForBolt的定义
    /// </summary>
    internal sealed class BasicItemFactoryForBolt
    {
        /// <summary>
        /// 从支管信息得到螺栓项,并加入传递进结果集
        /// </summary>
        /// <param name="mSpec">螺栓的材料</param>
        /// <param name="branch">支管</param>
        public List<BoltUnit> StartBolt(MaterialSpec mSpec,Branch branch, Dictionary<string, MaterialSpco> dictory)
        {
            // Every closed unit is returned, including those that fail CanStatic, so the caller
            // sees the full list even though only passing units had CreateBoltItem called.
            List<BoltUnit> units = CreateBoltUnit(branch);
            int len = units.Count;
            for (int i = 0; i < len; i++)
            {
                BoltUnit unit = units[i];
                if (unit.CanStatic(mSpec))
                    unit.CreateBoltItem(dictory);
            }
            return units;
        }
        private List<ITubeComponent> GetComponentsBy(Branch branch)
        {
            List<ITubeComponent> tubes = new List<ITubeComponent>();
            // A null branch yields an empty list, so CreateBoltUnit then returns no units.
            if (branch != null)
            {
                branch.GetBranchHead();
                tubes.Add(branch.GetBranchHead());
                // Order matters: head first, subobjects in stored order, then tail, because
                // CreateBoltUnit pairs faces by walking this sequence; subobjects that are not
                // ITubeComponent are skipped.
                foreach (NodeObject node in branch.SubObjects)
                {
                    ITubeComponent temp= node as ITubeComponent;
                    if (temp != null)
                    {
                        tubes.Add(temp);
                    }
                }
                tubes.Add(branch.GetBranchTail());
            }
            return tubes;
        }
        /// <summary>
        /// 报错
        /// </summary>
        private void ShowError(ITubeComponent startItem, ITubeComponent errorItem)
        {
            // The message reports a design-model error in bolt statistics. It names the component
            // that opened the run with an F or L face, and the component that appeared before
            // another F or L face whose faces do not start with G or W, each by description and
            // ID.
            string strShowMsg = "螺栓统计：设计库模型有误！\r\n";
            strShowMsg += startItem.GetDescName() + "(ID" + startItem.Id + ")";

            strShowMsg += "出现了连接端面为F或L开头的管件;";
            strShowMsg += "在未再次碰到端面类型为F或L开头的管件之前出现了非G或W开头的管件！\r\n";
            strShowMsg += "位置在" + errorItem.GetDescName() + "(ID" + errorItem.Id + ")。";
            ErrorManager.Error(strShowMsg);            
        }
        /// <summary>
        /// 创建螺栓单元对象
        /// </summary>
        private BoltUnit CreateNewBolitUnit(ITubeComponent item)
        {
            // The opening component becomes Items[0], which ShowError later names as the start of
            // a broken run.
            BoltUnit unit = new BoltUnit();
            unit.Items.Add(item);
            return unit;
        }

        /// <summary>
        /// 创建一系列螺栓单元对象
        /// </summary>
        private List<BoltUnit> CreateBoltUnit(Branch branch)
        {
            List<ITubeComponent> components = GetComponentsBy(branch);   
            // startCanStatic is true while a unit is open and waiting for its closing face.
            bool startCanStatic = false;
            bool canStatic= false;
            BoltUnit unit = null;
            List<BoltUnit> results = new List<BoltUnit>();
            for (int i = 0; i < components.Count; i++)
            {
                ITubeComponent temp = components[i];
                // Attached components are skipped entirely: they neither open, extend nor close a
                // unit.
                if (temp.IsAttach == true) continue;
                string arriveType = temp.GetArrivePoint().ConnectionType;
                string leaveType = temp.GetLeavePoint().ConnectionType;
                // A null connection type makes all four flags false, so such a component cannot
                // open a unit and, inside an open unit, falls into the error branch.
                bool arriveIsForBolitToStart = (arriveType != null) && (arriveType.StartsWith("F") || arriveType.StartsWith("L"));
                bool leaveIsForBolitToStart = (leaveType != null) && (leaveType.StartsWith("F") || leaveType.StartsWith("L"));
                bool colsureArrive = (arriveType != null) && (arriveType.StartsWith("G") || arriveType.StartsWith("W"));
                bool colsureLeave = (leaveType != null) && (leaveType.StartsWith("G") || leaveType.StartsWith("W"));
                if (!startCanStatic)
                {
                    if (leaveIsForBolitToStart)
                    {
                        unit = CreateNewBolitUnit(temp);
                        startCanStatic = true;
                    }
                }
                else if (!canStatic)
                {
                    // Example: A leaves on F, B arrives G and leaves W, C arrives and leaves on F,
                    // D arrives on L with a non-F/L leave. A opens a unit, B is added, C closes
                    // [A,B,C] and opens [C], and D closes [C,D]; the flange component C belongs to
                    // both units.
                    if (arriveIsForBolitToStart)
                    {
                        unit.Items.Add(temp);
                        results.Add(unit);
                        if (leaveIsForBolitToStart)
                        {
                            unit = CreateNewBolitUnit(temp);
                        }
                        else
                            startCanStatic = false;
                    }
                    else if (colsureArrive && colsureLeave)
                    {
                        // A component with both faces starting with G or W is carried inside the
                        // open unit.
                        unit.Items.Add(temp);
                    }
                    else
                    {
                        // The open unit is abandoned without being added to results; if the
                        // offending component itself leaves on F or L it opens a fresh unit,
                        // otherwise scanning waits for the next opening face.
                        ShowError(unit.Items[0], temp);
                        if (leaveIsForBolitToStart)
                        {
                            unit = CreateNewBolitUnit(temp);
                        }
                        else
                            startCanStatic = false;
                    }
                }
            }
            // A unit still open when the list ends is never added to results. Units whose GetSpco
            // returns null keep their Spec unchanged; the others take the bolt spec of the spec
            // that owns that spco.
            foreach(BoltUnit bu in results)
            {
                Spco spco=bu.GetSpco();
                if (spco != null)
                {
                    bu.Spec = spco.GetOwnerSpec().GetBoltSpec();
                }
            }
            return results;
        }
    }
}
