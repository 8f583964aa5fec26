/*
 * Four node types, each carrying only a fixed four-letter type code and adding no data or
 * behaviour of its own.
 */
using System;

namespace Pelretec.Draft.Domain
{
    //文档
    public class Report : Pelretec.FrameWork.NodeObject
    {

        #region Member variables and properties
        /// <summary>
        /// The setter discards assignments, so the code stays "REPO"; the other three classes
        /// follow the same pattern.
        /// </summary>
        public override string Type
        {
            get { return "REPO"; }
            set { }
        }
       
        #endregion
    }
    //任务
    public class Task : Pelretec.FrameWork.NodeObject
    {

        #region Member variables and properties
        public override string Type
        {
            get { return "TASK"; }
            set { }
        }
        #endregion
    }

   //修订版本

    public class Revision : Pelretec.FrameWork.NodeObject
    {

        #region Member variables and properties
        public override string Type
        {
            get { return "REVI"; }
            set { }
        }

        #endregion
    }
    /// <summary>
    /// 叠样
    /// </summary>
    public class OLAY: Pelretec.FrameWork.NodeObject
    {

        #region Member variables and properties
        public override string Type
        {
            get { return "OLAY"; }
            set { }
        }

        #endregion
    }
}
