using System;
using System.Collections.Generic;
using NHibernate;
using Pelretec.Admin;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 一个数据库: its session and its DatabaseInfo record, which holds the database number and
    /// the highest ObjId given out. A change of MaxObjId is written with the next commit.
    /// </summary>
    public class DbCombo
    {
        private ISession m_session;
        private bool m_bRefDb;
        private DatabaseInfo m_info;

        public DbCombo(ISession session, bool isRefDb)
        {
            m_session = session;
            m_bRefDb = isRefDb;
            IList<DatabaseInfo> infos = session.CreateQuery("from DatabaseInfo").List<DatabaseInfo>();
            if (infos.Count == 0)
            {
                throw new Exception("数据库信息(DatabaseInfo)丢失");
            }
            m_info = infos[0];
        }

        /// <summary>
        /// A database kept in memory (no session), numbered dbNumber.
        /// </summary>
        public DbCombo(uint dbNumber)
        {
            m_info = new DatabaseInfo();
            m_info.DbNumber = dbNumber;
        }

        public ISession Session
        {
            get { return m_session; }
        }

        public bool IsRefDb
        {
            get { return m_bRefDb; }
        }

        public DatabaseInfo Info
        {
            get { return m_info; }
        }

        public uint DbNumber
        {
            get { return m_info.DbNumber; }
        }

        public uint MaxObjId
        {
            get { return m_info.MaxObjectId; }
            set { m_info.MaxObjectId = value; }
        }
    }
}
