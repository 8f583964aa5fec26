/*
 * Wraps a database pyramid, created through Application.Instance.DBObjectFactory or passed in, and
 * forwards its position and six size values to it. Unlike the rotation-based solids it derives
 * straight from CfPrimitiveSolid and overrides Position itself, so the coordinate system goes to
 * and from the wrapped pyramid instead of being built from an axis. Every get or set opens a
 * CfDBObjectAccessor in Read or Write mode for that one member and disposes it when the using
 * block ends. No constructor takes dimensions, so callers create the pyramid first and then assign
 * each property, one write access per assignment.
 */
using System;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
  /// <summary>
  /// Implements IDBPyramid by delegation alone and caches nothing, so each read reflects the
  /// wrapped pyramid's current state.
  /// </summary>
  public class CfPyramid : CfPrimitiveSolid, IDBPyramid
  {
    public CfPyramid( IDBPyramid wrappee ) : base( wrappee ) {}

		/// <summary>
		/// Geometry starts as the factory made it. For example, setting Height, BottomX and BottomY
		/// afterwards takes three separate write accesses.
		/// </summary>
		public CfPyramid() : this( Application.Instance.DBObjectFactory.CreatePyramid() ) {}

    public override Object Clone()
    {
      // The as cast yields null if the cloned object is not an IDBPyramid.
      return new CfPyramid( CloneWrappedDBObject() as IDBPyramid );
    }

    /// <summary>
    /// Passes the whole coordinate system in one access, rather than going through an axis as
    /// CfRotationBasedPrimitiveSolid does.
    /// </summary>
    public override GeGeneralCoordinateSystem3d Position
    {
      get
      {
        using( CfDBObjectAccessor<CfPyramid,IDBPyramid> accessor = new
                                              CfDBObjectAccessor<CfPyramid,
                                              IDBPyramid>( this, AccessMode.Read ) )
        {
          return accessor.WrappedDBObject.Position;
        }
      }
      set
      {
        using( CfDBObjectAccessor<CfPyramid,IDBPyramid> accessor = new
                                              CfDBObjectAccessor<CfPyramid,
                                              IDBPyramid>( this, AccessMode.Write ) )
        {
          accessor.WrappedDBObject.Position = value;
        }
      }
    }

    // Interface "IDBPyramid" implementation ------------------------------------

    /// <summary>
    /// Height
    /// </summary>
    public double Height
    {
        get
        {
            // Read mode is enough because the value is only fetched from the wrapped pyramid.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.Height;
            }
        }
        set
        {
            // One write accessor per assignment; related values such as Height and TopX are not
            // written together in a single access.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.Height = value;
            }
        }
    }

    /// <summary>
    /// BottomX
    /// </summary>
    public double BottomX
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.BottomX;
            }
        }
        set
        {
            // BottomX and BottomY are separate writes, so between them the wrapped pyramid holds
            // the new X with the old Y.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.BottomX = value;
            }
        }
    }

    /// <summary>
    /// BottomY
    /// </summary>
    public double BottomY
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.BottomY;
            }
        }
        set
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.BottomY = value;
            }
        }
    }

    /// <summary>
    /// TopX
    /// </summary>
    public double TopX
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.TopX;
            }
        }
        set
        {
            // TopX and TopY follow the same one-member-per-access pattern as the bottom values.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.TopX = value;
            }
        }
    }

    /// <summary>
    /// TopY
    /// </summary>
    public double TopY
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.TopY;
            }
        }
        set
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.TopY = value;
            }
        }
    }

    /// <summary>
    /// OffsetX
    /// </summary>
    public double OffsetX
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.OffsetX;
            }
        }
        set
        {
            // OffsetX and OffsetY go to the wrapped pyramid unchanged; this wrapper does no range
            // check or conversion.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.OffsetX = value;
            }
        }
    }

    /// <summary>
    /// OffsetY
    /// </summary>
    public double OffsetY
    {
        get
        {
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Read))
            {
                return accessor.WrappedDBObject.OffsetY;
            }
        }
        set
        {
            // Last of the pass-through setters; the accessor is disposed even if the wrapped
            // assignment throws.
            using (CfDBObjectAccessor<CfPyramid, IDBPyramid> accessor = new CfDBObjectAccessor<CfPyramid, IDBPyramid>(this, AccessMode.Write))
            {
                accessor.WrappedDBObject.OffsetY = value;
            }
        }
    }


  }
}
