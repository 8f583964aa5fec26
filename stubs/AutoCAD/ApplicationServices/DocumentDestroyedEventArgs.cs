// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.ApplicationServices.DocumentDestroyedEventArgs): the file name of a closed document.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentDestroyedEventArgs : EventArgs
    {
        internal DocumentDestroyedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
