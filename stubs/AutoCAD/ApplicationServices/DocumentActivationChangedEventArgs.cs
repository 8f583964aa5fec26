// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentActivationChangedEventArgs): whether document activation is now on.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentActivationChangedEventArgs : EventArgs
    {
        internal DocumentActivationChangedEventArgs(bool newValue)
        {
            NewValue = newValue;
        }

        public bool NewValue { get; private set; }
    }
}
