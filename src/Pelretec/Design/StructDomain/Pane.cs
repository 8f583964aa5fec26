/*
 * Pane is a structural panel whose outline comes from its Ploo children. Each Ploo holds
 * StructVertex points, a height and an alignment code. CreateEntity extrudes each outline, caps
 * each corner's fillet radius, and adds grid boxes and the geometry of fittings and primitives as
 * sets with IsPlus false. GetTransform places the panel from its position and directions, shifts
 * it by the alignment offset and applies the owner's transform. GetPointSet, GetPoint and Stretch
 * all number vertices the same way, from 1 across every Ploo in child order, so a point's Number
 * always picks out the same vertex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Converters;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork.Config;
using Pelretec.Catalogue;
using Pelretec.Design.Primitives;

namespace Pelretec.Design.StructDomain
{
	/// <summary>
	/// Pane 结构底板构件类
	/// </summary>
    public class Pane : DesignComponentWithCata,IScaleable,IStretchable
    {
        public Pane()
        {
            // The colour comes from the global colour configuration, not from the catalogue.
            Color = GetColorBySetting();

            // Replaces the list from the field initializer with [0, 10]. CreateEntity reads
            // entries 0 and 1 as the extrusion's lower and upper level bounds, so Level must keep
            // at least two integer entries.
            Level = new StdArrayList();
            Level.Add(0);
            Level.Add(10);
        }

       protected override Color GetColorBySetting()
       {
           return GlobalConfig.Instance.ColorConfig.PanelColor;
       }
       #region 属性
       [DisplayName("描述")]
       [Category("基本属性")]
       [Description("描述")]
       public virtual string  Description
       {
          get { return m_strDescription; }
          set { m_strDescription = value; }
       }
       [Category("基本属性")]
       [DisplayName("功能")]
       [Description("功能")]
       public virtual string Function
       {
           get { return m_strFunction; }
           set { m_strFunction = value; }
       }
       [DisplayName("目的")]
       [Category("基本属性")]
       [Description("目的")]
       public virtual string Purpose
       {
           get { return m_strPurpose; }
           set { m_strPurpose = value; }
       }
       [Category("基本属性")]
       [DisplayName("大类型")]
       [Description("大类型")]
       public virtual string Gtype
       {
           get { return m_strGtype; }
           set { m_strGtype = value; }
       }
       [Browsable(false)]
       public virtual double Firesist
       {
           get { return m_dbFiresist; }
           set { m_dbFiresist = value; }
       }
       /// <summary>
       /// Two-element integer range handed to each extrusion in CreateEntity as its level bounds.
       /// </summary>
       [DisplayName("显示标准")]
       [TypeConverterAttribute(typeof(LevelConverter))]
       [Category("属性")]
       [RedrawWhenChanged()]
       [Description("是一个整数区间,用来控制是否显示")]
	   public virtual StdArrayList Level
	   {
		   get { return m_strLevelArray; }
		   set { m_strLevelArray = value; }
	   }
        [Browsable(false)]
       public virtual int Obstruct
       {
           get { return m_nObstruct; }
           set { m_nObstruct = value; }
       }
       /// <summary>
       /// Maps the integer Obstruct to and from the text shown in the editor through
       /// ObstructConvert; per the description 0 is no collision, 1 soft and 2 hard.
       /// </summary>
       [NoCopy()]
       [Category("属性")]
       [DisplayName("碰撞类型")]
       [Description("描述碰撞类型,没有碰撞为0,软碰撞为1,硬碰撞2")]
       [TypeConverterAttribute(typeof(ObstructConvert))]
       [RedrawWhenChanged()]
       public virtual string ObstructString
       {
           get
           {
               return ObstructConvert.ConvertTo(Obstruct);
           }
           set
           {
               Obstruct = ObstructConvert.ConvertTo(value);
           }
       }
       [Browsable(false)]
       public virtual double Grade
       {
           get { return m_dbGrade; }
           set { m_dbGrade = value; }
       }
       [Browsable(false)]
       public virtual ObjectId Matref
       {
           get { return m_strMatref; }
           set { m_strMatref = value; }
       }
       [Browsable(false)]
       public virtual double Number
       {
           get { return m_dbNumber; }
           set { m_dbNumber = value; }
       }
       [Browsable(false)]
       public virtual ObjectId Orrf
       {
           get { return m_strOrrf; }
           set { m_strOrrf = value; }
       }

       public override string Type
       {
           get { return PdmsTypeManager.PANE; }
       }
        /// <summary>
        /// Height is not stored on the panel; it lives on the Ploo children.
        /// </summary>
        [NoCopy()]
        [RedrawWhenChanged()]
        [Category("属性")]
        [DisplayName("高度")]
        [Description("该高度是子节点第一个点列表的高度,修改的时候会一次修改下面所有节点的高度")]
        public virtual  double  Height
        {
            // Returns the first Ploo's height, or 0 when the panel has no Ploo child.
            get 
            {
                foreach (NodeObject pNode in this.SubObjects)
                {
                    if (pNode is Ploo)
                       return (pNode as Ploo).Height;
                }
                return 0;
            }
            // Writes the same height to every Ploo child; with no Ploo the value is dropped.
            set 
            {
                foreach (NodeObject pNode in this.SubObjects)
                {
                    if (pNode is Ploo)
                       (pNode as Ploo).Height = value;
                }
            }
        }
        /// <summary>
        /// Cell pitch along X used by CreateNBoxs when PaneType is Grid; values below 1 are treated
        /// as 200 there.
        /// </summary>
        [Description("栅格板横向间距")]
        [Category("属性")]
        [DisplayName("栅格板横向间距")]
        public virtual double GridWidth
        {
            get { return m_dGridWidth; }
            set { m_dGridWidth = value; }
        }
        [Category("属性")]
        [DisplayName("栅格板纵向间距")]
        [Description("栅格板纵向间距")]
        public virtual double GridHeight
        {
            get { return m_dGridHeight; }
            set { m_dGridHeight = value; }
        }
        /// <summary>
        /// Gap between grid cells; CreateNBoxs treats values below 1 as 20, and returns no cells
        /// when this is not smaller than both pitches.
        /// </summary>
        [Description("栅格板扁钢宽度")]
        [DisplayName("栅格板扁钢宽度")]
        [Category("属性")]
        public virtual double GridDistance
        {
            get { return m_dGridDistance; }
            set { m_dGridDistance = value; }
        }
        /// <summary>
        /// Only the Grid value makes CreateNBoxs cut cells; any other value gives an empty grid
        /// set.
        /// </summary>
        [DisplayName("显示方式")]
        [Category("属性")]
        [Description("显示方式Normal表示普通显示,Grid表示是栅格板")]
        public virtual PaneType PaneType
        {
            get { return m_ePaneType; }
            set { m_ePaneType = value; }
        }
        /// <summary>
        /// Like Height, it reads the first Ploo (Bottom when none) and writes to every Ploo.
        /// </summary>
        [NoCopy()]
        [Category("属性")]
        [DisplayName("对齐方式")]
        [Description("对齐方式中Top/Center/Bottom表示板的顶面/中心面/地面与板的点对齐,最前面的一个字母D表示向下,U表示向上")]
        [RedrawWhenChanged()]
        public virtual PaneAlignment PaneAlignment
        {
            get 
            {
                foreach (NodeObject pNode in this.SubObjects)
                {
                    if (pNode is Ploo)
                    {
                       return (pNode as Ploo).PaneAlignment;
                    }
                }
                return PaneAlignment.Bottom;
            }
            set 
            {
                foreach (NodeObject pNode in SubObjects)
                {
                    if (pNode is Ploo)
                    {
                        (pNode as Ploo).PaneAlignment = value;
                    }
                }
            }
        }
        #endregion

        #region override
        protected  override bool ForbidShow(NodeObject child)
        {
            // When the base class would show the child, it is shown. Otherwise the child is hidden;
            // the base class hides only negative primitives, so a Ploo never reaches the next line.
            if(!base.ForbidShow(child))
                return false;
            //不显示点集
            if(child is Ploo)
                return false;
            return true;
        }
        /// <summary>
        /// Children's representations come first; the panel's own entity is appended to that set.
        /// When the children give no set, only the panel's own entity (possibly null) is returned.
        /// </summary>
        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            GrEntitySet pEntitySet = GetGraphicRepresentationForChildren(thePrimitiveFilter);
            IGrEntity pEntity = base.GetGraphicRepresentation(thePrimitiveFilter);
            if (pEntitySet == null)
                return pEntity;
            if (pEntity != null)
                pEntitySet.Items.Add(pEntity);
            return pEntitySet;
        }
        /// <summary>
        /// Children are shown before the panel itself; Update, Erase and Highlight below keep the
        /// same children-first order.
        /// </summary>
        public override void Show(IGraphicSpace space)
        {
            ShowChild(space);
            base.Show(space);
        }
        
        public override void Update(IGraphicSpace space)
        {
            UpdateChild(space);
            base.Update(space);
        }
        public override void Erase(IGraphicSpace space)
        {
            EraseChild(space);
            base.Erase(space);
        }

        /// <summary>
        /// Mirroring is done on the vertices alone, by negating each local X, so the outline flips
        /// about the panel's local YZ plane.
        /// </summary>
        protected override  void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            //镜像顶点
            foreach (NodeObject node in SubObjects)
            {
                // An exact type test, so subclasses of Ploo are not mirrored here, unlike the `is`
                // checks used elsewhere.
                if (node.GetType() == typeof(Ploo))
                {
                    foreach (StructVertex vertex in node.SubObjects)
                    {
                        vertex.Pos = new GePoint3d(-vertex.Pos.X, vertex.Pos.Y, vertex.Pos.Z);
                    }
                }
            }
        }
        public override void Highlight(IGraphicSpace space, Color color)
        {
            HighlightChild(space, color);
            base.Highlight(space, color);
        }
        #endregion
        #region Method
		/// <summary>
		/// 根据对齐方式
		/// </summary>
		/// <param name="strSjust"></param>
		/// <param name="dHeight"></param>
		/// <returns>转换矩阵</returns>
        public virtual  GeTransformation3d GetPlooOffsetBySjust(string strSjust ,double dHeight)
        {
            // Offset that moves the panel down so its bottom face sits where the alignment code
            // asks. With "TOP" and height 10 the translation is -10 along Z, so the top face lands
            // on the outline points; "CENT" gives -5.
            GeTransformation3d retTran = GeTransformation3d.Identity;
            if (strSjust == null)
                return retTran;

            // BOTT, DBOT, UBOT and any unknown code leave the identity, so the outline plane is
            // the bottom face.
            if (strSjust == "TOP" || strSjust == "DTOP" || strSjust == "UTOP")
            {
                retTran.SetTranslation(-GeVector3d.ZAxis * dHeight);
            }
            else if (strSjust == "CENT" || strSjust == "DCEN" || strSjust == "UCEN")
            {
                retTran.SetTranslation(-GeVector3d.ZAxis * (dHeight / 2.0));
            }
            else if (strSjust == "BOTT" || strSjust == "DBOT")
            {

            }
            else if (strSjust == "UBOT")
            {
            }

            return retTran;
        }
		/// <summary>
		/// 根据对齐方式
		/// </summary>
		/// <param name="strSjust"></param>
		/// <param name="dHeight"></param>
		/// <returns>转换矩阵</returns>
        public virtual GeTransformation3d GetFittOffsetBySjust(string strSjust, double dHeight)
        {
            // Mirror of GetPlooOffsetBySjust for fittings: it moves up by the full or half height
            // instead of down, so "TOP" with height 10 gives +10 along Z.
            GeTransformation3d retTran = GeTransformation3d.Identity;
            if (strSjust == null)
                return retTran;

            if (strSjust == "TOP" || strSjust == "DTOP" || strSjust == "UTOP")
            {
                retTran.SetTranslation(GeVector3d.ZAxis * dHeight);
            }
            else if (strSjust == "CENT" || strSjust == "DCEN" || strSjust == "UCEN")
            {
                retTran.SetTranslation(GeVector3d.ZAxis * (dHeight / 2.0));
            }

            // Codes starting with D also turn the result half a turn about the X axis. The
            // rotation is multiplied on the right of the translation, so "DTOP" yields a
            // translation by +10 followed on the right by a π rotation.
            if (strSjust[0] == 'D')
            {
                retTran = retTran * GeTransformation3d.Rotation(GeAxis3d.OX, System.Math.PI);
            }
            return retTran;
        }

        /// <summary>
        /// Asking with the panel's own type returns the identity. Children that ask for their
        /// transform relative to Pane therefore get coordinates in the panel's local frame, while
        /// any other type (including null) builds the full chain to world.
        /// </summary>
        public override GeTransformation3d GetTransform(Type type)
        {
            GeTransformation3d retTran = GeTransformation3d.Identity;
          
            if (GetType() != type)
            {
                // Local frame from Pos with DirZ and the cross product DirY × DirZ as axes, mapped
                // to world coordinates.
                retTran = GeTransformation3d.Transformation(new GeGeneralCoordinateSystem3d(Pos, DirZ, DirY.Crossed(DirZ)), GeGeneralCoordinateSystem3d.WCS);

                // The alignment offset is taken from the first Ploo's Sjust and the current
                // Height, so changing either moves the panel in world space.
                retTran = retTran * GetPlooOffsetBySjust(GetSjust(), Height);

                DesignNodeObject obj = Owner as DesignNodeObject;
                if (obj != null)
                {
                    // The owner's transform is multiplied on the left, so nested owners stack from
                    // the root down to this panel.
                    retTran = obj.GetTransform(type) * retTran;
                }
            }
            return retTran;
        }

        /// <summary>
        /// The alignment code of the first Ploo, or "BOTT" (no offset) when there is none.
        /// </summary>
        private string GetSjust()
        {
            foreach (NodeObject pNode in SubObjects)
            {
                if (pNode is Ploo)
                {
                    return (pNode as Ploo).Sjust;
                }
            }
            return "BOTT";
        }
     
        /// <summary>
        /// 获取限制了圆角半径的顶点列表
        /// </summary>
        /// <param name="ploo"></param>
        /// <returns></returns>
        private IList<GmVertex> GetMaxRadius(Ploo ploo)
        {

            // Fewer than three vertices cannot form a region, so no list is built.
            int nCount = ploo.SubObjects.Count;
            if (nCount < 3)
            {
                return null;
            }
            List<GmVertex> pList = new List<GmVertex>();
            for (int i = 0; i < nCount; ++i)
            {
                StructVertex pVertex = ploo.SubObjects[i] as StructVertex;
                GePoint3d pCur = pVertex.Pos;
                // Z is dropped so every corner is computed in the local XY plane; height is
                // supplied separately by the extrusion.
                pCur.Z = 0;
                GmVertex pRet = null;
                // A zero radius keeps a sharp corner with no limit check.
                if (pVertex.Fradius == 0)
                {
                    pRet = new GmVertex(pCur, pVertex.Fradius);
                }
                else
                {
                    // Neighbour indices wrap around, so the first and last vertices are treated as
                    // adjacent in a closed loop.
                    int leftInx = i - 1;
                    int rightInx = i + 1;
                    if (leftInx == -1)
                    {
                        leftInx = nCount - 1;
                    }
                    if (rightInx == nCount)
                    {
                        rightInx = 0;
                    }
                    GePoint3d pLeft = (ploo.SubObjects[leftInx] as StructVertex).Pos;
                    pLeft.Z = 0;
                    GePoint3d pRight = (ploo.SubObjects[rightInx] as StructVertex).Pos;
                    pRight.Z = 0;
                    double getRadius = pVertex.Fradius;
                    //验证是否错误
                    GeVector3d leftVec = pLeft - pCur;
                    GeVector3d rightVec = pRight - pCur;
                    // Coincident neighbours or collinear edges leave no corner to round, so the
                    // radius is forced to 0.
                    if (leftVec.Magnitude == 0 || rightVec.Magnitude == 0 || leftVec.IsParallelTo(rightVec))
                    {
                        getRadius = 0;
                    }
                    else
                    {
                        // The cap is the shorter adjacent edge times tan(|angle| / 2). For a
                        // corner with |angle| = π/2 and edges of 100 and 150, tan(π/4) = 1 gives a
                        // cap of 100, so a requested radius of 150 becomes 100 and 60 stays 60.
                        double dDegree = leftVec.AngleWithRefTo(rightVec, GeVector3d.ZAxis);
                        double dMagnitude = leftVec.Magnitude;
                        if (dMagnitude > rightVec.Magnitude)
                            dMagnitude = rightVec.Magnitude;
                        double dLimitRadius = dMagnitude * System.Math.Tan(System.Math.Abs(dDegree) / 2);
                        if (getRadius > dLimitRadius)
                            getRadius = dLimitRadius;
                    }
                    pRet = new GmVertex(pCur, getRadius);
                }
                pList.Add(pRet);
            }
            return pList;
        }
        /// <summary>
        /// 生成Grid格子
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dHeight"></param>
        /// <returns></returns>
        private GmEntity CreateNBoxs(IList<GmVertex> list, double dHeight)
        {
            // The returned set has IsPlus false, and each box inside it is also created with
            // IsPlus false.
            GmSet pSet = new GmSet();
            pSet.IsPlus = false;
            // The list is empty-checked here because list[0] seeds the bounds below.
            if (PaneType == PaneType.Grid && list.Count > 0)
            {
                // Zero or tiny spacings fall back to 200 by 200 cells with a 20 gap, so the loops
                // below always advance.
                double dLongLength = GridWidth;
                if (dLongLength < 1)
                    dLongLength = 200;
                double dShortLength = GridHeight;
                if (dShortLength < 1)
                    dShortLength = 200;
                double dDistance = GridDistance;
                if (dDistance < 1)
                    dDistance = 20;
                // A gap as wide as a cell would give zero or negative box sizes, so no cells are
                // made.
                if (dDistance >= dLongLength)
                    return pSet;
                if (dDistance >= dShortLength)
                    return pSet;

                //求出点集中的最大和最小点 然后按照给出的尺度
                GmVertex gVertex = list[0];
                //获得最大点
                GePoint3d ptMax = gVertex.Location;
                ptMax.Z = 0;
                GePoint3d ptMin = gVertex.Location;
                ptMin.Z = 0;
                //计算出最大最小点
                foreach (GmVertex vertex in list)
                {
                    // After this loop ptMax holds the smallest X and Y of the outline and ptMin
                    // the largest; the grid loops run from the first to the second.
                    GePoint3d ptNew = vertex.Location;
                    //计算最大点
                    if (ptMax.X > ptNew.X)
                        ptMax.X = ptNew.X;
                    if (ptMax.Y > ptNew.Y)
                        ptMax.Y = ptNew.Y;
                    //计算最小点
                    if (ptMin.X < ptNew.X)
                        ptMin.X = ptNew.X;
                    if (ptMin.Y < ptNew.Y)
                        ptMin.Y = ptNew.Y;
                }
                //开始计算小格子
                for (double x = ptMax.X; x < ptMin.X; x += dLongLength)
                {
                    for (double y = ptMax.Y; y < ptMin.Y; y += dShortLength)
                    {
                        GmBox pBox = new GmBox();
                        pBox.IsPlus = false;
                        // Each box is centred half a pitch plus half a gap past its start and
                        // spans the whole panel height from Z 0. With pitch 200 and gap 40, the
                        // column at 400 is centred at 520 with length 160, covering 440 to 600.
                        pBox.Location = new GePoint3d(x + dLongLength / 2 + dDistance / 2, y + dShortLength / 2 + dDistance / 2, dHeight / 2);
                        pBox.XLength = dLongLength - dDistance;
                        pBox.YLength = dShortLength - dDistance;
                        pBox.ZLength = dHeight;
                        pSet.Add(pBox);
                    }
                }
            }
            return pSet;
        }
		/// <summary>
		/// 建立实体类
		/// </summary>
		/// <param name="node"></param>
		/// <param name="nset"></param>
        private void CreateNEntity(NodeObject node, GmSet nset)
        {
              // Only these three child kinds contribute geometry; Ploo and other children add
              // nothing here.
              if(node is StructFitting )
              {
                       StructFitting fitting = node as StructFitting;

                       // Because GetTransform returns the identity for the Pane type, the
                       // fitting's transform stops at this panel and the entity stays in
                       // panel-local coordinates.
                       GeTransformation3d trans = fitting.GetTransform(GetType());
                       GmEntity pEntity = fitting.CreateNEntity();
                       if (pEntity != null)
                       {
                                 pEntity.TransformBy(trans);
                                  nset.Add(pEntity);
                       }
              }
              else if (node is DesPrimitive)
              {
                  DesPrimitive pPrimitive = node as DesPrimitive;
                  GmEntity pEntity = DesPrimitiveFactory.Create(pPrimitive);
                  if (pEntity != null)
                  {
                      // The inverse alignment offset is prepended to the primitive's transform up
                      // to this panel. This cancels the offset that GetTransform adds for this
                      // panel, so the primitive stays relative to the unshifted outline plane.
                      GeTransformation3d trans = GetPlooOffsetBySjust(GetSjust(), Height).Inverted();
                      pEntity.TransformBy(trans * pPrimitive.GetTransform(GetType()));
                      nset.Add(pEntity);
                  }
              }
              else if (node is PanelCofitting )
              {
                  PanelCofitting pcf = node as PanelCofitting;
                  // The fitting is reached indirectly through the Pfref reference; when the lookup
                  // gives no ComPanelFitting, nothing is added.
                  ComPanelFitting pPanelFitting = pcf.Accessor.Get(pcf.Pfref) as ComPanelFitting;
                  if (pPanelFitting != null)
                  {
                      // Transformed up to the referenced fitting's own owner type, not to this
                      // panel.
                      GeTransformation3d trans = pPanelFitting.GetTransform(pPanelFitting.Owner.GetType());
                      GmEntity pEntity = pPanelFitting.CreateNEntity();
                      if (pEntity != null)
                      {
                          pEntity.TransformBy(trans);
                          nset.Add(pEntity);
                      }
                  }
              }
        }
        /// <summary>
        /// 建立实体
        /// </summary>
        /// <returns></returns>
        public override GmEntity CreateEntity()
        {
            // The result holds, for each Ploo, an extrusion followed by its grid set, then one
            // final set of fitting and primitive geometry.
            GmSet nset = new GmSet();

            double dHeight = 0;
            foreach (NodeObject node in SubObjects)
            {
                if (node is Ploo)
                {
                    GmExtrusion pExtrusion = new GmExtrusion();
                    // Level must have at least two entries; both are cast to int.
                    pExtrusion.LowerBoundOfLevels = (int)Level[0];
                    pExtrusion.UpperBoundOfLevels = (int)Level[1];
                    pExtrusion.ADirection = GeDirection3d.DX;
                    pExtrusion.BDirection = GeDirection3d.DY;

                    Ploo ploo = node as Ploo;
                    // A single Ploo with fewer than three vertices makes the whole panel produce
                    // no entity, even if other Ploo children are valid.
                    if (ploo.SubObjects.Count < 3)
                        return null;

                    dHeight = ploo.Height;
                    // Vertices come back flattened to Z 0 with fillet radii capped, and the same
                    // list feeds both the extrusion region and the grid bounds.
                    IList<GmVertex> pList = GetMaxRadius(ploo);


                    foreach (GmVertex vertex in pList)
                    {
                        pExtrusion.Region.Append(vertex);
                    }
                    pExtrusion.Height = dHeight;
                    nset.Add(pExtrusion);
                    // The grid set is added after each extrusion; it is empty unless PaneType is
                    // Grid.
                    nset.Add(CreateNBoxs(pList, dHeight));
                }
            }

            // Built after all outlines so every fitting and primitive child lands in one set with
            // IsPlus false, whatever order the children have.
            GmSet pPipeSet = new GmSet();
            pPipeSet.IsPlus = false;

            foreach (NodeObject pNode in SubObjects)
            {
                CreateNEntity(pNode, pPipeSet);
            }

            nset.Add(pPipeSet);
            return nset;
        }

        /// <summary>
        /// Each vertex becomes a world-space point whose axis is the local Z direction carried
        /// through the panel transform. This is the handle set used for stretching and connecting.
        /// </summary>
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> pList = new List<GmPPoint>();

            // A null type never matches the panel's own type, so this is the full world transform
            // including alignment offset and owners.
            GeTransformation3d trans = GetTransform(null);
            int nIndex = 0;
            foreach (NodeObject node in SubObjects)
            {
                if (node is Ploo)
                {
                    foreach (NodeObject pNobj in node.SubObjects)
                    {
                        if (pNobj is StructVertex)
                        {
                            // Numbering starts at 1 and runs on across every Ploo, which is the
                            // numbering GetPoint and GetVertex repeat.
                            nIndex ++;
                            StructVertex pVertex = pNobj as StructVertex;
                            GePoint3d pPt = pVertex.Pos;
                            pPt.Transform(trans);
                            GmPPoint pGmPPoint = new GmPPoint();
                            pGmPPoint.Axis = new GeAxis3d(pPt, GeDirection3d.DZ.Transformed(trans));
                            pGmPPoint.Number = nIndex;
                            pList.Add(pGmPPoint);
                        }
                    }
                }
            }
            return pList;
        }

        /// <summary>
        /// Connection points are the same vertex handles.
        /// </summary>
        public override IList<GmPPoint> GetConnectPointSet()
        {
            return GetPointSet();
        }

        /// <summary>
        /// Walks the same numbering as GetPointSet and builds only the matching point. An index of
        /// 0, a negative index or one past the vertex count returns null.
        /// </summary>
        public override GmPPoint GetPoint(int nIndex)
        {
            int nCurIndex = 0;
            GeTransformation3d trans = GetTransform(null);
            foreach (NodeObject node in SubObjects)
            {
                if (node is Ploo)
                {
                    foreach (NodeObject pNobj in node.SubObjects)
                    {
                        if (pNobj is StructVertex)
                        {
                            nCurIndex ++;
                            if (nCurIndex == nIndex)
                            {
                                StructVertex pVertex = pNobj as StructVertex;
                                GePoint3d pPt = pVertex.Pos;
                                pPt.Transform(trans);
                                GmPPoint pGmPPoint = new GmPPoint();
                                pGmPPoint.Axis = new GeAxis3d(pPt, GeDirection3d.DZ.Transformed(trans));
                                pGmPPoint.Number = nIndex;
                                return pGmPPoint;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
        }
        /// <summary>
        /// Height and each vertex position are multiplied by the uniform scale factor, so the
        /// outline scales about the panel's local origin before the base class scales the rest.
        /// </summary>
        public override void Scale(GeTransformation3d trans)
        {
            foreach (NodeObject node in SubObjects)
            {
                if (node is Ploo)
                {
                    (node as Ploo).Height *= trans.ScaleFactor;
                    foreach (NodeObject pNobj in node.SubObjects)
                    {
                        if (pNobj is StructVertex)
                        {
                            StructVertex pVertex = pNobj as StructVertex;
                            pVertex.Pos = pVertex.Pos * trans.ScaleFactor;
                        }
                    }
                }
            }

            base.Scale(trans);
        }
		#region IStretchable 成员
		/// <summary>
		/// 进行拉伸设置
		/// </summary>
		/// <param name="ptResult">拉伸结果</param>
		public void Stretch(GmPPoint ptResult)
		{
			// ptResult.Number is the 1-based index handed out by GetPointSet.
			StructVertex pVertex = GetVertex(ptResult.Number);
			if (pVertex == null)
			{
				return;
			}
			else
			{
                // The world point is taken back into panel-local coordinates through the inverse
                // of the full world transform.
                GeTransformation3d trans = GetTransform(null);
                GePoint3d pPt = ptResult.Axis.Location.Transformed(trans.Inverted());
                // Z is cleared so the vertex stays in the outline plane; any vertical part of the
                // drag is discarded rather than changing Height.
                pPt.Z = 0;
				pVertex.Pos = pPt;
			}
		}

		/// <summary>
		/// Same counting as GetPoint: 1-based across all Ploo children, null when out of range.
		/// </summary>
		private StructVertex GetVertex(int nIndex)
		{
			int nCurIndex = 0;
			foreach (NodeObject node in SubObjects)
			{
				if (node is Ploo)
				{
					foreach (NodeObject pNobj in node.SubObjects)
					{
						if (pNobj is StructVertex)
						{
							nCurIndex++;
							if (nCurIndex == nIndex)
							{
								return pNobj as StructVertex;
							}
						}
					}
				}
			}
			return null;
		}

		#endregion

		#region IStretchable 成员

		public void Stretch(double scale)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IStretchable 成员


		public void Lengthen(GmPPoint ptResult)
		{
			
		}

		#endregion

       #endregion
        #region Static Method

        /// <summary>
        /// The array index of each code is cast directly to PaneAlignment, so this order must match
        /// the enum's numeric values.
        /// </summary>
        static string[] m_JustTypes = 
                {
                    "UTOP","DTOP","TOP",
                    "UCEN","DCEN","CENT",
                    "UBOT","DBOT","BOTT"
                };
        /// <summary>
        /// Matching ignores the case of the input, since it is upper-cased before comparing; null,
        /// empty or unknown codes give PaneAlignment.Bottom.
        /// </summary>
        public static PaneAlignment ConvertStringToAlignment(string strJust)
        {
            //默认为朝下
            PaneAlignment ret = PaneAlignment.Bottom;
            if (strJust == null || strJust == "")
            {
                return ret;
            }
            int nCount = m_JustTypes.GetLength(0);
            for (int i = 0; i < nCount; ++i)
            {
                string strTarget = m_JustTypes[i];
                if (strTarget == strJust.ToUpper())
                {
                    // For example "dcen" upper-cases to "DCEN", found at index 4, so the result is
                    // (PaneAlignment)4.
                    return (PaneAlignment)i;
                }
            }
            return ret;
        }

        public static string ConvertAlignmentToString(PaneAlignment align)
        {
            int nCount = m_JustTypes.GetLength(0);
            // Enum values past the end of the table fall back to "UBOT".
            if (nCount > (int)align)
            {
                return m_JustTypes[(int)align];
            }
            return "UBOT";
        }
        #endregion

        #region Member
		///<summary>
		///描述,DESCRIPTION
		///</summary>
        protected string m_strDescription;
		///<summary>
		///防火阻力,FIRESIST
		///</summary>
        protected double m_dbFiresist;
		///<summary>
		///功能,FUNCTION
		///</summary>
        protected string m_strFunction;
		///<summary>
		///等级,GRADE
		///</summary>
        protected double m_dbGrade;
		///<summary>
		///大类型,GTYPE
		///</summary>
        protected string m_strGtype;
		///<summary>
		///材料号,MATREF
		///</summary>
        protected ObjectId m_strMatref;
		///<summary>
		///数字,NUMBER
		///</summary>
        protected double m_dbNumber;
		///<summary>
		///碰撞检验类型,OBSTRUCT
		///</summary>
        protected int m_nObstruct = 0;
		///<summary>
		///链接到节点,ORREF
		///</summary>
        protected ObjectId m_strOrrf;
		///<summary>
		///目的
		///</summary>
        protected string m_strPurpose;
        /// <summary>
        /// Left at the enum's default value until set; only Grid enables the cells in CreateNBoxs.
        /// </summary>
        protected PaneType m_ePaneType;
        /// <summary>
        /// Replaced in the constructor by a list holding 0 and 10.
        /// </summary>
        protected StdArrayList m_strLevelArray = new StdArrayList();
        /// <summary>
        /// Field defaults differ from the fallbacks in CreateNBoxs, which apply only when a value
        /// drops below 1.
        /// </summary>
        protected double m_dGridWidth = 200;
        protected double m_dGridHeight = 200;
        /// <summary>
        /// Default gap of 40; CreateNBoxs substitutes 20 only when the value is below 1.
        /// </summary>
        protected double m_dGridDistance=40;
		#endregion
    }
}
