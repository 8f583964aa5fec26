/*
 * Describes a multi-line text entity placed at Location, with width, height, rotation, direction
 * vectors, flow direction, line spacing and attachment point. ActualHeight, ActualWidth and
 * BoundingPoints are read-only. AttachmentMovingLocation has only a setter, so its value can't be
 * read back.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    using System.Collections.Generic;
    using Pelretec.Graphics.GeometricProcessor;

    public interface IMText : IEntity
    {
        double ActualHeight { get; }
        double ActualWidth { get; }
        double LineSpacingFactor { get; set; }
        double TextHeight { get; set; }
        double Width { get; set; }
        double Rotation { get; set; }
        string Contents { get; set; }
        GePoint3d Location { get; set; }
        GeVector3d XDirection { get; set; }
        GeVector3d Normal { get; set; }
        FlowDirection FlowDirection { get; set; }
        LineSpacingStyle LineSpacingStyle { get; set; }
        AttachmentPoint Attachment { get; set; }
        AttachmentPoint AttachmentMovingLocation { set; }
        IObjectId TextStyle { get; set; }      
        IList<GePoint3d> BoundingPoints { get; }
        GeVector3d LocationToActualBottomLeftPoint { get; }
    }
}
