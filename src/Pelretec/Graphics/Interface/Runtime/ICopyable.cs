namespace Pelretec.Graphics.Interface.Runtime
{
  // Derive from this to create copyable objects
  public interface ICopyable
  {
    /// <summary>
    /// Copies state from source into this instance rather than returning a new object.
    /// </summary>
    void CopyFrom(object source);
  }
}
