/*
 * Lists the stress unit kinds with fixed numeric codes 0 through 6, from eOther as 0 to eNone as
 * 6.
 */
using Pelretec.Design;
using Pelretec.FrameWork.BaseType;
using Pelretec.Design.Pipe;
using Pelretec.Stress.StressInterface;
using Pelretec.Stress;



namespace Pelretec.Stress.StressInterface
{
    enum StressUnitType
    {
        eOther = 0,
        eBend = 1,
        eTee = 2,
        eReduce =3,
        eRigid = 4,
        ePhs = 5,
        eNone = 6,
    }
}
