using System;

// for alias
using cadWrapper = Autodesk.AutoCAD.Runtime.RXObject;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Common.TechSupport;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>
    /// Wrapper class.
    /// Representation of object used by acad.
    /// <para>
    /// Acad.RXObject is mapped to ArxRXObject.
    /// </para>
    /// </summary>
    [CADWrapper("RXObject")]
    public class ArxRXObject : IRXObject
    {
        protected ArxRXObject()
        {            
        }
        protected ArxRXObject(cadWrapper theWrappedObject)
        {
            WrappedRXObject = theWrappedObject;
        }

        #region IRXObject
        /// <summary>
        /// For duplicating an existing instance of this class as a new object.
        /// </summary>
        public virtual object Clone()
        {
            if (WrappedRXObject != null)
            {
                // An empty wrapper clones to another empty wrapper.
                return new ArxRXObject(WrappedRXObject.Clone() as cadWrapper);
            }
            else
            {
                return new ArxRXObject();
            }
        }

        /// <summary>
        /// Copies the content of the source object into this object.
        /// </summary>
        /// <param name="source">Source object</param>
        public virtual void CopyFrom(object source)
        {
            // Any source that is not an ArxRXObject throws, and so does a null source.
            ArxRXObject rxSource = source as ArxRXObject;
            if (rxSource == null)
            {
                throw new NotDesiredArgumentTypeException(source.GetType(), typeof(ArxRXObject) );
            }

            // An empty wrapper ignores the copy silently.
            if (WrappedRXObject != null)
            {
                WrappedRXObject.CopyFrom(rxSource.WrappedRXObject);
            }
        }

        /// <summary>
        /// Compare whether this object is equal to an object.
        /// </summary>
        /// <param name="obj">
        /// An object to compare with this instance. 
        /// </param>
        /// <returns>
        /// An value less than 0 if this object is less than the <paramref name="obj"/> parameter. 
        /// <para>
        /// 0 if this object equals to the <paramref name="obj"/> parameter.
        /// </para>
        /// <para>
        /// An value greater than if this object is greater than the <paramref name="obj"/> parameter.
        /// </para>
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            if (WrappedRXObject != null)
            {
                // obj is passed on as given, not unwrapped to its CAD object.
                return WrappedRXObject.CompareTo(obj);
            }
            else
            {
                // An empty wrapper equals null and sorts before any other object.
                if (obj == null)
                {
                    return 0;
                }
                return -1;
            }
        }
        #endregion //IRXObject   
     
        #region IObjectWrapper 
        public virtual object WrappedObject
        {
            get
            {
                return WrappedRXObject;
            }
            set
            {
                // Null clears the wrapper. A value of the wrong type throws and leaves the
                // previous object in place.
                if (value == null)
                {
                    WrappedRXObject = null;
                }
                else
                {
                    cadWrapper wrapper = value as cadWrapper;
                    if (wrapper != null)
                    {
                        WrappedRXObject = wrapper;
                    }
                    else
                    {
                        throw new NotDesiredArgumentTypeException(value.GetType(), typeof(cadWrapper));
                    }
                }
            }
        }
        #endregion //IObjectWrapper 

        #region IDisposableWrapper
        /// <summary>
        /// Safe to call twice; the second call finds null and does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (WrappedRXObject != null)
            {
                WrappedRXObject.Dispose();
                WrappedRXObject = null;
            }
        }
        #endregion //IDisposableWrapper  

        #region operator
        /// <summary>
        /// Used for explicit conversion from Autodesk.ACAD.Runtime.RXObject to ArxRXObject
        /// </summary>
        /// <param name="operand">
        /// Target instance for conversion. 
        /// </param>
        /// <returns>
        /// A new ArxRXObject which encapsulates the operand.
        /// </returns>
        public static explicit operator ArxRXObject(cadWrapper operand)
        {            
            // Always creates a base ArxRXObject, unlike ArxDBObject's implicit conversion, which
            // picks a subclass through ConvertFrom.
            return (new ArxRXObject(operand));
        }

        public static explicit operator cadWrapper(ArxRXObject operand)
        {
            return operand.WrappedRXObject;
        }
        #endregion //operator

        #region RXObject
        /// <summary>
        /// The single storage for every wrapper level. Subclasses view it as narrower types through
        /// "as" casts.
        /// </summary>
        protected cadWrapper WrappedRXObject
        {
            get
            {
                return m_WrappedRXObject;
            }
            set
            {
                m_WrappedRXObject = value;
            }
        }
        private cadWrapper m_WrappedRXObject;
        #endregion //RXObject
    }
}
