/*
 * DesPrimitive is the base body for design primitives. It keeps a display level range, a collision
 * type, a local name and a positive/negative flag, and exposes them to the property grid. Create,
 * Show, Update, Erase and Highlight all check ForbidShow first. When drawing is forbidden, the
 * owner is redrawn and this primitive's entity is removed under its full name. Otherwise the
 * entity is built by a factory, placed with the graphic parameters and shown, followed by the
 * children. Geometry comes from one key point at the local origin along local Z. SetCoorSystem
 * moves and turns the primitive onto a target point and direction. CopyPart copies simple-valued
 * properties that subclasses add.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Converters;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// 设计基本体的本体类
    /// </summary>
    public class DesPrimitive : DesignComponent, ILocalNameObject, IScaleable, IStretchable
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DesPrimitive()
        {
            // The level range always starts as two entries, [0,10], which the bound properties
            // below rely on.
            m_strLevelArray.Add(0);
            m_strLevelArray.Add(10);
        }

        #region 数据变量
        /// <summary>
        /// 本地变量
        /// </summary>
        protected string m_strLname;

        /// <summary>
        /// 显示的范围
        /// </summary>
        protected StdArrayList m_strLevelArray = new StdArrayList();

        /// <summary>
        /// 碰撞类型
        /// </summary>
        protected int m_nObstruct = 2;

        protected ObjectId m_strOrrf;
        #endregion

        #region 属性
        [NoCopy]
        [Browsable(false)]
        public virtual int LowerBoundOfLevels
        {
            get
            {
                // If the list doesn't have exactly two entries, the default lower bound 0 is
                // returned.
                if (m_strLevelArray == null || m_strLevelArray.Count != 2)
                {
                    return 0;
                }
                return (int)m_strLevelArray[0];
            }
            set
            {
                // The list is reset to [0,10] before writing, so setting 3 on a three-entry list
                // yields [3,10].
                if (m_strLevelArray == null || m_strLevelArray.Count != 2)
                {
                    m_strLevelArray.Clear();
                    m_strLevelArray.Add(0);
                    m_strLevelArray.Add(10);
                }
                m_strLevelArray[0] = value;
            }
        }

        [NoCopy]
        [Browsable(false)]
        public virtual int UpperBoundOfLevels
        {
            get
            {
                if (m_strLevelArray == null || m_strLevelArray.Count != 2)
                {
                    return 10;
                }
                return (int)m_strLevelArray[1];
            }
            set
            {
                // Same reset as the lower bound: setting 7 on a malformed list yields [0,7].
                if (m_strLevelArray == null || m_strLevelArray.Count != 2)
                {
                    m_strLevelArray.Clear();
                    m_strLevelArray.Add(0);
                    m_strLevelArray.Add(10);
                }
                m_strLevelArray[1] = value;
            }
        }

        /// <summary>
        /// 正负标识
        /// </summary>
        private bool m_isPlus = true;
        [Browsable(false)]
        public virtual bool IsPlus
        {
            get
            {
                return m_isPlus;
            }
            set
            {
                m_isPlus = value;
            }
        }

        [Description("设备基本体的关键点")]
        [DisplayName("关键点")]
        [Category("基本体属性")]
        [TypeConverter(typeof(PointSetConverter))]
        [ReadOnly(true)]
        public virtual GmPPoint[] PointSet
        {
            get
            {
                // Copies the point set into a fresh array, so editing the array does not affect
                // the primitive.
                IList<GmPPoint> pointList = GetPointSet();
                int n = pointList.Count;
                GmPPoint[] pts = new GmPPoint[n];
                for (int i = 0; i < n; ++i)
                {
                    pts[i] = pointList[i];
                }
                return pts;
            }
        }

        [Description("是一个整数区间,用来控制是否显示")]
        [DisplayName("显示标准")]
        [Category("基本体属性")]
        [RedrawWhenChanged]
        [TypeConverter(typeof(LevelConverter))]
        public virtual StdArrayList Level
        {
            get
            {
                // Returns the live list, so the lower and upper bound properties see changes made
                // through it.
                return m_strLevelArray;
            }
            set
            {
                m_strLevelArray = value;
            }
        }

        /// <summary>
        /// 本地名字
        /// </summary>
        [Description("本地名字，相对于父节点下的一个唯一标识")]
        [DisplayName("本地名字")]
        [Category("基本体属性")]
        public virtual string Lname
        {
            set
            {
                this.m_strLname = value;
            }
            get
            {
                return m_strLname;
            }
        }

        [Browsable(false)]
        public virtual int Obstruct
        {
            set
            {
                this.m_nObstruct = value;
            }
            get
            {
                return m_nObstruct;
            }
        }

        [Description("描述碰撞类型,没有碰撞为0,软碰撞为1,硬碰撞2")]
        [DisplayName("碰撞类型")]
        [Category("基本体属性")]
        [RedrawWhenChanged]
        [NoCopy]
        [TypeConverter(typeof(ObstructConvert))]
        public virtual string ObstructString
        {
            get
            {
                // Maps the integer collision type to and from display text through
                // ObstructConvert; the default is 2, hard collision.
                return ObstructConvert.ConvertTo(Obstruct);
            }
            set
            {
                Obstruct = Pelretec.Catalogue.CatalogueDomain.GM.ObstructConvert.ConvertTo(value);
            }
        }

        [Browsable(false)]
        public virtual ObjectId Orrf
        {
            set
            {
                m_strOrrf = value;
            }
            get
            {
                return m_strOrrf;
            }
        }
        #endregion
        /// <summary>
        /// 获取当前的表达式
        /// </summary>
        /// <returns></returns>
        protected override RepresentationFilter GetRepresentationFilter()
        {
            // The filter is filled from the global graphics settings, so every primitive uses the
            // same current representation; Level comes from the nozzle level setting.
            GSRepresentation gr = FrameWork.Application.Config.GraphicsSettings.Representation;
            RepresentationFilter filter = new RepresentationFilter();
            filter.CentreLine = gr.CentreLine;
            filter.HardObstruction = gr.HardObstruction;
            filter.SoftObstruction = gr.SoftObstruction;
            filter.NoObstruction = gr.NoObstruction;
            filter.Obstruction = gr.Obstruction;
            filter.Insulation = gr.Insulation;
            filter.Level = gr.LevelNozzle;
            filter.Negative = gr.Negative;
            filter.Positive = gr.Positive;
            filter.CentreLine = gr.CentreLine;
            filter.Tube = gr.Tube;
            return filter;
        }

        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            // Builds the geometric entity, converts it with the filter, then moves it into world
            // space with the primitive's transform.
            GmEntity gmEntity = DesPrimitiveFactory.Create(this);
            if (gmEntity == null)
            {
                return null;
            }
            IGrEntity grEntity = GrEntity.ConvertFrom(gmEntity, thePrimitiveFilter);
            if (grEntity != null)
            {
                grEntity.Transform(GetTransform(null));
            }
            return grEntity;
        }

        /// <summary>
        /// 基本体的创建
        /// </summary>
        /// <param name="space">当创建成功后存放的3d对象空间</param>
        /// <returns>可显示的对象</returns>
        public override IGrEntity Create(IGraphicSpace space)
        {
            // The shown entity is keyed by the full name, and both the erase calls
            // here and GraphicParam.Id use that same key.
            string enPsId = GetFullName();
            // A suppressed negative primitive asks its owner to redraw and removes its own entity
            // instead of drawing.
            if (ForbidShow())
            {
                if ((Owner as IDraw) != null)
                {
                    (Owner as IDraw).Create(space);
                }
                space.Erase(enPsId);
                return null;
            }
            RepresentationFilter theRepresentationFilter = GetRepresentationFilter();
            
            // The entity comes from EquipPrimitiveFactory. If none is built, any old shape under
            // this name is erased so nothing stale stays on screen.
            IGrEntity theEntity = CreateEntity(theRepresentationFilter);
            if (theEntity == null)
            {
                space.Erase(enPsId);
                return null;
            }
            GraphicParam theGraphicParam = GetGraphicParam();
            theGraphicParam.Id = enPsId;
            // The entity is placed with the same parameters that are shown with it; children are
            // drawn only after the parent succeeds.
            theEntity.Transform(theGraphicParam.Transform);
            space.Show(theEntity, theGraphicParam);
            CreateChild(space);
            return theEntity;
        }

        /// <summary>
        /// 基本体到3d模型的bulid的创建
        /// </summary>
        /// <param name="filter">表达式</param>
        /// <returns>可显示的对象</returns>
        public override IGrEntity CreateEntity(RepresentationFilter filter)
        {
            return EquipPrimitiveFactory.Create(filter,this);
        }

        /// <summary>
        /// 根据设置是是否删除
        /// </summary>
        /// <param name="space"></param>
        public override void Show(IGraphicSpace space)
        {
            if (ForbidShow())
            {
                if ((Owner as IDraw) != null)
                {
                    (Owner as IDraw).Show(space);
                }
                space.Erase(GetFullName());
                return;
            }
            // Unlike Create, this uses the parameterless CreateEntity, which goes through
            // DesPrimitiveFactory.
            GmEntity theEntity = CreateEntity();
            if (theEntity == null)
            {
                space.Erase(GetFullName());
                return;
            }
            space.Show(theEntity, GetGraphicParam());
            ShowChild(space);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="space"></param>
        public override void Erase(IGraphicSpace space)
        {
            // When suppressed, the owner is updated, and children are left alone.
            if (ForbidShow())
            {
                IDraw owner = Owner as IDraw;
                if (owner != null)
                {
                    owner.Update(space);
                }
                space.Erase(GetFullName());
                return;
            }
            space.Erase(GetFullName());
            EraseChild(space);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="space"></param>
        public override void Update(IGraphicSpace space)
        {
            if (ForbidShow())
            {
                if ((Owner as IDraw) != null)
                {
                    (Owner as IDraw).Update(space);
                }
                space.Erase(GetFullName());
                return;
            }
            // No null check here: whatever CreateEntity returns is passed to space.Update.
            GmEntity theEntity = CreateEntity();
            space.Update(theEntity, GetGraphicParam());
            UpdateChild(space);
        }

        /// <summary>
        /// 高亮
        /// </summary>
        /// <param name="space"></param>
        /// <param name="color"></param>
        public override void Highlight(IGraphicSpace space, Color color)
        {
            // A suppressed primitive highlights its owner instead of itself and its children.
            if (ForbidShow())
            {
                IDraw owner = Owner as IDraw;
                if (owner != null)
                {
                    owner.Highlight(space, color);
                }
                return;
            }
            // With no color given, the primitive's own color is used.
            if (color == null)
            {
                color = GetColor();
            }
            space.Highlight(GetFullName(), color);
            HighlightChild(space,color);
        }

        /// <summary>
        /// 否禁止显示
        /// </summary>
        /// <returns>如果正负定义为负,且设置为不可以显示负,则返回真</returns>
        public bool ForbidShow()
        {
            // True only for a negative primitive when the piping settings do not show negatives as
            // positive.
            return (!IsPlus) && (!FrameWork.Application.Config.GraphicsSettings.ForPiping.ShowNegtiveAsPositive);
        }

        /// <summary>
        /// 创建3d对象
        /// </summary>
        /// <returns></returns>
        public override GmEntity CreateEntity()
        {
            GmEntity en = DesPrimitiveFactory.Create(this);
            // When drawing is allowed, the entity is marked positive, so a negative primitive
            // shown as positive draws like a positive one. Otherwise it is returned unchanged.
            if (!ForbidShow())
            {
                if (en != null)
                {
                    en.IsPlus = true;
                }
                return en;
            }
            return en;
        }

        public override void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir)
        {
            // The key point is read before moving, and its location is translated onto the target
            // point.
            GmPPoint thePoint = GetPoint(nIndex);
            if (thePoint == null)
            {
                return;
            }

            GeAxis3d theLocalAxis = thePoint.Axis;
            GeTransformation3d theTranslation = GeTransformation3d.Translation(theLocalAxis.Location,point);

            TransformBy(theTranslation);
            GeDirection3d theLocalAxialAxis = thePoint.Axis.Direction;
            GeDirection3d theWorldAxialAxis = GeDirection3d.DZ;
            double angle = 0;
            // Parallel directions are split: the same direction needs no turn, and the opposite
            // direction needs a half turn about a perpendicular axis.
            if (dir.IsParallelTo(theLocalAxialAxis))
            {
                if (dir == theLocalAxialAxis)
                {
                    return;
                }
                //以点的切线为轴线，与该轴垂直的任一轴线为轴线旋转180
                theWorldAxialAxis = GetPerpendicularAxis(dir);
                angle = Math.PI;
            } 
            else 
            {
                // Otherwise, the turn is the angle between the directions about their cross
                // product, with the axis passing through the target point.
                angle = dir.AngleTo(theLocalAxialAxis);
                theWorldAxialAxis = theLocalAxialAxis.Crossed(dir);
            }
            GeTransformation3d theRotation = GeTransformation3d.Rotation(new GeAxis3d(point, theWorldAxialAxis), angle);
            TransformBy(theRotation);
        }

        /// <summary>
        /// 得到一个法线方向值
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        private GeDirection3d GetPerpendicularAxis(GeDirection3d axis)
        {
            GeDirection3d theDirX = GeDirection3d.DX;
            GeDirection3d theDirY = GeDirection3d.DY;
            GeDirection3d theDirZ = GeDirection3d.DZ;
            // The local axes are taken into world space, so the checks below compare against the
            // primitive's current orientation.
            theDirX.Transform(GetTransform(null));
            theDirY.Transform(GetTransform(null));
            theDirZ.Transform(GetTransform(null));
            // Each case returns an axis perpendicular to a parallel input: X gives Y, Y gives X
            // and Z gives Y; any other input falls back to world Z.
            if (axis.IsParallelTo(theDirX))
            {
                return theDirY;
            }
            if (axis.IsParallelTo(theDirY))
            {
                return theDirX;
            }
            if (axis.IsParallelTo(theDirZ))
            {
                return theDirY;
            }
            return GeDirection3d.DZ;
        }

        /// <summary>
        /// 与其他的id联结
        /// </summary>
        /// <param name="connectedComp"></param>
        /// <param name="oldConnectedComp"></param>
        public override void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp)
        {
        }

        /// <summary>
        /// 获取当前的捕捉点
        /// </summary>
        /// <returns></returns>
        public override IList<GmPPoint> GetSnapPointSet()
        {
            // Snap and connect points are both the single key point from GetPointSet.
            return GetPointSet();
        }

        /// <summary>
        /// 获得连接点
        /// </summary>
        /// <returns></returns>
        public override IList<GmPPoint> GetConnectPointSet()
        {
            return GetPointSet();
        }

        /// <summary>
        /// 获取当前的点集
        /// </summary>
        /// <returns></returns>
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> pl = new List<GmPPoint>();
            // The base primitive has one key point, number 0.
            pl.Add(GetPoint(0));
            return pl;
        }

        /// <summary>
        /// 根据编号引出相应的点
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public override GmPPoint GetPoint(int nIndex)
        {
            GePoint3d origin = GePoint3d.Origin;
            // GetPoint ignores nIndex: it always returns the local origin and local Z axis carried
            // into world space.
            GePoint3d ptWorld = origin.Transformed(GetTransform(null));
            GeDirection3d theAxis = DirZ.Transformed(GetTransform(null));
            GmPPoint theResult = new GmPPoint();
            theResult.Number = 0;
            theResult.Axis = new GeAxis3d(ptWorld, theAxis);

            return theResult;
        }

        #region Copy

        /// <summary>
        /// Lazily filled and shared by every subclass: the names of DesPrimitive's own public
        /// properties, which CopyPart skips.
        /// </summary>
        private static IList<string> m_BasePropertyList;

        /// <summary>
        /// 复制部分属性,复制每个类自己定义的属性,包括自己和基类的;不包括从DesignComponent和NodeObject类继承的属性
        /// </summary>
        /// <param name="obj">复制部分属性的对象</param>
        public virtual void CopyPart(NodeObject obj)
        {
            // Both objects must be of exactly the same runtime type, so a subclass can't copy from
            // its base.
            if (GetType() != obj.GetType())
            {
                throw new Exception("对象的类型不同，不能执行CopyPart功能");
            }
            //以下的代码把DesPrimitive里面定义的属性不进行复制
            if (m_BasePropertyList == null)
            {
                m_BasePropertyList = new List<string>();
                Type t = typeof(DesPrimitive);
                PropertyInfo[] basePropertyInfo = t.GetProperties();
                foreach (PropertyInfo pi in basePropertyInfo)
                {
                    //不知道为什么有的子类没有重载Pos,DirY,DirZ的set方法
                    if (pi.Name != "Pos" && pi.Name != "DirY" && pi.Name != "DirZ")
                    {
                        m_BasePropertyList.Add(pi.Name);
                    }
                }
            }

            PropertyInfo[] propertyInfo = obj.GetType().GetProperties();
            foreach (PropertyInfo pi in propertyInfo)
            {
                // Only readable, writable properties whose setter takes one value are eligible; an
                // indexer setter takes an extra index and is excluded.
                if (m_BasePropertyList.IndexOf(pi.Name) == -1 &&
                    pi.CanWrite && pi.CanRead && pi.GetSetMethod().GetParameters().Length <= 1)
                {
                    object prop = pi.GetGetMethod().Invoke(obj, null);

                    // Only null, value-type and string values are copied; other reference values
                    // are skipped, so lists such as Level are not shared.
                    if (prop == null || prop is ValueType || prop is string)
                    {
                        object[] o = { prop };
                        pi.GetSetMethod().Invoke(this, o);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="trans"></param>
        public override void Scale(GeTransformation3d trans)
        {
            // The subclass data is scaled first through the ScaleData hook, which is empty here,
            // and then the base scales the placement.
            ScaleData(trans);
            base.Scale(trans);
        }
        /// <summary>
        /// 缩放数据
        /// </summary>
        protected virtual void ScaleData(GeTransformation3d trans)
        {
        }
        #region IStretchable 成员

        public virtual void Stretch(GmPPoint ptResult)
        {
            // Both Stretch overloads throw here, so a subclass must override them before
            // stretching works.
            throw new Exception("The method or operation is not implemented.");
        }

        public virtual void Stretch(double scale)
        {
            throw new Exception("The method or operation is not implemented.");

        }

        public virtual void Lengthen(GmPPoint ptResult)
        {
            // Lengthen forwards to Stretch, so it throws unless Stretch(GmPPoint) is overridden.
            Stretch(ptResult);
        }
        #endregion
    }
}
