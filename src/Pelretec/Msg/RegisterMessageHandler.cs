/*
 * Assembly-level attribute, repeatable, that records a handler class Type and exposes it through
 * HandlerType.
 */
using System;

namespace Pelretec.Msg
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class RegisterMessageHandler : Attribute
    {
        private Type m_typeForHandlerClass;

        public RegisterMessageHandler(Type handlerClass)
        {
            m_typeForHandlerClass = handlerClass;
        }

        public Type HandlerType
        {
            get
            {
                return m_typeForHandlerClass;
            }
        }
    }
}
