/*
 * Shows a read-only, property-grid-visible size for a paint area, formatted from Control's width
 * and height.
 */
using Pelretec.Layout.Component;
using System.ComponentModel;

namespace Pelretec.Layout.Propertys
{
	public class PropertyForPaintAera: Property
	{
        [Description("图纸除去边距后的区域的大小（宽×高）。"), Category("绘图区"), DisplayName("大小")]
        public string Size
        {
            get
            {
                // For example, width 190 and height 277 gives "190×277 mm".
                return string.Format("{0}×{1} mm", Control.Size.Width, Control.Size.Height);
            }
        }

        public PropertyForPaintAera(ComponentPaintAera paintAera) : base(paintAera)
		{
			
		}
	}
}
