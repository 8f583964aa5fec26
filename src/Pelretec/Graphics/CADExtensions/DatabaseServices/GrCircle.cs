using System;

using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    /// <summary>
    /// A circle of the drawing presented as a curve; it has no geometric definition.
    /// </summary>
    public class GrCircle : GrCurve
    {
        #region Constructors

        public GrCircle(IDBCircle wrappee) : base(wrappee) { }

        #endregion

        #region Implemenation of ICloneable (via GrEntity)

        public override object Clone()
        {
            return new GrCircle(WrappedEntity.Clone() as IDBCircle);
        }

        #endregion
    }
}
