namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// How a model colour is decided: by its layer, its block, its own RGB value, its owner
    /// element, or the colour settings for the element's kind.
    /// </summary>
    public enum ColorMethod
    {
        ByLayer,
        ByBlock,
        ByColor,
        ByOwner,
        BySetting,
        // by the CAD system's colour index, or none (TranslatorForAcad)
        ByAci,
        None,
        // the choices of the colour settings (GlobalColorConfigControl)
        DefineColor,
        RgbValue,
        RgbValue100
    }
}
