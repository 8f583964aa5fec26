// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.DynamicDimensionDataCollection).
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicDimensionDataCollection : List<DynamicDimensionData>, IDisposable
    {
        public DynamicDimensionDataCollection() { }

        /// <summary>Lets go of the dimension data (each item is disposed by its owner).</summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
