/*
 * Tag subclass that passes the text "SmartTags" to the Tag constructor and adds nothing else.
 */
namespace Pelretec.Excel
{
    public class SmartTags : Tag
    {
        public SmartTags()
            :base("SmartTags")
        {
        }
    }
}
