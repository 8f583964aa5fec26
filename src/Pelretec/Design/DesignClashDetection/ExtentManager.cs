/*
 * Finds which drawing entities physically interfere with a given entity and records each
 * interfering pair. ClashDetection reads the entity's bounding box from the ExtentManager
 * singleton, so boxes must be added there before detection runs. It then wraps the box in a
 * SpatialMapEntity, which runs a crossing-window selection, and ClashProcess filters those
 * candidates. Each confirmed pair is added as a DesignObstruction to ClashExecuteEngine's
 * ResultList, and both entities are recoloured. The touches and clearance checks always return
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelretec.Graphics.CADExtensions.DatabaseServices;

using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.AcadImplement.DatabaseServices;

namespace Pelretec.Design.DesignClashDetection
{
    public class ExtentManager
    {
        /// <summary>
        /// Bounding boxes keyed by entity id; the first box stored for an id is kept.
        /// </summary>
        Dictionary<string, GeExtents3d> m_Container = new Dictionary<string, GeExtents3d>();
        /// <summary>
        /// One shared instance, created when the type is first used.
        /// </summary>
        static ExtentManager m_Instance = new ExtentManager();

        public static ExtentManager Instance { get { return m_Instance; } }



        /// <summary>
        /// 添加碰撞范围到管理器内
        /// </summary>
        public bool Add(string strId, GeExtents3d ext)
        {
            // A duplicate id leaves the stored box unchanged and reports false.
            if (m_Container.ContainsKey(strId))
                return false;
            m_Container.Add(strId, ext);
            return true;
        }

        /// <summary>
        /// 获得指定Id的包围盒信息
        /// </summary>
        public GeExtents3d GetAt(string strId)
        {
            GeExtents3d ext = new GeExtents3d();
            // For a missing id, TryGetValue overwrites ext with default(GeExtents3d), so that
            // default is returned rather than the instance created above.
            m_Container.TryGetValue(strId, out ext);
            return ext;
        }
        /// <summary>
        /// 检测是否包含指定Id的信息
        /// </summary>
        public bool IsContain(string strId)
        {
            return m_Container.ContainsKey(strId);
        }
    }

    public class SpatialMapEntity
    {
        /// <summary>
        /// Cached selection result; it stays null until a selection succeeds, so a failed selection
        /// is retried on the next call.
        /// </summary>
        GrEntitySet m_ArxSelectResult;
        /// <summary>
        /// With the parameterless constructor both corners stay at the origin, giving a zero-size
        /// window.
        /// </summary>
        GePoint3d m_ptMin = GePoint3d.Origin;
        GePoint3d m_ptMax = GePoint3d.Origin;

        public SpatialMapEntity()
        {

        }

        public SpatialMapEntity(GePoint3d ptMin, GePoint3d ptMax)
        {
            m_ptMax = ptMax;
            m_ptMin = ptMin;
        }

        public SpatialMapEntity(GeExtents3d ext)
        {
            m_ptMax = ext.MaxPoint;
            m_ptMin = ext.MinPoint;
        }

        /// <summary>
        /// 指定例中包围盒内是否存在图元
        /// </summary>
        public bool IsHasEntities()
        {
            if (m_ArxSelectResult == null)
            {
                // The selection runs inside a transaction that is committed and disposed as soon
                // as the result is captured.
                ArxTransaction tr = ArxTransaction.StartTransaction();
                var arxEditor = new ArxEditor();
                var res = arxEditor.SelectCrossingWindow(m_ptMin, m_ptMax);
                if (res.IsOK)
                {
                    m_ArxSelectResult = res.ToEntitySet();
                }
                tr.Commit();
                tr.Dispose();
            }
            // More than one selected item is required, so a window that crosses only a single
            // entity yields false.
            if (m_ArxSelectResult != null && m_ArxSelectResult.Items.Count > 1)
                return true;
            return false;
        }

        /// <summary>
        /// 获得存在的图元集
        /// </summary>
        public GrEntitySet EntitiesHaving()
        {
            // Returns null whenever fewer than two entities were selected.
            if (!IsHasEntities())
                return null;
            return m_ArxSelectResult;
        }
    }

    public class ClashResultList
    {
        /// <summary>
        /// Keys are the two entity ids joined together.
        /// </summary>
        Dictionary<string, DesignObstruction> m_ClashResList = new Dictionary<string, DesignObstruction>();

        public void Add(string strId, DesignObstruction obstr)
        {
            // A key already present is silently ignored, and the first obstruction is kept.
            if (m_ClashResList.ContainsKey(strId))
                return;
            m_ClashResList.Add(strId, obstr);
        }

        public void Add(DesignObstruction obstr)
        {
            if (obstr.ClashNode != null && obstr.ObstructionNode != null)
            {
                // The ids are concatenated with no separator; for example, ids "12" and "34" give
                // the key "1234".
                string strPre = string.Format("{0}{1}", obstr.ClashNode.GetId(), obstr.ObstructionNode.GetId());
                Add(strPre, obstr);
            }
        }

        public bool IsContain(string strId)
        {
            return m_ClashResList.ContainsKey(strId);
        }

        public void RemoveAt(string strId)
        {
            m_ClashResList.Remove(strId);
        }

        public void Clear()
        {
            m_ClashResList.Clear();
        }

        /// <summary>
        /// Each read builds a new list from the dictionary values, so changes to the returned list
        /// do not affect the stored results.
        /// </summary>
        public System.Collections.Generic.IList<DesignObstruction> Items
        {
            get
            {

                List<DesignObstruction> lstRes = new List<DesignObstruction>();
                var enumerator = m_ClashResList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    lstRes.Add(enumerator.Current.Value);
                }
                return lstRes;
            }
        }
    }


    public class DetectionProcessor
    {
        static Dictionary<string, IGrEntity> m_OpenedEntities = new Dictionary<string, IGrEntity>();

        public static bool ClashDetection(IGrEntity clash)
        {
            if (clash != null)
            {
                // Entities in the blank list are never checked.
                if (ClashExecuteEngine.Instance.BlankEnts.Contains(clash.GetId()))
                    return false;

                GeExtents3d ext = ExtentManager.Instance.GetAt(clash.GetId());

                // The search window is exactly the box registered for this entity id.
                SpatialMapEntity mapEntity = new SpatialMapEntity(ext);
                if (mapEntity.IsHasEntities())
                {
                    GrEntitySet entSet = mapEntity.EntitiesHaving();
                    // True is returned once the selection has more than one entity, even if
                    // ClashProcess records no interference.
                    ClashProcess(clash, entSet);
                    return true;
                }
            }
            return false;
        }

        public static bool ClashDetection(NodeObject clash)
        {
            if (clash != null)
            {
                // Resolves the node to its graphic entity in the current document by full name; if
                // no entity is found, the overload above returns false.
                IGrEntity ent = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(clash.GetFullName());
                return ClashDetection(ent);
            }
            return false;
        }

        /// <summary>
        /// Touches and clearance checks are placeholders that report false for any input.
        /// </summary>
        public static bool TouchesDetection(IGrEntity clash)
        {
            return false;
        }

        public static bool TouchesDetection(NodeObject clash)
        {
            return false;
        }

        public static bool ClearanceDetection(IGrEntity clash)
        {
            return false;
        }

        public static bool ClearanceDetection(NodeObject clash)
        {
            return false;
        }

        private static bool ClashProcess(IGrEntity clash, GrEntitySet grEnt)
        {
            foreach (IGrEntity ent in grEnt.Items)
            {
                // Exclude entities that is clash reference self and in blank list
                if (ent.IsEqual(clash) || ClashExecuteEngine.Instance.BlankEnts.Contains(ent.GetId()))
                    continue;

                // Exclude from the result that ingore
                string strPre = string.Format("{0}{1}", ent.GetId(), clash.GetId());
                // The key is the candidate's id followed by the clash id; a pair already recorded
                // or ignored under this key is skipped.
                if (ClashExecuteEngine.Instance.ResultList.IsContain(strPre) || ClashExecuteEngine.Instance.GraphicIngores.IsContain(strPre))
                    continue;

                // A failure on one candidate is logged, and the loop continues with the next
                // candidate.
                try
                {
                    //Processing the collision entity
                    if (!ent.GeomExtents.IntersectWith(clash.GeomExtents).IsEmpty && ent.CheckInterference(clash))
                    {
                        // Maps both entities back to their model elements to filter out pairs that
                        // do not count as clashes.
                        NodeObject clashNode = GraphicSpace.GetElementForEntity(clash);
                        NodeObject entNode = GraphicSpace.GetElementForEntity(ent);

                        if (clashNode != null && entNode != null)
                        {
                            // Pairs of two struct sections, and pairs of entities belonging to the
                            // same element, are skipped; these filters apply only when both nodes
                            // were found.
                            if (clashNode is StructSection && entNode is StructSection)
                                continue;
                            if (clashNode == entNode)
                                continue;
                        }


                        DesignObstruction obstr = new DesignObstruction(clash,ent);
                        // Both entities are recoloured to highlight the clash and the obstruction.
                        clash.Color = ObstructionSetting.Instance.ClashColor;
                        ent.Color = ObstructionSetting.Instance.ObstructColor;
                        ClashExecuteEngine.Instance.ResultList.Add(obstr);
                    }

                }
                catch (Exception exc)
                {
                    ErrorManager.Error(exc);
                }
            }


            // Always returns true, whatever was found.
            return true;
        }
    }
}
