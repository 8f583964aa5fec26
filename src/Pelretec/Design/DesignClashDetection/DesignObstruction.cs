/*
 * Records one clash result as a pair of graphic entities, the clashing one and the one it runs
 * into. It also holds display and ignore flags, a number, extent and clash types, and a midpoint.
 * The engine's Clear reads both entities back to remove their nodes from the list view. ToString
 * maps both entities to design nodes and joins their names as "clash--obstruction". It returns an
 * empty string whenever either entity or node is missing, or when the lookup fails.
 */
using System;

using Pelretec.Graphics;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Msg;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 设计碰撞类，主要用来描述碰撞块
    /// </summary>
    public class DesignObstruction
    {
        public DesignObstruction() { }

        public DesignObstruction(IGrEntity clash, IGrEntity obstr)
        {
            m_ObstructNode = obstr;
            m_clashNode = clash;
        }

        /// <summary>
        /// Chains to the two-entity constructor, so both entities are set before the flags and the
        /// number.
        /// </summary>
        public DesignObstruction(IGrEntity clash, IGrEntity obstr, 
                                bool bDisplay, bool bIgnore, int iNumber) :this(clash, obstr)
        {
            m_IsDisplay = bDisplay;
            m_IsIgnore = bIgnore;
            m_Number = iNumber;
        }

        #region fields

        private IGrEntity m_clashNode;
        private IGrEntity m_ObstructNode;
        private bool m_IsDisplay;
        private bool m_IsIgnore;
        private ExtentType m_extType;
        private ClashType m_clashType;
        private int m_Number;
        /// <summary>
        /// Defaults to the origin until a caller sets it.
        /// </summary>
        private GePoint3d m_MidPoint = GePoint3d.Origin;
        private bool m_isMidPoint;

        #endregion //fields

        #region properties

        public IGrEntity ClashNode
        {
            get { return m_clashNode; }
            set { m_clashNode = value; }
        }
        public IGrEntity ObstructionNode
        {
            get { return m_ObstructNode; }
            set { m_ObstructNode = value; }
        }
        public bool IsDisplay
        {
            get { return m_IsDisplay; }
            set { m_IsDisplay = value; }
        }
        public bool IsIgnore
        {
            get { return m_IsIgnore; }
            set { m_IsIgnore = value; }
        }
        public ExtentType TypeExtent
        {
            get { return m_extType; }
            set { m_extType = value; }
        }
        public ClashType TypeClash
        {
            get { return m_clashType; }
            set { m_clashType = value; }
        }
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }
        public GePoint3d MidPoint
        {
            get { return m_MidPoint; }
            set { m_MidPoint = value; }
        }
        public bool IsMidPoint
        {
            get { return m_isMidPoint; }
            set { m_isMidPoint = value; }
        }
        #endregion

        public override string ToString()
        {
            try
            {
                // Returns early when an entity is unset, so no node lookup is attempted for an
                // incomplete pair.
                if (m_clashNode == null || m_ObstructNode == null)
                    return "";

                NodeObject  clash = GraphicSpace.GetElementForEntity(m_clashNode);
                NodeObject obj = GraphicSpace.GetElementForEntity(m_ObstructNode);

                if (clash == null || obj == null)
                    return "";

                // For nodes that print as "A" and "B", this gives "A--B".
                return String.Format("{0}--{1}", clash.ToString(), obj.ToString());
            }
            catch(Exception err)
            {
                // Lookup failures are logged and an empty string is returned, so display code gets
                // no exception from here.
                ErrorManager.Error(err);
                return "";
            }
        }
    }
}
