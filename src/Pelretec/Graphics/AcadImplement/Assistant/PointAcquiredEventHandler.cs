using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.AcadImplement;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// Handler for the point acquired event while there are assistants inside
	/// </summary>
	public delegate void PointAcquiredEventHandler(object sender, PointAcquiredEventArgs e);
}
