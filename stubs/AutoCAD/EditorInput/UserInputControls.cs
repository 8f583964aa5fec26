// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.UserInputControls): what a prompt accepts.
namespace Autodesk.AutoCAD.EditorInput
{
    [System.Flags]
    public enum UserInputControls
    {
        GovernedByOrthoMode = 1,
        NullResponseAccepted = 2,
        DontEchoCancelForCtrlC = 4,
        DontUpdateLastPoint = 8,
        NoDwgLimitsChecking = 16,
        NoZeroResponseAccepted = 32,
        NoNegativeResponseAccepted = 64,
        Accept3dCoordinates = 128,
        AcceptMouseUpAsPoint = 256,
        AnyBlankTerminatesInput = 512,
        InitialBlankTerminatesInput = 1024,
        AcceptOtherInputString = 2048,
        NoZDirectionOrtho = 8192,
        UseBasePointElevation = 32768
    }
}
