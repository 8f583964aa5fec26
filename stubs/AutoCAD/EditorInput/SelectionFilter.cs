// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.SelectionFilter): which entities a selection takes: (0, type name) and (8, layer) pairs, all of which must match.
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class SelectionFilter
    {
        readonly TypedValue[] m_values;

        public SelectionFilter(TypedValue[] value)
        {
            m_values = value;
        }

        public TypedValue[] GetFilter() { return (TypedValue[])m_values.Clone(); }

        /// <summary>Type names and layer names may list alternatives separated by commas; * matches all.</summary>
        internal bool Accepts(Entity entity)
        {
            foreach (TypedValue tv in m_values)
            {
                string pattern = Convert.ToString(tv.Value);
                if (tv.TypeCode == 0 && !Matches(pattern, entity.GetRXClass().DxfName))
                    return false;
                if (tv.TypeCode == 8 && !Matches(pattern, entity.Layer))
                    return false;
            }
            return true;
        }

        static bool Matches(string pattern, string name)
        {
            foreach (string p in pattern.Split(','))
                if (p.Trim() == "*" || string.Equals(p.Trim(), name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }
}
