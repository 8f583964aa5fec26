namespace Pelretec.SpecTransaction.EditService
{
    /// <summary>
    /// Grid column widths in pixels.
    /// </summary>
    public enum COLUMNWIDTH
    {
        eWidth70 = 70,
        eWidth80 = 80,
        eWidth90 = 90
    }
}
