/*
 * Dimension entity contract: Dim-prefixed style properties like those of IDimStyleTableRecord,
 * plus text, measurement and layout members and conversion to and from IMText fields. The style
 * can be named by DimensionStyle as an IObjectId, or read and written whole through DimstyleData.
 * IDiametricDimension extends this interface with its own geometry.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDimension :
		IEntity,
		IDBObject,
		IRXObject,
		System.ICloneable,
		ICopyable,
		IComparable,
		IDisposableWrapper,
		IObjectWrapper,
		IDisposable,
		IDrawableTraits 
	{
		// Properties
		int Dimadec { get; set; }
		bool Dimalt { get; set; }
		int Dimaltd { get; set; }
		double Dimaltf { get; set; }
		double Dimaltrnd { get; set; }
		int Dimalttd { get; set; }
		int Dimalttz { get; set; }
		int Dimaltu { get; set; }
		int Dimaltz { get; set; }
		string Dimapost { get; set; }
		double Dimasz { get; set; }
		int Dimatfit { get; set; }
		int Dimaunit { get; set; }
		int Dimazin { get; set; }
		IObjectId Dimblk { get; set; }
		IObjectId Dimblk1 { get; set; }
		IObjectId Dimblk2 { get; set; }
		/// <summary>
		/// DimBlockId can be set, while DimBlockPosition can only be read.
		/// </summary>
		IObjectId DimBlockId { get; set; }
		GePoint3d DimBlockPosition { get; }
		double Dimcen { get; set; }
		Color Dimclrd { get; set; }
		Color Dimclre { get; set; }
		Color DimensionTextColor { get; set; }
		int Dimdec { get; set; }
		double Dimdle { get; set; }
		double Dimdli { get; set; }
		char Dimdsep { get; set; }
		IObjectId DimensionStyle { get; set; }
		string DimensionText { get; set; }
		double Dimexe { get; set; }
		double Dimexo { get; set; }
		int Dimfrac { get; set; }
		double Dimgap { get; set; }
		int Dimjust { get; set; }
		IObjectId Dimldrblk { get; set; }
		double Dimlfac { get; set; }
		bool Dimlim { get; set; }
		int Dimlunit { get; set; }
		/// <summary>
		/// Fully qualified to the DatabaseServices LineWeight even though GeometricModel is
		/// imported alongside it.
		/// </summary>
		Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwd { get; set; }
		Pelretec.Graphics.Interface.DatabaseServices.LineWeight Dimlwe { get; set; }
		string Dimpost { get; set; }
		double Dimrnd { get; set; }
		bool Dimsah { get; set; }
		double Dimscale { get; set; }
		bool Dimsd1 { get; set; }
		bool Dimsd2 { get; set; }
		bool Dimse1 { get; set; }
		bool Dimse2 { get; set; }
		bool Dimsoxd { get; set; }
		IDimStyleTableRecord DimstyleData { get; set; }
		int Dimtad { get; set; }
		int Dimtdec { get; set; }
		double Dimtfac { get; set; }
		bool Dimtih { get; set; }
		bool Dimtix { get; set; }
		double Dimtm { get; set; }
		int Dimtmove { get; set; }
		bool Dimtofl { get; set; }
		bool Dimtoh { get; set; }
		bool Dimtol { get; set; }
		int Dimtolj { get; set; }
		double Dimtp { get; set; }
		double Dimtsz { get; set; }
		double Dimtvp { get; set; }
		IObjectId Dimtxsty { get; set; }
		double DimensionTextHeight { get; set; }
		int Dimtzin { get; set; }
		bool Dimupt { get; set; }
		int Dimzin { get; set; }
		double Elevation { get; set; }
		double HorizontalRotation { get; set; }
		/// <summary>
		/// Measurement is read-only; FormatMeasurement takes a measurement and a dimensionText
		/// string and returns the formatted string.
		/// </summary>
		double Measurement { get; }
		GeVector3d Normal { get; set; }
		AttachmentPoint TextAttachment { get; set; }
		double TextLineSpacingFactor { get; set; }
		LineSpacingStyle TextLineSpacingStyle { get; set; }
		GePoint3d TextPosition { get; set; }
		double TextRotation { get; set; }
		/// <summary>
		/// A settable flag that sits next to the explicit TextPosition above.
		/// </summary>
		bool UsingDefaultTextPosition { get; set; }

		// Methods
		void FieldFromMText(IMText dimMText);
		void FieldToMText(IMText dimMText);
		string FormatMeasurement(double measurement, string dimensionText);
		/// <summary>
		/// Neither GenerateLayout nor RecomputeDimensionBlock returns a value; the forceUpdate flag
		/// is the only input either one takes.
		/// </summary>
		void GenerateLayout();
		void RecomputeDimensionBlock(bool forceUpdate);
		void RemoveTextField();
	}
}
