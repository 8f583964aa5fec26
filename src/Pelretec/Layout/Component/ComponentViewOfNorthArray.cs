/*
 * A fixed 50x50 label that acts as a north-arrow view in the layout. When ShowInformation is set,
 * it paints a centred caption whose colour follows m_property.ModelIntacted.
 */
using Pelretec.Layout.Component;
using Pelretec.Layout.Propertys;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 指北针视图。
    /// </summary>
    [DisplayName("指北针视图"), ToolboxBitmap(typeof(ComponentViewOfNorthArray), "Arrow.png")]
    public class ComponentViewOfNorthArray : Label,Pelretec.Layout.Component.IComponent
    {
        /// <summary>
        /// This field is typed as the north-arrow property class so that OnPaint can read
        /// ModelIntacted, which the base Property type returned by Property does not offer.
        /// </summary>
        Pelretec.Layout.Propertys.PropertyForViewOfNorthArrow m_property;

        #region IComponent 成员

        public Pelretec.Layout.Propertys.Property Property
        {
            get { return m_property; }
        }

        #endregion

        public ComponentViewOfNorthArray()
        {
            m_property = new PropertyForViewOfNorthArrow(this);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.AutoSize = false;
            this.Size = new Size(50, 50);
            // Setting the maximum and minimum size to the same 50x50 value pins the control, so
            // any later resize request is clamped back to 50x50.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            this.Margin = new Padding(3, 3, 3, 3);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Property.ShowInformation)
            {
                return;
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The caption is LightSkyBlue when ModelIntacted is true and Red when it is false.
            e.Graphics.DrawString("指北针", this.Font, m_property.ModelIntacted?Brushes.LightSkyBlue:Brushes.Red, this.ClientRectangle, format);
            format.Dispose();

        }
        
    }


}
