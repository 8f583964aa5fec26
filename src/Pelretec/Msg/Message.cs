/*
 * Builds a message identified by a module and a name, carries parameters, and sends itself through
 * MessageCenter.Instance; results are read afterwards through Returns. Reset and AddParam return
 * the same object, so calls can be chained and one instance reused. Every Reset clears earlier
 * parameters and results. MesageReturns holds returned values and errors plus total and succeeded
 * responder counts that only this assembly can set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelretec.FrameWork;

namespace Pelretec.Msg
{
    /// <summary>
    /// 模块间传递的消息
    /// </summary>
    public class Message
    {
        protected string m_strModule;
        protected string m_strName;
        /// <summary>
        /// Both collections are created once and only cleared on Reset, so references taken from
        /// Params or Returns stay valid across resets.
        /// </summary>
        protected List<object> m_listParam = new List<object>();
        protected MesageReturns m_returns = new MesageReturns();

        public Message(PelretecEnum eModule, PelretecEnum eName)
        {
            Reset(eModule, eName);
        }

        public Message(string strCommand)
        {
            Reset(strCommand);
        }

        public Message(PelretecEnum eCommand)
        {
            Reset(eCommand);
        }

        /// <summary>
        /// 增加参数
        /// </summary>
        public Message AddParam(object param)
        {
            m_listParam.Add(param);
            return this;
        }

        public Message Reset(PelretecEnum eModule, PelretecEnum eName)
        {
            // ID joins the converted module and name with a dash.
            m_strModule = PelretecEnumConverter.ToString(eModule);
            m_strName = PelretecEnumConverter.ToString(eName);
            m_listParam.Clear();
            m_returns.Clear();
            return this;
        }

        public Message Reset(PelretecEnum eCommand)
        {
            // A command without a module gets an empty module, so its ID begins with a dash, as in
            // "-name".
            m_strModule = "";
            m_strName = PelretecEnumConverter.ToString(eCommand);
            m_listParam.Clear();
            m_returns.Clear();
            return this;
        }

        public Message Reset(string strCommand)
        {
            m_strModule = "";
            // Text commands are lowercased, so "Save" and "save" both give the ID "-save".
            m_strName = strCommand.ToLower();
            m_listParam.Clear();
            m_returns.Clear();
            return this;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        public Message Invoke()
        {
            // Returns this, so results can be read straight after sending, as in new
            // Message("x").Invoke().Returns.
            MessageCenter.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// 创建并发送消息
        /// </summary>
        public static Message Invoke(string strMsg)
        {
            Message msg = new Message(strMsg);
            MessageCenter.Instance.SendMessage(msg);
            return msg;
        }

        public MesageReturns Returns
        {
            get { return m_returns; }
        }

        public List<object> Params
        {
            get { return m_listParam; }
        }

        public string ID
        {
            get { return string.Format("{0}-{1}", m_strModule, m_strName); }
        }
    }

    /// <summary>
    /// 消息返回值
    /// </summary>
    public class MesageReturns : IEnumerable
    {
        private int m_nTotalRespondCount;
        private int m_nSucceedRespondCount;
        private List<object> m_listReturns = new List<object>();
        private List<Exception> m_listErrors = new List<Exception>();

        public void Add(object obj)
        {
            m_listReturns.Add(obj);
        }

        internal void Clear()
        {
            m_listErrors.Clear();
            m_listReturns.Clear();
            m_nTotalRespondCount = 0;
            m_nSucceedRespondCount = 0;
        }

        public bool IsSucceed
        {
            // Requires at least one success and every responder successful: 0 of 0 is false, 2 of
            // 2 is true, 2 of 3 is false.
            get { return SucceedRespondCount > 0 && SucceedRespondCount == TotalRespondCount; }
        }

        public int Count
        {
            get { return m_listReturns.Count; }
        }

        public int TotalRespondCount
        {
            get { return m_nTotalRespondCount; }
            // The setters are internal, so only code in this assembly updates the counts.
            internal set { m_nTotalRespondCount = value; }
        }

        public int SucceedRespondCount
        {
            get { return m_nSucceedRespondCount; }
            internal set { m_nSucceedRespondCount = value; }
        }

        public List<Exception> Exceptions
        {
            get { return m_listErrors; }
        }

        /// <summary>
        /// Indexes returned values only; errors are kept apart in Exceptions.
        /// </summary>
        public object this[int nIndex]
        {
            get { return m_listReturns[nIndex]; }
        }

        /// <summary>
        /// Enumeration yields returned values only, which is what a foreach over this type sees.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_listReturns.GetEnumerator();
        }
    }
}
