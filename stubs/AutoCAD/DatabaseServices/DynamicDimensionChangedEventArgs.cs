// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DynamicDimensionChangedEventArgs):
// the value typed into a jig's dimension.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicDimensionChangedEventArgs : EventArgs
    {
        internal DynamicDimensionChangedEventArgs(int index, double value)
        {
            Index = index;
            Value = value;
        }

        public int Index { get; private set; }
        public double Value { get; private set; }
    }
}
