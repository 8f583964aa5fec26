namespace Pelretec.FrameWork
{
  /// <summary>
  /// 进度条接口
  /// </summary>
  public interface IPelretecProgressBar
  {
    // 描述
    string BarText
    {
      get;
      set;
    }

    // 进度数
    int BarValue
    {
      // ProgressBarManager writes values capped at 100: 0 on Show and 100 on Close.
      get;
      set;
    }

    // 开始显示
    void ShowBar();
    // 隐藏
    void HideBar();
    // 是否已经初始化
    bool IsInit();
    // 进度条运行函数
    void Run();
  }
}
