/*
 * Maps the platform-neutral creation interface onto concrete AutoCAD-backed wrapper types, so
 * callers that work against the interfaces never construct the Arx classes themselves. The factory
 * keeps no state, so calls may come in any order, and each call that returns a value builds a new
 * object. Solid primitives such as box, cone and torus all come back as the same solid wrapper
 * type built around a fresh primitive object. Curves, text, dimensions, table records and
 * containers each get their own wrapper. Attribute and dimension style ids arrive as IObjectId and
 * are converted to the implementation's id types before construction, and editors are built from
 * an existing document's wrapped editor.
 */
using System;
using System.Text;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.AcadImplement.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using ArxGraphicsImplement = Pelretec.Graphics.AcadImplement;
using ACAD = Autodesk.AutoCAD;

namespace Pelretec.Graphics.AcadImplement
{
	/// <summary>
	/// Whatever IDBObjectFactory is handed to platform-neutral code decides which concrete classes
	/// it gets, and this implementation supplies AutoCAD-backed ones throughout.
	/// </summary>
	public class AcadDBObjectFactory : IDBObjectFactory
	{
		/// <summary>
		/// Only wraps the raw number; it does not check whether any database object has that id.
		/// </summary>
		public IObjectId CreateObjectId(long lId)
		{
			return new ArxObjectId(lId);
		}
		/// <summary>
		/// The primitive-shaped creators from here through CreateRevolution share one pattern: a
		/// new primitive object goes into the ArxSolid3dImp constructor. ArxSolid3dImp is returned
		/// for every primitive interface, so that one type must implement all of them, and adding a
		/// new primitive means adding that interface to it.
		/// </summary>
		public IDBBox CreateBox()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxBox());
		}
		public IDBCircularTorus CreateCircularTorus()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxCircularTorus());
		}
		public IDBCone CreateCone()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxCone());
		}
		public IDBCylinder CreateCylinder()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxCylinder());
		}
		public IDBDish CreateDish()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDish());
		}
		public IDBPyramid CreatePyramid()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPyramid());
		}
		public IDBRectangularTorus CreateRectangularTorus()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxRectangularTorus());
		}
		public IDBSlopeEndCylinder CreateSlopeEndCylinder()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSlopeEndCylinder());
		}
		public IDBSnout CreateSnout()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSnout());
		}
		public IDBSphere CreateSphere()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSphere());
		}
		public IDBStraightExtrusion CreateStraightExtrusion()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxStraightExtrusion());
		}
		public IDBRevolution CreateRevolution()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxRevolution());
		}
		/// <summary>
		/// Uses the constructor that takes no primitive object, unlike the creators above, which
		/// each supply one.
		/// </summary>
		public IGeneralSolid3d CreateSolid3d()
		{ 
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxSolid3dImp();
		}
		/// <summary>
		/// The parameterless overloads here and below produce objects in their constructor
		/// defaults, and the caller sets their geometry and properties afterwards.
		/// </summary>
		public IDBPoint CreateDBPoint()
		{ 
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBPoint();
		}
		public IDBPoint CreateDBPoint(GePoint3d position)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBPoint(position);
		}
		public IFace CreateFace()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxFace();
		}
		/// <summary>
		/// The three-point and four-point overloads differ only in the point count, and the four
		/// flags are passed through in order.
		/// </summary>
		public IFace CreateFace(GePoint3d pointer1, GePoint3d pointer2, GePoint3d pointer3,bool value1, bool value2,bool value3,bool value4)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxFace(pointer1, pointer2, pointer3, value1, value2, value3, value4);
		}
		public IFace CreateFace(GePoint3d pointer1, GePoint3d pointer2, GePoint3d pointer3, GePoint3d pointer4, bool value1, bool value2, bool value3, bool value4)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxFace(pointer1, pointer2, pointer3, pointer4, value1, value2, value3, value4);
		}
		public IDBLightweightPolyline2d CreateLightweightPolyline()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLightweightPolyline2d();
		}
		/// <summary>
		/// The vertex count goes straight to the wrapper's constructor, and its meaning there is
		/// set by ArxLightweightPolyline2d.
		/// </summary>
		public IDBLightweightPolyline2d CreateLightweightPolyline(int vertexCount)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLightweightPolyline2d(vertexCount);
		}
		public IPolylineVertex3d CreatePolylineVertex3d()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPolylineVertex3d();
		}
		public IPolylineVertex3d CreatePolylineVertex3d(GePoint3d position)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPolylineVertex3d(position);
		}
		public IPolyline3d CreatePolyline3d()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPolyline3d();
		}
		/// <summary>
		/// The point list is handed over as the same reference, and the order of its points is the
		/// order the polyline is given them.
		/// </summary>
		public IPolyline3d CreatePolyline3d(Poly3dType type, System.Collections.Generic.IList<GePoint3d> pts, bool closed)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPolyline3d(type, pts, closed);
		}
		public IDBLine CreateLine()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLine();
		}
		public IDBLine CreateLine(GePoint3d startPoint, GePoint3d endPoint)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLine(startPoint, endPoint);
		}
		public IDBArc CreateArc()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxArc();
		}
		/// <summary>
		/// This overload takes no normal, while the next one takes one; angles and radius are
		/// forwarded as given, so their units and sign rules are those of ArxArc.
		/// </summary>
		public IDBArc CreateArc(GePoint3d center, double radius, double startAngle, double endAngle)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxArc(center, radius, startAngle, endAngle);
		}
		public IDBArc CreateArc(GePoint3d center, GeVector3d normal, double radius, double startAngle, double endAngle)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxArc(center, normal, radius, startAngle, endAngle);
		}
		public IDBCircle CreateCircle()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxCircle();
		}
		public IDBCircle CreateCircle(GePoint3d center, GeVector3d normal, double radius)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxCircle(center, normal, radius);
		}
		public IDBEllipse CreateEllipse()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxEllipse();
		}
		/// <summary>
		/// The radius ratio and the angles are forwarded untouched, so any range check happens in
		/// ArxEllipse, not here.
		/// </summary>
		public IDBEllipse CreateEllipse(GePoint3d center, GeVector3d unitNormal, GeVector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxEllipse(center, unitNormal, majorAxis, radiusRatio, startAngle, endAngle);
		}
		public IDBText CreateText()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxText();
		}
		public IAttributeDefinition CreateAttributeDefinition()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAttributeDefinition();
		}
		public IAttributeDefinition CreateAttributeDefinition(GePoint3d position, string value, string tag, string prompt, IObjectId style)
		{
			// The style id must be an ArxObjectId, or the first cast throws InvalidCastException;
			// it is then turned into an AutoCAD ObjectId for the wrapper.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAttributeDefinition(position, value, tag, prompt, (ACAD.DatabaseServices.ObjectId)(ArxObjectId)style);
		}
		public IAttributeReference CreateAttributeReference()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAttributeReference();
		}
		public IAttributeReference CreateAttributeReference(GePoint3d position, string value, string tag, IObjectId style)
		{
			// The style id goes through the same two-step cast as in CreateAttributeDefinition, so
			// the same ArxObjectId requirement applies.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAttributeReference(position, value, tag, (ACAD.DatabaseServices.ObjectId)(ArxObjectId)style);
			
		}
		public IMText CreateMText()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxMText();
		}
		public ILeader CreateLeader()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLeader();
		}
		public IAlignedDimension CreateAlignedDimension()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAlignedDimension();
		}
		public IAlignedDimension CreateAlignedDimension(GePoint3d line1Point, GePoint3d line2Point, GePoint3d dimensionLinePoint, string dimensionText, IObjectId dimensionStyle)
		{ 
			
			// Here the style id is turned by ArxObjectId.Convert rather than by casts, so what a
			// null or foreign id produces depends on that helper.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxAlignedDimension(line1Point, line2Point, dimensionLinePoint, dimensionText, ArxObjectId.Convert(dimensionStyle));
		}
		public IPoint3AngularDimension CreatePoint3AngularDimension()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPoint3AngularDimension();
		}
		public IPoint3AngularDimension CreatePoint3AngularDimension(GePoint3d centerPoint, GePoint3d line1Point, GePoint3d line2Point, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle)
		{
			// Also uses ArxObjectId.Convert, in the same way as CreateAlignedDimension.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxPoint3AngularDimension(centerPoint, line1Point, line2Point, arcPoint, dimensionText, ArxObjectId.Convert(dimensionStyle));
		}
		public ILine2AngularDimension CreateLine2AngularDimension()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLine2AngularDimension();
		}
		public ILine2AngularDimension CreateLine2AngularDimension(GePoint3d line1Start, GePoint3d line1End, GePoint3d line2Start, GePoint3d line2End, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle)
		{
			// A null style becomes ArxObjectId.Null, so the wrapper always gets a value. A
			// non-null style must be an ArxObjectId, or the cast throws InvalidCastException.
			// CreateArcDimension and CreateDiametricDimension follow the same rule.
			if (dimensionStyle != null)
			{
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLine2AngularDimension(line1Start, line1End, line2Start, line2End, arcPoint, dimensionText, (ArxObjectId)dimensionStyle);
			}
			else
			{
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLine2AngularDimension(line1Start, line1End, line2Start, line2End, arcPoint, dimensionText, ArxObjectId.Null);

			}
		}
		public IArcDimension CreateArcDimension(GePoint3d centerPoint, GePoint3d xLine1Point, GePoint3d xLine2Point, GePoint3d arcPoint, string dimensionText, IObjectId dimensionStyle)
		{
			if (dimensionStyle != null)
			{
				// The cast is the same as in CreateLine2AngularDimension, and a caller passing
				// another IObjectId implementation gets an InvalidCastException here.
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxArcDimension(centerPoint, xLine1Point, xLine2Point, arcPoint, dimensionText, (ArxObjectId)dimensionStyle);
			}
			else
			{
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxArcDimension(centerPoint, xLine1Point, xLine2Point, arcPoint, dimensionText, ArxObjectId.Null);
				
			}
		}
		public IDiametricDimension CreateDiametricDimension()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDiametricDimension();
		}
		/// <summary>
		/// Chord point, far chord point and leader length are forwarded as given, and only the
		/// style goes through the null check.
		/// </summary>
		public IDiametricDimension CreateDiametricDimension(GePoint3d chordPoint, GePoint3d farChordPoint, double leaderLength, string dimensionText, IObjectId dimensionStyle)
		{
			if (dimensionStyle != null)
			{
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDiametricDimension(chordPoint, farChordPoint, leaderLength, dimensionText, (ArxObjectId)dimensionStyle);
			}
			else
			{
				return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDiametricDimension(chordPoint, farChordPoint, leaderLength, dimensionText, ArxObjectId.Null);
			}
		}
		public IBlockReference CreateBlockReference(GePoint3d pos, IObjectId blockTableRecordId)
		{
			// Unlike the dimension creators, this passes the block table record id through as an
			// IObjectId without any cast, and leaves its handling to ArxBlockReference.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxBlockReference(pos, blockTableRecordId);
		}
		public IBlockTableRecord CreateBlockTableRecord()
		{
			// The block table record interface is served by a class named ArxBlock.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxBlock();
		}
		public IDimStyleTableRecord CreateDimStyleTableRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDimStyleTableRecord();
		}
		public ILayerTableRecord CreateLayerTableRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLayerTableRecord();
		}
		public IRegAppTableRecord CreateRegAppTableRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxRegAppTableRecord();
		}
		public ITextStyleTableRecord CreateTextStyleTableRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxTextStyleTableRecord();
		}
		public ILinetypeTableRecord CreateLinetypeTableRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxLinetypeTableRecord();
		}
		public IDBDictionary CreateDictionary()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBDictionary();
		}
		public IXRecord CreateXRecord()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxXRecord();
		}
		public IDatabase CreateDatabase()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDatabase();
		}
		public IDatabase CreateDatabase(bool buildDefaultDrawing, bool noDocument)
		{
			// Both flags go straight to the ArxDatabase constructor, and the parameterless
			// overload relies on that class's own defaults.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDatabase(buildDefaultDrawing, noDocument);
		}
		public IDBObjectExtendedData CreateExtendedData(string regAppName)
		{
			// The application name is passed through, and the new extended-data object is tied to
			// that name.
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBObjectXData(regAppName);
		}
		public IDBObjectCollection CreateDBObjectCollection()
		{
			return new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBObjectCollection();
		}
		public IEditor CreateEditor(IDocument doc,DocumentType docType)
		{
			// Any IDocument that is not an ArxDocument, a null one included, gives a null editor
			// rather than an exception, so callers must check the result.
			ArxDocument arxDoc = doc as ArxDocument;
			if (arxDoc == null) return null;
			// Only DocumentType.Model selects ModelEditor, and every other value falls through to
			// PaperEditor.
			if (docType == DocumentType.Model)
			{
				// The model and paper editors both wrap the same Editor of the underlying
				// document, and the editor type chosen is the only difference between them.
				return new ModelEditor(arxDoc.WrappedDocument.Editor);
			}
			else
			{
				return new PaperEditor(arxDoc.WrappedDocument.Editor);
			}
		}
	}
}
