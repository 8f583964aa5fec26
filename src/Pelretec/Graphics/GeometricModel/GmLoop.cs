using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// A closed outline given by its vertices in order; each vertex may carry a corner radius.
    /// </summary>
    public class GmLoop : GmEntity
    {
        private IList<GmVertex> m_Vertexs = new List<GmVertex>();

        public GmLoop()
        {
        }

        public IList<GmVertex> Vertexs
        {
            get { return m_Vertexs; }
        }

        public int Count
        {
            get { return m_Vertexs.Count; }
        }

        public void Append(GmVertex vertex)
        {
            m_Vertexs.Add(vertex);
        }

        /// <summary>
        /// Equal when the vertices are equal pair by pair in the same order and the base flag
        /// matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            GmLoop aLoop = obj as GmLoop;
            if (aLoop == null)
                return false;
            int iLen = m_Vertexs.Count;
            if (iLen != aLoop.m_Vertexs.Count)
                return false;
            for (int i = 0; i < iLen; i++)
            {
                if (!object.Equals(m_Vertexs[i], aLoop.m_Vertexs[i]))
                    return false;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Moves every vertex location; the corner radii stay as they are.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            foreach (GmVertex aVertex in m_Vertexs)
            {
                aVertex.Location = aVertex.Location.Transformed(form);
            }
        }
    }
}
