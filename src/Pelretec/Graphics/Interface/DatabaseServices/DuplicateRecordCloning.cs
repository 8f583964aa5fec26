/*
 * Policies for duplicate records when cloning, numbered 0 to 5 with NotApplicable as 0.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public enum DuplicateRecordCloning
    {
        NotApplicable,
        Ignore,
        Replace,
        RefMangleName,
        MangleName,
        UnmangleName,
    }
}
