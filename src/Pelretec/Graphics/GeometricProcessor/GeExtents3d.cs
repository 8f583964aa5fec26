namespace Pelretec.Graphics.GeometricProcessor {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// This class is defining the limits of an object or a ARX graphics.
  /// 这个类用来定义一个物体或ARX图形的极值。
  /// </summary>
  public struct GeExtents3d {
    #region Public Methods

    /// <summary>
    /// Determines whether the specified point is contained in the current instance.
    /// </summary>
    /// <param name="pt">Specified point.</param>
    /// <returns><code>true</code> if the specified point is contained; <code>false</code> otherwise.</returns>
    public bool Contains(GePoint3d pt) {
      // Both corners are inclusive, so a point lying exactly on a face, edge or corner counts as
      // contained. An empty instance (min above max) contains no point.
      return IsValidBounds(MinPoint, pt) && IsValidBounds(pt, MaxPoint);
    }

    /// <summary>
    /// Determines whether the specified instance is contained in the current instance.
    /// </summary>
    /// <param name="that">Specified instance.</param>
    /// <returns><code>true</code> if the specified instance is contained; <code>false</code> otherwise.</returns>
    public bool Contains(GeExtents3d that) {
      // Only the corners are compared, so an empty argument is never contained because its min
      // lies at the maximum value. Equal boxes contain each other.
      return IsValidBounds(MinPoint, that.MinPoint) && IsValidBounds(that.MaxPoint, MaxPoint);
    }

    /// <summary>
    /// Determines whether the point is tangential to the current instance.
    /// </summary>
    /// <param name="pt">Specified point.</param>
    /// <returns><code>true</code> if the point is tangential; <code>false</code> otherwise.</returns>
    public bool IsTangentWith(GePoint3d pt) {
      // Exact floating-point equality with no tolerance, so a point 1e-15 inside a face is not
      // reported as tangent.
      return Contains(pt) &&
        (m_minPoint.X == pt.X ||
          m_minPoint.Y == pt.Y ||
          m_minPoint.Z == pt.Z ||
          m_maxPoint.X == pt.X ||
          m_maxPoint.Y == pt.Y ||
          m_maxPoint.Z == pt.Z);
    }

    /// <summary>
    /// Determins whether the specified boundingbox 
    /// is external tangential with the current instance.
    /// </summary>
    /// <param name="that">Specified instance.</param>
    /// <returns>
    /// <code>true</code> if the specified instance is external tangential with the current instance; <code>false</code> otherwise.
    /// </returns>
    public bool IsExternalTangentWith(GeExtents3d that) {
      // The spans of the overlap box are read even when the overlap is empty. In that case min
      // sits at the maximum value and max at the minimum value, so the spans are large negative
      // numbers, not zero.
      var o1 = IntersectWith(that);
      return o1.X == 0 || o1.Y == 0 || o1.Z == 0;
    }

    /// <summary>
    /// Determins whether the specified boundingbox 
    /// is deviated from the current instance.
    /// </summary>
    /// <param name="that">Specified instance.</param>
    /// <returns>
    /// <code>true</code> if the specified instance is deviated from the current instance; <code>false</code> otherwise.
    /// </returns>
    public bool IsDeviatedFrom(GeExtents3d that) {
      return IntersectWith(that).IsEmpty;
    }

    /// <summary>
    /// Determines whether the specified boundingbox 
    /// is intersected with the current instance, but in a nontangential way.
    /// </summary>
    /// <param name="that">Specified instance.</param>
    /// <returns>
    /// <code>true</code> if the specified instance is intersected with the current instance in a nontangential way; <code>false</code> otherwise.
    /// </returns>
    public bool IsIntersectedButNontangentialWith(GeExtents3d that) {
      var o1 = IntersectWith(that);
      // The 1e-10 margin means an overlap thinner than that on any axis counts as tangential, not
      // as a real intersection.
      return o1.IsEmpty ? false : o1.X > 1e-10 &&
        o1.Y > 1e-10 &&
          o1.Z > 1e-10;
    }

    /// <summary>
    /// Expands the current instance by specified vector.
    /// </summary>
    /// <param name="v">Specified vector.</param>
    public void Expand(GeVector3d v) {
      // A negative component pulls the min face out and a non-negative one pushes the max face
      // out, so the box only grows. Example: expanding [0,1] on X by -2 gives [-2,1].
      if (v.X < 0) {
        m_minPoint.X += v.X;
      } else {
        m_maxPoint.X += v.X;
      }
      if (v.Y < 0) {
        m_minPoint.Y += v.Y;
      } else {
        m_maxPoint.Y += v.Y;
      }
      if (v.Z < 0) {
        m_minPoint.Z += v.Z;
      } else {
        m_maxPoint.Z += v.Z;
      }
    }

    /// <summary>
    /// Gets the extent that is transformed by the specified matrix.
    /// </summary>
    /// <param name="trsf">The transformation matrix.</param>
    public void Transform(GeTransformation3d trsf) {
      // Together with min and max, these six points are all eight corners of the box. All eight
      // are transformed because under a rotation any corner can become the new extreme.
      var pt1 = new GePoint3d(MaxPoint.X, MinPoint.Y, MinPoint.Z);
      var pt2 = new GePoint3d(MaxPoint.X, MaxPoint.Y, MinPoint.Z);
      var pt3 = new GePoint3d(MinPoint.X, MaxPoint.Y, MinPoint.Z);
      var pt4 = new GePoint3d(MaxPoint.X, MinPoint.Y, MaxPoint.Z);
      var pt5 = new GePoint3d(MinPoint.X, MinPoint.Y, MaxPoint.Z);
      var pt6 = new GePoint3d(MinPoint.X, MaxPoint.Y, MaxPoint.Z);

      // The corners above are built before min and max are transformed in place. Moving these
      // lines below the transform would build the corners from already transformed values.
      m_minPoint.Transform(trsf);
      m_maxPoint.Transform(trsf);
      pt1.Transform(trsf);
      pt2.Transform(trsf);
      pt3.Transform(trsf);
      pt4.Transform(trsf);
      pt5.Transform(trsf);
      pt6.Transform(trsf);

      // Rebuilding from all eight corners gives an axis-aligned box around the transformed shape.
      // After a rotation it is usually larger than the shape itself.
      Set(m_minPoint, m_maxPoint, pt1, pt2, pt3, pt4, pt5, pt6);
    }

    /// <summary>
    /// Checks whether two boundingboxs with coordinates xmin, ymin, zmin, xmax, ymax, zmax are interfered or not.
    /// </summary>
    /// <param name="other">Specified boundingbox to be detected.</param>
    /// <returns>Returns <code>true</code> if the boundingboxs are insterfered; <code>false</code> otherwise</returns>
    [Obsolete]
    public bool CheckInterference(GeExtents3d other) {
      #region
      var xYZMinOther = other.MinPoint;
      var xYZMaxOther = other.MaxPoint;
      var pt1 = GePoint3d.Origin;
      pt1.X = Math.Max(this.MinPoint.X, xYZMinOther.X);
      pt1.Y = Math.Max(this.MinPoint.Y, xYZMinOther.Y);
      pt1.Z = Math.Max(this.MinPoint.Z, xYZMinOther.Z);

      var pt2 = GePoint3d.Origin;
      pt2.X = Math.Min(this.MaxPoint.X, xYZMaxOther.X);
      pt2.Y = Math.Min(this.MaxPoint.Y, xYZMaxOther.Y);
      pt2.Z = Math.Min(this.MaxPoint.Z, xYZMaxOther.Z);

      // Strict less-than, so boxes that only touch on a face are reported as not interfering.
      return pt1.X < pt2.X && pt1.Y < pt2.Y && pt1.Z < pt2.Z;
      #endregion
    }

    //取与另一个几何图形相交的部分，得到一个 GeExtents3d类型的 对象
    public GeExtents3d IntersectWith(GeExtents3d that) {
      // The overlap runs from the larger of the two mins to the smaller of the two maxes. If the
      // boxes do not overlap, NewInstance returns Empty.
      var extremeLowerPt = GetUpperBound(this.MinPoint, that.MinPoint);
      var extremeUpperPt = GetLowerBound(this.MaxPoint, that.MaxPoint);
      return NewInstance(extremeLowerPt, extremeUpperPt);
    }

    /// <summary>
    /// Adds the specified point to the current instance.
    /// </summary>
    /// <param name="pt">Specified point.</param>
    public void Add(GePoint3d pt) {
      // Applied to Empty, the maximum-value min and minimum-value max are replaced by the point
      // itself, so adding to Empty gives a single-point box.
      m_minPoint = GetLowerBound(m_minPoint, pt);
      m_maxPoint = GetUpperBound(m_maxPoint, pt);
    }

    /// <summary>
    /// Adds the specified point pair to the current instance.
    /// </summary>
    /// <param name="pt1">The first specified point.</param>
    /// <param name="pt2">The second specified point.</param>
    public void Add(GePoint3d pt1, GePoint3d pt2) {
      m_minPoint = GetLowerBound(m_minPoint, GetLowerBound(pt1, pt2));
      m_maxPoint = GetUpperBound(m_maxPoint, GetUpperBound(pt1, pt2));
    }

    /// <summary>
    /// Adds the specified points to the current instance.
    /// </summary>
    /// <param name="pts">List of points to add.</param>
    public void Add(IEnumerable<GePoint3d> pts) {
      // An empty or null sequence yields the maximum-value and minimum-value sentinels, which
      // leave the current bounds unchanged.
      m_minPoint = GetLowerBound(m_minPoint, GetLowerBound(pts));
      m_maxPoint = GetUpperBound(m_maxPoint, GetUpperBound(pts));
    }

    /// <summary>
    /// Adds the specified points to the current instance.
    /// </summary>
    /// <param name="pts">List of points to add.</param>
    public void Add(params GePoint3d[] pts) {
      Add((IEnumerable<GePoint3d>)(pts));
    }

    /// <summary>
    /// Adds the specified extents to the current instance.
    /// </summary>
    /// <param name="ext">Specified extents.</param>
    public void Add(GeExtents3d ext) {
      // Adding an Empty extent leaves the box unchanged, because its min and max are the sentinel
      // extremes.
      m_minPoint = GetLowerBound(m_minPoint, ext.m_minPoint);
      m_maxPoint = GetUpperBound(m_maxPoint, ext.m_maxPoint);
    }


    /// <summary>
    /// Creates a new instance that added by the specified instance.
    /// </summary>
    /// <param name="ext">Specified instance.</param>
    /// <returns>A new instance.</returns>
    public GeExtents3d Added(GeExtents3d ext) {
      // The private constructor skips the validity check, so adding two Empty instances still
      // gives the Empty sentinel values.
      return NewInstancePrivate(GetLowerBound(m_minPoint, ext.m_minPoint),
        GetUpperBound(m_maxPoint, ext.m_maxPoint));
    }

    /// <summary>
    /// Constructs the instance.
    /// </summary>
    /// <param name="pt">Specified point.</param>
    public GeExtents3d(GePoint3d pt) {
      m_minPoint = pt;
      m_maxPoint = pt;
    }

    /// <summary>
    /// Constructs the instance.
    /// </summary>
    /// <param name="pt1">Specified point.</param>
    /// <param name="pt2">Specified point.</param>
    public GeExtents3d(GePoint3d pt1, GePoint3d pt2) {
      m_minPoint = GetLowerBound(pt1, pt2);
      m_maxPoint = GetUpperBound(pt1, pt2);
    }

    /// <summary>
    /// Constructs the instance.
    /// </summary>
    /// <param name="pts">List of points.</param>
    public GeExtents3d(IEnumerable<GePoint3d> pts) {
      // A null or empty sequence produces the same min and max as Empty, so the instance reports
      // IsEmpty.
      m_minPoint = GetLowerBound(pts);
      m_maxPoint = GetUpperBound(pts);
    }

    /// <summary>
    /// Constructs the instance.
    /// </summary>
    /// <param name="pts">List of points.</param>
    public GeExtents3d(params GePoint3d[] pts) : this((IEnumerable<GePoint3d>)pts) {
    }

    /// <summary>
    /// Sets the instance with the specified point.
    /// </summary>
    /// <param name="pt">Specified point.</param>
    public void Set(GePoint3d pt) {
      m_minPoint = pt;
      m_maxPoint = pt;
    }

    /// <summary>
    /// Sets the instance with the specified point pair.
    /// </summary>
    /// <param name="pt1">The first specified point.</param>
    /// <param name="pt2">The second specified point.</param>
    public void Set(GePoint3d pt1, GePoint3d pt2) {
      m_minPoint = GetLowerBound(pt1, pt2);
      m_maxPoint = GetUpperBound(pt1, pt2);
    }

    /// <summary>
    /// Sets the instance with the specified points.
    /// </summary>
    /// <param name="pts">List of points to set.</param>
    public void Set(IEnumerable<GePoint3d> pts) {
      m_minPoint = GetLowerBound(pts);
      m_maxPoint = GetUpperBound(pts);
    }

    /// <summary>
    /// Sets the instance with the specified points.
    /// </summary>
    /// <param name="pts">List of points to set.</param>
    public void Set(params GePoint3d[] pts) {
      Set((IEnumerable<GePoint3d>)(pts));
    }

    /// <summary>
    /// Determines whether this instance is equal to the specified instance.
    /// </summary>
    /// <param name="that">The instance to compatre with.</param>
    public bool IsEqualTo(GeExtents3d that) {
      // The tolerance is applied by the point comparison to min and max separately.
      return IsEqualTo(that, 1e-10);
    }

    /// <summary>
    /// Determines whether this instance is equal to the specified instance within the given tolerance.
    /// </summary>
    /// <param name="that">The instance to compare with.</param>
    /// <param name="linearTolerance">The linear tolerance.</param>
    public bool IsEqualTo(GeExtents3d that, double linearTolerance) {
      return this.m_minPoint.IsEqualTo(that.m_minPoint, linearTolerance) &&
        this.m_maxPoint.IsEqualTo(that.m_maxPoint, linearTolerance);
    }
    #endregion

    #region Public Static Methods

    /// <summary>
    /// Gets the point contains all the minimum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetLowerBound(GePoint3d pt1, GePoint3d pt2) {
      return new GePoint3d(Math.Min(pt1.X, pt2.X), Math.Min(pt1.Y, pt2.Y), Math.Min(pt1.Z, pt2.Z));
    }

    /// <summary>
    /// Gets the point contains all the maximum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetUpperBound(GePoint3d pt1, GePoint3d pt2) {
      return new GePoint3d(Math.Max(pt1.X, pt2.X), Math.Max(pt1.Y, pt2.Y), Math.Max(pt1.Z, pt2.Z));
    }

    /// <summary>
    /// Gets the point contains all the minimum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetLowerBound(IEnumerable<GePoint3d> pts) {
      // Seeded with the maximum value, so the first point always replaces it. With no points, the
      // maximum value itself is returned.
      var pt = GePoint3d.MaxValue;
      if (pts != null) {
        foreach (var pt1 in pts) {
          pt = GetLowerBound(pt, pt1);
        }
      }
      return pt;
    }

    /// <summary>
    /// Gets the point contains all the maximum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetUpperBound(IEnumerable<GePoint3d> pts) {
      // Seeded with the minimum value, the mirror of GetLowerBound. With no points, the minimum
      // value is returned.
      var pt = GePoint3d.MinValue;
      if (pts != null) {
        foreach (var pt1 in pts) {
          pt = GetUpperBound(pt, pt1);
        }
      }
      return pt;
    }

    /// <summary>
    /// Gets the point contains all the minimum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetLowerBound(params GePoint3d[] pts) {
      return GetLowerBound((IEnumerable<GePoint3d>)(pts));
    }

    /// <summary>
    /// Gets the point contains all the maximum element(s) of the points specified.
    /// </summary>
    public static GePoint3d GetUpperBound(params GePoint3d[] pts) {
      return GetUpperBound((IEnumerable<GePoint3d>)(pts));
    }

    /// <summary>
    /// Creates an instance with the specified minimum and maximum points.
    /// </summary>
    public static GeExtents3d NewInstance(GePoint3d theMinPoint, GePoint3d theMaxPoint) {
      // Inverted bounds on any axis collapse to Empty rather than keeping a box whose corners are
      // swapped.
      if (IsValidBounds(theMinPoint, theMaxPoint)) {
        return NewInstancePrivate(theMinPoint, theMaxPoint);
      } else {
        return Empty;
      }
    }

    /// <summary>
    /// Creates an instance with the specified minimum and maximum points.
    /// </summary>
    private static GeExtents3d NewInstancePrivate(GePoint3d theMinPoint, GePoint3d theMaxPoint) {
      return new GeExtents3d() {
        m_minPoint = theMinPoint,
        m_maxPoint = theMaxPoint,
      };
    }

    /// <summary>
    /// Determines whether the minimum point and the maximum point form a valid bounds.
    /// </summary>
    public static bool IsValidBounds(GePoint3d theMinPoint, GePoint3d theMaxPoint) {
      return theMinPoint.X <= theMaxPoint.X &&
        theMinPoint.Y <= theMaxPoint.Y &&
        theMinPoint.Z <= theMaxPoint.Z;
    }

    /// <summary>
    /// Creates a new empty instance.
    /// </summary>
    /// <returns>A new empty instance.</returns>
    private static GeExtents3d NewEmpty() {
      // Min is at the top of the range and max at the bottom, so any Add replaces both and IsEmpty
      // reports true.
      return new GeExtents3d() {
        m_minPoint = GePoint3d.MaxValue,
        m_maxPoint = GePoint3d.MinValue,
      };
    }
    #endregion

    #region Extra Methods
    public bool IsEmpty {
      get {
        // True when any axis has min above max. A zero-size box such as a single point is not
        // empty.
        return MinPoint.X > MaxPoint.X ||
          MinPoint.Y > MaxPoint.Y ||
            MinPoint.Z > MaxPoint.Z;
      }
    }

    public bool IsFull {
      get { return IsEqualTo(Full); }
    }

    public GePoint3d Center {
      // Example: min (0,0,0) and max (2,4,6) give a center of (1,2,3). For Empty the result is not
      // meaningful.
      get { return (m_minPoint + m_maxPoint.ToVector()) / 2; }
    }

    public double X {
      // The span is negative for Empty, so X, Y, Z, Volume and Area must not be trusted without
      // checking IsEmpty.
      get { return m_maxPoint.X - m_minPoint.X; }
    }

    public double Y {
      get { return m_maxPoint.Y - m_minPoint.Y; }
    }

    public double Z {
      get { return m_maxPoint.Z - m_minPoint.Z; }
    }

    public double MinSpan {
      get { return Math.Min(Math.Min(this.X, this.Y), this.Z); }
    }

    public double MaxSpan {
      get { return Math.Max(Math.Max(this.X, this.Y), this.Z); }
    }
    /// <summary>
    /// 返回一个体积
    /// </summary>
    public double Volume {
      get { return X * Y * Z; }
    }

    //返回一个面积，体现表面积
    public double Area {
      get {
        return 2 * (X * Y + Y * Z + Z * X);
      }
    }

    public GePoint3d MinPoint {
      get { return m_minPoint; }
    }

    public GePoint3d MaxPoint {
      get { return m_maxPoint; }
    }

    #endregion

    #region Public Static Fields
    public static readonly GeExtents3d Empty = NewEmpty();

    /// <summary>
    /// Spans the whole representable range. Its spans, volume and area can overflow to infinity.
    /// </summary>
    public static readonly GeExtents3d Full = NewInstance(GePoint3d.MinValue, GePoint3d.MaxValue);
    #endregion

    #region Private Fields
    GePoint3d m_minPoint;
    GePoint3d m_maxPoint;
    #endregion
  }
}
