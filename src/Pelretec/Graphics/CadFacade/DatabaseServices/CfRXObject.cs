/*
 * Wraps an IRXObject held in a protected property and forwards cloning, state copying, comparison
 * and disposal to it. Derived classes supply the inner object through the protected constructor,
 * or callers supply it through the WrappedObject setter. While nothing is wrapped, Clone returns
 * an empty wrapper, CopyFrom does nothing, CompareTo gives a fixed answer and Dispose does
 * nothing. Dispose drops the inner reference after disposing it, so the wrapper is left empty and
 * can be given a new object.
 */
using System;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    [Pelretec.Graphics.Interface.Runtime.CADWrapper("IRXObject")]
    public class CfRXObject : Pelretec.Graphics.Interface.Runtime.IRXObject
    {
        protected CfRXObject()
        {
        }

        /// <summary>
        /// Stores the given object as it is; passing null leaves the wrapper in the same empty
        /// state as the parameterless constructor.
        /// </summary>
        protected CfRXObject(Pelretec.Graphics.Interface.Runtime.IRXObject theWrappedObject)
        {
            WrappedRXObject = theWrappedObject;
        }

        #region IDBObject

        #region IObjectWrapper Members

        /// <summary>
        /// Get a new object with the exact same state as current.
        /// </summary>
        /// <returns><see cref="CfRXObject"/></returns>
        public virtual object Clone()
        {
            // The copy is always a plain CfRXObject, even when called on a derived class that does
            // not override Clone. If the inner clone is not an IRXObject, the `as` cast yields
            // null and the copy wraps nothing.
            if (WrappedRXObject != null)
                return new CfRXObject(
                    WrappedRXObject.Clone() as Pelretec.Graphics.Interface.Runtime.IRXObject);
            else
                return new CfRXObject();
        }

        /// <summary>
        /// Gets or sets the wrapped object.
        /// </summary>
        public virtual object WrappedObject
        {
            get
            {
                return WrappedRXObject;
            }
            set
            {
                // Null clears the wrapped object; only a non-null value of another type is
                // rejected with an exception.
                if (value == null)
                {
                    WrappedRXObject = null;
                    return;
                }

                Pelretec.Graphics.Interface.Runtime.IRXObject o =
                    value as Pelretec.Graphics.Interface.Runtime.IRXObject;
                if (o != null)
                    WrappedRXObject = o;
                else
                    throw new Pelretec.Common.TechSupport.NotDesiredArgumentTypeException(
                        value.GetType(), typeof(Pelretec.Graphics.Interface.Runtime.IRXObject));
            }
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Copy the state from another object.
        /// </summary>
        public virtual void CopyFrom(object source)
        {
            // The source must be a CfRXObject or a derived class; any other type raises
            // NotDesiredArgumentTypeException.
            CfRXObject s = source as CfRXObject;
            if (s == null)
                throw new Pelretec.Common.TechSupport.NotDesiredArgumentTypeException(
                    source.GetType(), typeof(CfRXObject));

            // When this wrapper is empty the copy is skipped without error; otherwise the source's
            // inner object is passed on, even if it is null.
            if (WrappedRXObject != null) WrappedRXObject.CopyFrom(s.WrappedRXObject);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compare current instance with the specified object.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            // An empty wrapper returns 0 against null and -1 against anything else, so it sorts
            // before every non-null value.
            if (WrappedRXObject != null)
            {
                // A wrapper passed as obj is compared through its wrapped object.
                CfRXObject otherWrapper = obj as CfRXObject;
                return WrappedRXObject.CompareTo(otherWrapper != null ? otherWrapper.WrappedRXObject : obj);
            }
            else
                return obj == null ? 0 : -1;
        }

        #endregion
        #endregion
        #region IDisposableWrapper Members

        /// <summary>
        /// Destroy the wrapped object.
        /// </summary>
        public virtual void Dispose()
        {
            if (WrappedRXObject != null)
            {
                // The reference is cleared after disposing, so a second Dispose call does nothing.
                WrappedRXObject.Dispose();
                WrappedRXObject = null;
            }
        }

        #endregion
        #region protected & private
        private Pelretec.Graphics.Interface.Runtime.IRXObject m_WrappedRXObject;
        protected Pelretec.Graphics.Interface.Runtime.IRXObject WrappedRXObject
        {
            get { return m_WrappedRXObject; }
            set { m_WrappedRXObject = value; }
        }
        #endregion
    }
}
