using Pelretec.FrameWork;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 保存分支属性的结构: the attributes a new branch takes from the branch dialog.
    /// </summary>
    public struct BranchAttParm
    {
        /// <summary>
        /// BranchAttrForm shows one row for each public field, labeled with the field's name.
        /// Adding, renaming or removing a field changes that dialog.
        /// </summary>
        public string designCode;       //设计代码
        public string schedule;         //保温表
        public string paintSepc;        //油漆等级
        public string pipeDuty;         //用途
        public ObjectId materialRef;    //材料
        public ObjectId fluidRef;       //流体
        public ObjectId caseRef;
        public double temperature;      //温度
        public double pressure;         //压力
        public double costCentre;
        public double costClass;
        public double safetyClass;
        public int erection;
        public string flowDirection;    //流向
        public string lineType;
        public bool shop;
        public bool built;
    }
}
