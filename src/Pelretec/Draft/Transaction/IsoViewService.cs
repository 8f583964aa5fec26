/*
 * Collects the 2D graphic sets of an isometric drawing from its branches. Create accepts branches
 * directly or inside pipes, and Do builds a PipeComponentForBranchFactory per branch with the
 * shared spec, projection, part numbering, material list and symbol library, then appends its
 * results to the category sets that the properties expose. Dimension sets are added only for
 * branches that pass CanDimension, and tags also need the spec's tag switch. Each Do call appends
 * to the sets, so one instance gathers every branch it is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelretec.Draft.Isometric;
using Pelretec.Draft.Specification;
using Pelretec.Design.Pipe;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.Symbol;
using Pelretec.Draft.Arrangement;
using Pelretec.Design.Primitives;
using Pelretec.Draft.Report.Tables;

namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 轴侧图的实现
    /// </summary>
    public class IsoViewService
    {
        private GmSet m_Entitys = new GmSet();
        private GmSet m_BackEntitys = new GmSet();

        /// <summary>
        /// 主体
        /// </summary>
        private GmSet m_FittingEntitys = new GmSet();
        /// <summary>
        /// 管子
        /// </summary>
        private GmSet m_PipeEntitys = new GmSet();

        /// <summary>
        /// 编号集
        /// </summary>
        private GmSet m_TagEntitys = new GmSet();

        /// <summary>
        /// 标注
        /// </summary>
        private GmSet m_DimEntitys = new GmSet();

        /// <summary>
        /// 斜尺寸
        /// </summary>
        private GmSet m_SkewDimEntitys = new GmSet();

        /// <summary>
        /// 焊接线
        /// </summary>
        private GmSet m_WeldsEntitys = new GmSet();

        /// <summary>
        /// 螺栓连接和法兰孔数集
        /// </summary>
        private GmSet m_BranchTagEntitys = new GmSet();
        
        /// <summary>
        /// 符号管理器
        /// </summary>
        private SymbolManager m_SymbolManager;
        
        protected DraftSpec m_Spec;

        private ProjectionInfo m_ProjectionInfo;

        private MaterialList m_MaterialList;
        private PartNumberFactory m_PartNumberFactory;

        /// <summary>
        /// 图元染色分配器
        /// </summary>
        private Graphic2dAssigner m_Graphic2dAssigner;
        /// <summary>
        /// 根据分支构建轴侧图
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="info"></param>
        /// <param name="materialList"></param>
        public IsoViewService(DraftSpec spec, ProjectionInfo info, MaterialList materialList, Graphic2dAssigner GrAssigner)
        {
            // One PartNumberFactory is created here and handed to every branch factory, so part
            // numbering is shared by all branches of this service.
            m_ProjectionInfo = info;
            m_MaterialList = materialList;
            m_PartNumberFactory = new PartNumberFactory(info, spec);
            m_Spec = spec;
            m_Graphic2dAssigner = GrAssigner;
            //符号
            m_SymbolManager = new SymbolManager();
            // The symbol file named in the dimension spec is loaded once and reused for every
            // branch.
            m_SymbolManager.LoadSymbolsASC(spec.DimsionSpec.SymbolFile); //标准的符号库（标注符号库）
            if (m_SymbolManager == null)
            {
                throw new Exception("自定义符号文件不存在或者不正确");
            }
        }

        public void Create(List<IsoNodeObject> list)
        {
            // Only IsoBranch and IsoPipe nodes are drawn; the foreach casts each child of a pipe
            // to IsoBranch, so any other child type throws InvalidCastException.
            foreach (IsoNodeObject tem in list)
            {
                if (tem is IsoBranch)
                {
                    Do(tem as IsoBranch);
                }
                else if (tem is IsoPipe)
                {
                    foreach (IsoBranch branch in tem.SubObjects)
                    {
                        Do(branch);
                    }
                }
            }
        }
        /// <summary>
        /// 处理当前交换
        /// </summary>
        /// <param name="branch"></param>
        public void Do(IsoBranch branch)
        {
            // A null branch is ignored.
            if (branch != null)
            {
                PipeComponentForBranchFactory pipeCreator = new PipeComponentForBranchFactory(branch, m_Spec, m_ProjectionInfo, m_PartNumberFactory, m_MaterialList, m_SymbolManager);
                // The assigner is set before Create so the factory has it while building the
                // graphics.
                pipeCreator.GraphicAssigner = m_Graphic2dAssigner;
                pipeCreator.Create();
                //构件素线
                m_Entitys.Add(pipeCreator.Entitys);
                //管子
                m_PipeEntitys.Add(pipeCreator.PipeEntitys);
                //刚性元件
                m_FittingEntitys.Add(pipeCreator.FittingEntitys);
                m_WeldsEntitys.Add(pipeCreator.WeldEntitys);
                m_BranchTagEntitys.Add(pipeCreator.BranchTagEntitys);

                // Inner, middle, outer and angle dimensions share one set, while skew dimensions
                // are kept in their own.
                if (CanDimension(branch))//标注
                {
                    if (CanShowTag())//标签
                    {
                        m_TagEntitys.Add(pipeCreator.TagEntitys);
                    }
                    m_DimEntitys.Add(pipeCreator.InnerDims);
                    m_DimEntitys.Add(pipeCreator.MiddleDims);
                    m_DimEntitys.Add(pipeCreator.OuterDims);
                    m_SkewDimEntitys.Add(pipeCreator.SkewDims);
                    m_DimEntitys.Add(pipeCreator.AngleDims);
                }
            }
        }

        private bool CanShowTag()
        {
            IsoDimensionSpec dimSpec = m_Spec.DimsionSpec;
            return dimSpec.CanShowTag;//如果设置是需要显示标签
        }

        /// <summary>
        /// 如果分支满足指定的条件，则分支需要显示标注
        /// </summary>
        /// <param name="branch"></param>
        /// <returns></returns>
        private bool CanDimension(IsoBranch branch)
        {
            // A branch is dimensioned only if dimensions are enabled, at least one end's arrive
            // bore reaches DimBranchByBore, and its counted components and tubes reach
            // DimBranchByNumber.
            IsoDimensionSpec dimSpec = m_Spec.DimsionSpec;
            if (!dimSpec.CanShowDim)//如果设置不需要标注
            {
                return false;
            }

            //如果两端都小于指定的管径
            if (branch.GetBranchHead().GetArrivePoint().Bore < dimSpec.DimBranchByBore
                && branch.GetBranchTail().GetArrivePoint().Bore < dimSpec.DimBranchByBore)
            {
                return false;
            }

            //如果管子数少于指定的数
            int nCount = -1;
            // The count starts at −1 and, for each child before the tail, adds 1 for the component
            // and 1 more if its tube is valid; e.g. head A with a valid tube, B without one, then
            // tail C gives −1 + 2 + 1 = 2, which fails a DimBranchByNumber of 3.
            IsoPipeComponentWithTube pCompo = branch.GetBranchTail();
            // Each child is cast to IsoPipeComponentWithTube; counting stops at the tail, matched
            // by reference, and the tail itself is not counted.
            foreach (IsoPipeComponentWithTube tem in branch.SubObjects)
            {
                if (tem == pCompo)
                {
                    break;
                }
                nCount++;
                if (tem.Tube.IsValide())
                {
                    nCount++;
                }
            }
            if (nCount < dimSpec.DimBranchByNumber)
            {
                return false;
            }

            return true;
        }

        public GmSet BranchTagEntitys
        {
            get 
            { 
                return this.m_BranchTagEntitys; 
            }
        }

        /// <summary>
        /// 图元
        /// </summary>
        public GmSet Entitys
        {
            get 
            {
                return this.m_Entitys;
            }
        }
        /// <summary>
        /// 斜尺寸
        /// </summary>
        public GmSet SkewDimEntitys
        {
            get 
            { 
                return this.m_SkewDimEntitys;
            }
            // After the set is replaced, later Do calls add skew dimensions to the new set.
            set 
            {
                m_SkewDimEntitys = value; 
            }
        }
        public GmSet BackEntitys
        {
            get
            {
                return this.m_BackEntitys;
            }
        }
        /// <summary>
        /// 主体
        /// </summary>
        public GmSet FittingEntitys
        {
            get 
            {
                return this.m_FittingEntitys;
            }
        }
        /// <summary>
        /// 管子
        /// </summary>
        public GmSet PipeEntitys
        {
            get 
            {
                return this.m_PipeEntitys;
            }
        }
        /// <summary>
        /// 编号
        /// </summary>
        public GmSet TagEntitys
        {
            get 
            {
                return this.m_TagEntitys;
            }
        }
        /// <summary>
        /// 标注
        /// </summary>
        public GmSet DimEntitys
        {
            get 
            {
                return this.m_DimEntitys;
            }
        }
        /// <summary>
        /// 焊接线
        /// </summary>
        public GmSet WeldsEntitys
        {
            get 
            {
                return this.m_WeldsEntitys;
            }
        }
    }
}
