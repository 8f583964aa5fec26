using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// GTLoop类代表数据结构树中元件轮廓类型的节点。
    /// GTLoop类属于数据结构的中下部分。
    /// GTFBttm类和GTFLang类的统计上一级节点，就是GTLoop类。
    /// </summary>
    public class GTLoop : NodeObject
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GTLoop() { }
    }
}
