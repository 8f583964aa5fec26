/*
 * Argument exception that records the type that was passed and the types that would have been
 * accepted, and adds both to Message. Every constructor with parameters chains down to the
 * four-argument one. That constructor passes the message and parameter name to ArgumentException
 * and copies the desired types into a list created at field initialization, so DesiredTypes is
 * never null.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Common.TechSupport
{
    public class NotDesiredArgumentTypeException : ArgumentException
    {
        #region FIELDS
        List<Type>	 m_DesiredTypes=new List<Type>();
        Type		 m_ExceptionalType;
        #endregion FIELDS

        #region CONSTRUCTORS

        public NotDesiredArgumentTypeException()
            :base()
        {}
        /// <summary>
        /// The empty first argument becomes the parameter name, and the three-argument overload
        /// then passes an empty message down.
        /// </summary>
        public NotDesiredArgumentTypeException(Type theExceptionalType, params Type[] theDesiredTypes)
            :this("", theExceptionalType, theDesiredTypes)
        {}
        public NotDesiredArgumentTypeException(String theParameterName, Type theExceptionalType, params Type[] theDesiredTypes)
            : this("", theParameterName, theExceptionalType, theDesiredTypes)
        { }
        public NotDesiredArgumentTypeException(String theMessage, String theParameterName, Type theExceptionalType, params Type[] theDesiredTypes)
            : base(theMessage, theParameterName)
        {
            m_ExceptionalType = theExceptionalType;
            foreach (Type type in theDesiredTypes)
            {
                this.DesiredTypes.Add(type);
            }
        }
    
        #endregion CONSTRUCTORS

		/// <summary>
		/// Gets the message about the actual <see cref="NotDesiredArgumentTypeException"/>.
		/// </summary>
		public override String Message
		{
			get
			{
                // A null ExceptionalType prints an empty slot instead of throwing, and each
                // desired type name is followed by a newline.
                String Left = String.Format("{{ Exceptional type: {0} }}", ExceptionalType == null ? null : ExceptionalType.FullName);
                String Right = "{ Desired types:";
                foreach (Type type in DesiredTypes)
                {
                    Right += type.FullName;
                    Right += "\n";
                }
                Right += "}";
				return base.Message+"\n"+Left+"\n"+Right;
			}
		}

        #region ACCESSORS

        public Type ExceptionalType
        {
            get { return m_ExceptionalType; }
        }

        public IList<Type> DesiredTypes
        {
            get { return m_DesiredTypes; }
        }

        #endregion ACCESSORS
    }
}
