/*
 * Shows a cell as a reference to a DWG file. Show builds a GmBlockRef from BlockPath and the
 * cell's Width and Height, centres it on the cell and passes it to the graphic space.
 * MeasureOverride always reports the cell's own size.
 */
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 一个dwg文件路径
    /// </summary>
    public class DWGBlockCell : Layout.Cell
    {
        private string m_strBlockPath;
        public string BlockPath 
        {
            get
            {
                return m_strBlockPath;
            }
            set
            {
                m_strBlockPath = value;
            }
        }
 
        public override void Show(Pelretec.Graphics.GeometricModel.IGraphicSpace space)
        {
            GmBlockRef newGmBlockRef = new GmBlockRef();
            newGmBlockRef.DwgFilePath = BlockPath;
            newGmBlockRef.Width = Width;
            newGmBlockRef.Height = Height;
            // The centre is Point plus half the size. For example, Point (10, 20) with a 40 × 30
            // cell gives (30, 35, 0).
            newGmBlockRef.Pt3dCenterpos = new GePoint3d(Point.X + Width / 2, Point.Y + Height / 2, 0);
            space.Show(newGmBlockRef, null);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(this.Width, this.Height);
        }
    }
}
