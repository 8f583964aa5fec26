/*
 * Holds shared arrangement constants and direction tests for leader annotations, plus a chain
 * model of leaders whose positions are still being planned. AbstractLeaderList keeps leaders in
 * order; after BuildTwoWayLinksForAllItems runs, each AbstractLeader measures the gaps to its
 * neighbours through StartFirstVertex and EndFirstVertex. ProtoLeader wraps one GmLeader and reads
 * and writes its first two vertices directly, so setting FirstVector or FirstVectorLength moves
 * the wrapped leader's second vertex. ProtoLeader also carries a separate pair of neighbour links
 * used by its density and height checks, and the list never sets these. Annotation extents combine
 * the text set size with the enclosure offset and the clearances from ArrangementParameters.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 标注排布参数
    /// </summary>
    public static class ArrangementParameters
    {
        /// <summary>
        /// 引线的通常长度
        /// </summary>
        public static double GeneralLeaderLineLength = 10;
        /// <summary>
        /// 引线的最小长度
        /// </summary>
        public static double MinLeaderLineLength = 6;
        /// <summary>
        /// 引线的最大长度
        /// </summary>
        public static double MaxLeaderLineLength = 20;
        /// <summary>
        /// 默认水平标注间隔
        /// </summary>
        public static double DefaultHorizontalAnnotationClearance = 1;
        /// <summary>
        /// 默认垂直标注间隔
        /// </summary>
        public static double DefaultVerticalAnnotationClearance = 0.5;
        /// <summary>
        /// 默认矩形绘制偏置
        /// </summary>
        public static double DefaultRectangularEnclosureOffset = 0.5;
        /// <summary>
        /// 均匀度因子，0表示完全均匀，大于1表示不均匀
        /// </summary>
        public static double UniformityFactor = 1;
        /// <summary>
        /// 密度因子，0表示完全稀疏，大于1表示密集
        /// </summary>
        public static double DensityFactor = 0.8;
        /// <summary>
        /// 判断指定矢量是否处于矢量的左侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的左侧返回true，否则返回false</returns>
        public static bool IsRelativeLeftward(GeVector3d vRef, GeVector3d vTarget)
        {
            // The side is taken from the sign of vTarget's angle measured from vRef about the Z
            // axis. A negative angle means leftward and a positive one rightward, so an angle that
            // is neither gives false from both methods.
            double angle = vTarget.AngleWithRefTo(vRef, GeVector3d.ZAxis);
            return GeUtil.IsAngleLessThanZero(angle);
        }
        /// <summary>
        /// 判断指定矢量是否处于矢量的右侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的右侧返回true，否则返回false</returns>
        public static bool IsRelativeRightward(GeVector3d vRef, GeVector3d vTarget)
        {
            double angle = vTarget.AngleWithRefTo(vRef, GeVector3d.ZAxis);
            return GeUtil.IsAngleLargerThanZero(angle);
        }

        /// <summary>
        /// 判断指定矢量是否处于矢量的左侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的左侧返回true，否则返回false</returns>
        public static bool IsAbsoluteLeftward(GeVector3d vRef, GeVector3d vTarget)
        {
            // 平行于X轴
            if (Math.Abs(vRef.Direction.Y) <= 1e-10 || vRef.IsParallelTo(vTarget))
            {
                // A near-horizontal reference (|Direction.Y| <= 1e-10) or a parallel target counts
                // as neither side.
                return false;
            }
            else if (vRef.Y > 0)// 纵坐标值大于零
            {
                // For an upward-pointing reference, relative left is absolute left. For a downward
                // one the sides are swapped, so that both cases refer to the same screen side.
                return IsRelativeLeftward(vRef, vTarget);
            }
            else
            {
                return IsRelativeRightward(vRef, vTarget);
            }
        }
        /// <summary>
        /// 判断指定矢量是否处于矢量的右侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的右侧返回true，否则返回false</returns>
        public static bool IsAbsoluteRightward(GeVector3d vRef, GeVector3d vTarget)
        {
            // 平行于X轴
            if (Math.Abs(vRef.Direction.Y) < 1e-10 || vRef.IsParallelTo(vTarget))
            {
                return false;
            }
            else if (vRef.Y > 0)//纵坐标值大于零
            {
                return IsRelativeRightward(vRef, vTarget);
            }
            else
            {
                return IsRelativeLeftward(vRef, vTarget);
            }
        }
        /// <summary>
        /// 判断指定矢量是否处于矢量的上侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的上侧返回true，否则返回false</returns>
        public static bool IsAbsoluteUpward(GeVector3d vRef, GeVector3d vTarget)
        {
            // 平行于Y轴
            if (Math.Abs(vRef.Direction.X) < 1e-10 || vRef.IsParallelTo(vTarget))
            {
                // A near-vertical reference or a parallel target counts as neither up nor down.
                // When the reference points towards +X, relative left is treated as upward;
                // otherwise relative right is.
                return false;
            }
            else if (vRef.X > 0)
            {
                return IsRelativeLeftward(vRef, vTarget);
            }
            else
            {
                return IsRelativeRightward(vRef, vTarget);
            }
        }
        /// <summary>
        /// 判断指定矢量是否处于矢量的下侧
        /// </summary>
        /// <param name="vRef">参考矢量</param>
        /// <param name="vTarget">比较矢量</param>
        /// <returns>指定矢量是比较矢量的下侧返回true，否则返回false</returns>
        public static bool IsAbsoluteDownward(GeVector3d vRef, GeVector3d vTarget)
        {
            // 平行于Y轴
            if (Math.Abs(vRef.Direction.X) < 1e-10 || vRef.IsParallelTo(vTarget))
            {
                return false;
            }
            else if (vRef.X > 0)
            {
                // This mirrors IsAbsoluteUpward: relative right is downward for a +X reference,
                // and relative left otherwise.
                return IsRelativeRightward(vRef, vTarget);
            }
            else
            {
                return IsRelativeLeftward(vRef, vTarget);
            }
        }
    }

    /// <summary>
    /// 表示尚未计算位置的引线
    /// </summary>
    public abstract class AbstractLeader
    {
        /// <summary>
        /// Implementations choose an attachment mode, and SetAttachmentMode applies it.
        /// </summary>
        public abstract void AdjustAttachment();
        public abstract void SetAttachmentMode(AttachmentType attMode);

        /// <summary>
        /// These give the space one annotation needs, including the clearance to its neighbours.
        /// </summary>
        public abstract double MaxRequiredHeightOfAnnotation
        {
            get;
        }
        public abstract double MaxRequiredWidthOfAnnotation
        {
            get;
        }

        /// <summary>
        /// These are the first vertices at the start and the end of this unit in the chain. For a
        /// ProtoLeader both are the same point, so InternalIncrement is zero.
        /// </summary>
        public abstract GePoint3d StartFirstVertex
        {
            get;
        }
        public abstract GePoint3d EndFirstVertex
        {
            get;
        }

        /// <summary>
        /// 引线内部的顶点增量
        /// </summary>
        public GeVector3d InternalIncrement
        {
            get { return EndFirstVertex - StartFirstVertex; }
        }
        /// <summary>
        /// 起始顶点与上一个可规划引线的第一顶点增量
        /// </summary>
        public GeVector3d IncrementFromPrevAbstractLeader
        {
            get
            {
                // The first leader in the chain has no predecessor and reports a zero vector.
                if (PrevAbstractLeader == null)
                {
                    return GeVector3d.OrignAxis;
                }
                // Measured from the previous leader's end vertex to this leader's start vertex.
                return StartFirstVertex - PrevAbstractLeader.EndFirstVertex;
               
            }
        }
        /// <summary>
        /// 终始顶点与下一个可规划引线的第一顶点增量
        /// </summary>
        public GeVector3d IncrementToNextAbstractLeader
        {
            get
            {
                if (NextAbstractLeader == null)
                {
                    return GeVector3d.OrignAxis;
                }
                return NextAbstractLeader.StartFirstVertex - EndFirstVertex;
               
            }
        }
        /// <summary>
        /// 从上一个尚未计算位置的引线到下一个引线，该引线新起始点与终止点的增量
        /// </summary>
        public GeVector3d IncrementFromPrevAbstractLeaderToNext
        {
            // The span from the previous leader's end to the next leader's start. For example, a
            // ProtoLeader at Y 10 between neighbours at Y 4 and Y 18 gives 0 + 6 + 8 = 14 in Y.
            get { return InternalIncrement + IncrementFromPrevAbstractLeader + IncrementToNextAbstractLeader; }
        }
        /// <summary>
        /// 该引线前后引线之前的剩余空间
        /// </summary>
        public GeVector3d AvailableSpace { get { return InternalIncrement+ PrevAbundantSpace + NextAbundantSpace; } }

        /// <summary>
        /// Set only by AbstractLeaderList.BuildTwoWayLinksForAllItems. They are null at the ends of
        /// a chain, or until the links have been built.
        /// </summary>
        public AbstractLeader PrevAbstractLeader;
        public AbstractLeader NextAbstractLeader;

        /// <summary>
        /// 该引线距前一个引线的剩余空间
        /// </summary>
        public GeVector3d PrevAbundantSpace;

        /// <summary>
        /// 该引线距后一个引线的剩余空间
        /// </summary>
        public GeVector3d NextAbundantSpace;
    }

    /// <summary>
    /// 表示尚未计算位置的引线的列表
    /// </summary>
    public class AbstractLeaderList
    {
        /// <summary>
        /// Links the items in list order. The first item gets a null predecessor, and the last
        /// item's NextAbstractLeader is left as it was. Add and Clear do not relink, so this must
        /// run again after the list changes.
        /// </summary>
        public void BuildTwoWayLinksForAllItems()
        {
            AbstractLeader prevLeader = null;
            foreach (AbstractLeader leader in Items)
            {
                leader.PrevAbstractLeader = prevLeader;
                if (prevLeader != null)
                {
                    prevLeader.NextAbstractLeader = leader;
                }
                prevLeader = leader;
            }
        }
        /// <summary>
        /// Provides the GetEnumerator pattern so that foreach works on the list directly.
        /// </summary>
        public IEnumerator<AbstractLeader> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
        public int Count
        {
            get { return Items.Count; }
        }
        public void Add(AbstractLeader item)
        {
            Items.Add(item);
        }
        public void Clear()
        {
            Items.Clear();
        }

        public AbstractLeader this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>
        /// FirstItem and LastItem throw on an empty list because they index Items directly.
        /// </summary>
        public AbstractLeader FirstItem
        {
            get { return Items[0]; }
        }
        public AbstractLeader LastItem
        {
            get { return Items[Items.Count - 1]; }
        }
        public IList<AbstractLeader> Items = new List<AbstractLeader>();
    }

    /// <summary>
    /// 表示一个未计算位置的引线
    /// </summary>
    public class ProtoLeader : AbstractLeader
    {
        /// <summary>
        /// Acts only when no attachment is set yet. X &gt;= 0 gives a left attachment and Y &gt;= 0
        /// a bottom one, with zero counting as non-negative. For example, a FirstVector of (3,-2)
        /// gives TopLeft and (-1,0) gives BottomRight.
        /// </summary>
        public override void AdjustAttachment()
        {
            if (Leader.AttachmentType == AttachmentType.NotSet)
            {
                GeVector3d v = FirstVector;
                if (v.X >= 0)
                {
                    if (FirstVector.Y >= 0)
                    {
                        SetAttachmentMode( AttachmentType.BottomLeft);
                    }
                    else
                    {
                        SetAttachmentMode(AttachmentType.TopLeft);
                    }
                }
                else
                {
                    if (FirstVector.Y >= 0)
                    {
                        SetAttachmentMode( AttachmentType.BottomRight);
                    }
                    else
                    {
                        SetAttachmentMode(AttachmentType.TopRight);
                    }
                }
            }
        }
        /// <summary>
        /// The same mode is written to both the leader and its text set.
        /// </summary>
        public override void SetAttachmentMode(AttachmentType attMode)
        {
            Leader.AttachmentType = attMode;
            Leader.TextSet.AttachmentType = attMode;
        }
        /// <summary>
        /// This constructor leaves DesignComponent null.
        /// </summary>
        public ProtoLeader(GmLeader item)
        {
            Leader = item;
        }
        public ProtoLeader(GmLeader item, ITubeComponent designCpnt)
        {
            Leader = item;
            DesignComponent = designCpnt;
        }

        /// <summary>
        /// These are separate from the AbstractLeader links and must be assigned by the caller.
        /// </summary>
        public ProtoLeader PrevProtoLeader;
        public ProtoLeader NextProtoLeader;
        public GmLeader Leader;

        public ITubeComponent DesignComponent;

        /// <summary>
        /// Annotation height plus the vertical clearance. With text 3 high and the defaults, this
        /// is 3 + 1 + 0.5 = 4.5.
        /// </summary>
        public override double MaxRequiredHeightOfAnnotation
        {
            get { return AnnotationHeight + ArrangementParameters.DefaultVerticalAnnotationClearance; }
        }

        public override double MaxRequiredWidthOfAnnotation
        {
            // Annotation width plus the horizontal clearance. With text 12 wide and the defaults,
            // this is 12 + 1 + 1 = 14.
            get { return AnnotationWidth*1 + ArrangementParameters.DefaultHorizontalAnnotationClearance; }
        }

        public override GePoint3d StartFirstVertex
        {
            get { return FirstVertex; }
        }
        public override GePoint3d EndFirstVertex
        {
            get { return FirstVertex; }
        }

        /// <summary>
        /// Returns false for null. The Y gap between the first vertices is compared with the height
        /// of whichever annotation is higher. For example, this leader at Y 10 with the other at Y
        /// 7 gives a gap of 3, so an AnnotationHeight of 4 counts as dense.
        /// </summary>
        public bool IsAnnotationDenseFrom(ProtoLeader leader)
        {
            if (leader == null)
            {
                return false;
            }
            double height = IncrementFrom(leader).Y;
            if (height >= 0)
            {
                return AnnotationHeight > height;
            }
            else
            {
                return leader.AnnotationHeight > -height;
            }
        }
        /// <summary>
        /// IncrementFrom compares first vertices (this minus other), while IncrementTo compares
        /// second vertices (other minus this). Both return a zero vector for null.
        /// </summary>
        public GeVector3d IncrementFrom(ProtoLeader leader)
        {
            if (leader == null)
            {
                return GeVector3d.OrignAxis;
            }
            return FirstVertex - leader.FirstVertex;
        }
        public GeVector3d IncrementTo(ProtoLeader leader)
        {
            if (leader == null)
            {
                return GeVector3d.OrignAxis;
            }
            return leader.SecondVertex - SecondVertex;
        }

        /// <summary>
        /// 该引线的第一个矢量
        /// </summary>
        public GeVector3d FirstVector
        {
            // The setter keeps FirstVertex fixed and moves SecondVertex, which writes into the
            // wrapped leader.
            get { return SecondVertex - FirstVertex; }
            set { SecondVertex = FirstVertex + value; }
        }
        /// <summary>
        /// 该引线的第一个矢量长度
        /// </summary>
        public double FirstVectorLength
        {
            get { return FirstVector.Magnitude; }
            // Keeps the current direction and changes only the length.
            set { FirstVector = FirstVector.Direction * value; }
        }

        public double AnnotationHeight
        {
            get { return Leader.TextSet.ActualHeight + ArrangementParameters.DefaultRectangularEnclosureOffset * 2; }
        }

        public double AnnotationWidth
        {
            get { return Leader.TextSet.ActualWidth + ArrangementParameters.DefaultRectangularEnclosureOffset * 2; }
        }

        /// <summary>
        /// 起始顶点
        /// </summary>
        public GePoint3d FirstVertex
        {
            // Both vertex accessors require the wrapped leader to have at least two vertices.
            get { return Leader.Vertexts[0]; }
        }
        /// <summary>
        /// 终止顶点
        /// </summary>
        public GePoint3d SecondVertex
        {
            get { return Leader.Vertexts[1]; }
            set { Leader.Vertexts[1] = value; }
        }

        /// <summary>
        /// 引线起始顶点位置的增量
        /// </summary>
        public GeVector3d IncrementFromPrevProtoLeader
        {
            get { return IncrementFrom(PrevProtoLeader); }
        }

        /// <summary>
        /// 引线终止顶点位置的增量
        /// </summary>
        public GeVector3d IncrementToNextProtoLeader
        {
            get { return IncrementTo(NextProtoLeader); }
        }

        /// <summary>
        /// Dense when either annotation is taller than the absolute Y gap. For example, a gap of
        /// −2.5 with heights 3 and 2 is dense because 3 &gt; 2.5. The gap to the previous leader
        /// uses first vertices, and the gap to the next leader uses second vertices.
        /// </summary>
        public bool IsDenseFromPrevProtoLeader
        {
            get
            {
                if (PrevProtoLeader == null)
                {
                    return false;
                }
                double height = Math.Abs(HeightFromPrevProtoLeader);
                return AnnotationHeight > height || PrevProtoLeader.AnnotationHeight > height;
            }
        }
        public bool IsDenseToNextProtoLeader
        {
            get
            {
                if (NextProtoLeader == null)
                {
                    return false;
                }
                double height = Math.Abs(HeightToNextProtoLeader);
                return AnnotationHeight > height || NextProtoLeader.AnnotationHeight > height;
            }
        }

        public double HeightFromPrevProtoLeader
        {
            get { return IncrementFromPrevProtoLeader.Y; }
        }
        public double HeightToNextProtoLeader
        {
            get { return IncrementToNextProtoLeader.Y; }
        }
    }
}
