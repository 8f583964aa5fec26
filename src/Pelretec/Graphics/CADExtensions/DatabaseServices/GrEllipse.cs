using System;

using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// An ellipse of the drawing presented as a curve; it has no geometric definition.
    /// </summary>
    public class GrEllipse : GrCurve
    {
        #region Constructors

        public GrEllipse(IDBEllipse wrappee) : base(wrappee) { }

        #endregion

        #region Implemenation of ICloneable (via GrEntity)

        public override object Clone()
        {
            return new GrEllipse(WrappedEntity.Clone() as IDBEllipse);
        }

        #endregion
    }
}
