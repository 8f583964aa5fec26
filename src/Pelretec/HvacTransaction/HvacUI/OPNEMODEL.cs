/*
 * Mode a dialog is opened with; eCREATE is 0, eMODIFY is 1.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
    /// <summary>
    /// 对话框的打开方式：创建新元件或修改当前元件
    /// </summary>
    public enum OPNEMODEL
    {
        eCREATE,
        eMODIFY
    }
}
