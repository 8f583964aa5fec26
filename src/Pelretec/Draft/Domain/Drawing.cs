/*
 * Holds the descriptive data of one drawing on top of DraftManagerObject: a template query string,
 * two object ids, a title, a type string, an author and a link target, each kept in a private
 * field behind a get/set pair.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;

namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 图纸类
    /// </summary>
    public class Drawing : DraftManagerObject
    {
        private string m_strData;                           //查询图纸模板使用的字符串
        private ObjectId m_Clrf;                            //图纸的类型参照（图幅）
        private ObjectId m_Idlname;                         //模型对象的名称
        private string m_Title;                             //标题
        private string m_strIdlx;                           //图纸的类型
        private string m_strAuthor;                         //作者
        private string m_LinkRef;                           //链接到哪一个图纸


        #region 属性
        /// <summary>
        /// Always reports the fixed code "DRWG"; the setter ignores its value, so assigning Type
        /// never changes what a Drawing reports.
        /// </summary>
        public override string Type
        {
            get { return "DRWG"; }
            set { }
        }

        /// <summary>
        /// Data and the properties after it store and return their field exactly as given, with no
        /// checks, so null, empty or repeated values pass through unchanged; the string fields
        /// start as null.
        /// </summary>
        public string Data
        {
            get { return m_strData; }
            set { m_strData = value; }
        }

        public ObjectId Clrf
        {
            get { return m_Clrf; }
            set { m_Clrf = value; }
        }

        public ObjectId Idlname
        {
            get { return m_Idlname; }
            set { m_Idlname = value; }
        }


        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public string Idlx
        {
            get { return m_strIdlx; }
            set { m_strIdlx = value; }
        }

        public string Author
        {
            get { return m_strAuthor; }
            set { m_strAuthor = value; }
        }

        public string LinkRef
        {
            get { return m_LinkRef; }
            set { m_LinkRef = value; }
        }
        #endregion
    }
}
