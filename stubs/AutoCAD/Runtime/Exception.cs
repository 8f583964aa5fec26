// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.Runtime.Exception): the exception
// the CAD system throws, with its error code.
namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : this(errorStatus, errorStatus.ToString()) { }

        public Exception(ErrorStatus errorStatus, string message) : base(errorStatus + ": " + message)
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; private set; }
    }
}
