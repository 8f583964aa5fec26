/*
 * Converts geometric model entities into graphic entities, registers them under their id in the
 * host space and adds them to the model space, logging any exception instead of throwing it.
 * Design-component sets with ids of the form =digits/digits are cached per filter and per
 * geometric entity, so showing one again clones the stored graphic instead of rebuilding it. Make
 * chooses the conversion from the entity kind and the requested representation. The shared tail of
 * Show applies the parameter's transform, color and design data.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics
{
    public sealed class DefaultGraphicSpaceContext : AbstractGraphicSpaceContext
    {
        /// <summary>
        /// The outer key is the combined representation filter and the inner key is the geometric
        /// entity; each value keeps the built graphic together with the parameter it was first
        /// shown with.
        /// </summary>
        private Dictionary<IPrimitiveFilter, Dictionary<GmEntity, GrEntityItem>> InternalCache;

        public DefaultGraphicSpaceContext(GraphicSpace theHostSpace)
            : base(theHostSpace)
        {
            InternalCache = new Dictionary<IPrimitiveFilter, Dictionary<GmEntity, GrEntityItem>>();
        }

        public override void Show(IGrEntity entity, GraphicParam param)
        {
        }

        public override void Show(GmEntity entity, GraphicParam param)
        {
            try
            {
                IGrEntity gMDraw = null;
                #region 动态图元缓存
                // Example: a GmSet shown as DesignComponent with id =12/3 takes the cached path,
                // while id 12/3 or a Solid3d representation goes straight to Make.
                if ((entity is GmSet) && (param != null) && (param.EntityRepresentation == GrEntityRepresentation.DesignComponent) && (Regex.IsMatch(param.Id,@"^=\d+/\d+$")))
                {
                    IPrimitiveFilter filter = new AndPrimitiveFilter(
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PipeLevelFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.ObstructionFilter),
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PositiveNegativeFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.RepresentationModeFilter)
                        ); 
                    Dictionary<GmEntity, GrEntityItem> EntityItem;
                    // The filter is built anew on each call, so whether this lookup hits depends
                    // on the equality that AndPrimitiveFilter defines.
                    if (this.InternalCache.TryGetValue(filter, out EntityItem))
                    {
                        GrEntityItem ItemValue;
                        if (EntityItem.TryGetValue(entity, out ItemValue))//Found
                        {
                            // The cached object is the same instance that was transformed during
                            // its first registration below, so its clone carries that old
                            // transform; applying the inverse returns it to local coordinates
                            // before the new parameter's transform is applied.
                            gMDraw = ItemValue.TheEntity.Clone() as IGrEntity;
                            gMDraw.Transform(ItemValue.TheGraphicParam.Transform.Inverted());
                        }
                        else
                        {
                            gMDraw = DefaultGraphicSpaceContext.Make(entity, param);
                            try
                            {
                                if (gMDraw != null)
                                {
                                    // Wrapped in try so that a failing Add, such as a duplicate
                                    // key, is logged while the newly made graphic is still shown.
                                    EntityItem.Add(entity, new GrEntityItem(gMDraw, param));
                                }
                            }
                            catch (System.Exception e)
                            {
                                ErrorManager.Error(e);
                            }
                        }
                    }
                    else
                    {
                        gMDraw = DefaultGraphicSpaceContext.Make(entity, param);
                        try
                        {
                            if (gMDraw != null)
                            {
                                // For the first graphic under this filter, a new inner map is
                                // created and stored only when Make produced something, so a null
                                // result leaves no empty entry.
                                EntityItem = new Dictionary<GmEntity, GrEntityItem>();
                                EntityItem.Add(entity, new GrEntityItem(gMDraw, param));
                                this.InternalCache.Add(filter, EntityItem);
                            }
                        }
                        catch (System.Exception e)
                        {
                            ErrorManager.Error(e);
                        }
                    }
                }
                else
                {
                    gMDraw = DefaultGraphicSpaceContext.Make(entity, param);
                }
                #endregion
                if (gMDraw == null)
                {
                    return;
                }
                if (param != null)
                {
                    // Erasing the id first removes any graphic drawn earlier for the same element
                    // before the new one is registered under that id.
                    HostSpace.Erase(param.Id);
                    
                    gMDraw.Transform(param.Transform);
                    gMDraw.Color = param.Color;
                    PELRETECObjectData pData = new PELRETECObjectData();
                    pData.IdDesc = param.XData;
                    gMDraw.DesignData = pData;
					HostSpace.AddOrSetEntity(param.Id, gMDraw);
                }
                // This line is also reached with a null parameter; such a graphic is added to the
                // model space without being registered in the host space.
                gMDraw.AddToModelSpace();
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        private static IGrEntity Make(
            GmEntity entity
            , GraphicParam param
            )
        {
            try
            {
                // Without a parameter, the entity is converted unfiltered, whatever its kind.
                if (param == null)
                {
                    return GrEntity.ConvertFrom(entity);
                }
                IPrimitiveFilter filter = new AndPrimitiveFilter(
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PipeLevelFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.ObstructionFilter),
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PositiveNegativeFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.RepresentationModeFilter)
                        ); 
                // A GmSet with a representation other than DesignComponent or Solid3d, or an
                // entity that is neither a GmSet nor a GmPrimitive, falls through to return null.
                if (entity is GmSet)
                {
                    if (param.EntityRepresentation == GrEntityRepresentation.DesignComponent)
                    {
                        return new GrDesignComponentPortion((GmSet)entity, filter);
                    }
                    else if (param.EntityRepresentation == GrEntityRepresentation.Solid3d)
                    {
                        // The Solid3d path converts the whole set without the representation
                        // filter.
                        return GrEntitySet.ConvertFrom((GmSet)entity);
                    }
                }
                else
                {
                    if (entity is GmPrimitive)
                    {
                        return GrEntity.ConvertPrimitiveFrom((GmPrimitive)entity, filter);
                    }
                }
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
            return null;
        }

        /// <summary>
        /// Pairs a built graphic with the parameter whose transform is later inverted on a cache
        /// hit.
        /// </summary>
        private struct GrEntityItem
        {
            public IGrEntity TheEntity;
            public GraphicParam TheGraphicParam;
            public GrEntityItem(IGrEntity aEntity, GraphicParam aGraphicParam)
            {
                this.TheEntity = aEntity;
                this.TheGraphicParam = aGraphicParam;
            }
        }
    }


}
