/*
 * Keeps a serializable map from control names to saved values, which is filled through Add,
 * emptied by Clear and read back through SavedControls.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    [Serializable]
    class DefaultSaveInfo : SerializeConfig
    {
        private Dictionary<string, object> m_dicControls;

        public DefaultSaveInfo()
        {
            m_dicControls = new Dictionary<string, object>();
        }

        public void Add(string controlname, object value)
        {
            // The first value stored under a name is kept, and later Adds with the same name are
            // ignored.
            if (!m_dicControls.ContainsKey(controlname))
            {
                m_dicControls.Add(controlname, value);
            }
        }

        public void Clear()
        {
            m_dicControls.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by callers go straight into it.
        /// </summary>
        public Dictionary<string, object> SavedControls
        {
            get { return m_dicControls; }
        }
    }
}
