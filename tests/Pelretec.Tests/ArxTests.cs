using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Pelretec.Graphics.AcadImplement.ApplicationServices;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Xunit;
using Application = Pelretec.Graphics.Interface.ApplicationServices.Application;
using CadLine = Autodesk.AutoCAD.DatabaseServices.Line;
using LineWeight = Pelretec.Graphics.Interface.DatabaseServices.LineWeight;

namespace Pelretec.Tests
{
    /// <summary>The CAD implementation (032's Arx* classes) as the facade reaches it: through
    /// Application.Instance, which finds ArxApplication by its [Application] attribute, on the
    /// CAD stand-in's drawing.</summary>
    public class ArxTests
    {
        static IDatabase ActiveDatabase
        {
            get { return Application.Instance.DocumentManager.ActiveDocument.Database; }
        }

        /// <summary>The CAD object under a facade id.</summary>
        static DBObject CadObject(IObjectId id)
        {
            return ((ArxObjectId)id).WrappedObjectId.GetObject(OpenMode.ForRead);
        }

        [Fact]
        public void AnEntityOfTheFactoryAddedInATransactionIsReadBackThroughItsIdAsTheSameCadObject()
        {
            IApplication app = Application.Instance;
            Assert.IsType<ArxApplication>(app);
            IDatabase db = ActiveDatabase;
            IDBLine line = app.DBObjectFactory.CreateLine(new GePoint3d(1, 2, 3), new GePoint3d(4, 6, 3));
            DBObject cad = (ArxDBObject)line;

            IObjectId id;
            using (ITransaction tr = db.TransactionManager.StartTransaction())
            {
                IBlockTableRecord space = (IBlockTableRecord)tr.GetObject(db.ModelSpaceId, AccessMode.Write);
                id = space.AddEntity(line);
                tr.AddNewlyCreatedDatabaseResidentObject(line, true);
                tr.Commit();
            }

            using (ITransaction tr = db.TransactionManager.StartTransaction())
            {
                IDBLine back = Assert.IsType<ArxLine>(tr.GetObject(id, AccessMode.Read));
                Assert.Same(cad, (DBObject)(ArxDBObject)back);
                Assert.Equal(new GePoint3d(4, 6, 3), back.EndPoint);
            }
            CadLine cadLine = Assert.IsType<CadLine>(CadObject(id));
            Assert.Equal(new Point3d(1, 2, 3), cadLine.StartPoint);
        }

        /// <summary>A facade entity hands its CAD object to the database and keeps only the id;
        /// read back by id it opens the object again for each access, and writes through it.</summary>
        [Fact]
        public void AFacadeLineKeepsOnlyItsIdInTheDatabaseAndReopensTheObjectToReadAndChangeIt()
        {
            CfLine line = new CfLine(new GePoint3d(0, 0, 0), new GePoint3d(3, 4, 0));
            IObjectId id = line.AddToModelSpace();

            Assert.True(line.IsDatabaseResident);
            Assert.False(line.IsNewObject);

            CfLine back = Assert.IsType<CfLine>(CfDBObject.ConvertFrom(id));
            Assert.Equal(new GePoint3d(3, 4, 0), back.EndPoint);

            back.Transform(GeTransformation3d.Translation(new GeVector3d(0, 0, 2)));
            CadLine cad = Assert.IsType<CadLine>(CadObject(id));
            Assert.Equal(new Point3d(0, 0, 2), cad.StartPoint);
            Assert.Equal(new GePoint3d(3, 4, 2), line.EndPoint);
        }

        /// <summary>A drawing entity built from the model's geometry takes its points, line weight
        /// and colour into the CAD object it adds to model space.</summary>
        [Fact]
        public void ALineOfTheModelBecomesACadLineWithItsPointsLineWeightAndColour()
        {
            GmLine model = new GmLine(new GePoint3d(1, 0, 0), new GePoint3d(1, 5, 0));
            model.MyLineWeight = LineWeight.LnWt050;
            model.Color = new Pelretec.Graphics.GeometricModel.Color(10, 20, 30);

            GrLine drawn = Assert.IsType<GrLine>(GrEntity.ConvertFrom(model));
            IObjectId id = drawn.AddToModelSpace();

            CadLine cad = Assert.IsType<CadLine>(CadObject(id));
            Assert.Equal(new Point3d(1, 5, 0), cad.EndPoint);
            Assert.Equal(Autodesk.AutoCAD.DatabaseServices.LineWeight.LineWeight050, cad.LineWeight);
            Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30), cad.Color.ColorValue);

            // a colour by palette index takes the index nearest to its red, green and blue
            model.Color = new Pelretec.Graphics.GeometricModel.Color(250, 5, 5, ColorMethod.ByAci);
            cad = Assert.IsType<CadLine>(CadObject(new GrLine(model).AddToModelSpace()));
            Assert.True(cad.Color.IsByAci);
            Assert.Equal(1, cad.Color.ColorIndex);
        }

        /// <summary>A cone made in memory and copied keeps its axis, radius and height on the copy,
        /// which rebuilds from them.</summary>
        [Fact]
        public void ACopiedConeKeepsItsAxisRadiusAndHeight()
        {
            GeAxis3d axis = new GeAxis3d(new GePoint3d(1, 2, 3), GeDirection3d.DX);
            CfCone cone = new CfCone(axis, 2, 10);

            CfCone copy = Assert.IsType<CfCone>(cone.Clone());

            Assert.Equal(10.0, copy.Height);
            Assert.Equal(2.0, copy.Radius);
            Assert.Equal(new GePoint3d(1, 2, 3), copy.Axis.Location);
        }

        /// <summary>The dictionary wrapper stores the CAD object of an Arx object under a key and
        /// gives it back wrapped again; removing the key gives the entry's id.</summary>
        [Fact]
        public void TheDictionaryWrapperStoresTheCadObjectAndGivesItBackWrapped()
        {
            IDatabase db = ActiveDatabase;
            string key = "ARXTEST" + Guid.NewGuid().ToString("N");
            ArxXRecord record = new ArxXRecord();
            using (ITransaction tr = db.TransactionManager.StartTransaction())
            {
                ArxDBDictionary named = (ArxDBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, AccessMode.Write);
                named[key] = record;
                tr.AddNewlyCreatedDatabaseResidentObject(record, true);

                ArxXRecord back = Assert.IsType<ArxXRecord>(named[key]);
                Assert.Same((DBObject)record, (DBObject)back);
                Assert.Throws<InvalidCastException>(() => named[key + "X"] = "not a database object");

                ArxObjectId removed = named.Remove(key);
                Assert.Equal(((DBObject)record).ObjectId, removed.WrappedObjectId);
                Assert.False(named.Contains(key));
                tr.Commit();
            }
        }

        /// <summary>A section loop whose first corner is rounded over its whole incoming edge
        /// becomes a closed polyline whose closing segment carries that corner's arc, as a
        /// structure body's section is drawn.</summary>
        [Fact]
        public void ALoopWhoseFirstCornerRoundsItsWholeIncomingEdgeClosesWithThatArc()
        {
            GmLoop loop = new GmLoop();
            loop.Append(new GmVertex(0, 0, 10));
            loop.Append(new GmVertex(20, 0, 0));
            loop.Append(new GmVertex(20, 10, 0));
            loop.Append(new GmVertex(0, 10, 0));
            CfLightweightPolyline2d polyline = new CfLightweightPolyline2d();

            new GrLoop().ConvertLoopToPolyline(loop, polyline);

            Assert.Equal(4, polyline.NumberOfVertices);
            Assert.Equal(new GePoint3d(10, 0, 0), polyline.GetPoint3dAt(0));
            Assert.Equal(new GePoint3d(0, 10, 0), polyline.GetPoint3dAt(3));
            Assert.Equal(0, polyline.GetBulgeAt(0));
            Assert.Equal(Math.Tan(Math.PI / 8), Math.Abs(polyline.GetBulgeAt(3)), 6);
        }

        /// <summary>A solid extruded higher than the host's extrusion limit keeps its region's
        /// section: a circle of radius 50 extruded three limits high stays 100 across.</summary>
        [Fact]
        public void ASolidExtrudedBeyondTheExtrusionLimitKeepsTheSectionOfItsRegion()
        {
            ArxSolid3d solid = new ArxSolid3d();
            ArxCircle circle = new ArxCircle(GeAxis3d.OZ, 50);
            double height = 3 * ModelingLimit.MaxExtrusionHeight;

            Assert.True(solid.Extrude(circle, height, 0));

            GeExtents3d extents = solid.GeomExtents;
            Assert.Equal(-50.0, extents.MinPoint.X, 6);
            Assert.Equal(50.0, extents.MaxPoint.X, 6);
            Assert.Equal(0.0, extents.MinPoint.Z, 6);
            Assert.Equal(height, extents.MaxPoint.Z, 6);
        }

        /// <summary>Closing a drawing that is not the current one, as a paper drawing left open
        /// behind the model, leaves the current drawing current.</summary>
        [Fact]
        public void ClosingADrawingBehindTheCurrentOneLeavesTheCurrentDrawingCurrent()
        {
            AbstractGrDocumentManager documents = Pelretec.FrameWork.Application.DocumentManager;
            IGrDocument model = documents.CurrentDocument;
            IGrDocument paper = documents.CreatePaperDocument();
            documents.ActiveDocument = model;
            Assert.Same(model, documents.CurrentDocument);

            paper.CloseAndDiscard();

            Assert.Same(model, documents.CurrentDocument);
        }

        /// <summary>A text circled in model space and then deleted leaves neither the text nor
        /// its circle in the drawing.</summary>
        [Fact]
        public void DeletingACircledTextErasesTheCircleWithTheText()
        {
            BlockTableRecord space = (BlockTableRecord)CadObject(ActiveDatabase.ModelSpaceId);
            List<ObjectId> before = space.Cast<ObjectId>().ToList();
            GrCircleEnclosedAnnotation circled = new GrCircleEnclosedAnnotation(new GrMText(new GmText(), ActiveDatabase.ModelSpaceId));
            List<ObjectId> added = space.Cast<ObjectId>().Except(before).ToList();
            Assert.Contains(added, id => id.GetObject(OpenMode.ForRead) is Circle);

            circled.Delete();

            Assert.All(added, id => Assert.True(id.IsErased));
        }

        /// <summary>A box with a child box beside it gives as its union copy one solid that
        /// reaches over both boxes.</summary>
        [Fact]
        public void TheUnionCopyOfABodyWithAChildIsOneSolidOverBoth()
        {
            GmBox parent = new GmBox();
            parent.XLength = parent.YLength = parent.ZLength = 2;
            GmBox child = new GmBox();
            child.XLength = child.YLength = child.ZLength = 2;
            child.Location = new GePoint3d(10, 0, 0);
            parent.Children.Add(child);
            GrBody body = GrBody.DeeplyConvertFrom(parent, null);

            GrSolid3d union = Assert.IsAssignableFrom<GrSolid3d>(Assert.Single(body.GetUnionCopy().Items));

            Assert.Equal(-1.0, union.GeomExtents.MinPoint.X, 6);
            Assert.Equal(11.0, union.GeomExtents.MaxPoint.X, 6);
        }

        /// <summary>A new block added to the drawing's block table still wraps its record: it
        /// gives the record's id and its origin.</summary>
        [Fact]
        public void ABlockAddedToTheBlockTableStillGivesItsRecordsIdAndOrigin()
        {
            ArxBlock block = new ArxBlock();
            block.Origin = new GePoint3d(1, 2, 3);

            block.AddToBlockTable(ActiveDatabase);

            Assert.IsType<BlockTableRecord>(CadObject(block.Id));
            Assert.Equal(new GePoint3d(1, 2, 3), block.Origin);
        }
    }
}
