/*
 * Converts between paper dimensions in millimetres and PaperType values, using a five-entry size
 * table whose position is the enum's integer value; GetPaperType searches the table and
 * GetPaperSize indexes it.
 */
namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 图幅转换器
    /// </summary>
    public static class PaperTypeConvertor
    {
        /// <summary>
        /// 图幅大小
        /// </summary>
        static readonly Size[] PAPERSIZE = new Size[]{
            new Size (1189,841),
            new Size (841,594),
            new Size (594,420),
            new Size (420,297),
            new Size (210,297)};

        #region 图幅转换
        /// <summary>
        /// 将给定值转换为图幅值。
        /// </summary>
        /// <param name="dWidth">宽度。</param>
        /// <param name="dHeight">高度。</param>
        /// <returns>图幅值。如果错误则返回PaperType.Other。</returns>
        public static PaperType GetPaperType(double dWidth, double dHeight)
        {
            // Starts as Other so a size matching no entry falls through; both sides must match
            // exactly, so 297 by 210 does not match the last entry, which is stored as 210 by 297.
            PaperType paperType = PaperType.Other;
            for (int index = 0; index < PAPERSIZE.Length; index++)
            {
                Size size = PAPERSIZE[index];
                if (size.Width == dWidth && size.Height == dHeight)
                {
                    // Entry order must follow PaperType's integer values: 841 by 594 sits at index
                    // 1 and yields (PaperType)1.
                    paperType = (PaperType)index;
                    break;
                }
            }
            return paperType;
        }

        /// <summary>
        /// 将给定值转换为图幅值。
        /// </summary>
        /// <param name="paperSize">图幅大小。</param>
        /// <returns>图幅值。如果错误则返回PaperType.Other。</returns>
        public static PaperType GetPaperType(Size paperSize)
        {
            return GetPaperType(paperSize.Width, paperSize.Height);
        }

        /// <summary>
        /// 由给定的图幅类型获取图幅大小（毫米）
        /// </summary>
        /// <param name="eType">给定的图幅类型。</param>
        /// <returns>图幅大小。</returns>
        public static Size GetPaperSize(PaperType eType)
        {
            int eValue = (int)eType;
            // Any value from 5 up, past the end of the table, returns the same size as the last
            // entry.
            if (eValue >= 5)
            {
                return new Size(210, 297);
            }
            return PAPERSIZE[eValue];
        }     
        #endregion
    }
}
