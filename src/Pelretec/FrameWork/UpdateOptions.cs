namespace Pelretec.FrameWork
{
    /// <summary>
    /// 更新选项 for PersistAccessor.Update(obj, options); the create and remove commands update
    /// the parent they linked a child into or out of with SelfAndBusinessChain.
    /// </summary>
    public enum UpdateOptions
    {
        SelfAndBusinessChain
    }
}
