/*
 * Group data node that adds no members beyond an empty constructor.
 */
using Pelretec.FrameWork;



namespace Pelretec.Propcon.PropconDomain
{
    /// <summary>
    /// 群组数据
    /// </summary>
    public class GroupWorld : NodeObject
	{


		public GroupWorld()
		{

		}
    }
}
