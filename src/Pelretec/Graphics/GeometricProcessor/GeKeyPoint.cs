namespace Pelretec.Graphics.GeometricProcessor
{
	/// <summary>
	/// This struct is designed to encapsulate some data for keypoints on meshes.
	/// </summary>
	public struct GeKeyPoint
	{
		private GeDirection3d m_Direction; 
		private GePoint3d	  m_Position; 
		private double        m_dBore;
		private string		  m_strConnect;


		/// <summary>Initializes a new instance of the <see cref="GeKeyPoint" /> struct. 
		/// Initializing basic GeKeyPoint object with the
		/// GeKeyPoint to copy.
		/// </summary>
		/// <param name="point">The point.</param>
		public GeKeyPoint(GeKeyPoint point)
		{
			// All four fields are copied. Direction and Pos are structs, so the new key point does
			// not share them with the source.
			this.m_Position			= point.Pos;
			this.m_Direction		= point.Direction;
			this.m_dBore			= point.Bore;
			this.m_strConnect		= point.Connect;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		/// <value>The direction.</value>
		public GeDirection3d Direction
		{
			// Returns a copy. Changing the returned value, for example calling Reverse on it,
			// leaves the key point unchanged until the value is assigned back.
			get { return this.m_Direction; }
			set { this.m_Direction = value; }
		}

		/// <summary>
		/// Gets or sets the POS.
		/// </summary>
		/// <value>The pos.</value>
		public GePoint3d Pos
		{
			get { return this.m_Position; }
			set { this.m_Position = value; }
		}

		/// <summary>
		/// Gets or sets the bore.
		/// </summary>
		/// <value>The bore.</value>
		public double Bore
		{
			get { return this.m_dBore; }
			set { this.m_dBore = value; }
		}

		/// <summary>
		/// Gets or sets the connect.
		/// </summary>
		/// <value>The connect.</value>
		public string Connect
		{
			get { return this.m_strConnect; }
			set { this.m_strConnect = value; }
		}

		/// <summary>
		/// K default.
		/// </summary>
		public static GeKeyPoint kDefault = new GeKeyPoint();
		#endregion
	}//GeKeyPoint

} //namespace
