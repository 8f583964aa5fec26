/*
 * Declares one member, GetSize, for internal types that report a Size.
 */
namespace Pelretec.Draft.Domain
{
    interface IArrangDraftDraw
    {
        Size GetSize();
    }
}
