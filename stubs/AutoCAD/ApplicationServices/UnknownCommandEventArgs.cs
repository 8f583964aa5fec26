// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.UnknownCommandEventArgs): the command's name.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class UnknownCommandEventArgs : EventArgs
    {
        internal UnknownCommandEventArgs(string globalCommandName)
        {
            GlobalCommandName = globalCommandName;
        }

        public string GlobalCommandName { get; private set; }
    }
}
