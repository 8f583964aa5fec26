/*
 * Holds one drawing symbol's geometry and its display settings, and turns that geometry into
 * graphic entities. The geometry is the start, end and spindle points, the tapping points, and the
 * border, insulation and tracing point lists. CreateEntity joins a body built from the border
 * lists with a spindle part. The spindle part is another symbol, looked up in the owning
 * SymbolManager by SKeySpindle, turned about a vertical axis and moved onto this symbol's Spindle
 * point. TransformBy moves every stored point with one matrix, CopyData replaces this symbol's
 * data with another's, and ResetGraphics returns the geometry to the state where the three named
 * points have Z of -1.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Symbol
{
    /// <summary>
    /// 符号类。
    /// </summary>
    public class Symbol
    {
        #region 数据定义

        private string m_strOldKey = "";  // 过期名称
        private string m_strNewKey = "";  // 更新名称
        private string m_strSpindleKey = ""; // 相连符号名
        private int m_nFlowArrowType = 0; // 默认时没有流向箭头
        private int m_nMirrorType = 0; // 0为不需要镜像; 1为水平镜像; 2为垂直镜像
        private int m_nOrientationType = 0; // 1表示4个方向，2表示2个方向，0表示无方向
        private int m_nDimensionType; // 尺寸类型，1表示1个数值，2表示2个数值
        private double m_dbScaleFactor = 100; // 缩放比例因子(单位:%，默认为常规尺寸的100%)
        private bool m_bCanHaveSpindle = true; // 预建模符号是否拆分
        private bool m_bHaveDefaultSpindle = false; // 是否拥有默认相连符号
        private bool m_bCanHaveTappingPoints = true; // 符号是否存在焊接接入点

        /// <summary>
        /// Start, End and Spindle get Z of -1 in the constructor and again in ResetGraphics, and
        /// keep that value until a caller assigns a point.
        /// </summary>
        private GePoint3d m_ptEnd;
        private GePoint3d m_ptStart;
        private GePoint3d m_ptSpindle;
        /// <summary>
        /// Owning manager, used by CreateSpindle to resolve SKeySpindle to another Symbol; CopyData
        /// leaves it unchanged.
        /// </summary>
        private SymbolManager m_Manager = null;

        /// <summary>
        /// Tapping points are kept in insertion order, and TransformBy rewrites each node's value
        /// in place.
        /// </summary>
        private LinkedList<GePoint3d> m_listTappingPoints = new LinkedList<GePoint3d>();
        /// <summary>
        /// Each inner list is one polyline outline; CreateBody turns every inner list into one
        /// GmPolyline, in list order.
        /// </summary>
        private List<List<GePoint3d>> m_ptListBorders = new List<List<GePoint3d>>();
        /// <summary>
        /// Insulation and tracing outlines use the same nested layout as the borders. TransformBy
        /// moves them and CopyData deep-copies them, but CreateEntity does not draw them.
        /// </summary>
        private List<List<GePoint3d>> m_ptListInsulation = new List<List<GePoint3d>>();
        private List<List<GePoint3d>> m_ptListTracing = new List<List<GePoint3d>>();

        #endregion

        #region 构造和析构

        /// <summary>
        /// The owner is stored as given and is only used once CreateSpindle has a non-empty
        /// SKeySpindle to look up, so it must be non-null by then.
        /// </summary>
        public Symbol(SymbolManager owner)
        {
            m_Manager = owner;

            m_ptStart.Z = -1;
            m_ptEnd.Z = -1;
            m_ptSpindle.Z = -1;
        }

        #endregion

        #region 属性

        /// <summary>
        /// The collection properties return the live lists, not copies, so callers fill the
        /// symbol's geometry by adding to them directly.
        /// </summary>
        public List<List<GePoint3d>> ListBorders
        {
            get { return m_ptListBorders; }
        }
        public List<List<GePoint3d>> ListInsulations
        {
            get { return m_ptListInsulation; }
        }
        public List<List<GePoint3d>> ListTracings
        {
            get { return m_ptListTracing; }
        }
        public LinkedList<GePoint3d> TappingPoints
        {
            get { return m_listTappingPoints; }
        }
        /// <summary>
        /// Start, End and Spindle are value-type points, so changing a coordinate on the returned
        /// value does not change the symbol; assign a whole point back, as TransformBy does.
        /// </summary>
        public GePoint3d Start
        {
            get { return m_ptStart; }
            set { m_ptStart = value; }
        }
        public GePoint3d End
        {
            get { return m_ptEnd; }
            set { m_ptEnd = value; }
        }
        public GePoint3d Spindle
        {
            get { return m_ptSpindle; }
            set { m_ptSpindle = value; }
        }
        public bool CanHaveSpindle
        {
            get { return m_bCanHaveSpindle; }
            set { m_bCanHaveSpindle = value; }
        }
        public bool HaveDefaultSpindle
        {
            get { return m_bHaveDefaultSpindle; }
            set { m_bHaveDefaultSpindle = value; }
        }
        public bool CanHaveTappingPoints
        {
            get { return m_bCanHaveTappingPoints; }
            set { m_bCanHaveTappingPoints = value; }
        }
        public int FlowArrowType
        {
            get { return m_nFlowArrowType; }
            set { m_nFlowArrowType = value; }
        }
        public int MirrorType
        {
            get { return m_nMirrorType; }
            set { m_nMirrorType = value; }
        }
        public int OrientationType
        {
            get { return m_nOrientationType; }
            set { m_nOrientationType = value; }
        }
        public int DimensionType
        {
            get { return m_nDimensionType; }
            set { m_nDimensionType = value; }
        }

        public string SKeyOld
        {
            get{return m_strOldKey;}
            set{m_strOldKey=value;}
        }

        public string SkeyNew
        {
            get{return m_strNewKey;}
            set{m_strNewKey=value;}
        }

        public string SKeySpindle
        {
            get{return m_strSpindleKey;}
            set{m_strSpindleKey=value;}
        }
        public double ScaleFactor
        {
            get { return m_dbScaleFactor; }
            set { m_dbScaleFactor = value; }
        }
        #endregion

        #region 符号图形数据重置
        /// <summary>
        /// Puts all three points at the origin with the same Z of -1 the constructor sets, and
        /// empties every point list; keys, flags and ScaleFactor are kept.
        /// </summary>
        public void ResetGraphics()
        {
            m_ptStart = GePoint3d.Origin;
            m_ptStart.Z = -1;
            m_ptEnd = GePoint3d.Origin;
            m_ptEnd.Z = -1;
            m_ptSpindle = GePoint3d.Origin;
            m_ptSpindle.Z = -1;

            this.TappingPoints.Clear();
            this.ListBorders.Clear();
            this.ListInsulations.Clear();
            this.ListTracings.Clear();
        }
        #endregion

        #region 对象创建

        /// <summary>
        /// 创建所有者符号
        /// </summary>
        private GmEntity CreateBody()
        {
            // Only ListBorders is read here. An empty border list gives an empty set, and an empty
            // inner list gives a polyline with no points.
            GmSet set = new GmSet();
            foreach (List<GePoint3d> points in ListBorders)
            {
                GmPolyline pl = new GmPolyline();
                set.Add(pl);

                foreach (GePoint3d ptBorder in points)
                {
                    pl.PointList.Add(ptBorder);
                }
            }
            return set;
        }

        /// <summary>
        /// 创建所有者符号
        /// </summary>
        /// <param name="dThickness">线宽</param>
        public GmEntity CreateBody(double dThickness)
        {
            // Builds the border polylines, then gives every polyline in the result the line width
            // dThickness through SetPolyline.
            GmEntity entity = this.CreateBody();
            this.SetPolyline(entity, dThickness);
            return entity;
        }

        /// <summary>
        /// 创建支吊架连接符号
        /// </summary>
        public GmEntity CreateSpindle()
        {
            GmSet newSet = new GmSet();

            // An empty key, or a key the manager cannot find, yields an empty GmSet rather than
            // null.
            if (this.SKeySpindle != "")
            {
                Symbol symSpindle = m_Manager.FindSymbol(this.SKeySpindle);
                if (symSpindle != null)
                {
                    // The spindle symbol builds its own full entity, including its own spindle, so
                    // spindle keys are followed from symbol to symbol and the chain must end
                    // rather than lead back to an earlier symbol.
                    GmSet spindleSet = symSpindle.CreateEntity();
                    GeTransformation3d T;

                    T = new GeTransformation3d();
                    // The rotation by 1.570795 is about a Z-direction axis through the spindle
                    // symbol's Start, so that point stays fixed. The move from Start onto this
                    // symbol's Spindle comes only after it; doing the move first would turn the
                    // part about a point it no longer sits on.
                    T.SetRotation(new GeAxis3d(symSpindle.Start, new GeDirection3d(0, 0, 1)), 1.570795);
                    spindleSet.TransformBy(T);

                     T.SetTranslation(symSpindle.Start, this.Spindle);
                    spindleSet.TransformBy(T);

                    foreach (GmEntity gm in spindleSet.Portions)
                    {
                        newSet.Add(gm);
                    }
                    return spindleSet;
                }
            }

            return newSet;
        }

        /// <summary>
        /// 创建当前符号
        /// </summary>
        public GmSet CreateEntity(double dThickness)
        {
            // The width reaches both the body polylines and the spindle part's polylines, because
            // SetPolyline descends into the whole set.
            GmSet set = this.CreateEntity();
            this.SetPolyline(set, dThickness);
            return set;
        }

        /// <summary>
        /// 设置线宽
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dThickness"></param>
        private void SetPolyline(GmEntity entity, double dThickness)
        {
            // Walks nested GmSet parts recursively and sets Diameter on each GmPolyline it finds;
            // entities of any other type are left as they are.
            if (entity is GmSet)
            { 
                GmSet sSet = entity as GmSet;
                foreach(GmEntity e in sSet.Portions)
                {
                    SetPolyline(e, dThickness);
                }
            }
            else if (entity is GmPolyline)
            {
                (entity as GmPolyline).Diameter = dThickness;
            }
        }

        /// <summary>
        /// 创建当前符号
        /// </summary>
        public GmSet CreateEntity()
        {
            // 创建图形符号
            GmSet set = new GmSet();
            // The result always has two parts in this order: the body set, then the spindle set,
            // which may be empty.
            set.Add(this.CreateBody());
            set.Add(this.CreateSpindle());

            return set;
        }
        #endregion

        #region 对象变换
        /// <summary>
        /// 将对象变换阵T 作用于图符上。
        /// </summary>
        /// <param name="T"></param>
        public void TransformBy(GeTransformation3d T)
        {
            // aStart and aEnd are local copies, so they are written back to Start and End.
            GePoint3d aStart = this.Start;
            aStart.Transform(T);
            this.Start = aStart;
            GePoint3d aEnd = this.End;
            aEnd.Transform(T);
            this.End = aEnd;

            // Start, End, Spindle and the list points are GePoint3d values, so each point is
            // transformed as a copy and then stored back.
            GePoint3d aSpindle = this.Spindle;
            aSpindle.Transform(T);
            this.Spindle = aSpindle;

            // Walking the nodes directly lets each node's value be replaced without rebuilding the
            // list.
            for (LinkedListNode<GePoint3d> node = this.TappingPoints.First; node != null; node = node.Next)
            {
                GePoint3d ptTappingPoint = node.Value;
                ptTappingPoint.Transform(T);
                node.Value = ptTappingPoint;
            }

            // Inner lists are updated in place by index, so the outer lists and their order stay
            // the same. Every point is moved, including points still at the Z of -1 initial state.
            foreach (List<GePoint3d> ptList in this.ListBorders)
            {
                for (int i = 0; i < ptList.Count; i++)
                {
                    GePoint3d pt = ptList[i];
                    pt.Transform(T);
                    ptList[i] = pt;
                }
            }
            foreach (List<GePoint3d> ptList in this.ListTracings)
            {
                for (int i = 0; i < ptList.Count; i++)
                {
                    GePoint3d pt = ptList[i];
                    pt.Transform(T);
                    ptList[i] = pt;
                }
            }
            foreach (List<GePoint3d> ptList in this.ListInsulations)
            {
                for (int i = 0; i < ptList.Count; i++)
                {
                    GePoint3d pt = ptList[i];
                    pt.Transform(T);
                    ptList[i] = pt;
                }
            }
        }

        #endregion

        /// <summary>
        /// 复制符号数据
        /// </summary>
        /// <param name="symbol"></param>
        public void CopyData(Symbol symbol)
        {
            // A null source leaves this symbol untouched.
            if (symbol == null)
                return;

            // Keys, points, flags and ScaleFactor are copied as values; HaveDefaultSpindle and the
            // owning manager are not copied and keep this symbol's values.
            this.SkeyNew = symbol.SkeyNew;
            this.SKeyOld = symbol.SKeyOld;
            this.SKeySpindle = symbol.SKeySpindle;

            this.Start = symbol.Start;
            this.End = symbol.End;
            this.Spindle = symbol.Spindle;

            this.CanHaveSpindle = symbol.CanHaveSpindle;
            this.CanHaveTappingPoints = symbol.CanHaveTappingPoints;

            this.DimensionType = symbol.DimensionType;
            this.FlowArrowType = symbol.FlowArrowType;
            this.MirrorType = symbol.MirrorType;
            this.OrientationType = symbol.OrientationType;
            this.ScaleFactor = symbol.ScaleFactor;

            // Each point collection is cleared and refilled with new lists, so afterwards the two
            // symbols share no list objects and later edits to one do not show in the other.
            this.TappingPoints.Clear();
            GePoint3d ptTappingPoint;
            foreach (GePoint3d pt in symbol.TappingPoints)
            {
                ptTappingPoint = new GePoint3d();
                ptTappingPoint = pt;
                this.TappingPoints.AddLast(ptTappingPoint);
            }

            this.ListBorders.Clear();
            List<GePoint3d> ptListBorder;
            GePoint3d ptBorder;
            foreach (List<GePoint3d> ptList in symbol.ListBorders)
            {
                ptListBorder = new List<GePoint3d>();
                this.ListBorders.Add(ptListBorder);
                foreach (GePoint3d pt in ptList)
                {
                    // Border, insulation and tracing points are rebuilt from their XYZ value,
                    // while tapping points are copied by plain assignment.
                    ptBorder = new GePoint3d(pt.XYZ);
                    ptListBorder.Add(ptBorder);
                }
            }

            this.ListInsulations.Clear();
            List<GePoint3d> ptListInsulation;
            GePoint3d ptInsulation;
            foreach (List<GePoint3d> ptList in symbol.ListInsulations)
            {
                ptListInsulation = new List<GePoint3d>();
                this.ListInsulations.Add(ptListInsulation);
                foreach (GePoint3d pt in ptList)
                {
                    ptInsulation = new GePoint3d(pt.XYZ);
                    ptListInsulation.Add(ptInsulation);
                }
            }

            this.ListTracings.Clear();
            List<GePoint3d> ptListTracing;
            GePoint3d ptTracing;
            foreach (List<GePoint3d> ptList in symbol.ListTracings)
            {
                ptListTracing = new List<GePoint3d>();
                this.ListTracings.Add(ptListTracing);
                foreach (GePoint3d pt in ptList)
                {
                    ptTracing = new GePoint3d(pt.XYZ);
                    ptListTracing.Add(ptTracing);
                }
    }
        }

        /// <summary>
        /// Shows the old key, not GetId, so a symbol that has a new key still prints its old one.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Symbol Key: {0}", this.SKeyOld);
        }

        /// <summary>
        /// 获取构件新的符号代码
        /// </summary>
        /// <returns></returns>
        public string GetId()
        {
            // A null or empty new key falls back to the old key. For example, new "" with old "A1"
            // gives "A1", while new "B2" gives "B2" whatever the old key is.
            if (m_strNewKey == null || m_strNewKey == "")
            {
                return m_strOldKey;
            }

            return m_strNewKey;
        }

    }
}
