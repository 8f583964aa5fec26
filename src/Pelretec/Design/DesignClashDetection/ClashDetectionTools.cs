/*
 * Runs a clash-detection pass over selected design elements and holds its results. A filter of
 * element type names, limited to a fixed full set, decides which elements a ClashDetectionRule
 * treats as checked within. The single shared ClashDetectionContext runs ExecuteDetection in three
 * stages: it builds CDElements for each node in the domain, registers those whose obstructions
 * meet the spatial domain into a space index, and then runs each cached element's interference
 * check. Records in the ClashingTable pair two elements and drive their obstruction colour and
 * visibility. Reset clears the domain list, cache, space and results before the context is reused.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Forms;
namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 干涉检查的名称列表
    /// </summary>
    public sealed class CheckWithinElementTypeList
    {
        #region 属性

        /// <summary>
        /// 备选类型
        /// </summary>
        public static List<string> FullNameList
        {
            // Built on the first read and kept in a static field, so every caller shares the same
            // list object.
            get
            {
                if (s_FullNameList != null)
                    return s_FullNameList;
                s_FullNameList = new List<string>(new string[] { "DESIWorld", "SITE", "ZONE", "PIPE", "HVAC", "BRAN", "EQUI", "STRU", "SUBS", "HANG", "REST","PTR","FRMW","SBFR" });
                return s_FullNameList;
            }
        }

        /// <summary>
        /// 干涉检查的类型
        /// </summary>
        public static List<string> DefaultNameList
        {
            get
            {
                if (s_DefaultNameList != null)
                    return s_DefaultNameList;
                // These four names are a subset of the fourteen in FullNameList, so all of them
                // pass the Full check in Add.
                s_DefaultNameList = new List<string>(new string[] { "SITE", "ZONE", "PIPE", "BRAN" });
                return s_DefaultNameList;
            }
        }

        public static ElementTypeList Full
        {
            get
            {
                // Created once from FullNameList and reused; Add consults it to reject unknown
                // type names.
                if (s_Full == null)
                    s_Full = new ElementTypeList(FullNameList);
                return s_Full;
            }
        }

        public static ElementTypeList Default
        {
            get
            {
                if (s_Default == null)
                    s_Default = new ElementTypeList(DefaultNameList);
                return s_Default;
            }
        }
        #endregion


        #region 公共方法

        public CheckWithinElementTypeList()
        {
        }

        /// <summary>
        /// The names go through the NameList setter, so unknown names are dropped and duplicates
        /// collapse; for example {"PIPE","PIPE","XYZ"} leaves only PIPE.
        /// </summary>
        public CheckWithinElementTypeList(List<string> aNameList)
        {
            this.NameList = aNameList;
        }

        public void Add(string aElementTypeName)
        {
            // Only names present in the fixed Full set can join this instance's filter.
            if (Full.Contains(aElementTypeName) == false)//确保是PDMS中的类型
                return;
            if (TypeList.Contains(aElementTypeName) == true)//不要重复添加
                return;
            TypeList.Add(aElementTypeName);
        }

        public void Add(ElementType aElementType)
        {
            if (Full.Contains(aElementType) == false)//确保是PDMS中的类型
                return;
            if (TypeList.Contains(aElementType) == true)//不要重复添加
                return;
            TypeList.Add(aElementType);
        }

        public bool Contains(string aElementTypeName)
        {
            return TypeList.Contains(aElementTypeName);
        }

        public bool Contains(ElementType aElementType)
        {
            return TypeList.Contains(aElementType);
        }

        public bool Remove(string aElementTypeName)
        {
            return TypeList.Remove(aElementTypeName);
        }

        public bool Remove(ElementType aElementType)
        {
            return TypeList.Remove(aElementType);
        }

        public bool CheckWithin(string theElementTypeName)
        {
            return Contains(theElementTypeName);
        }

        public bool CheckWithin(NodeObject aElement)
        {
            // Compares the element's global type name with this instance's filter; an element of
            // type EQUI counts only if EQUI was added.
            return CheckWithin(aElement.GetGlobalType());
        }

        #endregion


        #region 私有域
        private static List<string> s_FullNameList;
        private static List<string> s_DefaultNameList;
        /// <summary>
        /// Returns true when the element's global type is not one of the fourteen names; the string
        /// match is exact and case-sensitive.
        /// </summary>
        public static bool IsPrimitive(NodeObject aElement)
        {
            return FullNameList.IndexOf(aElement.GetGlobalType()) == -1;
        }

        private static ElementTypeList s_Full;

        private static ElementTypeList s_Default;

        private ElementTypeList m_TypeList = new ElementTypeList();

        public ElementTypeList TypeList
        {
            get
            {
                return m_TypeList;
            }
        }

        public List<string> NameList
        {
            get
            {
                // A fresh list is built on each read, so editing the returned list leaves TypeList
                // unchanged.
                List<string> tempList=new List<string>();
                foreach (ElementType t in TypeList)
                {
                    tempList.Add(t.Name);
                }
                return tempList;
            }
            set
            {
                // Clears before re-adding through Add, so the same filtering applies; an empty
                // list leaves the filter empty, and CheckWithin is then false for every element. A
                // null value throws inside the foreach after the clear has already run.
                TypeList.Clear();
                foreach (string s in value)
                {
                    Add(s);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 干涉检查规则
    /// </summary>
    public sealed class ClashDetectionRule
    {
        /// <summary>
        /// Delegates to the type filter; changing CheckWithinElementTypes changes which elements
        /// this accepts.
        /// </summary>
        public bool CheckWithin(NodeObject aElement)
        {
            return CheckWithinElementTypes.CheckWithin(aElement);
        }

        /// <summary>
        /// Inverse of CheckWithin, applied to the node that the CDElement wraps.
        /// </summary>
        public bool NoCheckWithin(CDElement aElement)
        {
            return !CheckWithin(aElement.Element);
        }

        public ClashingExtentSettings ClashingExtent;

        public bool SimplifiedCheckForBranch= false;

        public bool CheckObstructionBoxOnly = false;

        /// <summary>
        /// 忽略仅触碰（默认忽略）
        /// </summary>
        public bool IgnoringTouch = true;

        /// <summary>
        /// 忽略钢结构搭接部分（默认忽略）
        /// </summary>
        public bool IgnoringSteelworkJunctions = true;

        /// <summary>
        /// 是否执行硬碰撞检查
        /// </summary>
        public bool CheckHardClashing = true;

        /// <summary>
        /// 是否执行软碰撞检查
        /// </summary>
        public bool CheckSoftClashing = true;

        /// <summary>
        /// 检查的类型
        /// </summary>
        public CheckWithinElementTypeList CheckWithinElementTypes = new CheckWithinElementTypeList(CheckWithinElementTypeList.DefaultNameList);
    }
    /// <summary>
    /// 干涉检查上下文
    /// </summary>
    public sealed class ClashDetectionContext
    {
        /// <summary>
        /// Only the static Instance is created through this constructor. Field initialisers run
        /// before this body, so Result already exists when its back-reference to this context is
        /// set.
        /// </summary>
        private ClashDetectionContext()
        {
            Result.Context = this;
        }

        public void ExecuteDetection()
        {
            //如果设计者放弃了检查，那么本函数无意义
            if (!Rule.CheckHardClashing&&!Rule.CheckSoftClashing)
                return;
            //-----------------▼生成核心对象列表元素------------------------------------
            try
            {
                // A class's this cannot be passed by ref, so it is copied into a local that
                // BuildElement and CheckInterference can take by reference.
                ClashDetectionContext context = this;
                foreach (NodeObject anElement in Domain.ElementDomain)
                {
                    // Each node of the selected element domain is handed to CDElement.BuildElement
                    // together with the shared context.
                    CDElement.BuildElement(anElement, null, ref context);
                }
                //Compare stage
                //-----------------▼在搜索域中过滤掉不相干的核心对象------------------

                foreach (CDElement theCDElement in CDElementsCache)//所以分列表，就是提高检查效率！
                {
                    // This loop only decides which cached elements are registered in Space; the
                    // next loop still runs the check on every cached element.
                    if (Domain.IsInterfereWith(theCDElement))
                        AddToSpace(theCDElement);
                }
                //-----------------▼对所有核心对象执行碰撞干涉检查------------------

                foreach (CDElement theCDElement in CDElementsCache)
                {
                    theCDElement.CheckInterference(ref context);
                }
            }
            catch (Exception exception)
            {
                // Any exception ends the remaining stages, and only its message is kept. Elements
                // and records built so far stay in place until Reset.
                Result.ExceptionMessage = exception.Message;
            }
        }

        /// <summary>
        /// Orders two elements by their string forms, using string.CompareTo, which compares with
        /// the current culture.
        /// </summary>
        static private int CompareCDElement(CDElement x, CDElement y) 
        {
            return x.ToString().CompareTo(y.ToString());
        }

        #region 对外核心方法
        /// <summary>
        /// Clearing the cache disposes every element. Domain.Clear empties only the element list
        /// and keeps SpaceDomain. Result.Clear also zeroes the counter and the exception message.
        /// </summary>
        public void Reset()
        {
            Domain.Clear();
            CDElementsCache.Clear();
            Space.Clear();
            Result.Clear();
        }

        public void Add(CDElement aCDElement)
        {
            CDElementsCache.Add(aCDElement);
        }

        /// <summary>
        /// A hard obstruction is registered whenever it has an entity, even when CheckHardClashing
        /// is off. A soft obstruction is registered only when soft checking is enabled.
        /// </summary>
        public void AddToSpace(CDElement aCDElement)
        {
            if (aCDElement.HardObstruction != null && aCDElement.HardObstruction.Entity!=null)
                Space.AddToHardSpace(aCDElement.HardObstruction.GeometricExtents, aCDElement);
            if (Rule.CheckSoftClashing && aCDElement.SoftObstruction != null && aCDElement.SoftObstruction.Entity != null)
                Space.AddToSoftSpace(aCDElement.SoftObstruction.GeometricExtents, aCDElement);
        }

        public List<CDElement> SelectHardCrossing(CDElement aCDElement)
        {
            return Space.SelectHardCrossing(aCDElement);
        }

        public List<CDElement> SelectSoftCrossing(CDElement aCDElement)
        {
            return Space.SelectSoftCrossing(aCDElement);
        }

        /// <summary>
        /// The non-clashing flag sets visibility on every cached element first, and then the
        /// clashing flag sets it on the elements of every record. Where an element appears in both,
        /// the second assignment wins.
        /// </summary>
        public void ShowElements(bool showClashingElements, bool showNonClashingElements)
        {
            Result.ShowClashingElements = showClashingElements;
            Result.ShowNonClashingElements = showNonClashingElements;
            CDElementsCache.ObstructionVisible = showNonClashingElements;
            Result.ObstructionVisible = showClashingElements;
        }

        public int CountOfElements
        {
            get
            {
                return CDElementsCache.Count;
            }
        }
        #endregion

        /// <summary>
        /// 干涉检查上下文
        /// </summary>
        public static ClashDetectionContext Instance = new ClashDetectionContext();


        /// <summary>
        /// 干涉检查规则
        /// </summary>
        public ClashDetectionRule Rule = new ClashDetectionRule();
        
        /// <summary>
        /// 干涉检查选择集
        /// </summary>
        public ClashDetectionDomain Domain = new ClashDetectionDomain();
        /// <summary>
        /// Kept sorted on insertion by CDElementListSortedByVolume.Add, so the order comes from
        /// CDElement's own comparison.
        /// </summary>
        private CDElementListSortedByVolume CDElementsCache = new CDElementListSortedByVolume();

        /// <summary>
        /// 干涉检查的中间过程（支持大规模干涉检查的快速空间分割核心对象列表）
        /// </summary>
        private CDSpace Space = new CDSpace();
        

        /// <summary>
        /// 干涉检查结果
        /// </summary>
        public ClashingTable Result = new ClashingTable();

    }
    #region 核心对象
    /// <summary>
    /// The Add and Clear methods here hide the base methods rather than override them. A call made
    /// through a List&lt;CDElement&gt; reference skips the sorting and the disposal.
    /// </summary>
    public sealed class CDElementListSortedByVolume : List<CDElement>
    {
        public new void Add(CDElement item)
        {
            // The default comparer is used, so CDElement must supply its own ordering.
            int index = this.BinarySearch(item);
            // A negative result is the complement of the insertion point. For example, adding 6 to
            // [2,5,9] returns ~2, so the item goes in at index 2, giving [2,5,6,9]. An equal match
            // inserts the new item at the found index.
            this.Insert(index < 0 ? ~index : index, item);
        }
        /// <summary>
        /// Disposes every element before emptying the list, so the cache owns the lifetime of its
        /// elements.
        /// </summary>
        public new void Clear()
        {
            foreach (CDElement anElement in this)
            {
                anElement.Dispose();
            }
            base.Clear();
        }

        /// <summary>
        /// Write-only; the value is pushed to every element in the list.
        /// </summary>
        public bool IsObstructionsErased
        {
            set
            {
                foreach (CDElement anElement in this)
                {
                    anElement.IsObstructionErased = value;
                }
            }
        }
        public bool ObstructionVisible
        {
            set
            {
                foreach (CDElement anElement in this)
                {
                    anElement.ObstructionVisible = value;
                }
            }
        }
    }

    #endregion


    #region 空 间
    /// <summary>
    /// 干涉检查查找域
    /// </summary>
    public sealed class ClashDetectionDomain
    {
        /// <summary>
        /// An element with neither obstruction is treated as interfering so that it is not left
        /// out. Otherwise it interferes if its hard or its soft extents overlap SpaceDomain.
        /// </summary>
        public bool IsInterfereWith(CDElement theCDElement)
        {
            if (theCDElement.HardObstruction == null && theCDElement.SoftObstruction == null)
                return true;//被认为不属于任何空间,保险起见，需要再被检查
            if (IsInterfereWith(theCDElement.HardObstruction))
                return true;
            if (IsInterfereWith(theCDElement.SoftObstruction))
                return true;
            return false;
        }

        /// <summary>
        /// The overlap counts only when the intersection with SpaceDomain is not empty.
        /// </summary>
        private  bool IntersectWith(GeExtents3d aGeometricExtents)
        {
            return !SpaceDomain.IntersectWith(aGeometricExtents).IsEmpty;
        }
        private bool Contains(GeExtents3d aGeometricExtents)
        {
            return SpaceDomain.Contains(aGeometricExtents);
        }

        /// <summary>
        /// A missing obstruction never counts as interfering, so an element with only a soft
        /// obstruction is judged by that obstruction alone.
        /// </summary>
        private bool IsInterfereWith(CDEntity aCDEntity)
        {
            if (aCDEntity == null)
                return false;
            return IntersectWith(aCDEntity.GeometricExtents);
        }

        public void Clear()
        {
            ElementDomain.Clear();
        }

        public List<NodeObject> ElementDomain = new List<NodeObject>();
        public GeExtents3d SpaceDomain = GeExtents3d.Full;
    }
    #endregion

    #region 干涉检查结果集
    /// <summary>
    /// 干涉检查的结果类型
    /// </summary>
    public enum ClashingExtentClass
    {
        /// <summary>
        /// 无定义
        /// </summary>
        None,

        /// <summary>
        /// 只有包络体是被检查的情况
        /// </summary>
        Clearance,

        /// <summary>
        /// 只有碰撞体是被检查的情况
        /// </summary>
        Touch,

        /// <summary>
        /// 碰撞体和包络体都是被检查的情况
        /// </summary>
        Clash
    }

    /// <summary>
    /// 干涉检查的范围类型
    /// </summary>
    public enum ExtentType
    {
        /// <summary>
        /// 获取所有的范围
        /// </summary>
        All,

        /// <summary>
        /// 获取碰撞的范围
        /// </summary>
        Clash,

        /// <summary>
        /// 获取只是接触的范围
        /// </summary>
        Touches,

        /// <summary>
        /// 获取只有间隙的范围
        /// </summary>
        Clearance
    }

    /// <summary>
    /// 单个干涉检查的记录
    /// </summary>
    public sealed class ClashingRecord
    {
        /// <summary>
        /// 干涉关系
        /// </summary>
        public Obstruction Type = Obstruction.eHard; 

        public ClashingTable Owner;
        public CDElement This;
        public CDElement That;

        /// <summary>
        /// 对记录进行初始化
        /// </summary>
        public ClashingRecord(ClashingTable theOwner, Obstruction theClashingType, CDElement thisElement, CDElement thatElement)
        {
            this.Owner = theOwner;
            this.Type = theClashingType;
            This = thisElement;
            That = thatElement;
            // Setting IsActive to false here paints both elements with the owner's
            // ColorForClashing, so creating a record recolours them and needs a non-null owner.
            IsActive = false;
        }

        public bool IsObstructionErased
        {
            set
            {
                This.IsObstructionErased = value;
                That.IsObstructionErased = value;
            }
        }
        public Color ObstructionColor
        {
            set 
            {
                This.ObstructionColor = value;
                That.ObstructionColor = value;
            }
        }
        public bool ObstructionVisible
        {
            set
            {
                This.ObstructionVisible = value;
                That.ObstructionVisible = value;
            }
        }

        /// <summary>
        /// True gives the two elements the table's two distinct highlight colours. False sets both
        /// back to the shared clashing colour through ObstructionColor.
        /// </summary>
        public bool IsActive
        {
            set
            {
                if (value)
                {
                    This.ObstructionColor = Owner.HighlightedColorForThisClashingElement;
                    That.ObstructionColor = Owner.HighlightedColorForThatClashingElement;
                }
                else
                {
                    this.ObstructionColor = Owner.ColorForClashing;
                }

            }
        }

        public GeExtents3d GeometricExtents
        {
            get
            {
                // The box for the record combines the extents of both paired elements.
                return This.GeometricExtents.Added(That.GeometricExtents);
            }
        }
    }

    /// <summary>
    /// 干涉检查的结果表格
    /// </summary>
    public sealed class ClashingTable : List<ClashingRecord>
    {
        /// <summary>
        /// Set by the ClashDetectionContext constructor to point back at its owning context.
        /// </summary>
        public ClashDetectionContext Context;

        /// <summary>
        /// 2012-1-8 add for trace the clashing
        /// </summary>
        public int CounterForInterferenceCheck;
        /// <summary>
        /// Wraps the pair in a record owned by this table; creating the record recolours both
        /// elements as inactive.
        /// </summary>
        public void Add(Obstruction theClashingType, CDElement thisElement, CDElement thatElement)
        {
            base.Add(new ClashingRecord(this, theClashingType, thisElement, thatElement));
        }
        /// <summary>
        /// 检查过程中出现异常的消息
        /// </summary>
        public String ExceptionMessage;
        /// <summary>
        /// Hides List.Clear. It also resets the counter and the message, but leaves element colours
        /// as they were.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            CounterForInterferenceCheck = 0;
            ExceptionMessage = null;
        }
        public bool ShowClashingElements = true;
        public bool ShowNonClashingElements = true;

        public bool IsObstructionsErased
        {
            set
            {
                foreach (ClashingRecord anEntry in this)
                {
                    anEntry.IsObstructionErased = value;
                }
            }
        }

        public bool ObstructionVisible
        {
            set
            {
                foreach (ClashingRecord anEntry in this)
                {
                    anEntry.ObstructionVisible = value;
                }
            }
        }

        public Color m_ColorForClashing = new Color(255, 255, 0);
        /// <summary>
        /// Setting the colour repaints every existing record, and later records pick it up when
        /// they are created.
        /// </summary>
        public Color ColorForClashing
        {
            get { return m_ColorForClashing; }
            set
            {
                this.m_ColorForClashing = value;
                foreach (ClashingRecord anEntry in this)
                {
                    anEntry.ObstructionColor = this.m_ColorForClashing;
                }
            }
        }

        /// <summary>
        /// 当前结果集的范围
        /// </summary>
        public GeExtents3d GeometricExtents
        {
            get
            {
                // An empty table returns GeExtents3d.Empty; otherwise the result takes in each
                // record's combined extents in turn.
                GeExtents3d result = GeExtents3d.Empty;
                foreach (ClashingRecord anEntry in this)
                {
                    result.Add(anEntry.GeometricExtents);
                }
                return result;
            }
        }

        /// <summary>
        /// Used only when a record is made active, to tell its two elements apart.
        /// </summary>
        public Color HighlightedColorForThisClashingElement = new Color(255, 0, 0);
        public Color HighlightedColorForThatClashingElement = new Color(0, 255, 0);
    }
    #endregion

}
