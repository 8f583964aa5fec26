/*
 * Declares an object with a readable and writable Lname string.
 */
namespace Pelretec.FrameWork
{
    public interface ILocalNameObject
    {
        string Lname
        {
            get;
            set;
        }
    }
}
