using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 保存分支头或分支尾界面内容的结构: the state of one branch end while the branch dialog
    /// shows the other one.
    /// </summary>
    public struct BranchHTParm
    {
        public int indexConnectTo;          //连接到的类型
        public int indexConnectType;        //连接方式
        public int indexBore;               //管径
        public string nameRef;              //连接对象的名称
        public NodeObject Obj;              //连接对象
        public GeDirection3d direction;     //方向, DOrigin 表示由另一端决定
        public GePoint3d position;          //位置
        public bool DirIsLock;
        public bool XPosIsLock;
        public bool YPosIsLock;
        public bool ZPosIsLock;
    }
}
