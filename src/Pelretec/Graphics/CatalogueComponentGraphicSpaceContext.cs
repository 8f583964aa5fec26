/*
 * Turns a geometric model entity into a drawable graphic entity using the current representation
 * filters. When a graphic parameter is supplied, it replaces whatever was registered under the
 * parameter's id in the host space and applies the parameter's transform, color and design data.
 * The result is then added to the model space. Unlike the default context, it keeps no cache of
 * built graphics.
 */
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics
{
    public sealed class CatalogueComponentGraphicSpaceContext : AbstractGraphicSpaceContext
    {
        public CatalogueComponentGraphicSpaceContext(GraphicSpace theHostSpace)
            : base(theHostSpace)
        {
        }

        public override void Show(IGrEntity entity, GraphicParam param)
        {
        }

        public override void Show(GmEntity entity, GraphicParam param)
        {
            // The four current representation filters are combined pairwise into one AND filter,
            // so a primitive must pass all four to be converted.
            IPrimitiveFilter filter = new AndPrimitiveFilter(
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PipeLevelFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.ObstructionFilter),
                        new AndPrimitiveFilter(GraphicsSettings.CurrentGraphicsSettings.Representation.PositiveNegativeFilter, GraphicsSettings.CurrentGraphicsSettings.Representation.RepresentationModeFilter)
                        ); 
            IGrEntity gMDraw = GrEntity.ConvertFrom(entity,filter);
            if (gMDraw == null)
            {
                return;
            }
            if (param != null)
            {
                HostSpace.Erase(param.Id);
                
                gMDraw.Transform(param.Transform);
                gMDraw.Color = param.Color;
                PELRETECObjectData pData = new PELRETECObjectData();
                pData.IdDesc = param.XData;
                gMDraw.DesignData = pData;
                HostSpace.AddOrSetEntity(param.Id, gMDraw);
            }
            gMDraw.AddToModelSpace();
        }

    }


}
