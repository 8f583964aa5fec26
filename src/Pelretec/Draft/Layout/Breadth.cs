/*
 * Draws a sheet frame as two rectangles. The inner one is Width by Height at Point, and the outer
 * one is widened on each side by the Border margins. When the file exists, it also shows a
 * background drawing placed at the outer corner. OnlyShowTemplate suppresses the frame but not the
 * background.
 */
using Pelretec.Draft.DraftCommon;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;
using System.IO;
namespace Pelretec.Draft.Layout
{
    public class Breadth : Cell
    {
        Thickness m_Border;
        private string m_strBackgroundFile;
        bool m_bOnlyShowTemplate;

        public string BackgroundFile
        {
            get { return m_strBackgroundFile; }
            set { m_strBackgroundFile = value; }
        }

        public Thickness Border
        {
            get { return m_Border; }
            set { m_Border = value; }
        }

        public bool OnlyShowTemplate
        {
            get { return m_bOnlyShowTemplate; }
            set { m_bOnlyShowTemplate = value; }
        }

        /// <summary>
        /// Returns null when no file is set or the resolved path does not exist, so a missing
        /// template simply shows nothing.
        /// </summary>
        private GmEntity CreateBackground()
        {
            if (BackgroundFile == null)
            {
                return null;
            }
            string path = PathConvert.GetFullpath(BackgroundFile);
            if (File.Exists(path) == false)
            {
                return null;
            }
            GmBlockRef blockRef = new GmBlockRef();
            blockRef.DwgFilePath = path;
            // Anchors the block at the outer frame's bottom-left corner, not at Point.
            blockRef.Pt3dCenterpos = new GePoint3d(this.Point.X - m_Border.Left, this.Point.Y - m_Border.Bottom, 0);
            return blockRef;
        }

        /// <summary>
        /// Both rectangles are traced from their bottom-left corner up, right, down and back to
        /// close.
        /// </summary>
        private GmEntity CreateBorder()
        {
            double dbX = this.Point.X;
            double dbY = this.Point.Y;
            double dbWidth = this.Width;
            double dbHeigth = this.Height;
            GmSet set = new GmSet();
            Gm3dPolyline poly = new Gm3dPolyline();

            poly.PointList.Add(new  GePoint3d(dbX, dbY, 0));
            dbY += dbHeigth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbX += dbWidth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbY -= dbHeigth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbX -= dbWidth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));

            set.Add(poly);

            poly = new Gm3dPolyline();
            poly.PolylineType = PolylineType.Polyline;
            // With Point (100, 50), a Left/Bottom/Right/Top border of 10/5/10/5 and a 200 by 100
            // cell, the outer rectangle starts at (90, 45) and measures 220 by 110.
            dbX = this.Point.X - this.m_Border.Left;
            dbY = this.Point.Y - this.m_Border.Bottom;
            dbWidth = m_Border.Left + m_Border.Right + Width;
            dbHeigth = m_Border.Bottom + m_Border.Top + Height;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbY += dbHeigth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbX += dbWidth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbY -= dbHeigth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            dbX -= dbWidth;
            poly.PointList.Add(new GePoint3d(dbX, dbY, 0));
            set.Add(poly);

            return set;
        }

        public override void Show(IGraphicSpace space)
        {
            if (this.OnlyShowTemplate == false)
            {
                space.Show(CreateBorder(), null);
            }
            space.Show(CreateBackground(), null);
        }
    }
}
