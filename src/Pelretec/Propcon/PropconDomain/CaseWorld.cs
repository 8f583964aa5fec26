/*
 * A node type for a case world with no fields or behaviour beyond NodeObject.
 */
namespace Pelretec.Propcon.PropconDomain
{
    using Pelretec.FrameWork;
    using System.ComponentModel;
    /// <summary>
    /// 工况世界
    /// </summary>
    [DisplayName("工况世界（Case World）")]
    public class CaseWorld : NodeObject
    {
        public CaseWorld()
        {
        
        }
    }
}
