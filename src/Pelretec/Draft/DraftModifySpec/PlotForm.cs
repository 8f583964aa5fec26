using System;
using System.Windows.Forms;
using Pelretec.Layout.LayoutDesigner;

namespace Pelretec.Draft.DraftModifySpec
{
    /// <summary>
    /// 图纸设置页: the sheet layout of the spec (paper, model views, tables, north arrows, blocks),
    /// edited in the layout designer. The layout is kept in Spec.DraftLayoutBase64String, the
    /// compressed string the designer reads and writes (DrawingFactory reads it to draw a sheet).
    /// </summary>
    public class PlotForm : SpecForm
    {
        private System.ComponentModel.IContainer components = null;
        private LayoutDesignControl m_layoutDesignControl;

        /// <summary>
        /// True for a plan (平断面) spec, false for an isometric one.
        /// </summary>
        private bool m_bPlan;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_layoutDesignControl = new Pelretec.Layout.LayoutDesigner.LayoutDesignControl();
            this.SuspendLayout();
            // 
            // m_layoutDesignControl
            // 
            this.m_layoutDesignControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutDesignControl.Location = new System.Drawing.Point(0, 0);
            this.m_layoutDesignControl.Name = "m_layoutDesignControl";
            this.m_layoutDesignControl.Size = new System.Drawing.Size(600, 450);
            this.m_layoutDesignControl.TabIndex = 0;
            // 
            // PlotForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.m_layoutDesignControl);
            this.Name = "PlotForm";
            this.Text = "图纸设置";
            this.ResumeLayout(false);

        }

        #endregion

        public PlotForm(bool bPlan)
        {
            m_bPlan = bPlan;
            InitializeComponent();
        }

        /// <summary>
        /// SpecPage asks every page for UpdateSpec, also a page whose Load (and so UpdatePage)
        /// never ran; such a page leaves the saved layout as it is.
        /// </summary>
        private bool m_bPageFilled = false;

        public override void UpdatePage()
        {
            if (Spec == null)
                return;
            m_bPageFilled = true;
            // A spec without a saved layout starts from the designer's empty sheet.
            m_layoutDesignControl.ClearAll();
            if (!String.IsNullOrEmpty(Spec.DraftLayoutBase64String))
            {
                m_layoutDesignControl.FromBase64String(Spec.DraftLayoutBase64String);
            }
        }

        public override void UpdateSpec()
        {
            if (Spec == null || !m_bPageFilled)
                return;
            // Setting the string also translates it into Spec.PlotAndLayoutSpec.
            Spec.DraftLayoutBase64String = m_layoutDesignControl.ToBase64String();
        }
    }
}
