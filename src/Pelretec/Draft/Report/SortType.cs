namespace Pelretec.Draft.Report
{
    //< Summary>
    //厚度信息显示方式
    //1、不排序
    //2、按厚度升序排列
    //3、按厚度降序排列
    //</Summary>
    public enum SortType
    {
        /// <summary>
        /// NotSort is the default value (0) of an unset SortType field.
        /// </summary>
        NotSort,        //不排序，按控制点显示顺序
        Ascending,      //按厚度升序排列
        Descending      //按厚度降序排列
    }
}
