/*
 * Holds the attribute values of a link item as a plain node object. Each value sits in a protected
 * field behind a virtual get/set property, with no validation or derived logic. Derived types can
 * override any property or read the fields directly, and Type reports the fixed code LNKI.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design.StructDomain
{
    public class Lnkitem : NodeObject
    {
        /// <summary>
        /// Until assigned, fields keep the language defaults: null for the strings and the list, 0
        /// for the two integers, false for the flag.
        /// </summary>
        protected string m_strDescription;
        protected string m_strFunction;
        protected ObjectId m_orrf;
        protected string m_strPurpose;
        protected string m_strGtype;
        protected int m_nFponumber;
        protected int m_nTponumber;
        protected ObjectId m_lref;
        protected bool m_bMflg;
        protected string m_strDKey;
        protected string m_strLname;
        /// <summary>
        /// No list is created here; Laxes stays null until a caller assigns one.
        /// </summary>
        protected StdArrayList m_laxes;

        public virtual int Fponumber
        {
            get { return m_nFponumber; }
            set { m_nFponumber = value; }
        }

        public virtual int Tponumber
        {
            get { return m_nTponumber; }
            set { m_nTponumber = value; }
        }

        public virtual ObjectId Lref
        {
            get { return m_lref; }
            set { m_lref = value; }
        }

        public virtual bool Mflg
        {
            get { return m_bMflg; }
            set { m_bMflg = value; }
        }

        public virtual string DKey
        {
            get { return m_strDKey; }
            set { m_strDKey = value; }
        }

        public virtual string Lname
        {
            get { return m_strLname; }
            set { m_strLname = value; }
        }

        public virtual StdArrayList Laxes
        {
            get { return m_laxes; }
            set { m_laxes = value; }
        }

        public virtual string Gtype
        {
            get { return m_strGtype; }
            set { m_strGtype = value; }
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

        public virtual string Purpose
        {
            get { return m_strPurpose; }
            set { m_strPurpose = value; }
        }

        public virtual ObjectId Orrf
        {
            get { return m_orrf; }
            set { m_orrf = value; }
        }
        #region 成员方法

        /// <summary>
        /// Constant, independent of every field value; derived types inherit this code unless they
        /// override Type again.
        /// </summary>
        public override string Type
        {
            get { return "LNKI"; }
        }

        #endregion
    }
}
