/*
 * A symbol table of layers that can also generate usage data.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface ILayerTable : ISymbolTable
    {
        void GenerateUsageData();
    }
}
