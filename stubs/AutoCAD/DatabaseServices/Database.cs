// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.Database): a
// drawing database kept in memory, with its symbol tables, named objects dictionary and
// header variables. The stand-in reads and writes no DWG files: SaveAs keeps a copy of the
// drawing for the session and writes a text list of its objects to the file, headed by the copy's
// number; ReadDwgFile reads back the copy that a file's list names, wherever the list was copied to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database : RXObject
    {
        readonly TransactionManager m_transactionManager;
        ObjectId m_blockTableId, m_layerTableId, m_linetypeTableId, m_textStyleTableId, m_dimStyleTableId,
            m_regAppTableId, m_ucsTableId, m_viewTableId, m_viewportTableId, m_namedObjectsDictionaryId;
        ObjectId m_clayer, m_celtype, m_textstyle, m_dimstyle;
        string m_filename = "";
        DimStyleTableRecord m_dimVariables = new DimStyleTableRecord();
        Matrix3d m_ucs = Matrix3d.Identity;
        bool m_lineWeightDisplay;
        static readonly List<Database> s_saved = new List<Database>();
        static readonly string s_session = Guid.NewGuid().ToString("N");

        public Database() : this(true, false) { }

        /// <summary>The tables always; with buildDefaultDrawing also the default records
        /// (layer 0, the ByLayer, ByBlock and Continuous linetypes, the Standard styles, model and paper space).</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            m_transactionManager = new TransactionManager(this);
            m_blockTableId = new BlockTable().AddToDatabase(this, ObjectId.Null);
            m_layerTableId = new LayerTable().AddToDatabase(this, ObjectId.Null);
            m_linetypeTableId = new LinetypeTable().AddToDatabase(this, ObjectId.Null);
            m_textStyleTableId = new TextStyleTable().AddToDatabase(this, ObjectId.Null);
            m_dimStyleTableId = new DimStyleTable().AddToDatabase(this, ObjectId.Null);
            m_regAppTableId = new RegAppTable().AddToDatabase(this, ObjectId.Null);
            m_ucsTableId = new UcsTable().AddToDatabase(this, ObjectId.Null);
            m_viewTableId = new ViewTable().AddToDatabase(this, ObjectId.Null);
            m_viewportTableId = new ViewportTable().AddToDatabase(this, ObjectId.Null);
            m_namedObjectsDictionaryId = new DBDictionary().AddToDatabase(this, ObjectId.Null);
            if (!buildDefaultDrawing)
                return;
            m_clayer = AddRecord(LayerTable, new LayerTableRecord(), "0");
            AddRecord(LinetypeTable, new LinetypeTableRecord(), "ByBlock");
            AddRecord(LinetypeTable, new LinetypeTableRecord(), "ByLayer");
            AddRecord(LinetypeTable, new LinetypeTableRecord(), "Continuous");
            m_celtype = LinetypeTable["ByLayer"];
            m_textstyle = AddRecord(TextStyleTable, new TextStyleTableRecord(), "Standard");
            m_dimstyle = AddRecord(DimStyleTable, new DimStyleTableRecord(), "Standard");
            AddRecord(RegAppTable, new RegAppTableRecord(), "ACAD");
            AddRecord(BlockTable, new BlockTableRecord(), BlockTableRecord.ModelSpace);
            AddRecord(BlockTable, new BlockTableRecord(), BlockTableRecord.PaperSpace);
            AddRecord(ViewportTable, new ViewportTableRecord(), "*Active");
        }

        static ObjectId AddRecord(SymbolTable table, SymbolTableRecord record, string name)
        {
            record.Name = name;
            return table.Add(record);
        }

        /// <summary>The current user coordinate system (the document's editor sets it).</summary>
        internal Matrix3d Ucs
        {
            get { return m_ucs; }
            set { m_ucs = value; }
        }

        public Point3d Ucsorg { get { return m_ucs.CoordinateSystem3d.Origin; } }
        public Vector3d Ucsxdir { get { return m_ucs.CoordinateSystem3d.Xaxis; } }
        public Vector3d Ucsydir { get { return m_ucs.CoordinateSystem3d.Yaxis; } }

        public bool LineWeightDisplay
        {
            get { return m_lineWeightDisplay; }
            set { m_lineWeightDisplay = value; }
        }

        /// <summary>The text style of new dimensions (a dimension variable of the header).</summary>
        public ObjectId Dimtxsty
        {
            get { return m_dimVariables.Dimtxsty; }
            set { m_dimVariables.Dimtxsty = value; }
        }

        /// <summary>A copy of the header's dimension variables.</summary>
        public DimStyleTableRecord GetDimstyleData()
        {
            DimStyleTableRecord copy = new DimStyleTableRecord();
            DimStyleTableRecord.CopyVariables(m_dimVariables, copy);
            return copy;
        }

        public void SetDimstyleData(DimStyleTableRecord value)
        {
            DimStyleTableRecord.CopyVariables(value, m_dimVariables);
        }

        /// <summary>Puts the object into the database with no owner; its id.</summary>
        public ObjectId AddDBObject(DBObject obj)
        {
            return obj.AddToDatabase(this, ObjectId.Null);
        }

        /// <summary>The objects of this database, in the order they came in.</summary>
        List<DBObject> Objects
        {
            get
            {
                List<DBObject> all = new List<DBObject>();
                foreach (DBObject o in ObjectId.AllObjects())
                    if (o.Database == this)
                        all.Add(o);
                return all;
            }
        }

        /// <summary>A copy of the whole drawing: every object copied, the copies' ids in place of the originals'.</summary>
        public override object Clone()
        {
            Database copy = (Database)base.Clone();
            Dictionary<ObjectId, ObjectId> map = new Dictionary<ObjectId, ObjectId>();
            List<DBObject> copies = new List<DBObject>();
            foreach (DBObject o in Objects)
            {
                DBObject c = (DBObject)o.Clone();
                map[o.ObjectId] = c.AddToDatabase(copy, o.OwnerId);
                copies.Add(c);
            }
            copy.SetTransactionManager(new TransactionManager(copy));
            copy.m_dimVariables = copy.GetDimstyleData();
            foreach (DBObject c in copies)
                Remap(c, map);
            Remap(copy, map);
            return copy;
        }

        void SetTransactionManager(TransactionManager manager)
        {
            typeof(Database).GetField("m_transactionManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, manager);
        }

        /// <summary>Replaces, in the object's fields (and lists and dictionaries of ids), each id that the map has.</summary>
        static void Remap(object target, Dictionary<ObjectId, ObjectId> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(target);
                    ObjectId to;
                    if (v is ObjectId)
                    {
                        if (map.TryGetValue((ObjectId)v, out to))
                            f.SetValue(target, to);
                    }
                    else if (v is List<ObjectId>)
                    {
                        List<ObjectId> list = new List<ObjectId>((List<ObjectId>)v);
                        for (int i = 0; i < list.Count; i++)
                            if (map.TryGetValue(list[i], out to))
                                list[i] = to;
                        f.SetValue(target, list);
                    }
                    else if (v is Dictionary<string, ObjectId>)
                    {
                        Dictionary<string, ObjectId> d = (Dictionary<string, ObjectId>)v;
                        Dictionary<string, ObjectId> nd = new Dictionary<string, ObjectId>(d.Comparer);
                        foreach (KeyValuePair<string, ObjectId> e in d)
                            nd[e.Key] = map.TryGetValue(e.Value, out to) ? to : e.Value;
                        f.SetValue(target, nd);
                    }
                }
        }

        /// <summary>Copies the source's model space into a new block of that name; its id.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            return CopyBlock(dataBase, dataBase.ModelSpaceId, blockName);
        }

        /// <summary>Copies the source's block into a new block of the destination name; its id.</summary>
        public ObjectId Insert(string sourceBlockName, string destinationBlockName, Database dataBase, bool preserveSourceDatabase)
        {
            return CopyBlock(dataBase, dataBase.BlockTable[sourceBlockName], destinationBlockName);
        }

        /// <summary>A copy of the source block's entities as a block here; blocks they insert,
        /// layers they lie on and line types they are drawn in come along when this database lacks them.</summary>
        ObjectId CopyBlock(Database source, ObjectId sourceBlockId, string name)
        {
            if (BlockTable.Has(name))
                throw new Runtime.Exception(ErrorStatus.DuplicateRecordName, name);
            BlockTableRecord from = (BlockTableRecord)sourceBlockId.GetObjectChecked();
            BlockTableRecord to = new BlockTableRecord();
            to.Name = name;
            to.Origin = from.Origin;
            ObjectId id = BlockTable.Add(to);
            foreach (ObjectId eid in from)
            {
                Entity e = (Entity)((Entity)eid.Object).Clone();
                BlockReference br = e as BlockReference;
                if (br != null)
                {
                    string inner = ((SymbolTableRecord)br.BlockTableRecord.GetObjectChecked()).Name;
                    br.BlockTableRecord = BlockTable.Has(inner) ? BlockTable[inner] : CopyBlock(source, br.BlockTableRecord, inner);
                }
                if (!LayerTable.Has(e.Layer))
                {
                    LayerTableRecord layer = new LayerTableRecord();
                    layer.Name = e.Layer;
                    LayerTable.Add(layer);
                }
                if (!LinetypeTable.Has(e.Linetype))
                    LinetypeTable.Add((LinetypeTableRecord)source.LinetypeTable[e.Linetype].GetObjectChecked().Clone());
                to.AppendEntity(e);
            }
            return id;
        }

        /// <summary>Keeps a copy of the drawing for the session and writes a text list of its objects to the file, headed by the copy's number.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            string path = Path.GetFullPath(fileName);
            using (StreamWriter w = new StreamWriter(path))
            {
                w.WriteLine("drawing of the CAD host stand-in (" + version + "), not a DWG file");
                w.WriteLine("session " + s_session + " drawing " + s_saved.Count);
                foreach (DBObject o in Objects)
                    if (!o.IsErased)
                        w.WriteLine(o.ObjectId + " " + o.GetType().Name + " owner " + o.OwnerId);
            }
            s_saved.Add((Database)Clone());
            m_filename = path;
        }

        /// <summary>Reads back a drawing the stand-in saved this session: this database takes its contents.</summary>
        public void ReadDwgFile(string fileName, FileShare mode, bool allowCPConversion, string password)
        {
            string path = Path.GetFullPath(fileName);
            Database copy = Saved(path);
            if (copy == null)
                throw new Runtime.Exception(File.Exists(path) ? ErrorStatus.NotApplicable : ErrorStatus.FileNotFound,
                    fileName + (File.Exists(path) ? ": the stand-in host reads no DWG files, only the lists of drawings it saved this session" : ""));
            foreach (DBObject o in copy.Objects)
                o.MoveToDatabase(this);
            foreach (FieldInfo f in typeof(Database).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (f.FieldType == typeof(ObjectId) || f.FieldType == typeof(DimStyleTableRecord) || f.FieldType == typeof(Matrix3d) || f.FieldType == typeof(bool))
                    f.SetValue(this, f.GetValue(copy));
            m_filename = path;
        }

        /// <summary>The drawing saved this session that the file's list names; null when the file names none.</summary>
        internal static Database Saved(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            if (!File.Exists(path))
                return null;
            string line;
            using (StreamReader r = new StreamReader(path))
            {
                r.ReadLine();
                line = r.ReadLine();
            }
            string prefix = "session " + s_session + " drawing ";
            int n;
            if (line == null || !line.StartsWith(prefix) || !int.TryParse(line.Substring(prefix.Length), out n) || n >= s_saved.Count)
                return null;
            return (Database)s_saved[n].Clone();
        }

        internal BlockTable BlockTable { get { return (BlockTable)m_blockTableId.Object; } }
        internal LayerTable LayerTable { get { return (LayerTable)m_layerTableId.Object; } }
        internal LinetypeTable LinetypeTable { get { return (LinetypeTable)m_linetypeTableId.Object; } }
        internal TextStyleTable TextStyleTable { get { return (TextStyleTable)m_textStyleTableId.Object; } }
        internal DimStyleTable DimStyleTable { get { return (DimStyleTable)m_dimStyleTableId.Object; } }
        internal RegAppTable RegAppTable { get { return (RegAppTable)m_regAppTableId.Object; } }
        internal ViewportTable ViewportTable { get { return (ViewportTable)m_viewportTableId.Object; } }

        public TransactionManager TransactionManager { get { return m_transactionManager; } }
        public ObjectId BlockTableId { get { return m_blockTableId; } }
        public ObjectId LayerTableId { get { return m_layerTableId; } }
        public ObjectId LinetypeTableId { get { return m_linetypeTableId; } }
        public ObjectId TextStyleTableId { get { return m_textStyleTableId; } }
        public ObjectId DimStyleTableId { get { return m_dimStyleTableId; } }
        public ObjectId RegAppTableId { get { return m_regAppTableId; } }
        public ObjectId UcsTableId { get { return m_ucsTableId; } }
        public ObjectId ViewTableId { get { return m_viewTableId; } }
        public ObjectId ViewportTableId { get { return m_viewportTableId; } }
        public ObjectId NamedObjectsDictionaryId { get { return m_namedObjectsDictionaryId; } }
        public string Filename { get { return m_filename; } }

        public ObjectId CurrentSpaceId { get { return BlockTable[BlockTableRecord.ModelSpace]; } }
        public ObjectId ModelSpaceId { get { return BlockTable[BlockTableRecord.ModelSpace]; } }
        public ObjectId PaperSpaceVportId { get { return BlockTable[BlockTableRecord.PaperSpace]; } }

        public ObjectId Clayer
        {
            get { return m_clayer; }
            set { m_clayer = value; }
        }

        public ObjectId Celtype
        {
            get { return m_celtype; }
            set { m_celtype = value; }
        }

        public ObjectId Textstyle
        {
            get { return m_textstyle; }
            set { m_textstyle = value; }
        }

        public ObjectId Dimstyle
        {
            get { return m_dimstyle; }
            set { m_dimstyle = value; }
        }

        public ObjectId LayerZero { get { return LayerTable["0"]; } }
        public ObjectId ContinuousLinetype { get { return LinetypeTable["Continuous"]; } }
        public ObjectId ByLayerLinetype { get { return LinetypeTable["ByLayer"]; } }
        public ObjectId ByBlockLinetype { get { return LinetypeTable["ByBlock"]; } }

        /// <summary>The box around model space's entities that have extents.</summary>
        Extents3d? ModelExtents
        {
            get
            {
                Extents3d? result = null;
                foreach (ObjectId id in (BlockTableRecord)ModelSpaceId.Object)
                {
                    Entity e = id.Object as Entity;
                    Point3d[] points = e == null ? null : e.GetBoundaryPoints();
                    if (points == null || points.Length == 0)
                        continue;
                    Extents3d ext = e.GeometricExtents;
                    if (result == null)
                        result = ext;
                    else
                    {
                        Extents3d r = result.Value;
                        r.AddExtents(ext);
                        result = r;
                    }
                }
                return result;
            }
        }

        /// <summary>An empty drawing's extents are inverted (1e20 / -1e20), as in the CAD system; a
        /// value set is kept (the header variable) and read back.</summary>
        Point3d? m_extmin, m_extmax;

        public Point3d Extmin
        {
            get { Extents3d? e = ModelExtents; return m_extmin ?? (e == null ? new Point3d(1e20, 1e20, 1e20) : e.Value.MinPoint); }
            set { m_extmin = value; }
        }

        public Point3d Extmax
        {
            get { Extents3d? e = ModelExtents; return m_extmax ?? (e == null ? new Point3d(-1e20, -1e20, -1e20) : e.Value.MaxPoint); }
            set { m_extmax = value; }
        }
    }
}
