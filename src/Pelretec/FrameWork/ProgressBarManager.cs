/*
 * Drives one progress bar through static members. On first use, the ProgressBar getter starts a
 * worker thread that creates the bar by reflection and runs it, and the caller waits until the bar
 * is ready; if creation fails, NullPelretecProgressBar is used instead. Progress is counted as
 * CurrentScale steps out of ScaleCount and shown as a percentage, and a set of watched objects
 * lets each AutoChangeScale call for a listed object move the bar one step. Dispose aborts the
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Reflection;

namespace Pelretec.FrameWork
{
  /// <summary>
  /// 进度条管理器 - 管理器将进度条的操作集成在内部,
  /// 只被调用对外接口,而不用关心进度条与图形界面
  /// 的交互.
  /// </summary>
  public class ProgressBarManager
  {
    // 进度条窗口
    private static IPelretecProgressBar ProgressBar
    {
      // Blocks the caller in 10 ms sleeps until the worker has set m_progressBar and the bar
      // reports IsInit, so any member that reads ProgressBar can start the thread and then wait.
      get
      {
        if ((bool)isInit == false)
        {
          // 重新初始化进度条
          // 开启进度条的线程
          m_threadProgress = new Thread(ProgressBarMain);
          m_threadProgress.Start();
          while (m_progressBar == null || !m_progressBar.IsInit())
          {
            Thread.Sleep(10);
          }
          isInit = true;
        }

        return m_progressBar;
      }
    }

    private static object isInit = false;
    private static IPelretecProgressBar m_progressBar = null;
    private static Thread m_threadProgress = null;

    private static void ProgressBarMain()
    {
      try
      {
        string path = Application.Instance().ApplicatinPath;
        // The concrete bar type is found by reflection in the program's own assembly
        // (CommonTransaction is built into it).
        System.Reflection.Assembly ass = typeof(Application).Assembly;
        // If the type is not found, GetType returns null and CreateInstance throws, which leads to
        // the catch below.
        System.Type type = ass.GetType("Pelretec.CommandUI.PelretecProgressBar");
        m_progressBar = System.Activator.CreateInstance(type) as IPelretecProgressBar;
      }
      catch(Exception ex)
      {
        ErrorManager.Error(ex);
        // 初始化失败,使用空进度条,以后调用都不管什么情况都不做
        m_progressBar = new NullPelretecProgressBar();
        return;
      }

      // Nothing sets IsBackground, so this foreground thread keeps the process running until Run
      // returns or Dispose aborts it.
      try
      {
        // Run keeps this thread busy for as long as the bar lives. Anything it throws is logged
        // here, and a bar that never initialised is replaced by the empty bar.
        m_progressBar.Run();
      }
      catch (Exception ex)
      {
        ErrorManager.Error(ex);
        if (!m_progressBar.IsInit())
        {
          m_progressBar = new NullPelretecProgressBar();
        }
      }
    }

    // 满进度值
    private static readonly int m_FullScale = 100;
    // 待监控列表
    private static Hashtable m_list = new Hashtable();

    private static int m_scaleCount = m_FullScale;
    public static int ScaleCount
    {
        get
        {
            return m_scaleCount;
        }
        set
        {
            m_scaleCount = value;
        }
    }

    private static int m_currentScale = 0;
    public static int CurrentScale
    {
      get
      {
        return m_currentScale;
      }
      set
      {
        // 刷新进度条的数值
        m_currentScale = value;

        if (ProgressBar == null) return;
        try
        {
            // The percentage uses integer arithmetic: with ScaleCount 40 and CurrentScale 10, 1000
            // / 40 gives 25. Values above 100 are capped, and a ScaleCount of 0 throws
            // DivideByZeroException, which is logged.
            int nPro = m_currentScale * m_FullScale / ScaleCount;
            if (nPro > m_FullScale) nPro = m_FullScale;
          ProgressBar.BarValue = nPro;
        }
        catch (Exception ex)
        {
          ErrorManager.Error(ex);
        }
      }
    }

    // 设置进度条描述
    public static void SetTitle(string strText)
    {
      if (ProgressBar == null) return;
      try
      {
        ProgressBar.BarText = strText;
      }
      catch (Exception ex)
      {
        ErrorManager.Error(ex);
      }
    }

    // 设置进度条描述
    public static void SetTitle()
    {
      SetTitle("程序正在运行, 请稍后...");
    }

    // 显示进度条
    public static void Show()
    {
      if (ProgressBar == null) return;
      try
      {
        // 更改为100%进度,显示进度条
        ScaleCount = m_FullScale;
        SetTitle();
        // Only the displayed value is reset; m_currentScale keeps its old count, so the next
        // change to CurrentScale continues from that count.
        ProgressBar.BarValue = 0;
        ProgressBar.ShowBar();
      }
      catch (Exception ex)
      {
        ErrorManager.Error(ex);
      }
    }

    // 关闭进度条
    public static void Close()
    {
      if (ProgressBar == null) return;

      try
      {
        ProgressBar.BarValue = m_FullScale;
        ProgressBar.HideBar();
      }
      catch(Exception ex)
      {
        ErrorManager.Error(ex, ErrorManager.eAssert);
        //当前进度条退出时出错,则直接关闭进度条线程
        ProgressBarManager.Dispose();
      }
    }

    // 设置需要监控的列表
    public static bool AutoChangeScale(object obj, string strTitle)
    {
        // The title is set only when a step was taken, yet true is returned either way.
        if (AutoChangeScale(obj))
        {
            SetTitle(strTitle);
        }
        return true;
    }

    // 发送信号,进度条修改数值
    public static bool AutoChangeScale(object obj)
    {
        if (ProgressBar == null) return false;
        try
        {
            // Removing the object means each listed object counts once; a null, unlisted or
            // already counted object returns false and takes no step.
            if (obj != null && m_list.ContainsKey(obj))
            {
                // 列表中存在该对象时,自动修改进度条
                m_list.Remove(obj);
                CurrentScale++;
                return true;
            }
        }
        catch (Exception ex)
        {
            ErrorManager.Error(ex);
        }

        return false;
    }

    // 设置批量检测的容器
    public static void SetAutoChangeList(IList<object> list)
    {
        // Replaces the watched set with the distinct non-null objects in list, then resizes the
        // scale so those objects cover what is left of the bar.
        if (ProgressBar == null) return;
        try
        {
            m_list = new Hashtable();
            foreach (object obj in list)
            {
                if (obj != null && !m_list.ContainsKey(obj))
                {
                    m_list.Add(obj, null);
                }
            }

            // 设置进度条起始值
            ScaleCount = (int)((m_list.Count + 2) / (1.001 - ((double)CurrentScale) / m_FullScale));
            // ScaleCount was just set to (n + 2) / (1.001 - CurrentScale / 100), which reads
            // CurrentScale as a percentage; 1.001 keeps the divisor above zero at 100. Example: at
            // 50 with 8 objects, 10 / 0.501 truncates to 19, and CurrentScale becomes 50 * 19 /
            // 100 = 9, shown as 47; the 8 steps reach 17 of 19, shown as 89, and Close sets 100.
            CurrentScale = CurrentScale * ScaleCount / m_FullScale;
        }
        catch (Exception ex)
        {
            ErrorManager.Error(ex);
        }
    }

    // 释放资源
    public static void Dispose()
    {
      try
      {
        // The field is cleared before Abort, so a repeated call finds null and does nothing; any
        // exception from Abort is logged.
        if (m_threadProgress != null)
        {
          Thread th = m_threadProgress;
          m_threadProgress = null;
          th.Abort();
        }
      }
      catch (Exception ex)
      {
        ErrorManager.Error(ex);
      }
    }
  }
}
