/*
 * Groups GmText lines stacked with a fixed gap and treats them as one block. It works out the
 * block's overall height, its width as that of the widest line, and the corner position implied by
 * its attachment point. Setting Color pushes the same color to every member text. TransformBy
 * transforms only the member texts and leaves the set's own Location, Normal and Direction
 * unchanged.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public class GmTextSet : GmPrimitive
    {
        public override Color Color
        {
            get  
            {
                return base.Color; 
            }
            set
            {
                // Every text gets the same Color instance; texts added afterwards keep their own
                // color.
                base.Color = value;
                foreach (GmText gmText in m_Texts)
                {
                    gmText.Color = value;
                }
            }
        }

        private Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint m_AttType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.TopLeft;
        private GePoint3d m_Location;
        private GeDirection3d m_Normal = GeDirection3d.DZ;
        private GeDirection3d m_Direction = GeDirection3d.DX;
        /// <summary>
        /// The gap between lines is shared by every set and has no setter, so it is fixed at 0.5.
        /// </summary>
        private static  double m_dOffset = 0.5;
        private IList<GmText> m_Texts = new List<GmText>();

        public   static double OffsetDistance
        {
            get { return m_dOffset; }
        }

        /// <summary>
        /// This returns the live list, so adding through it has the same effect as Add.
        /// </summary>
        public IList<GmText> Texts 
        {
            get { return m_Texts; }
        }

        public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint AttachmentType
        {
            get { return m_AttType; }
            set { m_AttType = value; }
        }

        public GePoint3d Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        public GeDirection3d Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }

        public GeDirection3d Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public double ActualHeight
        {
            get 
            {
                double dHeight = 0;
                int iCount = m_Texts.Count;
                // The gap is added after every line except the last. For example, three lines of
                // height 2.5 give 2.5 + 0.5 + 2.5 + 0.5 + 2.5 = 8.5, and an empty set gives 0.
                for (int i = 0; i < iCount; i++)
                {
                    GmText text = m_Texts[i];
                    if (i != iCount - 1)
                    {
                        dHeight += text.ActualHeight + OffsetDistance;
                    }
                    else
                    {
                        dHeight += text.ActualHeight;
                    }
                }
                return dHeight;
            }
        }

        public double ActualWidth
        {
            get
            {
                double dWidth = 0;
                double dTempWidth = 0;
                // The width is the widest line, and 0 for an empty set; every line must have its
                // Context set.
                foreach (GmText gmText in m_Texts)
                {
                    dTempWidth = gmText.ActualWidth;
                    if (dWidth < dTempWidth)
                        dWidth = dTempWidth;
                }
                return dWidth;
            }
        }

        public GePoint3d ActualPos
        {
            get
            {
                // The enum value minus 1 is split into a column (mod 3) and a row (div 3). For
                // example, value 1 gives (0,0) with no shift, and value 5 gives (1,1), a shift of
                // half the width and half the height.
                int iHor = (int)(AttachmentType - 1) % 3;
                int iVer = (int)(AttachmentType - 1) / 3;
                GeVector3d vec = new GeVector3d((ActualWidth / 2) * iHor, (ActualHeight / 2) * iVer, 0);
                // The offset is built from plain x and y components, so Direction and Normal are
                // not taken into account.
                return m_Location - vec;
            }
        }

        public void Add(GmText text)
        {
            this.m_Texts.Add(text);
        }

        public override void TransformBy(GeTransformation3d trsf)
        {
            // Only the member texts move; the set's own Location and directions stay as they were.
            foreach (GmText gmText in m_Texts)
            {
                gmText.TransformBy(trsf);
            }
        }
    }
}
