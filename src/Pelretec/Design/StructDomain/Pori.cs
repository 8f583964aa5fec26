/*
 * Plain data node with the fixed type code PORI. It holds a description, a function, a general
 * type string, two integer numbers and two ObjectId references (Tarflag and Orrf), and every
 * property simply reads or writes its backing field with no validation.
 */
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    public class Pori : NodeObject
    {
        #region 成员变量
        protected string m_strDescription;

        protected string m_strFunction;

        /// <summary>
        /// Both numbers start at zero; the ObjectId and string fields keep their type defaults
        /// until set.
        /// </summary>
        protected int m_nNumber = 0;

        protected int m_nPpnumber = 0;

        protected string m_strGtype;

        protected ObjectId m_tarflag;

        protected ObjectId m_orrf;
        #endregion

        #region 属性
        public virtual string Gtype
        {
            get { return m_strGtype; }
            set { m_strGtype = value; }
        }

        public virtual ObjectId Orrf
        {
            get { return m_orrf; }
            set { m_orrf = value; }
        }

        public virtual ObjectId Tarflag
        {
            get { return m_tarflag; }
            set { m_tarflag = value; }
        }

        public virtual int Ppnumber
        {
            get { return m_nPpnumber; }
            set { m_nPpnumber = value; }
        }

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

        public override string Type
        {
            get { return "PORI"; }
        }
        #endregion
        public Pori()
        {
        }
    }
}
