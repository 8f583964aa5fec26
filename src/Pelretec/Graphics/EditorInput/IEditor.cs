using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// The command line and pointer input of one document: prompts for points, distances,
    /// entities, selections and transforms, and messages to the user.
    /// </summary>
    public interface IEditor
    {
        /// <summary>
        /// The document this editor takes input for.
        /// </summary>
        IGrDocument Document { get; set; }

        /// <summary>
        /// The current user coordinate system, as the transformation from it to the world system.
        /// </summary>
        GeTransformation3d CurrentUserCoordinateSystem { get; }

        /// <summary>
        /// True when no command is active.
        /// </summary>
        bool IsQuiescent { get; }

        bool IsDragging { get; }

        PromptPointResult GetPoint(string message);
        PromptPointResult GetPoint(PromptPointOptions options);
        /// <summary>
        /// A point on the profile of the picked entity, along the options' direction.
        /// </summary>
        PromptPointResult GetProfilePoint(PromptProfileOptions options);
        /// <summary>
        /// A key point of the model together with the object it belongs to.
        /// </summary>
        PromptKeyPointResult GetKeyPointAndPickedObject(string message);
        PromptKeyPointResult GetKeyPointAndPickedObject(PromptPointOptions options);
        PromptPointWithPickObjectResult GetPointWithPickedObject(string message);
        PromptPointWithPickObjectResult GetPointWithPickedObject(PromptPointOptions options);
        PromptDirectionResult GetDirection(PromptDirectionOptions options);
        PromptDoubleResult GetDistance(string message);
        PromptDoubleResult GetDistance(PromptDistanceOptions options);
        PromptDoubleResult GetDouble(PromptDoubleOptions options);
        PromptIntegerResult GetInteger(PromptIntegerOptions options);
        PromptResult GetKeywords(PromptKeywordOptions options);
        PromptResult GetString(PromptStringOptions options);
        PromptEntityResult GetEntity(string message);
        PromptEntityResult GetEntity(PromptEntityOptions options);
        PromptSelectionResult GetSelection();
        PromptSelectionResult GetSelection(PromptSelectionOptions options);
        PromptPlaneResult GetPlane();
        /// <summary>
        /// A transformation given interactively on the model, as the options' method says.
        /// </summary>
        PromptTransformResult GetTransformByModel(PromptTransformOptions options);

        /// <summary>
        /// The view direction of the current viewport, in world coordinates.
        /// </summary>
        GeDirection3d GetViewDirectionCurrentViewportByWCS();

        void WriteMessage(string message);
        /// <summary>
        /// Moves the input focus from the program's windows to the drawing.
        /// </summary>
        void SetFocusToCad();
        void UpdateScreen();
        /// <summary>
        /// Sets the CAD system variables the program's input relies on.
        /// </summary>
        void InitSystemVariable();
    }
}
