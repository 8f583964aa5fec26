/*
 * Event data carrying the View an event concerns, as a public mutable field.
 */
using System;
using AcGs = Autodesk.AutoCAD.GraphicsSystem;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    public sealed class ViewEventArgs : EventArgs
    {
        // Public fields
        public View View;
    }
}
