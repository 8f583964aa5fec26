/*
 * Behaves exactly like OVALFTSE except that its constructor, once the base constructor has run,
 * sets newComIsBOffComponent to true.
 */
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALFTSB : OVALFTSE
    {
        #region 构造函数
        public OVALFTSB(OPNEMODEL openModel)
            : base(openModel)
        {
            newComIsBOffComponent = true;
        }
        #endregion
    }
}
