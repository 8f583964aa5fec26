// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.CommandEventArgs): the command's name.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(string globalCommandName)
        {
            GlobalCommandName = globalCommandName;
        }

        public string GlobalCommandName { get; private set; }
    }
}
