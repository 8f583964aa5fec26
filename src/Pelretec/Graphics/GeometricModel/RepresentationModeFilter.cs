namespace Pelretec.Graphics.GeometricModel
{
	/// <summary>
	/// Filter on the representation of a primitive: its centre line, its solid (tube) form, or both.
	/// </summary>
	public class RepresentationModeFilter : IPrimitiveFilter
	{
		public RepresentationMode Value;

		public RepresentationModeFilter (bool includeCenterLine, bool includeSolid)
		{
		// Each true argument adds its bit; with both false, Value is None and no primitive matches.
		Value = RepresentationMode.None;
		if (includeCenterLine)	{ Value|=RepresentationMode.CenterLineOnly;	}
		if (includeSolid)		{ Value|=RepresentationMode.SolidOnly;		}
		}

		public RepresentationModeFilter (RepresentationMode theRepresentationMode)
		{
		Value = theRepresentationMode;
		}

		/// <summary>
		/// A primitive matches when it is drawn in a representation the filter includes: as a centre
		/// line (CenterLineFlag) or as a solid (TubeFlag).
		/// </summary>
		private bool IsMatchedBy (GmPrimitive aPrimitive)
		{
		if (aPrimitive.CenterLineFlag && (Value & RepresentationMode.CenterLineOnly) != 0) { return (true); }
		if (aPrimitive.TubeFlag && (Value & RepresentationMode.SolidOnly) != 0) { return (true); }
		return (false);
		}

        public bool IsMatchedBy(GmEntity aEntity)
        {
            GmPrimitive aGmPrimitive = aEntity as GmPrimitive;
            // Entities that are not primitives always pass.
            if (aGmPrimitive == null) { return (true); }
            return (IsMatchedBy(aGmPrimitive));
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return (true);
            }

            RepresentationModeFilter OtherFilter = obj as RepresentationModeFilter;
            if (OtherFilter == null)
            {
                return false;
            }
            return (Value == OtherFilter.Value);
        }

        public override int GetHashCode ()
        {
            return ((int)Value);
        }
	}
}
