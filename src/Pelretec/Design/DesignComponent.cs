/*
 * Defines the abstract base for design components: subclasses supply geometry and connection
 * points, and this class turns that geometry into displayable entities. Every display path starts
 * from CreateEntity. Its result is either wrapped or converted into an IGrEntity and placed with
 * the world transform from GetTransform, or it is handed to the graphic space together with a
 * GraphicParam. Every call into the graphic space uses GetFullName as the id, so Create, Show,
 * Update, Erase and Highlight all act on the same drawn entity. Create, Show and Update erase that
 * entity when no geometry can be built. UnConnect clears connectivity through a property named
 * Cref, found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;


namespace Pelretec.Design
{
    /// <summary>
    /// Represents the who category of design components which include Branch and Equipment.
    /// </summary>
    public abstract class DesignComponent : DesignNodeObject, IPPointComponent, ICloneable
    {
        /// <summary>
        /// Builds the component's geometry, or returns null when it cannot be built; every display
        /// path below calls it first and treats null as nothing to draw.
        /// </summary>
        public abstract GmEntity CreateEntity();

        /// <summary>
        /// Subclass hook used by Create, which applies the world transform from the GraphicParam to
        /// the returned entity afterwards.
        /// </summary>
        public abstract IGrEntity CreateEntity(RepresentationFilter filter);

        //每个Design Component都应该有自己的连接点...
        public abstract IList<Graphics.GeometricModel.GmPPoint> GetPointSet();

        /// <summary>
        /// 仅从连接点集合中返回
        /// </summary>
        /// <returns></returns>
        public abstract IList<Graphics.GeometricModel.GmPPoint> GetConnectPointSet();

        /// <summary>
        /// 仅从吸附点集合中返回
        /// </summary>
        /// <returns></returns>
        public abstract IList<Graphics.GeometricModel.GmPPoint> GetSnapPointSet();

        /// <summary>
        /// 根据点索引获取点坐标系
        /// </summary>
        /// <param name="nIndex">点号</param>
        /// <returns>Coordinate object at connection point</returns>
        public abstract Graphics.GeometricModel.GmPPoint GetPoint(int nIndex);

        /// <summary>
        /// Sets the coordinate sytem of specified connect point.
        /// </summary>
        /// <param name="nIndex">index</param>
        /// <param name="point">location point</param>
        /// <param name="dir">direction</param>
        public abstract void SetCoorSystem(int nIndex, GePoint3d point, GeDirection3d dir);

        /// <summary>
        /// Connects to other node object.Update connectivity info.
        /// </summary>
        /// <param name="connectedComp">node object to be connected.</param>
        /// <param name="oldConnectedComp">connected node object before a connection happens.</param>
        public abstract void ConnectTo(NodeObject connectedComp, NodeObject oldConnectedComp);

        /// <summary>
        /// Gets the representation filter
        /// </summary>
        /// <returns>RepresentationFilter</returns>
        protected virtual RepresentationFilter GetRepresentationFilter()
        {
            // Builds a fresh filter from the current graphics settings on each call, so a settings
            // change takes effect on the next Create; the Level flag comes from the LevelPipe
            // setting.
            GSRepresentation gSRepresentation = Application.Config.GraphicsSettings.Representation;
            RepresentationFilter representationFilter = new RepresentationFilter();
            representationFilter.CentreLine = gSRepresentation.CentreLine;
            representationFilter.HardObstruction = gSRepresentation.HardObstruction;
            representationFilter.SoftObstruction = gSRepresentation.SoftObstruction;
            representationFilter.NoObstruction = gSRepresentation.NoObstruction;
            representationFilter.Obstruction = gSRepresentation.Obstruction;
            representationFilter.Insulation = gSRepresentation.Insulation;
            representationFilter.Level = gSRepresentation.LevelPipe;
            representationFilter.Negative = gSRepresentation.Negative;
            representationFilter.Positive = gSRepresentation.Positive;
            representationFilter.CentreLine = gSRepresentation.CentreLine;
            representationFilter.Tube = gSRepresentation.Tube;
            return representationFilter;
        }
        
        /// <summary>
        /// 获得三维显示对象
        /// </summary>
        /// <returns>三维显示对象</returns>
        public override IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            GmEntity entity = this.CreateEntity();

            if (entity == null)//没有拉伸点等信息时，不显示
            {
                return null;
            }

            IGrEntity rep = null;

            // A GmSet becomes a GrDesignComponentPortion built from the whole set, and any other
            // entity goes through GrEntity.ConvertFrom with the same filter.
            GmSet gSet = entity as GmSet;

            if (gSet != null)
            {
                rep = new GrDesignComponentPortion(entity as GmSet, thePrimitiveFilter);
            }
            else
            {
                rep = GrEntity.ConvertFrom(entity, thePrimitiveFilter);
            }

            //Set the position according to the primitive's detailed info.
            if (rep != null)
            {
                // GetTransform(null) walks every DesignNodeObject owner, so the entity is placed
                // in world coordinates rather than relative to its owner.
                rep.Transform(GetTransform(null));
            }

            return rep;
        }

        /// <summary>
        /// 每次换数据库之后会调用Create
        /// </summary>
        public override IGrEntity Create(IGraphicSpace space)
        {
            try
            {
                // GetGraphicParam already supplies the world transform and a copied effective
                // color for the space.
                GraphicParam gp = this.GetGraphicParam();
                // This uses the plain full name, the same id used by Show, Update and Erase, so
                // entities drawn here are replaced and erased by those.
                gp.Id = this.GetFullName();

                // Resolves to the abstract RepresentationFilter overload, since the argument has
                // exactly that type, rather than to the IPrimitiveFilter overload defined further
                // down.
                IGrEntity rep = this.CreateEntity(this.GetRepresentationFilter());

                if (rep == null)//没有拉伸点等信息时，不显示
                {
                    // Erasing by the same id removes a drawing left by an earlier call when the
                    // geometry can no longer be built.
                    space.Erase(gp.Id);
                    return null;
                }

                // Placement is applied to the entity itself before showing, using the same world
                // transform that gp carries.
                rep.Transform(gp.Transform);

                space.Show(rep, gp);

                return rep;
            }
            catch (Exception exception)
            {
                // Errors are reported and swallowed, returning null, so a failing component does
                // not abort the parent's CreateChild loop over its siblings.
                ErrorManager.Error(exception);
                return null;
            }
        }

        /// <summary>
        /// 父类方法。需要子类Branch、Equipment重写CreateEntity方法
        /// </summary>
        /// <param name="space"></param>
        public override void Show(IGraphicSpace space)
        {
            try
            {
                GmEntity entity = this.CreateEntity();

                if (entity == null)//没有拉伸点等信息时，不显示
                {
                    space.Erase(this.GetFullName());
                    return;
                }

                // Unlike Create, the raw geometry is passed as is, with its placement carried in
                // the GraphicParam transform instead of being applied here.
                space.Show(entity, this.GetGraphicParam());
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        public override void Update(IGraphicSpace space)
        {
            try
            {
                GmEntity entity = this.CreateEntity();
                if (entity == null)//没有拉伸点等信息时，不显示
                {
                    // Update also erases, so an edit that leaves no buildable geometry removes the
                    // old drawing.
                    space.Erase(this.GetFullName());

                    return;
                }

                space.Update(entity, this.GetGraphicParam());                
            }
            catch (Exception exception)
            {
                ErrorManager.Error(exception);
            }
        }

        public override void Erase(IGraphicSpace space)
        {
            space.Erase(this.GetFullName());
        }

        public override void Highlight(IGraphicSpace space, Color color)
        {
            // A null color falls back to the effective color from GetColor, which may come from an
            // owner or from the settings.
            if (color != null)
            {
                space.Highlight(this.GetFullName(), color);
            }
            else
            {              
                space.Highlight(this.GetFullName(), this.GetColor());
            }
        }

        /// <summary>
        /// 根据参数生成实例设计directed elem 对象
        /// </summary>
        /// <returns>三维显示对象</returns>
        public IGrEntity CreateEntity(IPrimitiveFilter filter)
        {
            // Follows the same steps as GetGraphicRepresentation: a GmSet is wrapped, other
            // entities are converted with the given filter, and the result is placed with the
            // world transform.
            GmEntity entity = this.CreateEntity();

            if (entity == null)//没有拉伸点等信息时，不显示
            {
                return null;
            }

            IGrEntity rep = null;

            GmSet gSet = entity as GmSet;

            if (gSet != null)
            {
                rep = new GrDesignComponentPortion(entity as GmSet, filter);
            }
            else
            {
                rep = GrEntity.ConvertFrom(entity, filter);
            }

            //Set the position according to the primitive's detailed info.

            if (rep != null)
            {
                rep.Transform(GetTransform(null));
            }

            return rep;
        }

        /// <summary>
        /// 取消连接的时候,需要修改模型关系
        /// </summary>
        /// <param name="oldConnectedComp"></param>
        protected void UnConnect(NodeObject oldConnectedComp)
        {
            PropertyInfo pi = null;
            // Looks up a public property named Cref on the runtime type; a component type without
            // one returns early and leaves oldConnectedComp untouched as well.
            pi = this.GetType().GetProperty("Cref");
            if (pi == null)
            {
                return;
            }

            object obj = null;
            obj = pi.GetValue(this, null);
            // The property is only written when it currently holds a value.
            if (obj != null)
            {
                pi.SetValue(this, null, null);
            }

            if (oldConnectedComp == null)
            {
                return;
            }

            // The old partner's Cref is looked up on its own runtime type, so the two components
            // need not share a type.
            pi = oldConnectedComp.GetType().GetProperty("Cref");
            if (pi == null)
            {
                return;
            }
            pi.SetValue(oldConnectedComp, null, null);
        }
    }
}
