/*
 * Tag subclass that passes the text "Or" to the Tag base constructor and adds nothing else.
 */
namespace Pelretec.Excel
{
    public class AutoFilterOr : Tag
    {
        public AutoFilterOr()
            : base("Or")
        {
        }
    }
}
