/*
 * Groups Border tags under a Borders element, keyed by their position so each side holds at most
 * one border. AttachAttribute moves parsed child tags from SubTags into the dictionary, and
 * DettachAttribute moves them back before the base class handles the children.
 */
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    public class Borders : Tag
    {
        private Dictionary<BorderPosition, Border> m_mapPositionBorders = new Dictionary<BorderPosition, Border>();

        /// <summary>
        /// Reading a position with no border returns null, and assigning replaces any border
        /// already stored there.
        /// </summary>
        public Border this[BorderPosition position]
        {
            get { 
                Border border = null;
                m_mapPositionBorders.TryGetValue(position, out border);
                return border;
            }
            set { m_mapPositionBorders[position] = value; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (BorderPosition pos in m_mapPositionBorders.Keys)
            {
                yield return m_mapPositionBorders[pos];
            }
        }

        /// <summary>
        /// Because the dictionary is keyed by Position, a later child with the same position
        /// replaces an earlier one. SubTags is emptied so the dictionary becomes the only holder.
        /// </summary>
        protected override void AttachAttribute()
        {
            AttachChildren();
            Border border;
            foreach (Tag tag in SubTags)
            {
                border = tag as Border;
                m_mapPositionBorders[border.Position] = border;
            }
            SubTags.Clear();
        }

        /// <summary>
        /// Moves the borders back into SubTags and empties the dictionary before DettachChildren
        /// runs.
        /// </summary>
        protected override void DettachAttribute()
        {
            foreach (BorderPosition position in m_mapPositionBorders.Keys)
            {
                AddSubTag(m_mapPositionBorders[position]);
            }
            m_mapPositionBorders.Clear();
            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder builder = new StringBuilder(64);
            builder.Append('\t', nLayer);
            builder.Append("<Borders>");
            builder.Append(ChildrenToXML(nLayer));
            builder.Append('\t', nLayer);
            builder.Append("</Borders>");
            return builder.ToString();
        }
    }
}
