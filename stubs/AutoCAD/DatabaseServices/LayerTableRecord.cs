// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord):
// a layer: its color, linetype, line weight, transparency and states.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class LayerTableRecord : SymbolTableRecord
    {
        Color m_color = Color.FromColorIndex(ColorMethod.ByAci, 7);

        public LayerTableRecord() { }

        public Color Color { get { return m_color; } set { m_color = value; } }
        public EntityColor EntityColor { get { return new EntityColor(m_color.ColorMethod, m_color.ColorIndex); } }
        public string Description { get; set; }
        public bool IsFrozen { get; set; }
        public bool IsLocked { get; set; }
        public bool IsOff { get; set; }
        public bool IsPlottable { get; set; } = true;
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public ObjectId LinetypeObjectId { get; set; }
        public string PlotStyleName { get; set; }
        public ObjectId PlotStyleNameId { get; set; }
        public Transparency Transparency { get; set; } = new Transparency(255);
        public bool ViewportVisibilityDefault { get; set; } = true;

        /// <summary>True when an entity of its database lies on the layer, or it is the current layer.</summary>
        public bool IsUsed
        {
            // This is worked out afresh on every read, so GenerateUsageData need not come first;
            // in AutoCAD, IsUsed reports only what the last GenerateUsageData call found.
            get
            {
                if (Database == null)
                    return false;
                if (Database.Clayer == ObjectId)
                    return true;
                foreach (ObjectId bid in Database.BlockTable)
                    foreach (ObjectId eid in (BlockTableRecord)bid.Object)
                    {
                        Entity e = eid.Object as Entity;
                        if (e != null && string.Equals(e.Layer, Name, System.StringComparison.OrdinalIgnoreCase))
                            return true;
                    }
                return false;
            }
        }
    }
}
