namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The kinds of catalogue primitive a geometry set holds: Util.GetPrimitiveType gives the kind
    /// of a GT primitive, Util.NewPrimitive makes a new one of a kind, and the geometry set form
    /// offers them in its type column. Undefined is the kind of none of them.
    /// </summary>
    public enum PrimitiveType
    {
        Undefined,
        Box,
        CircularTorus,
        Cone,
        Disc,
        Dish,
        Extrusion,
        ImpliedBoxing,
        LCylinder,
        Line,
        Pyramid,
        RectangularTorus,
        Revolution,
        SCylinder,
        SlopeEndCylinder,
        Snout,
        Sphere,
        Tubing
    }
}
