/*
 * Groups graphics display settings into serializable sections: colours, representation, steelwork,
 * plines and ppoints, and piping. GraphicsSettings creates one instance of each section when it is
 * constructed. GSRepresentation also turns its flags into new filter objects each time one of its
 * filter properties is read. The static CurrentGraphicsSettings only forwards to
 * Application.Config.GraphicsSettings.
 */
using Pelretec.Graphics.GeometricModel;
using System;
using Pelretec.FrameWork;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    [Serializable]
	public sealed class GSColour
	{
		/// <summary>
		/// The five colour fields have no initializer and hold Color's default until assigned; both
		/// auto-colour flags start true.
		/// </summary>
		private Color m_CE;
		private Color m_Active ;
		private Color m_Visible ;
		private Color m_Aids ;
		private Color m_Highlight ;
		private bool m_AutoColour = true;
		private bool m_DynamicAutoColour = true;

    
		public Color CE
		{
			get { return m_CE; }
			set { m_CE = value ; }
		}

		public Color Active
		{
			get { return m_Active; }
			set { m_Active = value ; }
		}

		public Color Visible
		{
			get { return m_Visible; }
			set { m_Visible = value ; }
		}

		public Color Aids
		{
			get { return m_Aids; }
			set { m_Aids = value ; }
		}

		public Color Highlight
		{
			get { return m_Highlight; }
			set { m_Highlight = value ; }
		}

		public bool AutoColour
		{
			get { return m_AutoColour; }
			set { m_AutoColour = value ; }
		}

		public bool DynamicAutoColour
		{
			get { return m_DynamicAutoColour ; }
			set { m_DynamicAutoColour = value ; }
		}
	}

    [Serializable]
    public sealed class GSRepresentation
    {
        /// <summary>
        /// Starting value shared by all five level properties.
        /// </summary>
        const int DefaultLevel = 6;
		
        /// <summary>
        /// The tube is drawn by default and the centre line is not.
        /// </summary>
        private bool m_Tube = true ;
        public bool Tube
        {
            get { return m_Tube; }
            set { m_Tube = value; }
        }

		private bool m_CentreLine ;
		public bool CentreLine
		{
			get { return m_CentreLine; }
			set { m_CentreLine = value; }
		}

		private bool m_HolesDrawn = true ;
		public bool HolesDrawn
		{
			get { return m_HolesDrawn ; }
			set { m_HolesDrawn = value ; }
		}

		/// <summary>
		/// Insulation starts at 0 and Obstruction at 1.
		/// </summary>
		private double m_Insulation;
		public double Insulation
		{
			get { return m_Insulation; }
			set { m_Insulation = value; }
		}

		private double m_Obstruction = 1 ;
		public double Obstruction
		{
			get { return m_Obstruction; }
			set { m_Obstruction = value ; }
		}

		private int m_LevelPipe = DefaultLevel;
		public int LevelPipe
		{
            get
            {
                return m_LevelPipe;
            }
			set 
            {
                m_LevelPipe = value;
            }
		}
        private int m_LevelNozzle = DefaultLevel;
		public int LevelNozzle
		{
			get{ return m_LevelNozzle;}
			set 
            {
                m_LevelNozzle = value;
            }
		}

        private int m_LevelStructure = DefaultLevel;
		public int LevelStructure
		{
			get 
            { 
                return m_LevelStructure;
            }
			set
            {
                m_LevelStructure = value;
            }
		}

        private int m_LevelOthers = DefaultLevel;
		public int LevelOthers
		{
			get{
                return m_LevelOthers;}
			set{
                m_LevelOthers = value ; }
		}

        private int m_LevelMass = DefaultLevel;
        public int LevelMass
		{
			get { return m_LevelMass; }
			set{
                m_LevelMass = value ;
            }
		}

        /// <summary>
        /// The soft obstruction flag starts false; the no-obstruction and hard obstruction flags
        /// start true.
        /// </summary>
        private bool m_NoObstruction = true ;
		public bool NoObstruction 
		{
			get { return m_NoObstruction; }
			set { m_NoObstruction = value ; }
		}
		private bool m_SoftObstruction ;
		public bool SoftObstruction 
		{
			get { return m_SoftObstruction; }
			set { m_SoftObstruction = value ; }
		}

		private bool m_HardObstruction = true ;
		public bool HardObstruction 
		{
			get { return m_HardObstruction; }
			set { 
                m_HardObstruction = value ;
            }
		}

		/// <summary>
		/// Both the positive and the negative flags start true.
		/// </summary>
		private bool m_Positive = true ;
		public bool Positive
		{
			get { return m_Positive ; }
			set { m_Positive = value ; }
		}

        private bool m_Negative = true;
		public bool Negative
		{
			get { 
                return m_Negative ; }
			set { m_Negative = value ; 
                }
		}

        /// <summary>
        /// Each read builds a new LevelFilter from the current LevelPipe. No other level property
        /// feeds a filter in this class.
        /// </summary>
        public LevelFilter PipeLevelFilter
        {
            get
            {
                return new LevelFilter(LevelPipe);
            }
        }

        public RepresentationModeFilter RepresentationModeFilter
        {
            get
            {
                // The centre-line flag is passed before the tube flag.
                return new RepresentationModeFilter(CentreLine, Tube);
            }
        }

        public ObstructionFilter ObstructionFilter
        {
            get
            {
                // The flags are passed in the order none, soft, hard.
                return new ObstructionFilter(NoObstruction, SoftObstruction, HardObstruction);

            }
        }

        public PositiveNegativeFilter PositiveNegativeFilter
        {
            get
            {
                // The positive flag is passed before the negative flag.
                return new PositiveNegativeFilter(Positive, Negative);

            }
        }
    }

    [Serializable]
	public sealed class GSSteelwork
	{
		/// <summary>
		/// Profile is drawn by default; centre line, insulation and ShowAsLine start false and
		/// obstruction starts at 0.
		/// </summary>
		private bool m_Profile = true;
		public bool Profile
		{
			get{ return m_Profile ; }
			set{ m_Profile = value ; }
		}

        private bool m_CentreLine;
        public bool CentreLine
        {
            get { return m_CentreLine; }
            set { m_CentreLine = value; }
        }

		private bool m_Insulation ;
		public bool Insulation
		{
			get{ return m_Insulation ; }
			set{ m_Insulation = value ; }
		}

		private double m_Obstruction ;
		public double Obstruction
		{
			get{ return m_Obstruction ; }
			set{ m_Obstruction = value ; }
		}

		private bool m_PrimaryNodesDisplay = true ;
		public bool PrimaryNodesDisplay
		{
			get{ return m_PrimaryNodesDisplay ; }
			set{ m_PrimaryNodesDisplay = value ; }
		}

		/// <summary>
		/// Both node sizes start at 100, and both node colours have no initializer.
		/// </summary>
		private double m_PrimaryNodesSize = 100.0;
		public double PrimaryNodesSize
		{
			get{ return m_PrimaryNodesSize ; }
			set{ m_PrimaryNodesSize = value ; }
		}

		private Pelretec.Graphics.GeometricModel.Color m_PrimaryNodesColour ;
		public Pelretec.Graphics.GeometricModel.Color PrimaryNodesColour
		{
			get{ return m_PrimaryNodesColour ; }
			set{ m_PrimaryNodesColour = value ; }
		}

		private bool m_SecondaryNodesDisplay = true ;
		public bool SecondaryNodesDisplay
		{
			get{ return m_SecondaryNodesDisplay ; }
			set{ m_SecondaryNodesDisplay = value ; }
		}

		private double m_SecondaryNodesSize = 100;
		public double SecondaryNodesSize
		{
			get{ return m_SecondaryNodesSize ; }
			set{ m_SecondaryNodesSize = value ; }
		}

		private Pelretec.Graphics.GeometricModel.Color m_SecondaryNodesColour ;
		public Pelretec.Graphics.GeometricModel.Color SecondaryNodesColour
		{
			get{ return m_SecondaryNodesColour ; }
			set{ m_SecondaryNodesColour = value ; }
		}

        private bool m_bShowAsLine;
        public bool ShowAsLine
        {
            get
            {
                return m_bShowAsLine;
            }
            set
            {
                m_bShowAsLine = value;
            }
        }

	}
    [Serializable]
	public sealed class GSPlinesAndPpoints
	{
		/// <summary>
		/// Pline and ppoint display, key and number flags start false; both lengths start at 50.
		/// </summary>
		private bool m_PlinesDisplay ;
		public bool PlinesDisplay
		{
			get{ return m_PlinesDisplay ; }
			set{ m_PlinesDisplay = value ; }
		}

		private bool m_PlinesPkey ;
		public bool PlinesPkey
		{
			get{ return m_PlinesPkey ; }
			set{ m_PlinesPkey = value ; }
		}

		private double m_PlinesLength = 50;
		public double PlinesLength
		{
			get{ return m_PlinesLength ; }
			set{ m_PlinesLength = value ; }
		}

		private bool m_PpointsDisplay ;
		public bool PpointsDisplay
		{
			get{ return m_PpointsDisplay ; }
			set{ m_PpointsDisplay = value ; }
		}

		private bool m_PpointsNumbers ;
		public bool PpointsNumbers
		{
			get{ return m_PpointsNumbers ; }
			set{ m_PpointsNumbers = value ; }
		}

		private double m_PpointsLength = 50;
		public double PpointsLength
		{
			get{ return m_PpointsLength ; }
			set{ m_PpointsLength = value ; }
		}
	}
    [Serializable]
    public sealed class Piping
    {
        /// <summary>
        /// The ShowNegtiveAsPositive flag is stored in this field and starts false.
        /// </summary>
        private bool m_RealModel;
        public bool ShowNegtiveAsPositive
        {
            get
            {
                return m_RealModel;
            }
            set
            {
                m_RealModel = value;
            }
        }
    }
	[Serializable]
	public sealed class GraphicsSettings
	{
        /// <summary>
        /// The Obsolete flag is false, so callers get a warning rather than an error. Each read
        /// goes through Application.Config, so it reflects whatever configuration is current.
        /// </summary>
        [Obsolete("请调用Application.Config.GraphicsSettings", false)]
        public static GraphicsSettings CurrentGraphicsSettings
        {
            get
            {
                return Application.Config.GraphicsSettings;
            }
        } 

        /// <summary>
        /// Each section is created with the object, so a section reads as null only if its setter
        /// is given null.
        /// </summary>
        private GSColour m_Colour = new GSColour();
		public GSColour Colour
		{
			get { return m_Colour; }
            set { m_Colour = value; }
		}

        private GSRepresentation m_Representation = new GSRepresentation();
		public GSRepresentation Representation
		{
			get { return m_Representation; }
			set { m_Representation = value ; }
		}

        private GSSteelwork m_Steelwork = new GSSteelwork( );
		public GSSteelwork Steelwork
		{
			get { return m_Steelwork; }
			set { m_Steelwork = value ; }
		}

        private GSPlinesAndPpoints m_PlinesAndPpoints = new GSPlinesAndPpoints();
		public GSPlinesAndPpoints PlinesAndPpoints
		{
			get { return m_PlinesAndPpoints ; }
			set { m_PlinesAndPpoints = value ; }
		}

        private Piping m_ForPiping = new Piping();
		public Piping ForPiping
		{
			get { return m_ForPiping ; }
			set { m_ForPiping = value ; }
		}
	}
}
