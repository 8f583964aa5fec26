namespace Pelretec.Draft.Arrangement
{
    //< Summary>
    //Left     对应    X轴负方向
    //RIGHT    对应    X轴正方向
    //TOP      对应    Y轴正方向
    //BOTTOM   对应    Y轴负方向

    //RIGHT_TOP对应右上 即XOY
    //RIGHT_BOTTOM  对应右下 即XO-Y
    //LEFT_TOP对应   左上  即-XOY
    //LEFT_BOTTOM对应 左下即-XO-Y
    //</Summary>
    public enum DirType
    {
        /// <summary>
        /// The first four values name an axis direction; 4 to 7 name the quadrant between two axes.
        /// </summary>
        eOX = 0,     // 修补点在实体线的右侧 Right
        eO_X = 1,    // 修补点在实体线的左侧 Left
        eOY = 2,     // 修补点在实体线的上侧 Up
        eO_Y = 3,    // 修补点在实体线的下侧 Down 
        /// <summary>
        /// Values 0 to 7 are explicit, so code that stores or compares them as integers depends on
        /// this numbering.
        /// </summary>
        eXOY = 4,
        eXO_Y = 5,
        e_XOY = 6,
        e_XO_Y = 7
    }
}
