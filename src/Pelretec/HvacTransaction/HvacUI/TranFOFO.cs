/*
 * Forwards openModel to HvacComponentsBaseDialog from an otherwise empty constructor and overrides
 * SetParticularDesignParm with an empty body, so it adds no design parameters of its own.
 */
using Pelretec.FrameWork;
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class TRANFOFO : HvacComponentsBaseDialog
    {
        #region 构造函数
        public TRANFOFO(OPNEMODEL openModel)
            : base(openModel)
        {
            
        }
        #endregion


        #region 抽象方法的实现

        /// <summary>
        /// TRANFOFO件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {

        }
        #endregion
    }
}
