/*
 * Places a leader's text box beside its first vertex so the text stays visible, using the shared
 * Arrangementor to claim free space. ArrangeLocation sizes the box from the longest text line and
 * the line count. GetDimPos turns the last vertex and the attachment into the box centre they
 * currently imply, and the Arrangementor returns a claimed position along the direction from the
 * first vertex toward that centre. SetDimPos then rebuilds the leader as one segment from the
 * first vertex to the box point nearest it, and resets the attachment to match. Vertexts and
 * AttachmentType are rewritten in place, so both are read before SetDimPos runs.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;

namespace Pelretec.Draft.Arrangement
{
    /// <summary>
    /// leader的自动布局
    /// 因为文字总是内部布局没有满足需求，文字都需要在可视范围内
    /// 计算文字外计算区域
    /// </summary>
    public class ArrangementLeader: Arrangement
    {
        private Graphics.GeometricModel.GmLeader m_leader;
        public ArrangementLeader(GmLeader leader)
            : base(leader)
        {
            m_leader = leader;
        }

        protected override GePoint3d[] GetBorder(Arrangementor arrangementor)
        {
            return null;
        }

        /// <summary>
        /// Measures the text box, claims a free spot for it and registers that spot, so later
        /// arrangements through the same Arrangementor avoid it. Needs at least one vertex.
        /// </summary>
        protected override void ArrangeLocation(Arrangementor arrangementor)
        {
            double dwidth, dheight;
            // Starts as a single space, so a text replaces it only if it has two or more
            // characters; the longest line by character count sets the width.
            string textMax = " ";
            foreach (GmText text in m_leader.TextSet.Texts)
            {
                if (text.Context.Length > textMax.Length)
                {
                    textMax = text.Context;
                }
            }
            DraftCommon.TextWidthManager.GetTextSize(textMax, out dwidth, out dheight);
            dwidth = dwidth + 1;
            // The measured height is dropped: the box height is the set's actual height plus one
            // unit and half a unit per extra line, e.g. ActualHeight 6 with three lines gives 6 +
            // 1 + 1 = 8.
            dheight = m_leader.TextSet.ActualHeight + 1 + (m_leader.TextSet.Texts.Count - 1) * 0.5;
            GePoint3d firstVert = m_leader.Vertexts[0];
            GePoint3d vert = m_leader.Vertexts[m_leader.Vertexts.Count - 1];
            // The last vertex read above is replaced by the box centre implied by the current
            // attachment.
            vert = GetDimPos(dwidth, dheight);
            double dLen = 4 + Math.Pow(dwidth * dwidth + dheight * dheight, 0.5) / 2;
            // Search distance is four units plus half the box diagonal, at least 8; e.g. a 6 × 8
            // box has diagonal 10, giving 4 + 5 = 9.
            dLen = dLen < 8 ? 8 : dLen;
            double dAngle = Math.PI;
            GeDirection3d planeDirect = new GeDirection3d(new GeVector3d(firstVert, vert));
            GePoint3d persistent = arrangementor.ClaimRectangle(firstVert, dwidth, dheight, planeDirect, dLen, dAngle);
            arrangementor.AddPersistent(persistent, dwidth, dheight);

            // The first vertex is passed as the leader's start and the claimed position as the new
            // box centre.
            SetDimPos(firstVert, persistent, dwidth, dheight);
        }
        /// <summary>
        /// 获取文字外计算区域
        /// </summary>
        /// <param name="dWidth"></param>
        /// <param name="dHeight"></param>
        /// <returns></returns>
        private GePoint3d GetDimPos(double dWidth, double dHeight)
        {
            // Treats the last vertex as the attachment point of a dWidth × dHeight box and returns
            // the box centre by stepping half a width or height away from the named side; e.g.
            // TopLeft with a 10 × 6 box at (100, 50) gives (105, 47). Attachment values missing
            // from the switch leave the vertex as the centre.
            double dHalfWidth = dWidth / 2;
            double dHalfHeight = dHeight / 2;

            GePoint3d firstVert = m_leader.Vertexts[0];
            GePoint3d vert = m_leader.Vertexts[m_leader.Vertexts.Count - 1];
            // MiddleCenter is turned into TopLeft on the leader itself, not just for this calculation.
            if (m_leader.AttachmentType == AttachmentType.MiddleCenter)
            {
                m_leader.AttachmentType = AttachmentType.TopLeft;
            }
            switch (m_leader.AttachmentType)
            {
                case AttachmentType.BottomCenter:
                    vert.Y = vert.Y + dHalfHeight;
                    break;
                case AttachmentType.BottomLeft:
                    vert.X = vert.X + dHalfWidth;
                    vert.Y = vert.Y + dHalfHeight;
                    break;
                case AttachmentType.BottomRight:
                    vert.X = vert.X - dHalfWidth;
                    vert.Y = vert.Y + dHalfHeight;
                    break;
                case AttachmentType.MiddleLeft:
                    vert.X = vert.X + dHalfWidth;
                    break;
                case AttachmentType.MiddleRight:
                    vert.X = vert.X - dHalfWidth;
                    break;
                case AttachmentType.TopCenter:
                    vert.Y = vert.Y - dHalfHeight;
                    break;
                case AttachmentType.TopLeft:
                    vert.X = vert.X + dHalfWidth;
                    vert.Y = vert.Y - dHalfHeight;
                    break;
                case AttachmentType.TopRight:
                    vert.X = vert.X - dHalfWidth;
                    vert.Y = vert.Y - dHalfHeight;
                    break;
            }
            return vert;
        }

        /// <summary>
        /// 转化路线为可布局路线
        /// </summary>
        /// <param name="ptPersistent"></param>
        /// <param name="ptCenter"></param>
        /// <param name="dWidth"></param>
        /// <param name="dHeight"></param>
        private void SetDimPos(GePoint3d ptPersistent,GePoint3d ptCenter,double dWidth,double dHeight)
        {
            // Eight candidate end points on the box around ptCenter, all at Z = 0: corners 0–3,
            // then the top, left, right and bottom edge midpoints 4–7; this index order must match
            // the attachment switch below.
            double dHalfWidth = dWidth / 2;
            double dHalfHeight = dHeight / 2;
            GePoint3d[] points = new GePoint3d[8];
            points[0] = new GePoint3d(ptCenter.X - dHalfWidth, ptCenter.Y + dHalfHeight, 0);
            points[1] = new GePoint3d(ptCenter.X + dHalfWidth, ptCenter.Y + dHalfHeight, 0);
            points[2] = new GePoint3d(ptCenter.X - dHalfWidth, ptCenter.Y - dHalfHeight, 0);
            points[3] = new GePoint3d(ptCenter.X + dHalfWidth, ptCenter.Y - dHalfHeight, 0);
            points[4] = new GePoint3d(ptCenter.X , ptCenter.Y + dHalfHeight, 0);
            points[5] = new GePoint3d(ptCenter.X - dHalfWidth, ptCenter.Y, 0);
            points[6] = new GePoint3d(ptCenter.X + dHalfWidth, ptCenter.Y, 0);
            points[7] = new GePoint3d(ptCenter.X , ptCenter.Y - dHalfHeight, 0);
            
            int index = 0;//距离文字最近的距离点的下标
            double dLength = ptPersistent.DistanceTo(points[0]);//距离文字最近的距离
            // Keeps the candidate nearest ptPersistent; the strict less-than keeps the lower index
            // on a tie, so a corner wins over a midpoint. E.g. centre (0, 0), a 10 × 6 box and
            // ptPersistent (−20, 10): point 0 at (−5, 3) is about 16.6 away, point 5 at (−5, 0)
            // about 18.0, so index 0 and TopLeft are chosen.
            for (int i = 1; i < points.Length; i++)
            {
                double t = ptPersistent.DistanceTo(points[i]);
                if (t < dLength)
                {
                    index = i;
                    dLength = t;
                }
            }

            // Any intermediate vertices are dropped; the leader becomes one segment from the first
            // vertex to the chosen box point.
            m_leader.Vertexts.Clear();
            m_leader.Vertexts.Add(ptPersistent);
            m_leader.Vertexts.Add(points[index]);

            // The attachment type is set from the chosen box point: the box point
            // the leader ends at.
            switch (index)
            {
                case 0:
                    m_leader.AttachmentType = AttachmentType.TopLeft;
                    break;
                case 1:
                    m_leader.AttachmentType = AttachmentType.TopRight;
                    break;
                case 2:
                    m_leader.AttachmentType = AttachmentType.BottomLeft;
                    break;
                case 3:
                    m_leader.AttachmentType = AttachmentType.BottomRight;
                    break;
                case 4:
                    m_leader.AttachmentType = AttachmentType.TopCenter;
                    break;
                case 5:
                    m_leader.AttachmentType = AttachmentType.MiddleLeft;
                    break;
                case 6:
                    m_leader.AttachmentType = AttachmentType.MiddleRight;
                    break;
                case 7:
                    m_leader.AttachmentType = AttachmentType.BottomCenter;
                    break;
            }
        }
    }
}
