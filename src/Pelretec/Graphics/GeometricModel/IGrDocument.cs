/*
 * Geometric-model document contract that ties a document type, its graphic space and an editor
 * together; its command and close members share signatures with IDocument.
 */
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Graphics.GeometricModel
{
    public interface IGrDocument
    {
        DocumentType DocumentType { get; set; }
        IGraphicSpace GraphicSpace { get; set; }
        IEditor Editor { get; set; }
        string CommandInProgress { get; }
        void CloseAndSave(string strFile);
        void CloseAndDiscard();
        void CancelCommand();
        void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand);
    }
}
