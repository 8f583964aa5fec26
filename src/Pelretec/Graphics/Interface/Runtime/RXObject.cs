namespace Pelretec.Graphics.Interface.Runtime
{
  // Base class of the runtime objects that this layer defines itself (GraphicsDevice).
  public class RXObject
  {
  }
}
