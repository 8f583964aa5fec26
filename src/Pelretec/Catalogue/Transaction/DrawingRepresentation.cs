/*
 * Holds one named set of drawing output settings (a drawing-level range, an obstruction kind, and
 * tube and centre-line flags) and copies it whole, either into a new instance through Clone or
 * onto an existing one through SetBy.
 */
using System;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Catalogue.Transaction
{
	// The DrawingRepresentationConfiguration is a list of DrawingRepresentations. 
	// Each DrawingRepresentation consists of a string keyword, and the various 
	// DBlock output parameters
	public class DrawingRepresentation : ICloneable
	{
		string m_Keyword; 
		string m_Description;
		/// <summary>
		/// These two levels, Obstruction and both flags are the values FindItemMatch in
		/// DrawingRepresentationConfiguration compares, so items that differ only in Keyword or
		/// Description still match.
		/// </summary>
		public int LowerDrawingLevel; 
		public int UpperDrawingLevel; 
		/// <summary>
		/// Default Obstruction is hard (both soft and hard) when the parameterless constructor is used.
		/// </summary>
		public Obstruction Obstruction= Obstruction.eHard;
		public bool TubeFlag;
		public bool CentreLineFlag;
	
		/// <summary>
		/// Leaves both levels at 0, both flags false, Keyword and Description null, and Obstruction
		/// at eHard.
		/// </summary>
		public DrawingRepresentation ()
		{
		}
	
		public DrawingRepresentation (string theKeyword, string theDescription,
			int theLowerDrawingLevel, int theUpperDrawingLevel, 
			Obstruction theObstruction, bool theTubeFlag, bool theCentreLineFlag)
		{
			Keyword				= theKeyword;
			Description			= theDescription;

			LowerDrawingLevel	= theLowerDrawingLevel;
			UpperDrawingLevel	= theUpperDrawingLevel;
			Obstruction			= theObstruction;
			TubeFlag			= theTubeFlag;
			CentreLineFlag		= theCentreLineFlag;
		}

		/// <summary>
		/// Overwrites each of the seven values set up by the parameterless constructor, so any new
		/// field must be added both here and in SetBy to be copied.
		/// </summary>
		public object Clone ()
		{
			DrawingRepresentation returnValue	= new DrawingRepresentation ();
			returnValue.Keyword					= this.Keyword;
			returnValue.Description				= this.Description;
			returnValue.LowerDrawingLevel		= this.LowerDrawingLevel;
			returnValue.UpperDrawingLevel		= this.UpperDrawingLevel;
			returnValue.Obstruction				= this.Obstruction;
			returnValue.TubeFlag				= this.TubeFlag;
			returnValue.CentreLineFlag			= this.CentreLineFlag;

			return returnValue;
		}

		public void SetBy (DrawingRepresentation that)
		{
			this.Keyword			= that.Keyword;
			this.Description		= that.Description;
			this.LowerDrawingLevel	= that.LowerDrawingLevel;
			this.UpperDrawingLevel	= that.UpperDrawingLevel;
			this.Obstruction		= that.Obstruction;
			this.TubeFlag			= that.TubeFlag;
			this.CentreLineFlag		= that.CentreLineFlag;
		}

		public string Keyword
		{
			set{ m_Keyword = value; }
			get{ return m_Keyword;}
		}
		
		public string Description
		{
			set{ m_Description = value; }
			get{ return m_Description;}
		}
	}
}
