/*
 * Hosts a drawing viewer that is found at run time rather than referenced directly. CreateSellaRa
 * searches the already loaded assemblies for the viewer type and caches the assembly it finds. It
 * then creates an instance through the ISellaRa interface, falling back to a NullSellaRa and an
 * error report when that fails. The InitControl overloads dispose any previous viewer, create a
 * fresh one, load a file or an entity into it, and dock it to fill this control. Show creates a
 * viewer only when none exists, and the other public methods forward to the viewer only when there
 * is one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Color = System.Drawing.Color;

namespace Pelretec.Forms.DwgViewerUI
{
    /// <summary>
    /// 承载DWG观察控件的用户控件
    /// </summary>
    public class SellaRaControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 被预加载的程序集
        /// </summary>
        private static Assembly ms_sellara;

        /// <summary>
        /// 具体的Dwg观察控件
        /// </summary>
        private ISellaRa m_dwgViewer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a viewer that derives from Control is disposed here.
            // It is disposed whether or not disposing is true.
            if (m_dwgViewer is Control)
            {
                Control ctr = (Control)m_dwgViewer;
                ctr.Dispose();
            }

            // Designer components are released only on explicit disposal, following the standard
            // Dispose(bool) pattern.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PelretecControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Name = "SellaRaControl";
            this.Size = new System.Drawing.Size(197, 257);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 创建具体Dwg控件
        /// </summary>
        /// <returns>IEpdmaxDw控件接口，如果没有找到返回NULL</returns>
        public static ISellaRa CreateSellaRa()
        {
            // The assembly is looked up once and cached for all instances. The first loaded
            // assembly that holds the SellaRa viewer wins, in AppDomain load order.
            if (ms_sellara==null)
            {
                // GetAssemblies lists only assemblies already loaded, so the viewer assembly must
                // be loaded before the first call or the exception below is thrown.
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly assembly in assemblies)
                {
                    // With throwOnError set to false, GetType returns null instead of throwing for
                    // assemblies that lack the type.
                    if (assembly.FullName!=null
                        && assembly.GetType("Pelretec.SellaRa.BlockViewDialog", false) != null)
                    {
                        ms_sellara = assembly;
                        break;
                    }
                }
                if (ms_sellara == null)
                {
                    // Because the field stays null after this throw, the next call scans the
                    // assemblies again.
                    throw new Exception("PelretecDwgView.dll程序集被放到2006和2007文件夹下，必须手工加载该程序集。DaldaZo里的加载代码去掉了？");
                }
            }

            // CreateInstance returns null if the type is missing, and the "as" cast gives null if
            // the object does not implement ISellaRa; both cases lead to the fallback.
            ISellaRa viewer = ms_sellara.CreateInstance("Pelretec.SellaRa.BlockViewDialog") as ISellaRa;
            if (viewer==null)
            {
                // The fallback means this method never returns null, so callers can use the result
                // without a null check.
                viewer = new NullSellaRa();
                ErrorManager.Error("创建PdmaxDwgView实例失败，是不是更改了PdmaxDwgView控件的名称、名字空间、程序集名称？如果是，请修改这里的代码！");
            }
            return viewer;
        }
        /// <summary>
        /// Dwg观察控件初始化
        /// </summary>
        public SellaRaControl()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// The focus handlers map the viewer's focus state onto the TagSelected highlight.
        /// </summary>
        protected virtual void ViewerFocused(object sender, EventArgs e)
        {
            TagSelected(true);
        }

        protected virtual void ViewerLostFocus(object sender, EventArgs e)
        {
            TagSelected(false);
        }

        /// <summary>
        /// 按照DWG名称初始化控件
        /// </summary>
        /// <param name="strDwgName">DWG名称</param>
        public void InitControl(string strDwgName)
        {
            // A missing file returns at once and leaves the current viewer untouched.
            if (!File.Exists(strDwgName)) return;
            // Layout is suspended while the child is swapped and resumed with false, so no
            // immediate layout pass is forced.
            SuspendLayout();
            try
            {
                Control ctr = m_dwgViewer as Control;
                if (ctr != null)
                {
                    // The old viewer is removed from Controls before disposal so that the
                    // collection never holds a disposed child.
                    Controls.Remove(ctr);
                    ctr.Dispose();
                    // Clearing the field means that if creation below throws, Dispose and Show do
                    // not reach the disposed control.
                    m_dwgViewer = null;
                }
                m_dwgViewer = CreateSellaRa();
                m_dwgViewer.InitControl(strDwgName);
                // Only this file-based path calls UpdateCE after loading.
                m_dwgViewer.UpdateCE();
                // The fallback viewer is no control, so it is not added.
                if (m_dwgViewer is Control)
                {
                    Controls.Add((Control)m_dwgViewer);
                }
                // Dock and Size are set through the interface, so they also reach the fallback
                // viewer that was not added.
                m_dwgViewer.Dock = DockStyle.Fill;
                m_dwgViewer.Size = this.Size;
            }
            catch (Exception error)
            {
                // Errors are reported, not rethrown, and execution falls through to ResumeLayout.
                ErrorManager.Error(error);
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// 按照DwgEntity初始化控件
        /// </summary>
        /// <param name="gMent">DwgEntity</param>
        public void InitControl(GmEntity gMent)
        {
            SuspendLayout();
            try
            {
                // The previous viewer is removed and disposed before the replacement is created.
                Control ctr = m_dwgViewer as Control;
                if (ctr != null)
                {
                    Controls.Remove(ctr);
                    ctr.Dispose();
                }

                m_dwgViewer = CreateSellaRa();
                m_dwgViewer.InitControl(gMent);
                // The fallback viewer is no control, so it is not added.
                if (m_dwgViewer is Control)
                {
                    Controls.Add((Control)m_dwgViewer);
                }
                m_dwgViewer.Dock = DockStyle.Fill;
                m_dwgViewer.Size = this.Size;
            }
            catch (Exception error)
            {
                // On failure, layout is resumed and the method returns early, so Invalidate runs
                // only after a successful load.
                ErrorManager.Error(error);
                ResumeLayout(false);
                return;
            }
            ResumeLayout(false);
            Invalidate();
        }

        /// <summary>
        /// True gives this control a red back color and the viewer a padding of 1; false restores
        /// the designer's ControlText color and zero padding. With no viewer, only the color
        /// changes.
        /// </summary>
        public void TagSelected(bool bTrue)
        {
            if (bTrue)
            {
                BackColor = Color.Red;
                if (m_dwgViewer != null)
                {
                    m_dwgViewer.Padding = new Padding(1);
                }
            }
            else
            {
                BackColor = SystemColors.ControlText;
                if (m_dwgViewer != null)
                {
                    m_dwgViewer.Padding = new Padding(0);
                }
            }
        }

        /// <summary>
        /// 按照DwgEntity显示
        /// </summary>
        /// <param name="gMent">DwgEntity</param>
        public void Show(GmEntity gMent)
        {
            // Only the first call builds a viewer. Later calls load the entity into the existing
            // one without recreating or re-adding it.
            if (m_dwgViewer == null)
            {
                InitControl(gMent);
            }
            else
            {
                m_dwgViewer.InitControl(gMent);
            }
            if (m_dwgViewer != null)
            {
                m_dwgViewer.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// 按照Dwg名称显示
        /// </summary>
        /// <param name="strDwgName">Dwg名称</param>
        public void Show(string strDwgName)
        {
            // A missing file is ignored, as in InitControl.
            if (!File.Exists(strDwgName)) return;
            // Unlike InitControl(string), reloading an existing viewer here does not call
            // UpdateCE.
            if (m_dwgViewer == null)
            {
                InitControl(strDwgName);
            }
            else
            {
                m_dwgViewer.InitControl(strDwgName);
            }
            // InitControl may leave the field null after a failure, so it is checked again before
            // docking.
            if (m_dwgViewer!=null)
            {
                m_dwgViewer.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// This and the following forwarding methods do nothing until a viewer has been created.
        /// </summary>
        public void Zoom(double dscale)
        {
            if (m_dwgViewer != null)
            {
                m_dwgViewer.Zoom(dscale);
            }
        }
        public void SWISO()
        {
            if (m_dwgViewer!=null)
            {
                m_dwgViewer.SWISO();
            }
        }
        public void EraseAll()
        {
            if (m_dwgViewer != null)
            {
                m_dwgViewer.EraseAll();
            }
        }
        public void UpdateCE()
        {
            if (m_dwgViewer!=null)
            {
                m_dwgViewer.UpdateCE();
            }
        }
        /// <summary>
        /// Maps directly to the viewer's IsRotate property.
        /// </summary>
        public void setRotate(bool bRotate)
        {
            if (m_dwgViewer!=null)
            {
                m_dwgViewer.IsRotate = bRotate;
            }
        }

        /// <summary>
        /// 画标签引出线
        /// </summary>
        /// <param name="normal"></param>已经被初始化
        /// <param name="direct"></param>已经被初始化
        /// <param name="strMessage"></param>已经被初始化
        /// <param name="loc"></param>要传进来
        public void DrawLeader(GeDirection3d normal, GeDirection3d direct, String strMessage, GePoint3d loc)
        {
            // Before any Show or InitControl call, no leader is drawn.
            if (m_dwgViewer != null)
            {
                m_dwgViewer.DrawLeader(normal, direct, strMessage, loc);
            }
        }
    }
}
