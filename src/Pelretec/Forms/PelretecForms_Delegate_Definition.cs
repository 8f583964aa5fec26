using System.Windows.Forms;


namespace Pelretec.Forms
{
    /// <remarks>Form读取模型前，调用的方法。
    /// true，则读取模型。
    /// false,则不读取模型。
    /// </remarks>
    /// <return>bool</return>
    public delegate bool BeforeReadDelegate();
    /// <summary>
    /// Form读取模型后，调用的方法。
    /// </summary>
    /// <return>void</return>
    public delegate void EndReadDelegate();
    /// <summary>
    /// Form保存前，调用此方法
    /// true，则保存模型。
    /// false，则不保存模型。
    /// 可进行必要的数据有效性检查。
    /// </summary>
    /// <return></return>
    public delegate bool BeforeSaveDelegate();
    /// <summary>
    /// Called after the Form has saved the model.
    /// </summary>
    public delegate void EndSaveDelegate();
}
