/*
 * Wraps one port of a design component as a cell in a pipe cell list, giving it a position and a
 * lazily assigned element number. GetPoint picks the point by component type, and GetDisXYZ
 * subtracts two such points. GetCompNumber asks a NumberManager for a number once and caches it.
 * GetCompType maps the component's type string to a stress unit kind.
 */
using System;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Stress.StressInterface
{
    internal class PipeCellElement
    {
        private int m_portNum;         // 某一端口的编号
        private bool m_bOrder;
        //定义一个设计节点
        private ITubeComponent m_designNode;
        /// <summary>
        /// Zero means no number has been assigned yet; GetCompNumber relies on this.
        /// </summary>
        private int m_compNumber = 0;

        public bool Order
        {
            set
            {
                m_bOrder = value;
            }
            get
            {
                return m_bOrder;
            }
        }
        public PipeCellElement(ITubeComponent designNode, int nPort, bool bOrder)
        {
            m_designNode = designNode;
            m_portNum = nPort;
            m_bOrder = bOrder;
        }
        //设计节点的设计节点属性
        public ITubeComponent DesignNode
        {
            get
            {
                return m_designNode;
            }
        }
        //设计节点的端口编号属性
        public int PortNum
        {
            get
            {
                return m_portNum;
            }
        }
		//所对应的Caesar单元的编号属性
		public int CompNumber
		{
			get
			{
				return m_compNumber;
			}
		}

        /// <summary>
        /// Returns this cell's point minus the given cell's point, each taken through GetPoint() so
        /// that elbows and tees use their special points.
        /// </summary>
        public GeXYZ GetDisXYZ(PipeCellElement cell)
        {
            GePoint3d pt1 = GetPoint();
            GePoint3d pt2 = cell.GetPoint();
            return pt1.XYZ - pt2.XYZ;
        }

        //取设计节点的具体坐标
        internal GePoint3d GetPoint(int nPortNum)
        {
            if (m_designNode is BranchEndComponent)
            {
                // A branch end takes its point from the owning branch, so Owner must be a Branch.
                GeAxis3d axis = (m_designNode.Owner as Branch).GetPoint(nPortNum).Axis;
                return axis.Location;
            }
            else if (m_designNode is Pelretec.Design.Pipe.PipeComponent)
            {
                return (m_designNode as Pelretec.Design.Pipe.PipeComponent).GetPoint(nPortNum).Axis.Location;
            }
            // Any other component kind throws, naming its type.
            throw new Exception("m_designNode 类型不正确" + m_designNode.Type);
        }

        internal GePoint3d GetPoint()
        {
            // For an elbow the point is where the leave and arrive axis lines meet; if they do not
            // meet in exactly one point, for example when the axes are parallel, an exception is
            // thrown.
            if (m_designNode.Type == "ELBO")
            {
                Pelretec.Design.Pipe.PipeComponent pipe = (m_designNode as Pelretec.Design.Pipe.PipeComponent);
                GeLine3d line1 = new GeLine3d(pipe.GetPoint(pipe.Leave).Axis);
                GeLine3d line2 = new GeLine3d(pipe.GetPoint(pipe.Arrive).Axis);
                GePoint3d[] lis = line1.IntersectWith(line2);
                if (lis != null && lis.Length == 1)
                {
                    return lis[0];
                }
                throw new Exception("找不到弯头的中心点" + m_designNode.Id);
            }
            else if (m_designNode.Type == "TEE")
            {
                // A tee uses port 0's location whichever port this cell stands for.
                Pelretec.Design.Pipe.PipeComponent pipe = (m_designNode as Pelretec.Design.Pipe.PipeComponent);
                return pipe.GetPoint(0).Axis.Location;
            }
            return GetPoint(m_portNum);
        }

        //取所对应的Caesar单元编号
        internal int GetCompNumber(NumberManager manage, bool isFirst)
        {
            // The cached number is returned, so a cell keeps one number across calls and isFirst
            // only matters on the first call.
            if (m_compNumber != 0)
            {
                return m_compNumber;
            }
            // The order of tests matters: a branch end that is not first gets an ordinary number
            // before the branch-end rule below is reached.
            if (!isFirst && m_designNode is BranchEndComponent)
            {
                //CAESAR没有区分branch端点,为其分配最大值以示区别
                m_compNumber = manage.CreateOtherNumber();
            }
            else if (m_designNode is BranchEndComponent)
            {
                //branch端点可以跟其它节点重合,需要单独分配数字
                m_compNumber = manage.CreateBranchNumber();
            }
            else if (m_designNode.Type == "TEE" && m_portNum == 0)
            {
                // Only a tee's port 0 gets a tee number; its other ports fall through to an
                // ordinary number.
                m_compNumber = manage.CreateTeeNumber(m_designNode as Pelretec.Design.Pipe.PipeComponent);
            }
            else if (m_designNode.Type == "ATTA")
            {
                m_compNumber = manage.CreateAttachNumber();
            }
            else if (m_designNode.Type == "PHS")
            {
                m_compNumber = manage.CreatePhsNumber();
            }
            else
            {
                m_compNumber = manage.CreateOtherNumber();
            }
            return m_compNumber;
        }

        /// <summary>
        /// CROS is grouped with tees and BEND with ELBO, and any type not listed maps to eOther.
        /// </summary>
        internal StressUnitType GetCompType()
        {
            string type = (m_designNode as Pelretec.Design.DesignNodeObject).Type;
            if (type == "TEE" || type == "CROS")
            {
                return StressUnitType.eTee;
            }
            else if (type == "ELBO" || type == "BEND")
            {
                return StressUnitType.eBend;
            }
            else if (type == "FLAN" || type == "CAP" || type == "WELD" || type == "INST" || type == "VALV" || type == "GASK")
            {
                return StressUnitType.eRigid;
            }
            else if (type == "REDU")
            {
                return StressUnitType.eReduce;
            }
            else
            {
                return StressUnitType.eOther;
            }
        }
    }

}//Pelretec.Stress
