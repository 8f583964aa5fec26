/*
 * Two AutoCAD commands write the positions and contents of text objects in the active drawing to a
 * text file named after the drawing. Select has the user pick objects, and Open walks all of model
 * space. Both paths open a transaction, store it in m_trans, and then pass each object to
 * HandleDbObject. HandleDbObject writes one line per text object and follows block references into
 * their block definitions, so m_trans must be set before the walk starts.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using System.IO;

namespace Pelretec.DwgText
{
    /// <summary>
    /// Registers the ST command for picked objects and the FT command for the whole model space.
    /// </summary>
    public class RegisterPlusCommonCommand
    {
        [CommandMethod("ST")]
        public void GetText()
        {
            var service = new TextService();
            service.Select();
        }

        [CommandMethod("FT")]
        public void FGetText()
        {
            var service = new TextService();
            service.Open();
        }
    }

    class TextService
    {
        /// <summary>
        /// Holds the transaction of the current walk so the recursive methods can open block
        /// definitions and their entities through it; it is set at the start of each walk.
        /// </summary>
        Transaction m_trans;

        PromptStatus Select(StreamWriter writer)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var editor = doc.Editor;


            // If the user cancels, the caller has already created the output file, so it stays
            // empty.
            var sltRst = editor.GetSelection();

            if (sltRst.Status != PromptStatus.OK)
                return sltRst.Status;

            var objectIDs = sltRst.Value.GetObjectIds();


            using (var tran = doc.Database.TransactionManager.StartTransaction())
            {
                m_trans = tran;
                DocumentLock docLock = null;
                try
                {
                    // Any exception in this block ends the walk, and the lines already written
                    // stay in the file.
                    docLock = doc.LockDocument();
                    foreach (var objId in objectIDs)
                    {
                        var entity = tran.GetObject(objId, OpenMode.ForRead);
                        HandleDbObject(entity, Matrix3d.Identity, writer);
                        entity.Dispose();
                    }
                }
                catch (System.Exception)
                {

                }
                finally
                {
                    if (tran != null)
                        tran.Dispose();
                    if (docLock != null)
                        docLock.Dispose();
                }
            }

            return sltRst.Status;
        }


        /// <summary>
        /// Writes each MText or DBText as "(x,y,z):contents " with a trailing space, using the
        /// position after the given transform. AttributeDefinition derives from DBText, so
        /// attribute definitions in blocks are written with their default text. All other object
        /// types are skipped.
        /// </summary>
        void HandleDbObject(DBObject obj, Matrix3d matrix, StreamWriter writer)
        {
            if (obj is MText)
            {
                var mText = obj as MText;
                var point = matrix * mText.Location;
                var str = string.Format("({0},{1},{2}):{3} ", point.X, point.Y, point.Z, mText.Contents);
                writer.WriteLine(str);
            }
            else if (obj is DBText)
            {
                var mText = obj as DBText;
                var point = matrix * mText.Position;
                var str = string.Format("({0},{1},{2}):{3} ", point.X, point.Y, point.Z, mText.TextString);
                writer.WriteLine(str);
            }
            else if (obj is BlockReference)
            {
                var mText = obj as BlockReference;
                var m3d = mText.BlockTransform;
                // Gives the outer transform times the block transform, so nested offsets add up: a
                // text at (1,0,0) in a block inserted at (10,0,0), inside a block inserted at
                // (100,0,0), is written at (111,0,0).
                m3d = m3d.PreMultiplyBy(matrix);
                var record = m_trans.GetObject(mText.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                HandleBlockTableRecord(record, m3d, writer);
                record.Dispose();
            }
        }

        /// <summary>
        /// Passes every entity of the block definition to HandleDbObject with the accumulated
        /// transform, which recurses through nested blocks.
        /// </summary>
        void HandleBlockTableRecord(BlockTableRecord record, Matrix3d matrix, StreamWriter writer)
        {
            var objectIdsEnumator = record.GetEnumerator();
            while (objectIdsEnumator.MoveNext())
            {
                var str = objectIdsEnumator.Current;
                var entity = m_trans.GetObject(str, OpenMode.ForRead);
                HandleDbObject(entity, matrix, writer);
            }
        }

        public void Select()
        {
            // The drawing's name gets ".txt" appended, so "plan.dwg" becomes "plan.dwg.txt". The
            // file is overwritten on each run.
            var fileName = (Application.DocumentManager.MdiActiveDocument.Name) + ".txt";
            var writer = new StreamWriter(fileName, false, System.Text.Encoding.Default);
            Select(writer);
            writer.Close();
        }

        public void Open()
        {
            var fileName = (Application.DocumentManager.MdiActiveDocument.Name) + ".txt";
            var writer = new StreamWriter(fileName, false, System.Text.Encoding.Default);
            Read(writer);
            writer.Close();
        }

        void Read(StreamWriter writer)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;

            using (var tran = doc.Database.TransactionManager.StartTransaction())
            {
                m_trans = tran;
                DocumentLock docLock = null;
                try
                {
                    docLock = doc.LockDocument();

                    var table = tran.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                    var record = tran.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    // Model space starts with the identity transform, so the coordinates are in
                    // world space.
                    HandleBlockTableRecord(record, Matrix3d.Identity, writer);
                    record.Dispose();
                    table.Dispose();

                }
                catch (System.Exception)
                {

                }
                finally
                {
                    if (tran != null)
                        tran.Dispose();
                    if (docLock != null)
                        docLock.Dispose();
                }

            }
        }
    }
}
