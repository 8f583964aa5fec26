namespace Pelretec.SymbolsEditor
{
    using Pelretec.Draft.Symbol;

    // 从备份中恢复数据
    public delegate void RecoverSymbol(Symbol symbol);
}
