/*
 * Behaves exactly like OVALFFSE except that its constructor, once the base constructor has run,
 * sets newComIsBOffComponent to true.
 */
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALFFSB : OVALFFSE
    {
        #region 构造函数
        public OVALFFSB(OPNEMODEL openModel)
            : base(openModel)
        {
            newComIsBOffComponent = true;
        }
        #endregion
    }
}
