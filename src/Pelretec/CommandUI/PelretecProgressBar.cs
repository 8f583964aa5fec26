using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.CommandUI
{
    /// <summary>
    /// 进度条窗口。ProgressBarManager creates it by name on a thread of its own and calls Run
    /// there, which keeps that thread; the window belongs to the thread that first shows it, and
    /// the other members may be called from any thread and are carried out on the window's thread.
    /// </summary>
    public class PelretecProgressBar : Form, IPelretecProgressBar
    {
        private ProgressBar m_progressBar;
        private Label m_label;
        private string m_strText = "";
        private int m_nValue = 0;
        private volatile bool m_bInit = false;

        public PelretecProgressBar()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_label = new Label();
            this.m_progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.Location = new Point(12, 9);
            this.m_label.Name = "m_label";
            this.m_label.Size = new Size(376, 18);
            this.m_label.TabIndex = 0;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new Point(12, 30);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new Size(376, 20);
            this.m_progressBar.Minimum = 0;
            this.m_progressBar.Maximum = 100;
            this.m_progressBar.TabIndex = 1;
            // 
            // PelretecProgressBar
            // 
            this.ClientSize = new Size(400, 62);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_label);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.Name = "PelretecProgressBar";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = "Pelretec";
            this.ResumeLayout(false);
        }

        #region IPelretecProgressBar
        public string BarText
        {
            get { return m_strText; }
            set
            {
                m_strText = value;
                OnBarThread(delegate { m_label.Text = m_strText; });
            }
        }

        public int BarValue
        {
            get { return m_nValue; }
            set
            {
                // The bar shows 0 to 100; other values are held to that range.
                m_nValue = Math.Max(0, Math.Min(100, value));
                OnBarThread(delegate { m_progressBar.Value = m_nValue; });
            }
        }

        public void ShowBar()
        {
            OnBarThread(delegate
            {
                Show();
                Refresh();
            });
        }

        public void HideBar()
        {
            OnBarThread(delegate { Hide(); });
        }

        public bool IsInit()
        {
            return m_bInit;
        }

        public void Run()
        {
            // The window is made on the thread that first shows it, the program's UI thread: a
            // second thread reading the X display (Mono) takes events the UI thread waits for.
            // This thread only stays for as long as the bar lives, without holding the program open.
            Thread.CurrentThread.IsBackground = true;
            m_bInit = true;
            Thread.Sleep(Timeout.Infinite);
        }
        #endregion

        private void OnBarThread(MethodInvoker action)
        {
            if (!m_bInit)
            {
                action();
                return;
            }
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
