using System;
using System.Collections.Generic;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// Event handlers kept by key (one delegate a key, combined), so that a class with events
    /// holds one set instead of a field for each event. The synchronized instance locks every
    /// access.
    /// </summary>
    public class EventHandlerSet
    {
        private readonly Dictionary<object, Delegate> m_Handlers = new Dictionary<object, Delegate>();

        protected EventHandlerSet()
        {
        }

        public static EventHandlerSet CreateSynchronizedInstance()
        {
            return new SynchronizedEventHandlerSet();
        }

        /// <summary>
        /// The combined handlers of the key; null when there are none.
        /// </summary>
        public virtual Delegate this[object key]
        {
            get
            {
                Delegate handler;
                m_Handlers.TryGetValue(key, out handler);
                return handler;
            }
        }

        public virtual void AddHandler(object key, Delegate handler)
        {
            m_Handlers[key] = Delegate.Combine(this[key], handler);
        }

        public virtual void RemoveHandler(object key, Delegate handler)
        {
            Delegate rest = Delegate.Remove(this[key], handler);
            if (rest == null)
                m_Handlers.Remove(key);
            else
                m_Handlers[key] = rest;
        }

        /// <summary>
        /// Calls the key's handlers with the sender and the event arguments; nothing when there
        /// are none.
        /// </summary>
        public virtual void Fire(object key, object sender, EventArgs e)
        {
            Delegate handler = this[key];
            if (handler != null)
                handler.DynamicInvoke(new object[] { sender, e });
        }

        private sealed class SynchronizedEventHandlerSet : EventHandlerSet
        {
            private readonly object m_Lock = new object();

            public override Delegate this[object key]
            {
                get { lock (m_Lock) return base[key]; }
            }

            public override void AddHandler(object key, Delegate handler)
            {
                lock (m_Lock) base.AddHandler(key, handler);
            }

            public override void RemoveHandler(object key, Delegate handler)
            {
                lock (m_Lock) base.RemoveHandler(key, handler);
            }

            public override void Fire(object key, object sender, EventArgs e)
            {
                Delegate handler;
                lock (m_Lock) handler = base[key];
                if (handler != null)
                    handler.DynamicInvoke(new object[] { sender, e });
            }
        }
    }
}
