
/*
 * Attribute definition built on IDBText, adding mode flags, a field length, a prompt and a tag,
 * all readable and writable.
 */
namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IAttributeDefinition : IDBText
    {
        bool Constant{ get; set;}
        bool Invisible{ get; set;}
        bool LockPositionInBlock{get; set;}
        bool Verifiable { get; set; }
        bool Preset{ get; set;}
        int FieldLength{get; set;}
        string Prompt{ get; set;}
        string Tag{ get; set;}
    }
}
