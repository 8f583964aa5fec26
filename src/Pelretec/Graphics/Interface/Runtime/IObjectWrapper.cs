namespace Pelretec.Graphics.Interface.Runtime
{
  // Derive from this to test if an object has "wrapped" another object.
  public interface IObjectWrapper
  {
    /// <summary>
    /// Settable, so a wrapper can be pointed at a different inner object.
    /// </summary>
    object WrappedObject { get; set; }
  }
}
