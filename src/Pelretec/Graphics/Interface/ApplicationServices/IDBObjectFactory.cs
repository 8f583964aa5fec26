/*
 * Factory contract that creates database objects through returned I-types: object ids, solid
 * primitives, points, faces, curves, text, attributes, dimensions, block references, symbol-table
 * records, dictionaries, xrecords, databases, extended data, object collections and editors. Many
 * kinds come as a parameterless overload next to one or more overloads that take the defining
 * geometry, so callers can either fill in an empty object or build it in one call. Other factory
 * methods take the IObjectId values it produces as style and block record references.
 */
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IDBObjectFactory
    {
        /// <summary>
        /// Wraps a long numeric id as an IObjectId, the handle type that the attribute, dimension
        /// and block reference creators take.
        /// </summary>
        IObjectId CreateObjectId(long lId);
        /// <summary>
        /// Each solid primitive creator takes no arguments, so no size or placement is passed in at
        /// creation.
        /// </summary>
        IDBBox CreateBox();
        IDBCircularTorus CreateCircularTorus();
        IDBCone CreateCone();
        IDBCylinder CreateCylinder();
        IDBDish CreateDish();
        IDBPyramid CreatePyramid();
        IDBRectangularTorus CreateRectangularTorus();
        IDBSlopeEndCylinder CreateSlopeEndCylinder();
        IDBSnout CreateSnout();
        IDBSphere CreateSphere();
        IDBStraightExtrusion CreateStraightExtrusion();
        IDBRevolution CreateRevolution();
        /// <summary>
        /// Returns the general IGeneralSolid3d type rather than one of the specific primitives
        /// above.
        /// </summary>
        IGeneralSolid3d CreateSolid3d();

        IDBPoint CreateDBPoint();
        IDBPoint CreateDBPoint(GePoint3d position);

        /// <summary>
        /// The three-point and four-point face overloads both take four booleans, so the triangular
        /// form still receives four flags.
        /// </summary>
        IFace CreateFace();
        IFace CreateFace(GePoint3d pointer1,
            GePoint3d pointer2,
            GePoint3d pointer3,
            bool value1,
            bool value2,
            bool value3,
            bool value4);
        IFace CreateFace(GePoint3d pointer1,
            GePoint3d pointer2,
            GePoint3d pointer3,
            GePoint3d pointer4,
            bool value1,
            bool value2,
            bool value3,
            bool value4);

        /// <summary>
        /// The int overload receives a vertex count up front; the parameterless one receives none.
        /// </summary>
        IDBLightweightPolyline2d CreateLightweightPolyline();
        IDBLightweightPolyline2d CreateLightweightPolyline(int vertexCount);

        IPolylineVertex3d CreatePolylineVertex3d();
        IPolylineVertex3d CreatePolylineVertex3d(GePoint3d position);

        IPolyline3d CreatePolyline3d();
        /// <summary>
        /// Builds a 3D polyline in one call from a Poly3dType, an ordered point list and a closed
        /// flag.
        /// </summary>
        IPolyline3d CreatePolyline3d(Poly3dType type,
                                     IList<GePoint3d> pts,
                                     bool closed);

        IDBLine CreateLine();
        IDBLine CreateLine(GePoint3d startPoint, GePoint3d endPoint);

        IDBArc CreateArc();
        /// <summary>
        /// The two arc overloads differ only in the normal vector; the shorter one passes none,
        /// leaving the arc's orientation to the implementation.
        /// </summary>
        IDBArc CreateArc(GePoint3d center,
                         double radius,
                         double startAngle,
                         double endAngle);
        IDBArc CreateArc(GePoint3d center,
                         GeVector3d normal,
                         double radius,
                         double startAngle,
                         double endAngle);

        IDBCircle CreateCircle();
        IDBCircle CreateCircle(GePoint3d center,
                               GeVector3d normal,
                               double radius);

        IDBEllipse CreateEllipse();
        /// <summary>
        /// Besides the center and the start and end angles, the ellipse needs a unit normal, a
        /// major axis and a radius ratio.
        /// </summary>
        IDBEllipse CreateEllipse(GePoint3d center,
                                 GeVector3d unitNormal,
                                 GeVector3d majorAxis,
                                 double radiusRatio,
                                 double startAngle,
                                 double endAngle);

        IDBText CreateText();

        IAttributeDefinition CreateAttributeDefinition();
        /// <summary>
        /// Attribute definitions take a prompt in addition to the position, value, tag and style id
        /// that attribute references take.
        /// </summary>
        IAttributeDefinition CreateAttributeDefinition(GePoint3d position,
                                 string value,
                                 string tag,
                                 string prompt,
                                 IObjectId style);

        IAttributeReference CreateAttributeReference();
        IAttributeReference CreateAttributeReference(GePoint3d position,
                                 string value,
                                 string tag,
                                 IObjectId style);


        IMText CreateMText();
        ILeader CreateLeader();

        IAlignedDimension CreateAlignedDimension();
        /// <summary>
        /// Each dimension overload receives its defining points, a dimensionText string and a
        /// dimension style given as an IObjectId.
        /// </summary>
        IAlignedDimension CreateAlignedDimension(GePoint3d line1Point,
                                                 GePoint3d line2Point,
                                                 GePoint3d dimensionLinePoint,
                                                 string dimensionText,
                                                 IObjectId dimensionStyle);

        IPoint3AngularDimension CreatePoint3AngularDimension();
        IPoint3AngularDimension CreatePoint3AngularDimension(GePoint3d centerPoint,
                                                             GePoint3d line1Point,
                                                             GePoint3d line2Point,
                                                             GePoint3d arcPoint,
                                                             string dimensionText,
                                                             IObjectId dimensionStyle);

        ILine2AngularDimension CreateLine2AngularDimension();
        ILine2AngularDimension CreateLine2AngularDimension(GePoint3d line1Start,
                                                           GePoint3d line1End,
                                                           GePoint3d line2Start,
                                                           GePoint3d line2End,
                                                           GePoint3d arcPoint,
                                                           string dimensionText,
                                                           IObjectId dimensionStyle);

        /// <summary>
        /// Arc dimensions have only this full overload; there is no parameterless form.
        /// </summary>
        IArcDimension CreateArcDimension(GePoint3d centerPoint, 
                                            GePoint3d xLine1Point, 
                                            GePoint3d xLine2Point, 
                                            GePoint3d arcPoint, 
                                            string dimensionText,
                                            IObjectId dimensionStyle);

        IDiametricDimension CreateDiametricDimension();
        /// <summary>
        /// Diametric dimensions take two chord points and a leaderLength double instead of an arc
        /// or dimension-line point.
        /// </summary>
        IDiametricDimension CreateDiametricDimension(GePoint3d chordPoint,
                                                     GePoint3d farChordPoint,
                                                     double leaderLength,
                                                     string dimensionText,
                                                     IObjectId dimensionStyle);

        /// <summary>
        /// Creates a reference at pos to the block table record identified by blockTableRecordId.
        /// </summary>
        IBlockReference CreateBlockReference(GePoint3d pos,
            IObjectId blockTableRecordId);

        /// <summary>
        /// Each symbol-table record kind has a single parameterless creator.
        /// </summary>
        IBlockTableRecord CreateBlockTableRecord();
        IDimStyleTableRecord CreateDimStyleTableRecord();
        ILayerTableRecord CreateLayerTableRecord();
        IRegAppTableRecord CreateRegAppTableRecord();
        ITextStyleTableRecord CreateTextStyleTableRecord();
        ILinetypeTableRecord CreateLinetypeTableRecord();

        IDBDictionary CreateDictionary();
        IXRecord CreateXRecord();

        IDatabase CreateDatabase();
        /// <summary>
        /// The buildDefaultDrawing and noDocument flags are handed to the implementation; the
        /// parameterless overload passes neither.
        /// </summary>
        IDatabase CreateDatabase(bool buildDefaultDrawing, bool noDocument);

        /// <summary>
        /// Extended data is created for the application name passed in regAppName.
        /// </summary>
        IDBObjectExtendedData CreateExtendedData(string regAppName);

        IDBObjectCollection CreateDBObjectCollection();

        /// <summary>
        /// Pairs an IDocument with a GeometricModel DocumentType to produce an IEditor; the type is
        /// fully qualified because this file's using directives do not import GeometricModel.
        /// </summary>
        IEditor CreateEditor(IDocument doc, Pelretec.Graphics.GeometricModel.DocumentType docType);
    }
}
