/*
 * Provides a time-navigation control that keeps a current time between a start and an end time and
 * mirrors its position on a track bar whose range the designer sets to 0 to 20. The constructor,
 * buttons, track bar and picker close-ups all funnel into UpdateTime, which checks the time, moves
 * the current picker and track bar, and raises UpdateTimeEvent. Step size comes from GetTimeSpan,
 * which combines the numeric interval with the selected unit. The double-arrow buttons start a
 * worker thread that posts private window messages, and WndProc handles each one on the UI thread
 * by taking one step and signalling m_SingleEvent. The worker then sleeps and posts again until a
 * bound is reached or Stop sets m_bEndThread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Pelretec.P3e
{
    ///<summary>
    /// 定义时间更新事件委托
    ///</summary>
    // UpdateTimeEventHandler(DateTime): declared once, in P3eBaseObject.TimeUnitAndDelegates.cs

    public partial class TimeUserControl : UserControl
    {
        //sleeping time of double scroll bar
        private int m_nSleepTime = 1000;
        //end flag of thread
        private bool m_bEndThread = true;
        /// <summary>
        /// Handshake between the worker and the UI thread: the worker blocks on it after each post
        /// and the step handlers set it when done, so at most one step message is pending.
        /// </summary>
        AutoResetEvent m_SingleEvent = new AutoResetEvent(false);

        ///<summary>
        /// 初始化
        ///</summary>
        public TimeUserControl()
        {
            InitializeComponent();
            InitTimeSetting();
            // Snaps the current time to the start, replacing the ten-day offset set by
            // InitTimeSetting; the event has no subscribers yet, so nothing is raised here.
            UpdateTime(StartDateTimePicker.Value);
        }

        ///<summary>
        /// 当前时间
        ///</summary>
        public DateTime CurDateTime
        {
            get
            {
                return CurrentDateTimePicker.Value;
            }
            set
            {
                // Writes the picker directly, bypassing UpdateTime, so there is no range check and
                // the track bar and UpdateTimeEvent are not updated; call UpdateTime afterwards to
                // keep them in step.
                CurrentDateTimePicker.Value = value;
            }
        }

        ///<summary>
        /// 设置控件开始时间
        ///</summary>
        public DateTime StartDateTime
        {
            get
            {
                return StartDateTimePicker.Value;
            }
            set
            {
                // Same as CurDateTime: no ordering check against the end or current time, and the
                // track bar is not recomputed.
                StartDateTimePicker.Value = value;
            }
        }

        ///<summary>
        /// 设置控件结束时间
        ///</summary>
        public DateTime EndDateTime
        {
            get
            {
                return EndDateTimePicker.Value;
            }
            set
            {
                EndDateTimePicker.Value = value;
            }
        }

        ///<summary>
        /// 控件时间间隔
        ///</summary>
        public int TimeSpan
        {
            get
            {
                // Truncates the picker's decimal value to a whole number.
                return (int)numericUpDownForTimeSeperate.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum..Maximum,
                // which the designer leaves at the control defaults.
                numericUpDownForTimeSeperate.Value = value;
            }
        }

        ///<summary>
        /// 时间单位
        ///</summary>
        public TimeUnit TimeUnit
        {
            get
            {
                return (TimeUnit)((comboBox_TimeUnit.SelectedItem as PelretecItem).Tag);
            }
            set
            {
                foreach (PelretecItem item in comboBox_TimeUnit.Items)
                {
                    if ((TimeUnit)item.Tag == value)
                    {
                        comboBox_TimeUnit.SelectedItem = item;
                        return;
                    }
                }
                // A value with no matching item falls back to the first item, Day.
                comboBox_TimeUnit.SelectedIndex = 0;
            }
        }

        ///<summary>
        /// UpdateTime事件，当改变时间时发生
        ///</summary>
        public event UpdateTimeEventHandler UpdateTimeEvent;

        ///<summary>
        /// 初始化时间设置
        ///</summary>
        private void InitTimeSetting()
        {
            DateTime now = System.DateTime.Today;
            StartDateTimePicker.Value = now;
            EndDateTimePicker.Value = now.AddDays(20);
            CurrentDateTimePicker.Value = now.AddDays(10);

            numericUpDownForTimeSeperate.Value = 1;

            comboBox_TimeUnit.Items.Add(new PelretecItem("天", TimeUnit.Day));
            comboBox_TimeUnit.Items.Add(new PelretecItem("小时", TimeUnit.Hour));
           
            comboBox_TimeUnit.SelectedIndex = 0;
        }

        ///<summary>
        /// 更新时间
        ///</summary>
        public void UpdateTime(DateTime time)
        {
            // Inverted ranges and times outside the range are dropped silently: nothing changes
            // and no event fires. For example, MovePrevious at the start asks for the start minus
            // one step and is ignored.
            if (EndDateTimePicker.Value < StartDateTimePicker.Value 
                || time < StartDateTimePicker.Value 
                || time > EndDateTimePicker.Value)
            {
                return;
            }
            CurrentDateTimePicker.Value = time;
             TimeSpan span = EndDateTimePicker.Value - StartDateTimePicker.Value;
             TimeSpan tSpan = CurrentDateTimePicker.Value - StartDateTimePicker.Value;
             // Fraction of the range already covered; a zero-length range maps to 0 so there is no
             // division by zero.
             double p = span.TotalSeconds > 0 ? tSpan.TotalSeconds / span.TotalSeconds : 0;
            
            // Example: a 20-day range with the current time 7.5 days after the start gives p =
            // 0.375, 0.375 × 20 = 7.5, and the cast truncates it to 7.
            TimeTrackBar.Value = (int)(p * (TimeTrackBar.Maximum - TimeTrackBar.Minimum)) + TimeTrackBar.Minimum;
            if (null != UpdateTimeEvent)
            {
                UpdateTimeEvent(time);
            }
        }

        ///<summary>
        /// 获取跨度
        ///</summary>
        private TimeSpan GetTimeSpan()
        {
            TimeSpan shift;
            int val = (int)numericUpDownForTimeSeperate.Value;
            TimeUnit tuTimeUnit = (TimeUnit)((comboBox_TimeUnit.SelectedItem as PelretecItem).Tag);
            switch (tuTimeUnit)
            {
                case TimeUnit.Day:
                    shift = new TimeSpan(val, 0, 0, 0);
                    break;
                case TimeUnit.Hour:
                    shift = new TimeSpan(0, val, 0, 0);
                    break;
                default:
                    // The five-argument constructor takes days first, so any other unit is also
                    // stepped in days.
                    shift = new TimeSpan(val, 0, 0, 0, 0);
                    break;
            }
            return shift;
        }

        private void Button_MoveFirst_Click(object sender, EventArgs e)
        {
            UpdateTime(StartDateTimePicker.Value);
        }

        private void Button_MovePrevious_Click(object sender, EventArgs e)
        {
            // Single steps are not clamped, so a step that would cross a bound is rejected by
            // UpdateTime and the current time stays where it was.
            UpdateTime(CurrentDateTimePicker .Value- GetTimeSpan());
        }

        private void Button_MoveNext_Click(object sender, EventArgs e)
        {
            UpdateTime(CurrentDateTimePicker.Value + GetTimeSpan());
        }

        private void Button_MoveLast_Click(object sender, EventArgs e)
        {
            UpdateTime(EndDateTimePicker.Value);
        }

        private void Button_DoubleMovePrevious_Click(object sender, EventArgs e)
        {
            // Cleared before the new worker starts so its loop runs; CloseThread aborts any
            // running worker, so only one thread posts at a time.
            m_bEndThread = false;
            CloseThread();
            // The handle is read here on the UI thread, and the worker uses only this saved value.
            m_hWnd = Handle;
            m_workerThread = new Thread(new ThreadStart(PostMessageForDoubleMovePrevious));
            m_workerThread.Start();
        }

        private void CloseThread()
        {
            try
            {
                if (null != m_workerThread && m_workerThread.IsAlive)
                {
                    m_workerThread.Abort();
                }
            }
            catch (Exception)
            { }
            finally
            {
                m_workerThread = null;
            }
        }

        private void Button_DoubleMoveNext_Click(object sender, EventArgs e)
        {
            m_bEndThread = false;
            CloseThread();
            m_hWnd = Handle;
            m_workerThread = new Thread(new ThreadStart(PostMessageFoDoubleMoveNext));
            m_workerThread.Start();
        }

        Thread m_workerThread = null;
        // Window handle read on the UI thread for the worker's PostMessage calls.
        IntPtr m_hWnd = IntPtr.Zero;
        protected void PostMessageForDoubleMovePrevious()
        {
            while (!m_bEndThread)
            {
                // PostMessage returns at once; WaitOne then holds the worker until the UI thread
                // has taken the step, and the sleep spaces steps by m_nSleepTime (1000 ms). The
                // flag is rechecked only after waking.
                PostMessage(m_hWnd, 0x402, IntPtr.Zero, IntPtr.Zero);
                m_SingleEvent.WaitOne();
                Thread.Sleep(m_nSleepTime);
            }
        }

        protected void PostMessageFoDoubleMoveNext()
        {
            while (!m_bEndThread)
            {
                PostMessage(m_hWnd, 0x404, IntPtr.Zero, IntPtr.Zero);
                m_SingleEvent.WaitOne();
                Thread.Sleep(m_nSleepTime);
            }
        }

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr nHandle, int msg, IntPtr wParam, IntPtr lParam);

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // These ids must match the values the workers post; any other message goes to the
                // base handler so normal window processing continues.
                case 0x402:
                    DoubleMovePrevious();
                    break;
                case 0x404:
                    DoubleMoveNext();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        private void DoubleMoveNext()
        {
            // A step that would pass the end is clamped to the end, so the next call takes the
            // else branch and stops the worker.
            if (CurrentDateTimePicker.Value < EndDateTimePicker.Value)
            {
                DateTime next = CurrentDateTimePicker.Value + GetTimeSpan();
                UpdateTime(next > EndDateTimePicker.Value ? EndDateTimePicker.Value : next);
                m_SingleEvent.Set();
            }
            else
            {
                // The event is set in both branches; without it the worker would stay blocked in
                // WaitOne. Here it wakes, sees the flag and leaves its loop.
                m_bEndThread = true;
                m_SingleEvent.Set();
            }
        }

        private void DoubleMovePrevious()
        {
            if (CurrentDateTimePicker.Value > StartDateTimePicker.Value)
            {
                DateTime prev = CurrentDateTimePicker.Value - GetTimeSpan();
                UpdateTime(prev < StartDateTimePicker.Value ? StartDateTimePicker.Value : prev);
                m_SingleEvent.Set();
            }
            else
            {
                // Mirror of DoubleMoveNext at the start bound: the worker wakes, sees the flag and
                // ends.
                m_bEndThread = true;
                m_SingleEvent.Set();
            }
        }

        private void TimeTrackBar_Scroll(object sender, EventArgs e)
        {
            TimeSpan span = EndDateTimePicker.Value - StartDateTimePicker.Value;
            // Example: bar value 15 on a 0 to 20 bar gives p = 0.75; over a 20-day range that is
            // start + 15 days.
            double p = (double)(TimeTrackBar.Value - TimeTrackBar.Minimum)
                / (TimeTrackBar.Maximum - TimeTrackBar.Minimum);
            // Fully qualified because inside this class a bare TimeSpan in an expression resolves
            // to the int property of that name.
            DateTime dt = StartDateTimePicker.Value + System.TimeSpan.FromSeconds(span.TotalSeconds * p);
            UpdateTime(dt);
        }

        private void Button_Stop_Click(object sender, EventArgs e)
        {
            // Ends the loop and aborts the worker at once, rather than waiting for its sleep to
            // finish; Dispose calls CloseThread too.
            m_bEndThread = true;
            CloseThread();
        }

        private void StartDateTimePicker_CloseUp(object sender, EventArgs e)
        {
            // The close-up handlers keep Start ≤ Current ≤ End. A bad pick shows a message, is
            // reset to the bound and returns without UpdateTime, so no event fires.
            if (StartDateTimePicker.Value > EndDateTimePicker.Value)
            {
                MessageBox.Show("开始时间不能晚于结束时间");
                StartDateTimePicker.Value = EndDateTimePicker.Value;
                return;
            }
            if (StartDateTimePicker.Value > CurrentDateTimePicker.Value)
            {
                MessageBox.Show("开始时间不能晚于当前时间");
                StartDateTimePicker.Value = CurrentDateTimePicker.Value;
                return;
            }
            // A valid new start leaves the current time unchanged, but UpdateTime repositions the
            // track bar over the new range and raises the event.
            UpdateTime(CurrentDateTimePicker.Value);
        }

        private void EndDateTimePicker_CloseUp(object sender, EventArgs e)
        {
            if (StartDateTimePicker.Value > EndDateTimePicker.Value)
            {
                MessageBox.Show("结束时间不能早于开始时间");
                EndDateTimePicker.Value = StartDateTimePicker.Value;
                return;
            }
            // The current time must stay inside the range, so the end cannot move before it even
            // when it is still after the start.
            if (EndDateTimePicker.Value < CurrentDateTimePicker.Value)
            {
                MessageBox.Show("结束时间不能早于当前时间");
                EndDateTimePicker.Value = CurrentDateTimePicker.Value;
                return;
            }
            UpdateTime(CurrentDateTimePicker.Value);
        }

        private void CurrentDateTimePicker_CloseUp(object sender, EventArgs e)
        {
            if (CurrentDateTimePicker.Value < StartDateTimePicker.Value)
            {
                MessageBox.Show("当前时间不能早于开始时间");
                CurrentDateTimePicker.Value = StartDateTimePicker.Value;
                return;
            }
            if (CurrentDateTimePicker.Value > EndDateTimePicker.Value)
            {
                MessageBox.Show("当前时间不能晚于结束时间");
                CurrentDateTimePicker.Value = EndDateTimePicker.Value;
                return;
            }
            // Reruns UpdateTime with the picked value so the track bar and subscribers follow the
            // manual choice.
            UpdateTime(CurrentDateTimePicker.Value);
        }
    }
}
