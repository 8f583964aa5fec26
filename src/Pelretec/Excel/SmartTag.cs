/*
 * Tag subclass that passes the text "SmartTag" to the Tag constructor and adds nothing else.
 */
namespace Pelretec.Excel
{
    public class SmartTag : Tag
    {
        public SmartTag()
            : base("SmartTag")
        {
        }
    }
}
