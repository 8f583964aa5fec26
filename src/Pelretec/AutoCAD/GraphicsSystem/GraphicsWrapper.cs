/*
 * Provides a static entry point that fetches the native graphics-system manager through
 * acgsGetGsManager(0) and returns it wrapped as a Manager.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    public sealed class GraphicsWrapper
    {
        public static unsafe Manager GetGraphicsManager(Document doc)
        {
            DisposableWrapper result = default;
            unsafe
            {
                IntPtr intPtr;
                AcGsManager *ptr = Module1.acgsGetGsManager(0);
				intPtr = (IntPtr)ptr;
                // With autoDelete false, disposing the returned Manager leaves the native manager
                // alive; Create builds a wrapper of the requested type around the pointer.
                result = DisposableWrapper.Create(typeof(Manager), intPtr, autoDelete: false);
                return (Manager)(object)result;
            }
        }

        public static void UpdateTiledViewportsInDatabase(Editor edit)
        {
        }
    }
}
