/*
 * Tube data is a propcon component data kind with no fields of its own, told apart from other
 * kinds only by its fixed type code.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using System.ComponentModel;


namespace Pelretec.Propcon.PropconDomain
{
    [DisplayName("管子数据（Tube Data）")]
    public class TubeData : PropconComponentData
    {


        public TubeData()
        {

        }
        #region xmlSerializer

        public override string Type
        {
            get
            {
                // The same code comes back for every instance, whatever else it holds.
                return "TUBD";
            }
            // Writes are ignored, so the type stays "TUBD".
            set
            {
            }
        }
        #endregion
    }
}
