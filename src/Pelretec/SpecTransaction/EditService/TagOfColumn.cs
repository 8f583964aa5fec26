/*
 * Holds metadata for one column: a description, a not-null flag and an optional caller object,
 * each set through one of three constructors.
 */
namespace Pelretec.SpecTransaction.EditService
{
    public class TagOfColumn
    {
        /// <summary>
        /// 该列是否不允许为空值
        /// </summary>
        public bool NotNull = false;
        public string Description;

        /// <summary>
        /// Only the third constructor sets this, so otherwise it stays null; NotNull likewise stays
        /// false unless the second constructor is used.
        /// </summary>
        public object Tag;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="strDescription"></param>
        public TagOfColumn(string strDescription)
        { this.Description = strDescription; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="strDescription">名称</param>
        /// <param name="bNotNull">不可为空</param>
        public TagOfColumn(string strDescription, bool bNotNull)
        {
            this.Description = strDescription;
            this.NotNull = bNotNull;
        }

        public TagOfColumn(string strDescription, object tag)
        {
            this.Description = strDescription;
            this.Tag = tag;
        }
    }
}
