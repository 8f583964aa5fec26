/*
 * A WinForms control that hosts a GsPreviewCtrl and shows either a DWG file read into a side
 * database or geometry converted from GmEntity objects. The constructor makes sure AutoCAD has an
 * active document and binds the preview to that document's database. Each InitControl call creates
 * a new Database, appends it to dwgs and rebinds the preview to it, so the last entry of dwgs is
 * the one on screen. Entities put into the view are kept in spheres, so the zoom methods can fit
 * their combined extents and EraseAll or Dispose can release them. Both view-fitting routines take
 * the viewing direction from the active viewport when IsRotate is set, and use the Z axis
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using CADEx.View;
using Pelretec.Forms.DwgViewerUI;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using PelretecApplication = Pelretec.FrameWork.Application;

namespace Pelretec.SellaRa
{
    public partial class BlockViewDialog : UserControl, ISellaRa
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Preview host. Its mpView, mpModel and mCurrentDwg are rebound by each InitDrawingControl
        /// call.
        /// </summary>
        private GsPreviewCtrl mPreviewCtrl;
        /// <summary>
        /// Every database created by InitControl. Nothing is removed before Dispose, and the last
        /// entry is the one being shown; SWISO reads its extents.
        /// </summary>
        private List<Database> dwgs = new List<Database>();
        /// <summary>
        /// Entities drawn into the view by this control. Their union of extents drives ZoomWindow()
        /// and SWISO, and EraseAll and Dispose dispose them.
        /// </summary>
        private List<Entity> spheres = new List<Entity>();

        #region init
        public BlockViewDialog()
        {
            InitializeComponent();

            // The next line reads MdiActiveDocument.Database, so a model document is requested
            // first when AutoCAD has no active document.
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument == null)
            {
                PelretecApplication.DocumentManager.CreateModelDocument();
            }

            InitDrawingControl(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument, Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database);
        }

        private void InitializeComponent()
        {
            this.mPreviewCtrl = new GsPreviewCtrl();
            this.SuspendLayout();
            // 
            // mPreviewCtrl
            // 
            this.mPreviewCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPreviewCtrl.Name = "mPreviewCtrl";
            this.mPreviewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPreviewCtrl.TabIndex = 1;
            // 
            // BlockViewDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPreviewCtrl);
            this.Name = "BlockViewDialog";
            this.Text = "BlockViewDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Backing field read by ZoomWindow and SetViewTo to decide between the active viewport's
        /// direction and a plain view along Z.
        /// </summary>
        private bool m_IsRotate;

        public bool IsRotate
        {
            get { return m_IsRotate; }
            set
            {
                m_IsRotate = value;
                // Kept in step with the preview control so both sides agree on rotation.
                mPreviewCtrl.IsRotate = value;
            }
        }

        public void InitControl(String strDwgName)
        {
            mPreviewCtrl.mpView.EraseAll();
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count < 1)
            {
                MessageBox.Show(this, "AutoCAD中不存在活动文档。", "无法预览");
                return;
            }
            // Database(buildDefaultDrawing, noDocument). A read failure below is swallowed, so the
            // preview then shows this empty default drawing.
            dwgs.Add(new Database(true, true));
            try
            {
                dwgs[dwgs.Count - 1].ReadDwgFile(strDwgName, System.IO.FileShare.Read, true, "");
            }
            catch (Exception)
            {
            }
            InitDrawingControl(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument, dwgs[dwgs.Count - 1]);
            // Fits the view to the file's saved extents before the redraw.
            ZoomWindow(dwgs[dwgs.Count - 1].Extmax, dwgs[dwgs.Count - 1].Extmin);
            refreshView();
        }

        public void InitControl(GmEntity gMent)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count < 1)
            {
                MessageBox.Show(this, "AutoCAD中不存在活动文档。", "无法预览");
                return;
            }
            // No file is read here; converted entities are written into this database's current
            // space by AddEntitiesToView.
            dwgs.Add(new Database(true, false));
            InitDrawingControl(Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument, dwgs[dwgs.Count - 1]);
            if (gMent != null)
            {
                // Conversion can yield one entity or a collection. Only direct GrEntity members of
                // a collection are kept; anything else is skipped.
                IGrEntity igrent = GrEntity.ConvertFrom(gMent);
                List<GrEntity> grEnts = new List<GrEntity>();
                if (igrent is GrEntity)
                {
                    grEnts.Add(igrent as GrEntity);
                }
                else if (igrent is GrEntityCollection)
                {
                    GrEntityCollection gec = igrent as GrEntityCollection;
                    foreach (IGrEntity igre in gec.Items)
                    {
                        if (igre is GrEntity)
                        {
                            grEnts.Add(igre as GrEntity);
                        }
                    }
                }
                AddEntitiesToView(grEnts);
            }
        }

        /// <summary>
        /// Puts the converted entities into the preview's drawing (current space), shows them and
        /// fits the view to them; they go into spheres, so EraseAll and Dispose release them.
        /// </summary>
        private void AddEntitiesToView(List<GrEntity> grEnts)
        {
            // This is the database that InitDrawingControl just bound, which is the new last entry
            // of dwgs.
            Database db = mPreviewCtrl.mCurrentDwg;
            foreach (GrEntity grEnt in grEnts)
            {
                Pelretec.Graphics.Interface.DatabaseServices.IObjectId id = grEnt.AddToBlock(new ArxObjectId(db.CurrentSpaceId));
                // A null id means the entity was not added, so it is neither drawn nor tracked.
                if (id == null)
                {
                    continue;
                }
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    Entity ent = trans.GetObject(ArxObjectId.Convert(id), OpenMode.ForRead) as Entity;
                    if (ent != null)
                    {
                        spheres.Add(ent);
                        mPreviewCtrl.mpView.Add(ent, mPreviewCtrl.mpModel);
                    }
                    trans.Commit();
                }
            }
            // Guarded because ZoomWindow() on an empty list would fit the view to an all-zero box.
            if (spheres.Count > 0)
            {
                ZoomWindow();
            }
            refreshView();
        }

        /// <summary>
        /// Fits the view to an axis-aligned box. The box is projected into a frame built from the
        /// viewing direction, and its spans give the field size.
        /// </summary>
        private void ZoomWindow(Point3d extMax, Point3d extMin)
        {
            try
            {
                // Boxes with a diagonal of 1,000,000 or more are replaced by a fixed 800×600×400
                // box at the origin. Its center is then (400,300,200).
                if (extMin.DistanceTo(extMax) >= 1000000)
                {
                    extMin = new Point3d(0, 0, 0);
                    extMax = new Point3d(800, 600, 400);
                }
                double viewsize = 0;
                double viewratio = 0;
                Point3d viewcentP = new Point3d();
                Vector3d viewdirection = new Vector3d();
                double viewaxisAngle = 0;
                GSUtil.GetActiveViewPortInfo(ref viewsize, ref viewratio, ref viewcentP, ref viewdirection, ref viewaxisAngle, true);




                // Without rotation the view looks straight down the Z axis onto the XY plane.
                if (!m_IsRotate)
                {
                    viewdirection = Vector3d.ZAxis;
                }

                viewdirection = viewdirection.GetNormal();
                // Builds an orthonormal view frame. xAxis is perpendicular to the direction and is
                // twisted by the viewport's axis angle about the reversed direction; yAxis =
                // direction × xAxis.
                Vector3d xAxis = viewdirection.GetPerpendicularVector().GetNormal();

                xAxis = xAxis.RotateBy(viewaxisAngle, new Vector3d(-viewdirection.X, -viewdirection.Y, -viewdirection.Z));
                Vector3d yAxis = viewdirection.CrossProduct(xAxis);

                Point3d center = extMin + (extMax - extMin) * 0.5;


                Matrix3d proMat = Matrix3d.AlignCoordinateSystem(center,
                    Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    center, xAxis, yAxis, viewdirection);
                // The inverse maps world points into view coordinates, so after TransformBy the
                // box's X and Y spans are measured on screen.
                proMat = proMat.Inverse();
                Extents3d entsVal = new Extents3d(extMin, extMax);
                Extents3d ext3d = entsVal;



                ext3d.Set(extMin, extMax);
                ext3d.TransformBy(proMat);
                // The X span (named height) is passed as SetView's fourth argument and the Y span
                // (named width) as the fifth.
                double height = Math.Abs(ext3d.MaxPoint.X - ext3d.MinPoint.X);
                double width = Math.Abs(ext3d.MaxPoint.Y - ext3d.MinPoint.Y);



                // The eye sits one unit along the viewing direction from the center and looks back
                // at it. For the fallback box that puts it at (400,300,201) in plan view.
                Point3d target = center + viewdirection;
                mPreviewCtrl.mpView.SetView(target, center, yAxis, height, width);
            }
            catch (Exception e)
            {
                // On failure the error is reported and the current view is left as it was.
                ErrorManager.Error(e);
            }
        }

        private void ZoomWindow()
        {
            // Seeding with the first entity keeps the all-zero default box, and so the origin, out
            // of the union. Adding that entity again in the loop changes nothing.
            Extents3d ext = spheres.Count > 0 ? spheres[0].GeometricExtents : new Extents3d();
            foreach (Entity ent in spheres)
            {
                ext.AddExtents(ent.GeometricExtents);
            }
            Point3d extMax = ext.MaxPoint;
            Point3d extMin = ext.MinPoint;
            ZoomWindow(extMax, extMin);
        }

        /// <summary>
        /// Removes everything from the view and disposes the tracked entities, including ones
        /// DrawLeader added to the preview database.
        /// </summary>
        public void EraseAll()
        {
            mPreviewCtrl.mpView.EraseAll();
            foreach (Entity ent in spheres)
            {
                ent.Dispose();
            }
            spheres.Clear();
            mPreviewCtrl.mpView.Update();
            this.Update();
        }

        public void UpdateCE()
        {
            mPreviewCtrl.mpView.Update();
        }

        /// <summary>
        /// Draws a green label and arrow leader in the preview database, starting at loc and
        /// running along direct, then refits the view to all tracked entities.
        /// </summary>
        public void DrawLeader(GeDirection3d normal, GeDirection3d direct, string strMessage, GePoint3d loc)
        {
            try
            {
                ArxDatabase db = new ArxDatabase(mPreviewCtrl.mCurrentDwg);
                ArxTransaction trans = ArxTransaction.StartTransaction(db);
                GeDirection3d direct1 = direct;
                // Flips the text direction toward +X/+Y. For example, direct (-1,0,0) keeps Y=0
                // and then flips on X to (1,0,0). Only the text uses direct1; the leader geometry
                // still follows direct.
                if (direct1.Y <= -0.01)
                {
                    direct1 = -direct1;
                }
                if (direct1.X <= -0.01)
                {
                    direct1 = -direct1;
                }
                // Perpendicular to the text direction within the plane; it lifts the label one
                // unit off the leader.
                GeDirection3d direct2 = normal.Crossed(direct1);
                // The leader runs 40 units to locend and then 10 more to gpt; the label is
                // anchored at the 20-unit mark.
                GePoint3d locend = loc + direct * 40;
                GePoint3d gpt = locend + direct * 10;

                MText mtKey = new MText();
                mtKey.Contents = strMessage;
                mtKey.Normal = TranslatorForAcad.ToDirection3d(normal);
                mtKey.Direction = TranslatorForAcad.ToDirection3d(direct1);
                mtKey.Attachment = AttachmentPoint.BottomCenter;
                mtKey.Location = TranslatorForAcad.ToPoint3d(loc + direct * 20 + direct2 * 1);
                mtKey.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0);
                mtKey.TextHeight = 3;
                trans.AddEntityToCurrentSpace(mtKey);
                trans.Commit();
                trans.Dispose();
                spheres.Add(mtKey);
                mPreviewCtrl.mpView.Add(mtKey, mPreviewCtrl.mpModel);

                // Only X and Y of each point are used. The segment from locend to gpt tapers from
                // width 6 to 0, forming the arrowhead at gpt. The polyline goes only into the
                // view, not into the database.
                Autodesk.AutoCAD.DatabaseServices.Polyline pl = new Autodesk.AutoCAD.DatabaseServices.Polyline(3);
                pl.AddVertexAt(0, new Point2d(loc.X, loc.Y), 0, 0, 0);
                pl.AddVertexAt(1, new Point2d(locend.X, locend.Y), 0, 6, 0);
                pl.AddVertexAt(2, new Point2d(gpt.X, gpt.Y), 0, 0, 0);
                pl.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0);
                spheres.Add(pl);
                mPreviewCtrl.mpView.Add(pl, mPreviewCtrl.mpModel);

                ZoomWindow();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The requested style is not applied; the view is only redrawn.
        /// </summary>
        public void ChangeViewStyleTo(VisualStyleType vs)
        {
            refreshView();
        }

        #region 原先的

        /// <summary>
        /// Binds the preview to doc and db, sets the first view from the database extents, and then
        /// draws the whole current-space record. A failure while adding it is swallowed, leaving an
        /// empty view.
        /// </summary>
        public void InitDrawingControl(Autodesk.AutoCAD.ApplicationServices.Document doc, Database db)
        {
            mPreviewCtrl.Init(doc, db);

            SetViewTo(mPreviewCtrl.mpView, db);
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    BlockTableRecord cs = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead, true);
                    mPreviewCtrl.mpView.Add(cs, mPreviewCtrl.mpModel);
                    trans.Commit();
                }
                catch (System.Exception)
                {
                }
            }
        }

        public void SetViewTo(Autodesk.AutoCAD.GraphicsSystem.View view, Database db)
        {
            Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = null;
            try
            {
                // Side databases created with noDocument match no open document, so they are used
                // without a lock.
                foreach (Autodesk.AutoCAD.ApplicationServices.Document d in Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager)
                {
                    if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.GetDocument(db) == d)
                    {
                        try
                        {
                            docLock = d.LockDocument();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                // Unset or empty extents (max below min on any axis) are replaced by a 400-unit
                // cube at the origin and written back to the database.
                if (!(db.Extmax.X >= db.Extmin.X && db.Extmax.Y >= db.Extmin.Y && db.Extmax.Z >= db.Extmin.Z))
                {
                    db.Extmin = new Point3d(0, 0, 0);
                    db.Extmax = new Point3d(400, 400, 400);
                }

                Point3d extMax = db.Extmax;
                Point3d extMin = db.Extmin;
                // Stricter than ZoomWindow's limit. Extents from (0,0,0) to (3000,0,0) already
                // fall back to the fixed 800×600×400 box.
                if (extMin.DistanceTo(extMax) >= 3000)
                {
                    extMin = new Point3d(0, 0, 0);
                    extMax = new Point3d(800, 600, 400);
                }
                double viewsize = 0;
                double viewratio = 0;
                Point3d viewcentP = new Point3d(0, 0, 0);
                Vector3d viewdirection = new Vector3d(0, 0, 0);
                double viewaxisAngle = 0;
                GSUtil.GetActiveViewPortInfo(ref viewsize, ref viewratio, ref viewcentP, ref viewdirection, ref viewaxisAngle, true);
                if (!m_IsRotate)
                {
                    viewdirection = Vector3d.ZAxis;
                }

                viewdirection = viewdirection.GetNormal();
                Vector3d xAxis = viewdirection.GetPerpendicularVector().GetNormal();
                xAxis = xAxis.RotateBy(viewaxisAngle, new Vector3d(-viewdirection.X, -viewdirection.Y, -viewdirection.Z));
                Vector3d yAxis = viewdirection.CrossProduct(xAxis);

                Point3d center = extMin + (extMax - extMin) * 0.5;
                Matrix3d proMat = Matrix3d.AlignCoordinateSystem(center,
                    Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                    center, xAxis, yAxis, viewdirection);
                proMat = proMat.Inverse();
                Extents3d entsVal = new Extents3d(extMin, extMax);
                Extents3d ext3d = entsVal;

                ext3d.Set(extMin, extMax);
                ext3d.TransformBy(proMat);
                double height = Math.Abs(ext3d.MaxPoint.X - ext3d.MinPoint.X);
                double width = Math.Abs(ext3d.MaxPoint.Y - ext3d.MinPoint.Y);
                Point3d target = center + viewdirection;
                view.SetView(target, center, yAxis, height, width);
                refreshView();
            }
            catch (System.Exception) { }
            finally
            {
                // Releases the document lock even when setting the view failed.
                if (docLock != null)
                {
                    docLock.Dispose();
                }
            }
        }

        #endregion
        #endregion

        #region zooom
        public void refreshView()
        {
            // Invalidating before Update forces a full redraw rather than a no-op refresh.
            mPreviewCtrl.mpView.Invalidate();
            mPreviewCtrl.mpView.Update();
        }

        public void Zoom(double dscale)
        {
            mPreviewCtrl.mpView.Zoom(dscale);
            refreshView();
        }

        #region ISO

        /// <summary>
        /// Sets a south-west isometric view. It fits the tracked entities or, when none exist, the
        /// last loaded database, which then requires at least one InitControl call.
        /// </summary>
        public void SWISO()
        {
            Extents3d ext = spheres.Count > 0 ? spheres[0].GeometricExtents : new Extents3d();
            Point3d extMax;
            Point3d extMin;
            if (spheres.Count <= 0)
            {
                extMin = dwgs[dwgs.Count - 1].Extmin;
                extMax = dwgs[dwgs.Count - 1].Extmax;
            }
            else
            {
                foreach (Entity ent in spheres)
                {
                    ext.AddExtents(ent.GeometricExtents);
                }
                extMax = ext.MaxPoint;
                extMin = ext.MinPoint;
            }


            Point3d ptMid = Point3d.Origin;
            Mid(extMax, extMin, ref ptMid);
            // The eye is offset by (-1,-1,1) from the middle, so the view looks from the -X/-Y
            // side and from above.
            Point3d ptTar = ptMid + new Vector3d(-1, -1, 1);
            // Each field size is the sum of two box spans scaled by sin 45°. A 100×100×100 box
            // gives about 141.4 for both.
            double dblWidth = (extMax.X - extMin.X) * Math.Sin(45.0 / 180 * Math.PI) + (extMax.Y - extMin.Y) * Math.Sin(45.0 / 180 * Math.PI);
            double dblHeight = (extMax.Z - extMin.Z) * Math.Sin(45.0 / 180 * Math.PI) + (extMax.Y - extMin.Y) * Math.Sin(45.0 / 180 * Math.PI);
            mPreviewCtrl.mpView.SetView(ptTar, ptMid, new Vector3d(1, 1, 1), dblWidth, dblHeight);
            refreshView();
        }

        private void Mid(Point3d pt1, Point3d pt2, ref Point3d ptMid)
        {
            double x = 0.5 * (pt1.X + pt2.X);
            double y = 0.5 * (pt1.Y + pt2.Y);
            double z = 0.5 * (pt1.Z + pt2.Z);
            ptMid = new Point3d(x, y, z);
        }
        #endregion

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Scrolling toward the user (negative Delta) zooms by 0.75. Every other value, zero
            // included, zooms by 1.25.
            if (e.Delta < 0)
            {
                mPreviewCtrl.mpView.Zoom(0.75);
            }
            else
            {
                mPreviewCtrl.mpView.Zoom(1.25);
            }
            refreshView();
        }
        #endregion

        #region dispose

        /// <summary>
        /// Clears the preview and disposes every database and tracked entity whatever the value of
        /// disposing. Only the designer container waits for disposing to be true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mPreviewCtrl.ClearAll();
            foreach (Database dwg in dwgs)
            {
                dwg.Dispose();
            }
            foreach (Entity ent in spheres)
            {
                ent.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 实现接口

        /// <summary>
        /// Explicit ISellaRa members pass size and placement straight through to the Control's own
        /// properties.
        /// </summary>
        int ISellaRa.Width{get{return this.Width;}set{this.Width = value;}}
        int ISellaRa.Height { get { return this.Height; } set { this.Height = value; } }
        System.Drawing.Point ISellaRa.Location {get{return this.Location;}set{this.Location = value;}}
        System.Drawing.Size ISellaRa.Size {get{return this.Size;}set{this.Size = value;}}
        System.Windows.Forms.Padding ISellaRa.Padding { get { return this.Padding; } set { this.Padding = value; } }
        #endregion
    }
}
