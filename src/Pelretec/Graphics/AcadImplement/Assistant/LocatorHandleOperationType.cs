namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// Locator operation type
	/// </summary>
	public enum LocatorHandleOperationType
	{
		/// <summary>
		/// No operation
		/// </summary>
		None,

		/// <summary>
		/// Linear movement
		/// </summary>
		LinearMovement,

		/// <summary>
		/// Planar movement
		/// </summary>
		PlanarMovement,

		/// <summary>
		/// Rotation
		/// </summary>
		Rotation
	}

	/// <summary>
	/// Locator operation axis
	/// </summary>
	public enum LocatorHandleOperationAxis { X, Y, Z }
}
