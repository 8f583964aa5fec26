using System;
using System.Collections.Generic;
using System.Drawing;

namespace Pelretec.CommonModule.UserControls
{
    public class SelectPenColorCmbx : System.Windows.Forms.ComboBox
    {
        //控件重写 Dispose，以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;
        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器修改此过程。
        //不要使用代码编辑器修改它。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public SelectPenColorCmbx() : base()
        {
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Sorted = false;
            //该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();
        }
        public SelectPenColorCmbx(System.ComponentModel.IContainer container)
        {
            // Windows 窗体设计器支持所必需的
            container.Add(this);
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Sorted = false;
            //该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();
        }
        #region 自绘控件部分

        //重绘器
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (m_PenColors == null || e.Index < 0 || e.Index >= this.Items.Count || m_PenColors.Count - 1 < e.Index)
            {
                return;
            }

            Point leftPoint;
            Font f;

            leftPoint = new Point(e.Bounds.Left + 35, e.Bounds.Top + 2);
            f = new Font("宋体", 9f);

            //绘制背景
            e.DrawBackground();
            Pen mBlackPen = new Pen(m_PenColors[e.Index].Color, 1f);
            for (int i = 1; i <= e.Bounds.Height - 1; i += 1)
            {
                Point pS = new Point(e.Bounds.Left, e.Bounds.Top + i);
                Point pE = new Point(e.Bounds.Left + 30, e.Bounds.Top + i);
                e.Graphics.DrawLine(mBlackPen, pS, pE);
            }

            //绘制字符
            e.Graphics.DrawString(m_PenColors[e.Index].Name, f, Brushes.Black, leftPoint);

        }

        private List<PenColor> m_PenColors;

        public List<PenColor> PenColors
        {
            get
            {
                return m_PenColors;
            }
            set
            {
                m_PenColors = value;
            }
        }
        #endregion
    }
}
