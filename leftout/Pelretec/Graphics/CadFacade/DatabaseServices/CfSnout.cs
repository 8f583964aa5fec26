/*
 * Wraps an engine snout, a primitive solid given by a height, a bottom and a top radius, a center
 * offset and a position. Every property opens its own CfDBObjectAccessor in read or write mode and
 * reads or writes the engine object after casting it to IGeSnout. The wrapped object must
 * therefore implement that interface as well as IDBSnout. The four-value constructor creates an
 * engine snout first and then sets the values one property at a time.
 */
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsSystem;

using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfSnout : CfPrimitiveSolid, IDBSnout
    {
        /// <summary>
        /// Creates a new engine snout through the application's object factory.
        /// </summary>
        public CfSnout()
            : this(Application.Instance.DBObjectFactory.CreateSnout())
        {
        }

        public CfSnout(IDBSnout wrappee)
            : base(wrappee)
        {
        }

        /// <summary>
        /// Runs the default constructor first, so an engine snout exists before any value is set;
        /// each assignment then opens and closes its own write scope, Height first and CenterOffset
        /// last. For example, new CfSnout(2.0, 1.0, 0.5, 0.25) performs four separate writes with
        /// those values in that order.
        /// </summary>
        public CfSnout(double height, double bottomRadius, double topRadius, double centerOffset)
            : this()
        {
            Height = height;
            BottomRadius = bottomRadius;
            TopRadius = topRadius;
            CenterOffset = centerOffset;
        }

        /// <summary>
        /// Clones the engine object and wraps the copy in a new facade.
        /// </summary>
        public override object Clone()
        {
            return new CfSnout(CloneWrappedDBObject() as IDBSnout);
        }

        /// <summary>
        /// Overrides the base Position so it reads and writes through the IGeSnout view of the
        /// engine object.
        /// </summary>
        public override GeGeneralCoordinateSystem3d Position
        {
            get
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForRead))
                {
                    // The cast throws InvalidCastException if the engine object does not implement
                    // IGeSnout; the same holds for every property below.
                    return ((IGeSnout)accessor.WrappedDBObject).Position;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForWrite))
                {
                    ((IGeSnout)accessor.WrappedDBObject).Position = value;
                }
            }
        }

        /// <summary>
        /// Radii, height and offset are passed through unchanged, with no range check in this
        /// class.
        /// </summary>
        public double BottomRadius
        {
            get
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForRead))
                {
                    return ((IGeSnout)accessor.WrappedDBObject).BottomRadius;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForWrite))
                {
                    ((IGeSnout)accessor.WrappedDBObject).BottomRadius = value;
                }
            }
        }

        public double TopRadius
        {
            get
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForRead))
                {
                    return ((IGeSnout)accessor.WrappedDBObject).TopRadius;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForWrite))
                {
                    ((IGeSnout)accessor.WrappedDBObject).TopRadius = value;
                }
            }
        }

        public double Height
        {
            get
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForRead))
                {
                    return ((IGeSnout)accessor.WrappedDBObject).Height;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForWrite))
                {
                    ((IGeSnout)accessor.WrappedDBObject).Height = value;
                }
            }
        }

        public double CenterOffset
        {
            get
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForRead))
                {
                    return ((IGeSnout)accessor.WrappedDBObject).CenterOffset;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfSnout, IDBSnout> accessor = new CfDBObjectAccessor<CfSnout, IDBSnout>(this, AccessMode.kForWrite))
                {
                    ((IGeSnout)accessor.WrappedDBObject).CenterOffset = value;
                }
            }
        }
    }
}
