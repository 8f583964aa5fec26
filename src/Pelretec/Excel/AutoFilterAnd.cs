/*
 * Tag subclass that passes the text "And" to the Tag base constructor and adds nothing else.
 */
namespace Pelretec.Excel
{
    class AutoFilterAnd : Tag
    {
        public AutoFilterAnd()
            :base("And")
        {
        }
    }
}
