namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// What a branch end is joined to, in the order of the "connect to" lists of the branch
    /// dialogs (自定义, 分支头, 分支尾, 三通, 管嘴, 第一个管件, 最后一个管件, 其它管件);
    /// ConnectTypeTool.StringToEnum maps those texts to it.
    /// </summary>
    public enum ConnectType
    {
        eNone,
        eBranchHead,
        eBranchTail,
        eTee,
        eNozzle,
        eFirstMember,
        eLastMember,
        eElse
    }
}
