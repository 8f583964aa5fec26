using System.Drawing.Design;

namespace Pelretec.Graphics.GeometricModel.DesignTypeEditor
{
    /// <summary>
    /// The property-grid editor named for GmLeader.TextSet; the set itself is edited through its
    /// expandable properties.
    /// </summary>
    public class GmTextSetEditor : UITypeEditor
    {
    }
}
