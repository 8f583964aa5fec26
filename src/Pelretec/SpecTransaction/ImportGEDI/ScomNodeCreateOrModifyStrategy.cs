/*
 * Keeps the base class's create and modify forwarding to PDMSTransformService unchanged.
 */
using Pelretec.FrameWork;
namespace Pelretec.SpecTransaction.ImportGEDI
{
    class ScomNodeCreateOrModifyStrategy : AbstractNodeCreateOrModifyStrategy
    {
        #region constructor

        public ScomNodeCreateOrModifyStrategy(PDMSTransformService service)
            : base(service)
        {
        }
        #endregion
        /// <summary>
        /// Empty, so this strategy sets no command properties.
        /// </summary>
        public override void SetCommandProperty()
        {
            
        }
    }
}
