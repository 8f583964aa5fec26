/*
 * Stores four descriptive attributes with plain get and set and reports a fixed type code; it has
 * no drawing or editing logic of its own.
 */
namespace Pelretec.Design.Template
{
    using System;
    using DomainFramework = Pelretec.FrameWork;

    /// <summary>
    /// 管道支架的工作线
    /// </summary>
    public class DesTpwl : Pelretec.FrameWork.NodeObject
    {
        protected string m_strDescription;			//描述
        protected string m_strFunction;			//功能
        /// <summary>
        /// Unlike the double Number kept by StructNode, this number is an int, so fractional values
        /// cannot be stored.
        /// </summary>
        protected int m_nNumber;           //编号
        protected string m_strPurpose;			//目的
        public DesTpwl()
        {
        }
        #region 属性
        public virtual string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        public virtual string Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
        public virtual int Number
        {
            get { return m_nNumber; }
            set { m_nNumber = value; }
        }
        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        public override string Type
        {
            // Always TPWL; there is no setter here, so the code cannot be changed per object.
            get { return "TPWL"; }
        }
        #endregion
    }
}
