// Stand-in for the CAD system's native namespace AcBr (boundary-representation library): its
// error codes.
public static class AcBr
{
    public enum ErrorStatus
    {
        eOk = 0,
        eNotImplementedYet = 1,
        eNotApplicable = 2,
        eInvalidInput = 3,
        eUninitialisedObject = 3003,
        eMissingTopology = 3005,
        eNullObjectPointer = 3008,
        eUnsuitableTopology = 3010
    }
}
