/*
 * Names three entry kinds: none (0, the default), single and table.
 */
namespace Pelretec.Excel.Mapping
{
    using Pelretec.Excel;
    
    public enum EntryType
    {
        none,
        single,
        table
    }
}
