/*
 * Swept solids hold their shape as child loops, and each loop holds vertices; the abstract base
 * here works only through that tree. Copying runs the base copy first, then pairs the loops of
 * both objects by index and copies each vertex's radius and position across. Scaling walks the
 * same tree and multiplies every vertex position. The revolution subclass adds only a type code
 * and a sweep angle.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Design.Equip;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.Primitives
{
    /// <summary>
    /// 几何扫调体
    /// </summary>
    public abstract class DesSweptSolid : DesPrimitive
    {
        /// <summary>
        /// Children are paired purely by index, so both objects must keep their loops and vertices
        /// in the same order. Only the first min(source, destination) entries are visited: 3 source
        /// loops against 2 destination loops copies into 2, and 5 vertices against 4 copies 4.
        /// Pairs whose types don't match are skipped silently.
        /// </summary>
        public override void CopyPart(NodeObject obj)
        {
            base.CopyPart(obj);
            NodeObject destObj = this;
            int nDest = destObj.SubObjects.Count;
            int nSource = obj.SubObjects.Count;
            int temp = nSource < nDest ? nSource : nDest;
            for (int i = 0; i < temp; i++)
            {
                object objSource = obj.SubObjects[i];
                object objDest = destObj.SubObjects[i];
                if ((objSource is DesLoop) && (objDest is DesLoop))
                {
                    var destloop = objDest as DesLoop;
                    var temploop = objSource as DesLoop;
                    // nDest and nSource are reused here for vertex counts. The loop bound was
                    // already captured in temp, so this does not change how many loops are
                    // visited.
                    nDest = destloop.SubObjects.Count;
                    nSource = temploop.SubObjects.Count;
                    int vertexCount = nSource < nDest ? nSource : nDest;
                    for (int j = 0; j < vertexCount; j++)
                    {
                        objSource = temploop.SubObjects[j];
                        objDest = destloop.SubObjects[j];
                        if ((objSource is DesVertex) && (objDest is DesVertex))
                        {
                            var destVertex = objDest as DesVertex;
                            var sourceVertex = objSource as DesVertex;

                            destVertex.Fradius = sourceVertex.Fradius;
                            destVertex.Pos = sourceVertex.Pos;
                        }
                    }
                }
            }
        }

        protected override void ScaleData(GeTransformation3d trans)
        {
            double dbScale = trans.ScaleFactor;
            foreach (NodeObject  obj in SubObjects)
            {
                if (obj is DesLoop)
                {
                    var loop = obj as DesLoop;
                    foreach (NodeObject vertexobj in loop.SubObjects)
                    {
                        if (vertexobj is DesVertex)
                        {
                            var vertex = vertexobj as DesVertex;
                            // With factor 2, a vertex at (10, 0, 5) ends at (20, 0, 10).
                            vertex.Pos = vertex.Pos * dbScale;
                        }
                    }
                }
            }
        }
    }

    #region DesRevolution
    /// <summary>
    /// 旋转体
    /// </summary>
    public class DesRevolution : DesSweptSolid
    {
        /// <summary>
        /// Backing store for Angle; nothing in this class converts or range-checks it.
        /// </summary>
        protected double m_nAngle;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DesRevolution()
        {
            Type = "REVO";
        }
        /// <summary>
        /// 角度
        /// </summary>
        [DisplayName("角度")]
        [Description("旋转体的旋转角度")]
        [Category("几何尺寸")]
        [RedrawWhenChanged]
        public virtual double Angle { get { return m_nAngle; } set { m_nAngle = value; } }
    }
    #endregion
}
