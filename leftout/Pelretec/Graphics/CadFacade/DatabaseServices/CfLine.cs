#region

using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

#endregion

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Wraps a managed object that represents a IDBLine
    /// </summary>
    public class CfLine : CfCurve, IDBLine
    {
        #region Constructors

        /// <summary>
        /// Create a CfLine instance that wraps an existing 
        /// managed type that implements the IDBLine interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfLine</param>
        public CfLine(IDBLine wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Create a CfLine instance that wraps an object that implements the IObjectId interface
        /// </summary>
        /// <param name="wrappee">The object to be wrapped by the CfLine</param>
        public CfLine(IObjectId wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Create a CfLine instance that wraps a new instance of 
        /// a managed type that implements the IDBLine interface
        /// </summary>
        public CfLine() :this(Application.Instance.DBObjectFactory.CreateLine())
        {
        }

        /// <summary>
        /// Create a CfLine instance that wraps a new instance of 
        /// a managed type that implements the IDBLine interface
        /// </summary>
        /// <param name="startPt">The start point of the line. WCS</param>
        /// <param name="entPt">The end point of the line. WCS</param>
        public CfLine(GePoint3d startPt, GePoint3d entPt)
            : this(Application.Instance.DBObjectFactory.CreateLine(startPt, entPt))
        {
        }

        /// <summary>
        /// Create a CfLine instance that wraps a new instance of 
        /// a managed type that implements the IDBLine interface
        /// </summary>
        /// <param name="pt">The start point of the line. WCS</param>
        /// <param name="v">The line vector. WCS</param>
        public CfLine(GePoint3d pt, GeVector3d v)
            : this(pt, pt + v)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The start point is set before the end point, each through its own property, so the line
        /// passes through a state holding the new start and the old end.
        /// </summary>
        public void Set(GePoint3d startPnt, GePoint3d endPnt)
        {
            StartPoint = startPnt;
            EndPoint = endPnt;
        }

        /// <summary>
        /// The direction is used as an offset, not normalised, so its length becomes the line
        /// length; loc (0,0,0) with dir (3,0,0) gives a line of length 3.
        /// </summary>
        public void Set(GePoint3d loc, GeVector3d dir)
        {
            StartPoint = loc;
            EndPoint = (loc+dir);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Create a copy of the current CfLine instance
        /// </summary>
        public override object Clone()
        {
            return new CfLine( CloneWrappedDBObject() as IDBLine );
        }
        #endregion
    }
}
