/*
 * Annotation kinds numbered 0 to 3; NoAnnotation is 3, so the default value is MText, not
 * NoAnnotation.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum AnnotationType 
    {
        MText,
        FeatureControlFrame,
        BlockRef,
        NoAnnotation,
    }
}
