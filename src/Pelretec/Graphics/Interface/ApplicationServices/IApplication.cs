/*
 * Application-level contract: untyped get and set of named system variables, plus access to the
 * document manager and the database object factory.
 */
namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IApplication
    {
        object GetSystemVariable(
          string name
        );

        void SetSystemVariable(
          string name,
          object value
        );

        IDocumentManager DocumentManager { get; }
        IDBObjectFactory DBObjectFactory { get; }
    }
}
