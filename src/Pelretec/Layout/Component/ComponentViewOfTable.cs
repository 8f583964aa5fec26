/*
 * Implements the table view placeholder, a 120×100 label whose PropertyForViewOfTable supplies the
 * table size, the alignment and, once a template is parsed, a set of geometric entities. OnPaint
 * draws a frame, then one of two things: an outline of the table at its aligned position, or
 * PaintTable's rendering of the entities. Over that it adds an auto-fit-width marker and red
 * warnings for a missing template or an unresolved linked model view. PaintTable renders lines,
 * texts and block references onto an offscreen bitmap. It converts table coordinates, whose Y
 * grows upward from the table bottom, into control pixels, whose Y grows downward.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Layout.Propertys;
using System.Drawing;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.DraftCommon;
using Pelretec.Graphics.GeometricProcessor;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;

namespace Pelretec.Layout.Component
{
    /// <summary>
    /// 视图的组件
    /// </summary>
    [DisplayName("表格视图")]
    [ToolboxBitmap(typeof(ComponentViewOfTable), "Table.bmp")]
    public class ComponentViewOfTable : Label, IComponent
    {
        /// <summary>
        /// This is assigned only in the constructor, so the paint code dereferences it freely.
        /// </summary>
        private PropertyForViewOfTable   m_property = null;

        /// <summary>
        /// 获取组件的属性
        /// </summary>
        public Property Property { get { return m_property; } }
        /// <summary>
        /// ctor
        /// </summary>
        public ComponentViewOfTable()
        {
            this.m_property = new PropertyForViewOfTable(this);
            this.BorderStyle = BorderStyle.None;
            this.AutoSize = false;
            this.Margin = new Padding(3, 3, 3, 3);
            
            this.Size = new Size(120, 100);
        }
        /// <summary>
        /// 绘制本视图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(System.Drawing.Pens.DarkBlue, new System.Drawing.Rectangle(0, 0, this.Width-1, this.Height-1));
            int nTableHeight, nTableWidth;
            int nTop, nLeft;
            // With no entities, a 2-pixel outline of the nominal TableSize is drawn where
            // GetTopLeft places it for the current alignment. This shows where the table will go.
            if (m_property.GmOfTable == null)
            {
                nTableWidth = m_property.TableSize.Width;
                nTableHeight = m_property.TableSize.Height;
                m_property.GetTopLeft(nTableWidth, nTableHeight, out nTop, out nLeft);
                Rectangle rectDefault = new Rectangle(nLeft, nTop, nTableWidth, nTableHeight);
                Pen pen = new Pen(Color.DarkBlue, 2);
                e.Graphics.DrawRectangle(pen, rectDefault);
                pen.Dispose();
            }
            else
            {
                PaintTable(e, m_property.GmOfTable);
            }
            if (Property.ShowInformation)
            {
                if (m_property.AutoFitWidth)
                {
                    // Two small squares joined by a line across the top mark that the view's width
                    // follows the table width.
                    e.Graphics.FillRectangle(Brushes.Silver, 1, 1, 5, 5);
                    e.Graphics.FillRectangle(Brushes.Silver, Width - 6, 1, 5, 5);
                    e.Graphics.DrawLine(Pens.Silver, 5, 3, Width - 6, 3);
                }
                string strSalient = null;
                // Both warnings can show together, with the second appended on a new line. A view
                // with no template and no link therefore shows two red lines centred in the view.
                if (m_property.TableTemplete == null || m_property.TableTemplete == "")
                {
                    strSalient = "！未设置表格模板";
                }
                // ModelIntacted stays false until the ModelName getter has found and stored the
                // linked control. A name that is set but not yet resolved still shows this
                // warning.
                if (!m_property.ModelIntacted)
                {
                    strSalient = (strSalient != null ? strSalient + "\n" : "") + "！未设置关联视图";
                }
                if (strSalient != null)
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(strSalient, this.Font, Brushes.Red, this.ClientRectangle, format);
                    format.Dispose();
                }
            }
        }
        /// <summary>
        /// 根据gmSet给出的模型绘制图形
        /// </summary>
        /// <param name="gmSet"></param>
        protected virtual void PaintTable(PaintEventArgs e, GmSet gmSet)
        {
            int nWidth = this.Width;
            int nHeight = this.Height;
            int nTableHeight, nTableWidth;
            int nTop, nLeft;
            nTableWidth = m_property.TableSize.Width;
            nTableHeight = m_property.TableSize.Height;
            m_property.GetTopLeft(nTableWidth, nTableHeight, out nTop, out nLeft);
            // The bitmap covers the whole control, so entities outside the table rectangle but
            // inside the control still appear. Anything past the control edge is cut off.
            Bitmap map = new Bitmap(nWidth, nHeight);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(map);
            Pen pen = new Pen(System.Drawing.Color.DarkBlue, 1);
            // One fixed 6-pixel font is passed to every text and block label drawn here.
            Font font = new System.Drawing.Font("宋体", 6, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            // Entities that are not lines, texts or block references are skipped.
            foreach (GmEntity entity in gmSet.Portions)
            {
                if (entity is GmLine)
                {
                    PaintGmLine(graphics, pen, (GmLine)entity, nTableHeight, nLeft, nTop);
                }
                else if (entity is GmText)
                {
                    PaintGmText(graphics,font,(GmText)entity, nTableHeight, nLeft, nTop);
                }
                else if (entity is GmBlockRef)
                {
                    PaintGmBlock(graphics, font, (GmBlockRef)entity, nTableHeight, nLeft, nTop);
                }
            }
            e.Graphics.DrawImageUnscaled(map, 0, 0);
            graphics.Dispose();
            pen.Dispose();
            map.Dispose();
            font.Dispose();
        }

        private void PaintGmBlock(System.Drawing.Graphics g, Font font, GmBlockRef gmBlockRef, int nTableHeight, int nLeft, int nTop)
        {
            // Subtracting Y from the table height and adding nTop turns the upward table Y into a
            // control Y. For example, table height 80, nTop 20 and centre Y 10 give pixel Y 90.
            Point ptCenter = new Point((int)gmBlockRef.Pt3dCenterpos.X + nLeft, nTableHeight - (int)gmBlockRef.Pt3dCenterpos.Y + nTop);
            int nWidth = (int)gmBlockRef.Width;
            int nHeight = (int)gmBlockRef.Height;
            // The stored point is the block centre, so half the width and height are subtracted to
            // get the top-left corner. Integer division drops the odd half pixel.
            Rectangle rect = new Rectangle(ptCenter.X - nWidth / 2, ptCenter.Y - nHeight / 2, nWidth, nHeight);
            g.FillRectangle(Brushes.LightGray, rect);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            try
            {
                g.DrawString("(图块引用)", font, Brushes.Green, rect, format);
            }
            catch (Exception exp)
            {
                // A drawing failure is reported and swallowed, so the remaining entities still
                // paint.
                ErrorManager.Error(exp);
            }
            finally
            {
                format.Dispose();
            }
        }

        private void PaintGmLine(System.Drawing.Graphics g, Pen pen, GmLine gmLine, int nTableHeight, int nLeft, int nTop)
        {
            Point ptSrt = new Point((int)gmLine.StartPoint.X + nLeft, nTableHeight - (int)gmLine.StartPoint.Y + nTop);
            Point ptEnd = new Point((int)gmLine.EndPoint.X + nLeft, nTableHeight - (int)gmLine.EndPoint.Y + nTop);
            // The weight is cast to an integer and divided by 10; a result above 1.5 gives a
            // 2-pixel pen, otherwise 1. For example, weight 20 gives 2.0 and a 2-pixel pen, while
            // 15 gives 1.5 and a 1-pixel pen. The pen is shared, so each line sets its own width.
            pen.Width = (int)gmLine.MyLineWeight / 10f > 1.5f ? 2 : 1;
            g.DrawLine(pen, ptSrt, ptEnd);
        }

        private void PaintGmText(System.Drawing.Graphics g, Font font, GmText gmText, int nTableHeight, int nLeft, int nTop)
        {
            // Text is drawn only inside the Rect stored in Tag; a text without such a tag is not
            // shown.
            if(gmText.Tag == null)  return;
            if(!(gmText.Tag is Rect))   return;
            Rect r = (Rect)gmText.Tag;
            RectangleF rect = new RectangleF((float)r.Point.X, (float)r.Point.Y, (float)r.Size.Width, (float)r.Size.Height);
            rect.X += nLeft;
            // The stored Y is flipped like the other entities and shifted down one pixel. The
            // rectangle's height is not subtracted, so the stored point acts as the top edge in
            // upward coordinates.
            rect.Y = nTableHeight - rect.Y + nTop + 1;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            try
            {
                g.DrawString(gmText.Context, font, Brushes.Black, rect, format);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
            finally
            {
                format.Dispose();
            }
        }
    }
}
