/*
 * Provides the base for design-tree nodes that carry a local coordinate frame and a color and that
 * drive their children's display. Pos, DirY and DirZ are stored relative to the owner node.
 * GetTransform chains them up through every DesignNodeObject owner to reach world coordinates,
 * while the WCS-based setters, TransformBy, MirrorBy and Scale invert the owner's transform to
 * write world values back as local ones. GetColor resolves the effective color by ColorMethod and
 * delegates to owners where needed. The display methods fan out to child DesignNodeObjects and
 * skip primitives that forbid showing; derived classes such as DesignComponent override them to
 * draw their own geometry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

using Pelretec.PropertyEditor.Attributes;

using Pelretec.Design.Primitives;



namespace Pelretec.Design
{
    /// <summary>
    /// 设计基类
    /// </summary>
    public class DesignNodeObject :
           NodeObject,
           IDraw,
           IScaleable,
           IHasCoordinate
    {
        #region 属性
        /// <summary>
        /// 坐标系原点
        /// </summary>
        [RedrawWhenChanged]
        [Category("方位")]
        [DisplayName("位置")]
        [Description("设计元件中心点的笛卡尔坐标")]
        public virtual GePoint3d Pos
        {
            // Stored in the owner's coordinate frame, not in world coordinates; SetPos and GetPos
            // do the conversion.
            get { return m_pos;}
            set { m_pos = value;}
        }

        /// <summary>
        /// 坐标系Y轴的方向向量
        /// </summary>
        [Description("节点坐标系Y轴分量")]
        [Category("方位")]
        [DisplayName("Y轴方向")]
        [RedrawWhenChanged]
        public virtual GeDirection3d DirY
        {
            get{ return m_dirY;}
            set
            {
                // A zero direction is replaced by the default Y axis, so a zero value assigned
                // here does not reach the frame built from DirY and DirZ.
                if (value == GeDirection3d.DOrigin)
                    m_dirY = GeDirection3d.DY;
                else
                m_dirY = value;
            }
        }

        /// <summary>
        /// 坐标系的Z轴方向向量
        /// </summary>
        [Category("方位")]
        [RedrawWhenChanged]
        [DisplayName("Z轴方向")]
        [Description("节点坐标系Z轴分量")]
        public virtual GeDirection3d DirZ
        {
            get { return m_dirZ; }
            set
            {
                // Same guard as DirY, falling back to the default Z axis.
                if (value == GeDirection3d.DOrigin)
                    m_dirZ = GeDirection3d.DZ;
                else
                    m_dirZ = value;
            }
        }

        /// <summary>
        /// 定义坐标系
        /// </summary>
        [NoCopy]
        [Browsable(false)]
        public virtual GeCoordinateSystem3d Ori
        {
            set
            {
                // Only the axes are taken and the frame's location is ignored, so Pos keeps its
                // value; both axes pass through the zero guards above.
                DirY = value.YDirection;
                DirZ = value.Direction;
            }
        }

        /// <summary>
        /// 标高
        /// </summary>
        [RedrawWhenChanged]
        [NoCopyAttribute]
        [Category("方位")]
        [DisplayName("标高")]
        [Description("世界坐标系下的高度")]
        public virtual double Elevation
        {
            get 
            {
                // Reads Z from the full world transform, so the elevation includes every owner's
                // offset and not just the local Pos.
                return GetTransform(null).TranslationPart.Z;
            }
            set 
            {
                // Moves the node along world Z by the difference through TransformBy; for example,
                // setting an elevation of 100 to 150 translates by +50 and leaves X, Y and the
                // axes unchanged.
                double dOld = Elevation;
                double dNew = value;

                TransformBy(GeTransformation3d.Translation(GeVector3d.ZAxis * (dNew - dOld)));
            }
        }
        #endregion

        /// <summary>
        /// 创建设计节点锁定和解锁对象
        /// </summary>
        /// <returns></returns>
        protected override BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForDesi();
        }

        #region 构建
        [Browsable(false)]
        public virtual Color Color
        {
            get
            {
                // Returns the stored instance itself, so a caller that changes it changes this
                // node's color.
                return m_Color;
            }
            set
            {
                // Components are copied into the existing instance instead of replacing it, so
                // references handed out by the getter stay tied to this node.
                m_Color.Red = value.Red;
                m_Color.Green = value.Green;
                m_Color.Blue = value.Blue;
                m_Color.ColorMethod = value.ColorMethod;
            }
        }

        [RedrawWhenChanged]
        [DisplayName("颜色")]
        [Description("图形的显示颜色")]
        [Category("基本属性")]
        public virtual System.Drawing.Color ColorTemp
        {
            get
            {
                // Maps to an opaque System.Drawing color built from red, green and blue; no alpha
                // is stored.
                if (this.Color == null)
                {
                    return System.Drawing.Color.White;
                }
                else
                	return System.Drawing.Color.FromArgb(this.Color.Red, this.Color.Green, this.Color.Blue);
            }
            set
            {
                // Only red, green and blue are written; the alpha of the value is dropped, and
                // ColorMethod stays as it was.
                if (this.Color != null)
                {
                    this.Color.Red = value.R;
                    this.Color.Green = value.G;
                    this.Color.Blue = value.B;
                }
            }
        }
        
        [DisplayName("颜色类型")]
        [Category("基本属性")]
        [Description("颜色类型:\n如果是ByOwner,则本身的颜色无效，获取的是父节点的有效颜色；\n如果是BySetting，则本身的颜色无效，获取的是配置中对应节点的颜色；\n如果是ByColor,则本身的颜色有效")]
        public virtual ColorMethod ColorMethod
        {
            get
            {
                return this.Color.ColorMethod;
            }

            set
            {
                this.Color.ColorMethod = value;
            }
        }        
        
        /// <summary>
        /// Returns the effective color of the object. This method will go up
        /// the object tree to the first level object that does not have
        /// ColorMethod.ByOwner as its ColorMethod.
        /// </summary>
        /// <returns>Returns the effective color.</returns>
        public virtual Color GetColor()
        {
            // ByColor returns a clone of the node's own color, so the caller cannot alter m_Color.
            if (m_Color.ColorMethod == ColorMethod.ByColor)//按照自身的属性来设置颜色
            {
                return m_Color.Clone() as Color;
            }
            else if (m_Color.ColorMethod == Graphics.GeometricModel.ColorMethod.BySetting)//使用配置中对象所在层次的颜色
            {
                // BySetting asks the settings hook, and a setting that itself says ByOwner is
                // resolved from the owner chain instead.
                Graphics.GeometricModel.Color BySettingColor = GetColorBySetting();
                if (BySettingColor.ColorMethod == Graphics.GeometricModel.ColorMethod.ByOwner)
                {
                    return GetColorByOwner();
                }
                else
                {
                    return BySettingColor;
                }
            }
            else
            {
                // ByOwner, and any other method, uses the owner's effective color.
                return GetColorByOwner();
            }
        }

        /// <summary>
        /// 返回owner的颜色
        /// </summary>
        /// <returns>owner的颜色</returns>
        private Color GetColorByOwner()
        {
            // Recurses up through DesignNodeObject owners until one resolves a color; a ByOwner
            // node whose owner is not a DesignNodeObject yields a clone of its own stored color.
            if (Owner is DesignNodeObject)
            {
                return (Owner as DesignNodeObject).GetColor();
            }
            else
            {
                return m_Color.Clone() as Color;
            }
        }

        /// <summary>
        /// 使用配置中对象所在层次的颜色
        /// </summary>
        /// <returns>颜色</returns>
        protected virtual Color GetColorBySetting()
        {
            // Base hook that defers to the owner; an override that returns a color with ByOwner
            // sends GetColor back to the owner chain.
            return GetColorByOwner();
        }
        #endregion

        /// <summary>
        /// 获取在世界坐标系下本对象由节点坐标系到WCS的转换矩阵.其中的笛卡尔坐标系和方向均是世界坐标系下的向量
        /// </summary>
        /// 注释说明：判断type是否是对象基类的类型，是的话跳出；不是的话获取自己笛卡尔坐标的变换矩阵
        /// 获取自己节点坐标系原点的转化矩阵，根据自布点和方向向量解析节点坐标系下的转换矩阵然后逆（逆对应的应该是从本地坐标系到上级节点坐标系下的转换矩阵）
        /// 获取OWNER转换矩阵，判断Owner是设计节点类型，递归返回本对象由节点坐标系到WCS的转换矩阵
        /// <param name="type">基类的类型</param> 
        /// <returns></returns>
        public virtual GeTransformation3d GetTransform(Type type = null)
        {

            // With type null, GetType() never equals it, so the full chain to world coordinates is
            // built; when this node's type equals type, identity is returned and no owner above it
            // is visited.
            GeTransformation3d geTransformation3d = GeTransformation3d.Identity;
            if (GetType() != type)
            {
                // Local-to-owner frame: origin Pos, Z axis DirZ, and X axis DirY crossed with
                // DirZ.
                geTransformation3d = GeTransformation3d.Transformation(
                    new GeGeneralCoordinateSystem3d(Pos, DirZ, DirY.Crossed(DirZ)),
                    GeGeneralCoordinateSystem3d.WCS);
                DesignNodeObject designNodeObject = Owner as DesignNodeObject;
                if (designNodeObject != null)
                {
                    // The owner's transform is applied after the local one, so a point moves from
                    // this frame into the owner's frame and then upward; with a type given, the
                    // chain stops at the first owner of that type, and the result is relative to
                    // that owner's frame.
                    geTransformation3d = designNodeObject.GetTransform(type) * geTransformation3d;
                }
            }
            return geTransformation3d;
        }

        /// <summary>
        /// 设置在WCS下的坐标
        /// </summary>
        /// <param name="pos">在World Coordinate System下的坐标</param>
        public virtual void SetPos(GePoint3d pos)
        {
            DesignNodeObject designOwner = Owner as DesignNodeObject;
            if (designOwner == null)
            {
                // Without a design owner, the local frame is the world frame, and the value is
                // stored as is.
                Pos = pos;
                return;
            }
            var geTransformation3d = designOwner.GetTransform(null);
            // Inverting the owner's world transform maps the world point into the owner's frame;
            // for example, an owner translated to (100,0,0) with no rotation turns a world
            // (150,0,0) into a Pos of (50,0,0).
            geTransformation3d.Invert();
            Pos = pos.Transformed(geTransformation3d);
        }

        /// <summary>
        /// 取得WCS下的坐标
        /// </summary>
        /// <returns>WCS下的坐标</returns>
        public virtual GePoint3d GetPos()
        {
            DesignNodeObject designOwner = Owner as DesignNodeObject;
            if (designOwner == null)
            {
                return Pos;
            }
             // Reverse of SetPos: the local Pos is carried through the owner's world transform.
             return Pos.Transformed(designOwner.GetTransform(null));
        }

        /// <summary>
        /// 根据给出的坐标系来设置本节点坐标系的信息
        /// </summary>
        /// <param name="Coord3d">坐标系</param>
        public virtual void SetCoordinateSystem(GeCoordinateSystem3d Coord3d)
        {
            // The location becomes Pos and is read as owner-relative like the axes, which pass
            // through the zero-direction guards.
            Pos = Coord3d.Location;
            DirZ = Coord3d.Direction;
            DirY = Coord3d.YDirection;
        }

        /// <summary>
        /// 返回本节点坐标系
        /// </summary>
        /// <returns>本节点坐标系</returns>
        public virtual GeCoordinateSystem3d GetCoordinateSystem()
        {
            // Rebuilds the frame from the stored axes with X as DirY crossed with DirZ, matching
            // the local part of GetTransform.
            return new GeCoordinateSystem3d(Pos, DirZ, DirY.Crossed(DirZ));
        }

        /// <summary>
        /// 根据World Coordinate System去设置节点坐标系信息
        /// </summary>
        /// <param name="Coord3d">World Coordinate System下的坐标系</param>
        public virtual void SetCoordinateSystemByWCS(GeCoordinateSystem3d Coord3d)
        {
            DesignNodeObject Powner = Owner as DesignNodeObject;

            GeTransformation3d trans = GeTransformation3d.Identity;

            if (Powner != null)
            {
                trans = Powner.GetTransform(null);
            }
            GeTransformation3d transInv = trans.Inverted();

            // The world frame is mapped into the owner's frame before storing, the same conversion
            // SetPos does for a point.
            GeCoordinateSystem3d result3D = Coord3d.Transformed(transInv);
            
            SetCoordinateSystem(result3D);
        }

        /// <summary>
        /// 按世界坐标系下的变换矩阵变换本节点坐标系
        /// </summary>
        /// <param name="trans">变换矩阵</param>
        public virtual void TransformBy(GeTransformation3d trans)
        {
            DesignNodeObject Powner = Owner as DesignNodeObject;

            GeTransformation3d OwnerTrans = GeTransformation3d.Identity;

            if (Powner != null)
            {
                OwnerTrans = Powner.GetTransform(null);
            }
            GeTransformation3d transInv = OwnerTrans.Inverted();
            
            // OwnerTrans now becomes this node's current world frame: the owner's transform times
            // the local frame.
            OwnerTrans = OwnerTrans *
                GeTransformation3d.Transformation(
                GetCoordinateSystem(),
                GeGeneralCoordinateSystem3d.WCS);
            
            // The world-space trans is applied to the current world frame, then the owner's
            // inverse brings the result back into owner coordinates, so reapplying the owner
            // transform gives a world frame of trans times the old world frame.
            GeTransformation3d newTrans=transInv * trans  * OwnerTrans;

            SetCoordinateSystem(newTrans.ToCoordinateSystem());
        }

        /// <summary>
        /// 根据偏移坐标移动
        /// </summary>
        /// <param name="vOffset">偏移矢量</param>
        public virtual void TransformBy(GeVector3d vOffset)
        {
            TransformBy(GeTransformation3d.Translation(vOffset));
        }
        
        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="trans">The trans.</param>
        public virtual void MirrorBy(GeTransformation3d trans)
        {
            // The world placement before the move, needed both by AdjustForMirror and for placing
            // the children.
            GeTransformation3d oldTrans = GetTransform(null);

            TransformBy(trans);

            //镜像重新调整
            AdjustForMirror(trans,oldTrans);

            //对子节点进行调整
            GeTransformation3d currentTrans = this.GetTransform(null);
            // Each design child gets trans × oldTrans × inverse(currentTrans); since its world
            // frame is currentTrans × local, the child's TransformBy lands it at trans × oldTrans
            // × local, the image of where it was before the parent moved, whatever the parent's
            // own frame now is.
            foreach (NodeObject current in SubObjects)
            {
                if (current is DesignNodeObject)
                {
                    (current as DesignNodeObject).MirrorBy(trans * oldTrans * currentTrans.Inverted());
                }
            }
        }

        /// <summary>
        /// Empty hook that derived nodes can override to correct their frame after a mirror; it
        /// receives the mirror transform and the world transform from before the move.
        /// </summary>
        protected virtual void AdjustForMirror(GeTransformation3d trans,GeTransformation3d oldTrans)
        {
            
        }
        #region 可视化相关操作
        /// <summary>
        /// 禁止显示某个对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected virtual bool ForbidShow(NodeObject obj)
        {
            // Only a DesPrimitive can be hidden this way; this base check returns false for any
            // other node.
            DesPrimitive des = obj as DesPrimitive;
            return des != null && des.ForbidShow();
        }

        /// <summary>
        /// 递归获得子节点的三维显示表示
        /// </summary>
        /// <returns>三维显示表示</returns>
        protected virtual GrEntitySet GetGraphicRepresentationForChildren(IPrimitiveFilter thePrimitiveFilter)
        {
            IGrEntity geometry = null;
            GrEntitySet geometrySet = new GrEntitySet();
            // Only direct DesignNodeObject children are visited; each child's own
            // GetGraphicRepresentation decides whether to go deeper.
            foreach (NodeObject current in SubObjects)
            {
                DesignNodeObject designNodeObject = current as DesignNodeObject;
                if (designNodeObject != null)
                {
                    geometry = designNodeObject.GetGraphicRepresentation(thePrimitiveFilter);

                    if (geometry != null)
                    {
                        geometrySet.Items.Add(geometry);                        
                    }
                }
            }

            //如果geometrySet是空的话，归0，方便别的地方判断
            if(geometrySet.Items.Count==0)
            {
                return null;
            }
            else
            return geometrySet;
        }

        /// <summary>
        /// The base node has no links and returns null.
        /// </summary>
        public virtual IList<IDraw> GetLink()
        {
            return null;
        }
        
        public virtual IGrEntity Create(IGraphicSpace space)
        {
            //材料树的预加载
            Accessor.GetTree(m_id);
            //进度条
            ProgressBarManager.AutoChangeScale(this, string.Format("正在显示{0}...", GetPdmsName()));
            // The base node draws nothing of its own and returns null after asking each child to
            // create itself.
            return CreateChild(space);
        }

        public virtual IGrEntity CreateChild(IGraphicSpace space)
        {
            // Children for which ForbidShow is true are skipped, non-design nodes are ignored, and
            // the children's return values are discarded.
            foreach (NodeObject current in SubObjects)
            {
                if (!ForbidShow(current))
                {
                    DesignNodeObject designNodeObject = current as DesignNodeObject;
                    if (designNodeObject != null)
                    {
                        designNodeObject.Create(space);
                    }
                }
            }
            return null;
        }
        
        protected virtual void ShowChild(IGraphicSpace space)
        {
            foreach (NodeObject current in SubObjects)
            {
                if (!ForbidShow(current))
                {
                    DesignNodeObject designNodeObject = current as DesignNodeObject;
                    if (designNodeObject != null)
                    {
                        designNodeObject.Show(space);
                    }
                }
            }
        }

        protected virtual void UpdateChild(IGraphicSpace space)
        {
            foreach (NodeObject current in SubObjects)
            {
                if (!ForbidShow(current))
                {
                    DesignNodeObject designNodeObject = current as DesignNodeObject;
                    if (designNodeObject != null)
                    {
                        designNodeObject.Update(space);
                    }
                }
            }
        }

        protected virtual void EraseChild(IGraphicSpace space)
        {
            // Erasing skips forbidden children as the show paths do, so it only reaches entities
            // those paths could have drawn.
            foreach (NodeObject current in SubObjects)
            {
                if (!ForbidShow(current))
                {
                    DesignNodeObject designNodeObject = current as DesignNodeObject;
                    if (designNodeObject != null)
                    {
                        designNodeObject.Erase(space);
                    }
                }
            }
        }

        protected virtual void HighlightChild(IGraphicSpace space, Color color)
        {
            foreach (NodeObject current in SubObjects)
            {
                if (!ForbidShow(current))
                {
                    DesignNodeObject designNodeObject = current as DesignNodeObject;
                    // Proxy nodes are left out of highlighting, in addition to forbidden ones.
                    if (designNodeObject != null && !designNodeObject.IsProxy())
                    {
                        designNodeObject.Highlight(space, color);
                    }
                }
            }
        }

        /// <summary>
        /// 获得显示的三维表示
        /// </summary>
        /// <returns>三维表示</returns>
        public virtual IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            // A node with no displayable children returns null rather than an empty set.
            return GetGraphicRepresentationForChildren(thePrimitiveFilter);
        }

        public virtual void Show(IGraphicSpace space)
        {
            //材料树的预加载
            Accessor.GetTree(m_id);
            //进度条
            ProgressBarManager.AutoChangeScale(this, string.Format("正在显示{0}...", GetPdmsName()));
            ShowChild(space);
        }

        public virtual void Update(IGraphicSpace space)
        {
            UpdateChild(space);
        }

        public virtual void Erase(IGraphicSpace space)
        {
            EraseChild(space);
        }

        public virtual void Highlight(IGraphicSpace space,Color color)
        {
            HighlightChild(space, color);
        }

        public virtual GraphicParam GetGraphicParam()
        {
            string fullName = GetFullName();
            GraphicParam gp = new GraphicParam();
            gp.Id = fullName;
            //颜色需要复制一份,否则在切换数据库后,对象以黑色并且不选中的状态下出现
            gp.Color = new Color(GetColor());
            // The full name goes into XData as well as the id, so a drawn entity carries the
            // node's name.
            gp.XData = fullName;
            gp.Transform = GetTransform(null);
            return gp;
        }

        public virtual void Scale(GeTransformation3d trans)
        {
            // Only the position is scaled at this level; DirY and DirZ are untouched, so the
            // orientation is kept.
            GeTransformation3d trans4Node = GetTransform(null);

            GePoint3d oldPos = GetPos();

            // The world position is scaled first, for example a scale of 2 about the origin moves
            // world (10,0,0) to (20,0,0), and then SetPos converts it back to owner coordinates.
            GePoint3d newPos = trans * oldPos;
            //设置在世界坐标系下的坐标
            SetPos(newPos);

            if (SubObjects.Count > 0)
            {
                GeTransformation3d trans4Node2 = GetTransform(null);

                // Children get trans × old world transform × inverse of the new one, so each
                // child's current world placement maps to where the scale would have put its
                // placement before this node moved.
                trans = trans * trans4Node * trans4Node2.Inverted();
                
                foreach (NodeObject current in SubObjects)
                {
                    // Children that are not IScaleable are left unchanged.
                    if(current is IScaleable)
                    {
                        (current as IScaleable).Scale(trans);
                    }
                }
            }
        }

        public virtual void Scale(GePoint3d basePoint,double dScale)
        {
            // Turns the base point and factor into a scaling transform and scales through the
            // overload above.
            Scale(GeTransformation3d.Scaling(basePoint,dScale));
        }

        #endregion

        #region 一些节点类型下的辅助方法

        /// <summary>
        /// 如果owner是个DesignNodeObject，则返回它的矩阵；如果不是的话，就返回个单位矩阵
        /// </summary>
        /// <returns>默认Transform矩阵</returns>
        protected virtual GeTransformation3d GetOwnerTransform()
        {
            GeTransformation3d ownerTransform = GeTransformation3d.Identity;

            if (Owner is DesignNodeObject)
            {
                ownerTransform =
                    (Owner as DesignNodeObject).GetTransform(null);
            }

            return ownerTransform;
        }

        /// <summary>
        /// 本地坐标系原点坐标
        /// </summary>
        protected GePoint3d m_pos = GePoint3d.Origin;

        /// <summary>
        /// Y轴的方向
        /// </summary>
        protected GeDirection3d m_dirY = new GeDirection3d(0, 1, 0);

        /// <summary>
        /// Z轴的方向
        /// </summary>
        protected GeDirection3d m_dirZ = new GeDirection3d(0, 0, 1);
        
        /// <summary>
        /// 颜色
        /// </summary>
        private Color m_Color = new Color(GlobalConfig.Instance.ColorConfig.DefaultColor);
        #endregion
    }
}
