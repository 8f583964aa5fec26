/*
 * Declares one contract for building a Cell from its string form.
 */
namespace Pelretec.Draft.Layout
{
    using Pelretec.Draft.Layout;
    
    public interface ICellFactory
    {
        Cell CreateCell(string strCell);
    }
}
