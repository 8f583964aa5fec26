using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The SymbolKey provides an internal used symbol key information, comprising of the name the symbol and the related description.
    /// </summary>
    public class SymbolKey
        : NameDescriptionPair
    {
    }
}
