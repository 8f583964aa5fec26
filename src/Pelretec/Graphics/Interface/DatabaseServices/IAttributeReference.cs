/*
 * Attribute reference built on IDBText; unlike IAttributeDefinition, its constant, preset,
 * verifiable and position-lock flags are read-only here.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IAttributeReference : IDBText
    {
        bool Invisible { get; set; }
        bool IsConstant { get; }
        bool IsPreset { get; }
        bool IsVerifiable { get; }
        bool LockPositionInBlock { get; }
        int FieldLength { get; set; }
        string Tag { get; set; }
        /// <summary>
        /// One overload takes only the block transform; the other also names an
        /// IAttributeDefinition.
        /// </summary>
        void SetAttributeFromBlock(GeTransformation3d blockTransform);
        void SetAttributeFromBlock(IAttributeDefinition definition, GeTransformation3d blockTransform);
    }
}
