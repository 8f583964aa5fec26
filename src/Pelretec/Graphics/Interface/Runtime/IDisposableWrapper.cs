namespace Pelretec.Graphics.Interface.Runtime
{
  // Derive from this for wrappers that release the object they wrap when disposed.
  public interface IDisposableWrapper : IObjectWrapper, System.IDisposable
  {
  }
}
