/*
 * Marks a class, possibly several times, as an edit service for an object type and an optional G
 * type, and turns that pair into a lookup key through CreateKey.
 */
using System;

using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.EditService
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class EditServiceAttribute : Attribute
    {
        private Type m_objType;
        public Type ObjType
        {
            get { return m_objType; }
        }

        private String m_strGType;
        public String GType
        {
            get { return m_strGType; }
        }

        public String Key
        {
            get { return CreateKey(m_objType, m_strGType); }
        }

        public EditServiceAttribute(Type objType)
            : this(objType, null)
        {            
        }
        public EditServiceAttribute(String strNodeType)
            : this(strNodeType, null)
        {            
        }
        public EditServiceAttribute(Type objType, String strGType)
        {
            // Upper-cases a non-null GType before it goes into the key; null stays null.
            this.m_strGType = (strGType != null) ? strGType.ToUpper() : null;
            this.m_objType = objType;            
        }
        public EditServiceAttribute(String strNodeType, String strGType)
        {
            // Takes the type from the runtime type of a created node instance instead of resolving
            // the name directly.
            var o = NodeObject.CreateInstance(strNodeType);
            m_objType = o.GetType();

            this.m_strGType = strGType;
        }

        static public String CreateKey(Type objType, String strGType)
        {
            // A null GType formats as empty, so type Foo.Bar gives "Foo.Bar." and with GType
            // "EDIT" gives "Foo.Bar.EDIT".
            return String.Format("{0}.{1}", objType.FullName, strGType);
        }
    }
}
