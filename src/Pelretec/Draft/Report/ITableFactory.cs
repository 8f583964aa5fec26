/*
 * Declares a named contract that builds a Workbook from a MaterialSpec, a MaterialWorld and a
 * template path.
 */
namespace Pelretec.Draft.Report
{
    using Pelretec.Draft.Specification;
    using Pelretec.Excel;
    
    public interface ITableFactory
    {
        Workbook Create(MaterialSpec mSpec, MaterialWorld world, string strTableTempletePath);
        
        string Name { get; }
    }
}
