/*
 * Holds a locator handle's operation, its axis (Z by default) and the last prompt result, which
 * starts as null.
 */
using Autodesk.AutoCAD.EditorInput;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class LocatorHandleStatus
    {
        public LocatorHandleOperationType OperationType;

        public LocatorHandleOperationAxis OperationAxis = LocatorHandleOperationAxis.Z;

        public PromptResult LastPromptResult = null; 
    }
}
