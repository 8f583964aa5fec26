/*
 * Uses the OVALFTSE dialog as it stands, except for SetParticularDesignParm, which replaces the
 * inherited version without calling it and writes SEGS 5 where OVALFTSE writes 3.
 */
using Pelretec;
using Pelretec.Design;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class OVALFVSE : OVALFTSE
    {
        #region 构造函数
        public OVALFVSE(OPNEMODEL openModel)
            : base(openModel)
        {
        }
        #endregion

        #region 抽象方法的实现


        /// <summary>
        /// 设置OVALFVSE件的特有设计参数
        /// </summary>
        protected override void SetParticularDesignParm()
        {
            // AARR, BARR and ANGL must hold numbers, because double.Parse throws on any other
            // text.
            workedComponent.SetDesparamByDkey("ALEA", double.Parse(FindControlByName("AARR").Text));
            workedComponent.SetDesparamByDkey("BLEA", double.Parse(FindControlByName("BARR").Text));

            workedComponent.Angle = double.Parse(FindControlByName("ANGL").Text);
            workedComponent.SetDesparamByDkey("SEGS", 5);
        }
        #endregion
    }
}
