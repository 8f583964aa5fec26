/*
 * Named dimension style record: a flat set of settable Dim-prefixed style values, a read-only
 * IsModifiedForRecompute flag, and GetArrowId, which returns the IObjectId for the arrow chosen by
 * a DimArrowFlag. IDimension repeats nearly every property name. IDatabase and IDimension both
 * expose a whole record through DimstyleData.
 */
using System;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
	public interface IDimStyleTableRecord :
		ISymbolTableRecord,
		IDBObject,
		IRXObject,
		ICloneable,
		ICopyable,
		IComparable,
		IDisposableWrapper,
		IObjectWrapper,
		IDisposable 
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
		/// <summary>
		/// Dimblk, Dimblk1, Dimblk2, Dimldrblk and Dimtxsty are IObjectId references rather than
		/// names.
		/// </summary>
		IObjectId Dimblk { get; set; }
		IObjectId Dimblk1 { get; set; }
		IObjectId Dimblk2 { get; set; }
		double Dimcen { get; set; }
		Color Dimclrd { get; set; }
		Color Dimclre { get; set; }
		/// <summary>
		/// Dimclrt and Dimtxt have no same-named counterpart on IDimension. At those places
		/// IDimension has DimensionTextColor and DimensionTextHeight, with matching types.
		/// </summary>
		Color Dimclrt { get; set; }
		int Dimdec { get; set; }
		double Dimdle { get; set; }
		double Dimdli { get; set; }
		char Dimdsep { get; set; }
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
		/// LineWeight is fully qualified so that it resolves to the DatabaseServices type, whatever
		/// the GeometricModel using directive imports.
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
		double Dimtxt { get; set; }
		int Dimtzin { get; set; }
		bool Dimupt { get; set; }
		int Dimzin { get; set; }
		bool IsModifiedForRecompute { get; }

		// Methods
		IObjectId GetArrowId(DimArrowFlag whichArrow);
	}
}
