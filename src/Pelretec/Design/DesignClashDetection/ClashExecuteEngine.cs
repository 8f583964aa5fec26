/*
 * Runs clash checks through one shared instance. Candidates come from ClashList, and their extents
 * are first registered with ExtentManager. Each entity whose id is not in ExcludeList then goes to
 * DetectionProcessor while a progress bar is shown. Clear empties the candidates and blank ids and
 * sends a list-view removal message for both nodes of every recorded obstruction before dropping
 * the results. ExcludeList is only read here; the other lists are exposed for callers to fill.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Msg;
using Pelretec.FrameWork;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 碰撞执行器
    /// </summary>
    public class ClashExecuteEngine
    {
        #region fields

        /// <summary>
        /// 碰撞列表
        /// </summary>
        private ClashDetectionList m_clashList = new ClashDetectionList();
        private ClashDetectionList m_Exclude = new ClashDetectionList();
        private ClashResultList m_ResultList = new ClashResultList();
        private ClashResultList m_GraphicIgnores = new ClashResultList();
        /// <summary>
        /// Created eagerly when the type initialises, so every caller shares the same lists through
        /// Instance.
        /// </summary>
        private static ClashExecuteEngine m_Instance = new ClashExecuteEngine();

        private List<string> m_BlankEnts = new List<string>();
        #endregion

        #region properties

        /// <summary>
        /// 图元的碰撞检查的实体列表
        /// </summary>
        public ClashDetectionList ClashList
        {
            get { return m_clashList; }
        }

        public ClashDetectionList ExcludeList
        {
            get { return m_Exclude; }
        }

        public ClashResultList ResultList
        {
            get { return m_ResultList; }
        }

        public ClashResultList GraphicIngores
        {
            get { return m_GraphicIgnores; }
        }

        public static ClashExecuteEngine Instance
        {
            get { return m_Instance; }
        }

        // 这里定义此属性为用户保证碰撞元素正确而提供，操作时要保证正确性
        public IList<string> BlankEnts
        {
            get { return m_BlankEnts; }
        }

        #endregion //properties

        #region Methods

        public void Clear()
        {
            m_clashList.Clear();
            m_BlankEnts.Clear();

            // Each obstruction's two entities are mapped back to design nodes so both can be
            // removed from the list view. A failure on one pair is swallowed, and the remaining
            // pairs are still processed.
            foreach (DesignObstruction obstruct in m_ResultList.Items)
            {
                try
                {
                    NodeObject obj = GraphicSpace.GetElementForEntity(obstruct.ObstructionNode);
                    NodeObject clash = GraphicSpace.GetElementForEntity(obstruct.ClashNode);

                    if (clash != null)
                    {
                        Message msg = new Message(PelretecEnum.LISTVIEW, PelretecEnum.LIST_REMOVE);
                        msg.AddParam(clash);
                        msg.Invoke();
                    }
                    
                    if (obj != null)
                    {
                        Message msg = new Message(PelretecEnum.LISTVIEW, PelretecEnum.LIST_REMOVE);
                        msg.AddParam(obj);
                        msg.Invoke();
                    }
                }
                catch (Exception) { }
            }
            // Results are cleared only after the loop, because the loop reads them to send the
            // removal messages.
            m_ResultList.Clear();
        }

        /// <summary>
        /// Stops at the first erased entity and returns false, and extents already registered for
        /// earlier entities stay in ExtentManager. An empty list returns true.
        /// </summary>
        public  bool GetEntitiesExtend(IList<ClashPrimitive>list)
        {
            IGrEntity entity;
            foreach (ClashPrimitive cls in list)
            {
                entity = cls.GrPrimitive;
                if (entity.IsErased == true)
                    return false;

                ExtentManager.Instance.Add(entity.GetId(), entity.GeomExtents);
            }
            return true;
        }

        /// <summary>
        /// 执行碰撞检查
        /// </summary>
        public bool Execute()
        {
            IList<ClashPrimitive> theClashList = m_clashList.ClashEntities;
            // A single erased candidate stops the whole run before the progress bar appears.
            if (!GetEntitiesExtend(theClashList))
                return false;

            ProgressBarManager.Show();

            // The scale is set to the full candidate count, but only entities that are not
            // excluded advance it.
            ProgressBarManager.ScaleCount = theClashList.Count;
            ProgressBarManager.CurrentScale = 0;
            try
            {
                foreach (ClashPrimitive node in theClashList)
                {
                    if (!m_Exclude.IsExist(node.GrPrimitive.GetId()))
                    {
                        ProgressBarManager.CurrentScale++;
                        ProgressBarManager.SetTitle("开始检查节点 " + node.PrimitiveName);
                        // Only entities that reach this call are marked IsCheck. An exception ends
                        // the loop, so later entities stay unchecked, and the exception is
                        // reported rather than thrown.
                        DetectionProcessor.ClashDetection(node.GrPrimitive);
                        node.IsCheck = true;
                    }
                }
            }
            catch (Exception err)
            {
                ErrorManager.Error(err);
            }
            // Runs after the catch, so the bar is closed and the refresh message is sent even when
            // detection failed, and the method still returns true.
            ProgressBarManager.Close();
            Message msg = new Message("RefreshAutoCAD");
            msg.Invoke();

            return true;
        }
        #endregion //Methods
    }
}
