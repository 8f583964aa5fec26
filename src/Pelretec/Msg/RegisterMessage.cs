/*
 * Method attribute, repeatable, that names a message as a module string plus a message name.
 * Instances compare by the combined ID "module-name". The group/name constructors, enum or
 * integer, fill both parts from the enum's string form. The single-command constructors leave the
 * module empty, and the string overload lowercases its command.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.Msg
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RegisterMessage : Attribute
    {
        protected string m_strModule;
        protected string m_strName;
        public RegisterMessage(PelretecEnum eGroup, PelretecEnum eMessageName)
        {
            m_strModule = PelretecEnumConverter.ToString(eGroup);
            m_strName = PelretecEnumConverter.ToString(eMessageName);
        }
        public RegisterMessage(int nGroup, int nMessageName)
            : this((PelretecEnum)nGroup, (PelretecEnum)nMessageName)
        {
        }
        public RegisterMessage(string strCommand)
        {
            m_strModule = "";
            // Lowercasing makes "Save" and "SAVE" give the same ID.
            m_strName = strCommand.ToLower();
        }

        public RegisterMessage(PelretecEnum eCommand)
        {
            m_strModule = "";
            m_strName = PelretecEnumConverter.ToString(eCommand);
        }

        public String ID
        {
            get
            {
                // Example: an empty module and the name "open" give "-open".
                return String.Format("{0}-{1}", m_strModule, m_strName);
            }
        }

        #region Object 重载比较运算符、判断相等运算符
        /// <summary>
        /// Compares by ID only; two nulls are equal and null never equals an instance. Equals
        /// throws when obj is another type.
        /// </summary>
        public static bool operator==(RegisterMessage obj1, RegisterMessage obj2)
        {
            return object.ReferenceEquals(obj1, obj2) || (!object.ReferenceEquals(obj1, null) && !object.ReferenceEquals(obj2, null) && obj1.ID == obj2.ID);
        }

        public static bool operator!=(RegisterMessage obj1, RegisterMessage obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            return ((RegisterMessage)obj == this);
        }

        public override int GetHashCode()
        {
            return m_strModule.GetHashCode() + m_strName.GetHashCode();
        }

#endregion
    }
}
