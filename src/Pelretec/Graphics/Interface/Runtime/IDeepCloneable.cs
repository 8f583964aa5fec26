namespace Pelretec.Graphics.Interface.Runtime
{
  // Derive from this to create copyable objects with references that need themselves copied and not just the reference
  public interface IDeepCloneable
  {
    /// <summary>
    /// Returns a new object whose referenced objects are copied too.
    /// </summary>
    object DeepClone();
  }
}
