using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// It represents an element of an active graphic document that can react when mouse
  /// over, and mouse down actions are executed. This type of objects are called assistants.
	/// </summary>
	public interface IGraphicAssistant
	{
    /// <summary>
    /// Method invoked when a mouse over event is executed over the assitant
    ///</summary>
	void OnHit(object aObjId, object aInputPointContext);
	
	/// <summary>
  /// Method invoked when a mouse down event is executed over the assitant
  ///</summary>
	void OnPick(object aObjId);
	
    /// <summary>
    /// Used to say if an entity is active or not
    /// </summary>
    /// <remarks>when an entity is active the graphic context changes</remarks>
    bool Active { get; set; }

    /// <summary>
    /// Three-dimensional geometric coordinate system.
    /// </summary>
    GeGeneralCoordinateSystem3d Position { get; set; }
	}
}
