/*
 * Recolours drawn entities in a map of EntityInfo according to how elbow ends face the view
 * direction. Run turns entries without a NodeObject blue and passes elbows to CreateElbowSymbol.
 * CreateElbowSymbol checks the arrive end against the previous elbow and, only if that made no
 * change, the leave end against the next one. An end within one degree of the view direction turns
 * the elbow red; one within one degree of the opposite direction turns it green, unless the
 * neighbouring elbow has an entry that is not hidden.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;

namespace Pelretec.Draft.Domain.Service
{
    internal class SymbolService
    {
        private Dictionary<string, EntityInfo> m_EntityInfos;
        private GeDirection3d m_ViewDir = GeDirection3d.DZ;
        /// <summary>
        /// One degree in radians, used as the tolerance for treating an axis as parallel or
        /// antiparallel to the view direction.
        /// </summary>
        private static double m_dAngleTol = Math.PI / 180;

        private string m_strAddXData = "";
        public SymbolService(Dictionary<string, EntityInfo> dic, GeDirection3d dir)
        {
            m_EntityInfos = dic;
            m_ViewDir = dir;
            if (dic.Count > 0)
            {
                foreach (string key in dic.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        m_strAddXData = GetAdditionalXdata(key);
                        break;
                    }
                }
            }
        }
        public void Run()
        {

            foreach (KeyValuePair<string, EntityInfo> kvPair in m_EntityInfos)
            {
                EntityInfo info = kvPair.Value;
                if (info.NodeObject == null)
                {
                    info.GetAllEntity().Color = new Color(0, 0, 255);
                    continue;
                }
                if (info.NodeObject.Type == PdmsTypeManager.ELBO)
                {
                    CreateElbowSymbol(info);
                }
            }
        }

        #region 管弯 符号 Private Methods

        private void CreateElbowSymbol(EntityInfo info)
        {
            PipeComponent pipeComp = info.NodeObject as PipeComponent;
            if (pipeComp == null)
            {
                return;
            }

            if (ReplaceBeforeElbow(pipeComp))
            {
                return;
            }
            ReplaceAfterElbow(pipeComp);
        }
        /// <summary>
        /// Walks Before links until it reaches an ELBO or runs out; obj is null when no earlier
        /// elbow exists, which HasValid treats as no visible neighbour.
        /// </summary>
        private bool ReplaceBeforeElbow(PipeComponent pipeComp)
        {
            GmPPoint point = pipeComp.GetArrivePoint();
            NodeObject obj = pipeComp.Before;
            while (obj != null && obj.Type != PdmsTypeManager.ELBO)
            {
                obj = obj.Before;
            }
            return ModifyElbowSymbol(pipeComp, obj, point.Axis.Direction);
        }

        private bool ReplaceAfterElbow(PipeComponent pipeComp)
        {
            GmPPoint point = pipeComp.GetLeavePoint();
            NodeObject obj = pipeComp.After;
            while (obj != null && obj.Type != PdmsTypeManager.ELBO)
            {
                obj = obj.After;
            }
            return ModifyElbowSymbol(pipeComp, obj, point.Axis.Direction);
        }

        private bool ModifyElbowSymbol(PipeComponent pipeComp, NodeObject otherPipeComp, GeDirection3d dir)
        {
            double angle = dir.AngleTo(m_ViewDir);
            // Oblique ends leave the elbow unchanged. An angle exactly equal to the tolerance
            // fails this test and both tests below, so it also ends at return false.
            if (angle > m_dAngleTol && angle < Math.PI - m_dAngleTol)
            {
                return false;
            }

            if (angle < m_dAngleTol)//反面
            {
                ModifyColor(pipeComp, new Color(255, 0, 0));
                return true;
            }
            else if (angle > Math.PI - m_dAngleTol)
            {
                // When the neighbouring elbow is present and not hidden, no green mark is made and
                // false is returned. For an arrive end, CreateElbowSymbol then goes on to test the
                // leave end.
                if (HasValid(otherPipeComp))
                {
                    return false;
                }

                ModifyColor(pipeComp, new Color(0, 255, 0));
                return true;
            }
            return false;
        }

        private void ModifyColor(PipeComponent pipeComp, Color color)
        {
            // Does nothing when the rebuilt key is absent from the map.
            string strCompCome = pipeComp.GetFullName() + m_strAddXData;
            if (m_EntityInfos.ContainsKey(strCompCome))
            {
                EntityInfo info = m_EntityInfos[strCompCome];
                EntityList list = info.GetAllEntity();
                list.Color = color;
            }
        }

        private bool HasValid(NodeObject before)
        {
            if (before == null)
            {
                return false;
            }
            PipeComponent otherPipeComp = before as PipeComponent;
            string strCompCome = otherPipeComp.GetFullName() + m_strAddXData;
            if (!m_EntityInfos.ContainsKey(strCompCome))
            {
                return false;
            }

            EntityInfo otherEntityInfo = m_EntityInfos[strCompCome];
            if (otherEntityInfo.EntityState == EntityState.eHide)
            {
                return false;
            }
            return true;
        }


        #endregion

        /// <summary>
        /// 不同的部件/和模型发生关系时会加 '\x0007'
        /// </summary>
        /// <param name="strXdata"></param>
        /// <returns></returns>
        private string GetAdditionalXdata(string strXdata)
        {
            if (string.IsNullOrEmpty(strXdata))
            {
                return "";
            }
            int nIndex = strXdata.LastIndexOf("\u0007");
            if (nIndex < 0)
            {
                return "";
            }
            return strXdata.Substring(nIndex);
        }
    }
}
