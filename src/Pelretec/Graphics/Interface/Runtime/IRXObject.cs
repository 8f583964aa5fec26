namespace Pelretec.Graphics.Interface.Runtime
{
  // Base of every runtime object of the CAD layer: cloneable, copyable, comparable and disposable
  // wrapper of the CAD system's object.
  public interface IRXObject : System.ICloneable, ICopyable, System.IComparable, IDisposableWrapper
  {
  }
}
