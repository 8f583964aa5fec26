using System;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    /// <summary>
    /// Lock on a document, held until it is disposed; take it in a using block.
    /// </summary>
    public interface IDocumentLock : IDisposable
    {
    }
}
