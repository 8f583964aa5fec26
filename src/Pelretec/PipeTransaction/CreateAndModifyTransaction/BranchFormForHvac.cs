using Pelretec.FrameWork;

namespace Pelretec.PipeTransaction.CreateAndModifyTransaction
{
    /// <summary>
    /// 暖通分支对话框: the branch dialog opened for a branch under an HVAC spec (the message
    /// handler picks it by the spec's purpose); BranchSpecification hands it the chosen HVAC
    /// specs through BranSpec and InitSpec as it does to BranchForm.
    /// </summary>
    public class BranchFormForHvac : BranchForm
    {
        public BranchFormForHvac(NodeObject Obj, PelretecEnum eModule, CREATEORMODIFY eFlag)
            : base(Obj, eModule, eFlag)
        {
        }
    }
}
