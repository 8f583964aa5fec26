/*
 * Builds center lines for piped components in an AutoCAD plan drawing and redraws or recolors a
 * component's drafted entities. CreateCenterLine resolves a TubeData's XData name to a PlanObject
 * and collects the Lines in its DraftEntitys that are tagged with the tube marker. It clones those
 * Lines, splits the clones into two wall groups, projects their endpoints onto the draft axis and
 * keeps only the segments covered by both walls. The result is posted as polylines or
 * center-linetype lines. CreateSymbol either recolors a component or erases its entities and posts
 * new ones from point lists. Both paths share the singleton's SingleLineWeight, which sets the
 * single-line widths, so it should be assigned before either path runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using GmLine = Pelretec.Graphics.GeometricModel.GmLine;
using PelretecColor = Pelretec.Graphics.GeometricModel.Color;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;


namespace Pelretec.Draft.Transaction.Plan.API
{
    /// <summary>
    /// Lazily created singleton; its only instance state is the single-line weight, so every caller
    /// of Instance sees the same setting.
    /// </summary>
    internal class PlanTubeService
    {
        #region  Singleton

        /// <summary>
        /// Linetype name looked up and created by CreateCenterLineType; an existing record with
        /// this name is reused instead of adding another.
        /// </summary>
        private const string mc_strLineTypeName = "PipeCenterLine";
        /// <summary>
        /// Snap tolerance in drawing units: a first or last center-line point within 3 of the draft
        /// start or end is replaced by that exact point, e.g. distance 2.5 snaps, 3.5 does not.
        /// </summary>
        private const double mc_dbSPACE = 3;

        /// <summary>
        /// Its integer value divided by 100 becomes polyline width, e.g. 50 gives 0.5; CreateSymbol
        /// also casts it by numeric value to an AutoCAD LineWeight.
        /// </summary>
        private Pelretec.Graphics.Interface.DatabaseServices.LineWeight m_eSingleLineWeight;
        private static PlanTubeService ms_Instance = null;
        private PlanTubeService()
        {
        }

        public static PlanTubeService Instance
        {
            get
            {
                // Created on first access without locking; later calls return the same object.
                if (ms_Instance == null)
                    ms_Instance = new PlanTubeService();
                return ms_Instance;
            }
        }

        /// <summary>
        /// Returns the center linetype id, adding the record when missing; any exception is
        /// reported through ErrorManager and ObjectId.Null is returned, which callers check before
        /// assigning LinetypeId.
        /// </summary>
        public static ObjectId CreateCenterLineType()
        {
            ObjectId retId = ObjectId.Null;
            DocumentLock doLock = null;
            try
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = db.TransactionManager.StartTransaction())
                {
                    // The lock is released in finally, so it is freed even when the transaction
                    // throws before commit.
                    doLock = doc.LockDocument();
                    LinetypeTable table = trans.GetObject(db.LinetypeTableId, OpenMode.ForWrite, false) as LinetypeTable;
                    if (!table.Has(mc_strLineTypeName))
                    {
                        LinetypeTableRecord record = new LinetypeTableRecord();
                        record.AsciiDescription = ("双线管道中心线 ");
                        // Dash 4, gap 2, dot, gap 2: absolute lengths 4+2+0+2 sum to the pattern
                        // length of 8; negative lengths are spaces and zero draws a dot.
                        record.PatternLength = (8);
                        record.NumDashes = (4);

                        record.SetDashLengthAt(0, 4);
                        record.SetDashLengthAt(1, -2);
                        record.SetDashLengthAt(2, 0);
                        record.SetDashLengthAt(3, -2);
                        record.Name = (mc_strLineTypeName);

                        retId = table.Add(record);
                        // Registering the record with the transaction makes commit keep it;
                        // disposing afterwards only releases the managed wrapper.
                        trans.AddNewlyCreatedDBObject(record, true);
                        record.Dispose();
                    }
                    else
                        retId = table[mc_strLineTypeName];

                    table.Dispose();
                    // Without commit, the new record would be rolled back when the using block
                    // disposes the transaction.
                    trans.Commit();
                }
            }
            catch (System.Exception exp)
            {
                ErrorManager.Error(exp);
            }
            finally
            {
                if (doLock != null)
                    doLock.Dispose();
            }
            return retId;
        }

        #endregion  Factory class


        #region 图元操作

        public Pelretec.Graphics.Interface.DatabaseServices.LineWeight SingleLineWeight
        {
            get { return m_eSingleLineWeight; }
            set { m_eSingleLineWeight = value; }
        }

        /// <summary>
        /// Returns null when the XData name does not resolve or has no mapped PlanObject. The call
        /// order matters: GetTubeLines may erase originals and shrink po.DraftEntitys,
        /// GroupingLines and GetCenterLinePoints read the same clones, and CreateCenterLines then
        /// replaces listPipeLines with the new center lines.
        /// </summary>
        public List<GmLine> CreateCenterLine(Pelretec.Draft.Transaction.Plan.TubeData ds)
        {
            NodeObject XData = Graphics.GraphicSpace.GetElementByFullName(ds.XData);
            if (XData == null)
                return null;
            Pelretec.Draft.Transaction.Plan.PlanObject po = null;
            PlanAPI.Instance.MapNodeToPlanObject.TryGetValue(XData, out po);
            if (po == null)
                return null;
            List<long> listComponentEntitysId = po.DraftEntitys;
            List<Autodesk.AutoCAD.DatabaseServices.Line> listTopLines = null;
            List<Autodesk.AutoCAD.DatabaseServices.Line> listBottomLines = null;
            List<GePoint3d> listCenterLinePoints = null;

            //get pipe line
            List<Autodesk.AutoCAD.DatabaseServices.Line> listPipeLines = GetTubeLines(ds, listComponentEntitysId);

            GroupingLines(ds, listPipeLines, out listTopLines, out listBottomLines);

            GetCenterLinePoints(ds, listPipeLines, out listCenterLinePoints);

            // The out argument reassigns listPipeLines, so from here on it holds the new center
            // lines, not the cloned tube lines.
            CreateCenterLines(ds, listCenterLinePoints, listTopLines, listBottomLines, out listPipeLines);

            // The GmLine copies are taken before PostCenterLines, which in the double-line case
            // posts these same Line objects to the database.
            List<GmLine> result = new List<GmLine>();
            foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listPipeLines)
                result.Add(new GmLine(this.Convert(line.StartPoint), this.Convert(line.EndPoint)));
            // GroupingLines puts every clone into exactly one of the top or bottom lists, so these
            // two loops dispose all clones while the center lines stay alive.
            foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listTopLines)
                line.Dispose();
            foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listBottomLines)
                line.Dispose();
            PostCenterLines(ds, listPipeLines);
            return result;
        }

        /// <summary>
        /// Returns silently unless pipeComponent is a NodeObject with a mapped PlanObject. The
        /// double-line path only recolors and ensures the linetype exists, without drawing
        /// externLines. The single-line path erases the component's entities and posts one new
        /// entity per point list, tagged with the node's full name.
        /// </summary>
        public void CreateSymbol(object pipeComponent, List<List<GePoint3d>> externLines, bool bIsDoubleLine, PelretecColor color)
        {
            NodeObject node = pipeComponent as NodeObject;
            if (node == null)
                return;
            Pelretec.Draft.Transaction.Plan.PlanObject po = null;
            PlanAPI.Instance.MapNodeToPlanObject.TryGetValue(node, out po);
            if (po == null)
                return;
            List<long> listComponentEntitysId = po.DraftEntitys;

            Autodesk.AutoCAD.DatabaseServices.ObjectId entityId = ObjectId.Null;
            Autodesk.AutoCAD.DatabaseServices.LineWeight entityLineWeight = LineWeight.ByBlock;
            Autodesk.AutoCAD.Colors.Color entityColor = color.ToColor();

            // entityId is only assigned on the path that returns, so on the single-line path it
            // stays ObjectId.Null and CreateLineEntity leaves the linetype unset.
            if (bIsDoubleLine)
            {
                ResetPipeComponentColor(listComponentEntitysId, color);
                entityId = CreateCenterLineType();
                return;
            }
            else
            {
                //Erase
                ErasePipeComponent(listComponentEntitysId);
                entityLineWeight = (LineWeight)this.SingleLineWeight;
            }

            Autodesk.AutoCAD.DatabaseServices.Entity entity;
            // externLines must not be null; each inner list becomes a DBPoint for 1 point, an
            // S-curve for 3 points and a straight polyline otherwise.
            foreach (List<GePoint3d> linePoints in externLines)
            {
                entity = null;
                entity = CreateLineEntity(linePoints, entityLineWeight, entityId, entityColor);
                //Xdata
                PlanAPI.WriteXData(Pelretec.Graphics.CadFacade.DatabaseServices.CfEntity.ConvertFrom(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxEntity.ConvertFrom(entity)), node.GetFullName());
                //post
                PlanAPI.PostToDatabase(entity);
            }
        }
        #endregion

        #region  拉动管线进行计算

        /// <summary>
        /// 在单线转双线图元中找到管线双线的原始图元
        /// </summary>
        private List<Autodesk.AutoCAD.DatabaseServices.Line> GetTubeLines(Pelretec.Draft.Transaction.Plan.TubeData ds, List<long> listEntitys)
        {
            // Ids erased in the loop are removed from listEntitys only after it ends, because
            // removing from the list being enumerated would throw InvalidOperationException.
            List<long> listEntityToErase = new List<long>();
            List<Autodesk.AutoCAD.DatabaseServices.Line> listPipeLines = new List<Autodesk.AutoCAD.DatabaseServices.Line>();
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock docLock = doc.LockDocument())
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = doc.TransactionManager.StartTransaction())
            {
                // listEntitys is the PlanObject's own DraftEntitys list, so removals here persist
                // on the plan object.
                foreach (long entityId in listEntitys)
                {
                    // The stored long is passed whole as a pointer to build the ObjectId, so ids
                    // beyond the int range round-trip too.
                    ObjectId oId = new ObjectId(new IntPtr(entityId));
                    // Objects are opened for write because tube-tagged entities may be erased
                    // below.
                    DBObject obj = trans.GetObject(oId, OpenMode.ForWrite, false);
                    if (obj == null)
                        continue;

                    //读取XData
                    string data = (PlanAPI.ReadXDataForModelObject(Pelretec.Graphics.CadFacade.DatabaseServices.CfDBObject.ConvertFrom(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBObject.ConvertFrom(obj))));
                    // The XData is lowercased, so the marker matches in any letter case; because
                    // the test is > 0, a marker at index 0 does not select the object.
                    if (data != null && data.ToLower().IndexOf("\atube") > 0)
                    {
                        Autodesk.AutoCAD.DatabaseServices.Line line = obj as Autodesk.AutoCAD.DatabaseServices.Line;
                        if (line != null)
                        {
                            GePoint3d endPoint = Convert(line.EndPoint);
                            GePoint3d startPoint = Convert(line.StartPoint);
                            GeVector3d v = new GeVector3d(startPoint, endPoint);
                            // Tagged Lines not parallel to the draft direction within 0.01 are not
                            // collected, but they are still erased below in the single case.
                            if (v.IsParallelTo(ds.PipeDraftDirection, 0.01))
                            {
                                // A clone is stored so the caller can read and dispose it without
                                // touching the database object, which this transaction closes.
                                listPipeLines.Add(obj.Clone() as Autodesk.AutoCAD.DatabaseServices.Line);
                            }
                        }

                        //如果是单线则删除该图元
                        if (ds.PipeSingle && ds.IsSingle)
                        {
                            listEntityToErase.Add(entityId);
                            obj.Erase();
                        }
                    }
                    // Disposing only releases the wrapper; the erase still takes effect at commit.
                    obj.Dispose();
                }
                trans.Commit();
                docLock.Dispose();
            }
            foreach (long entityId in listEntityToErase)
                listEntitys.Remove(entityId);
            return listPipeLines;
        }

        /// <summary>
        /// 获得中心线两端点
        /// </summary>
        private void GetCenterLinePoints(Pelretec.Draft.Transaction.Plan.TubeData ds, List<Autodesk.AutoCAD.DatabaseServices.Line> listPipeLines, out List<GePoint3d> listCenterLinePoints)
        {
            listCenterLinePoints = new List<GePoint3d>();
            if (listPipeLines == null || listPipeLines.Count == 0)
                return;

            //轴线
            GeLine3d axisLine = new GeLine3d(ds.PointDraftStart, ds.PointDraftEnd);
            foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listPipeLines)
            {
                listCenterLinePoints.Add(axisLine.GetOrthogonalProjection(Convert(line.EndPoint)));
                listCenterLinePoints.Add(axisLine.GetOrthogonalProjection(Convert(line.StartPoint)));
            }

            //排序排除重复
            SortPointList(listCenterLinePoints, ds.IsByX, ds.IsASC);
            for (int i = 0; i < listCenterLinePoints.Count - 1; i++)
            {
                GePoint3d p1 = listCenterLinePoints[i];
                if (p1.DistanceTo(listCenterLinePoints[i + 1]) <= 0.1)
                    listCenterLinePoints.RemoveAt(i--);
            }

            //Sement
            if (listCenterLinePoints.Count > 0)
            {
                // Only the first and last points are snapped, so inner breaks keep their projected
                // positions.
                GePoint3d pEnd = ds.PointDraftEnd;
                GePoint3d pStart = ds.PointDraftStart;
                GePoint3d pFirstPoint = listCenterLinePoints[0];
                if (pFirstPoint.DistanceTo(pStart) <= mc_dbSPACE)
                    listCenterLinePoints[0] = pStart;
                if (listCenterLinePoints[listCenterLinePoints.Count - 1].DistanceTo(pEnd) <= mc_dbSPACE)
                    listCenterLinePoints[listCenterLinePoints.Count - 1] = pEnd;
            }
        }

        /// <summary>
        /// 移动单线组管线
        /// </summary>
        private void PostCenterLines(Pelretec.Draft.Transaction.Plan.TubeData ds, List<Autodesk.AutoCAD.DatabaseServices.Line> listCenterLines)
        {
            if (!ds.PipeSingle)
                return;
            Autodesk.AutoCAD.DatabaseServices.ObjectId entityId = ObjectId.Null;
            Autodesk.AutoCAD.DatabaseServices.LineWeight entityLineWeight = LineWeight.ByBlock;
            // The RGB value is reduced to an ACI index by Convert, so output uses index color
            // rather than true color.
            Autodesk.AutoCAD.Colors.Color entityColor = Convert(ds.Color);

            if (ds.IsSingle)
            {
                // entityId is still ObjectId.Null in this branch, so the check below never sets a
                // linetype on these polylines.
                double width = (int)this.SingleLineWeight / 100.0;
                foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listCenterLines)
                {
                    Autodesk.AutoCAD.DatabaseServices.Polyline poly = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                    poly.Thickness = (width);
                    poly.AddVertexAt(0, new Point2d(line.StartPoint.X, line.StartPoint.Y), 0, width, width);
                    poly.AddVertexAt(1, new Point2d(line.EndPoint.X, line.EndPoint.Y), 0, width, width);
                    poly.Color = (entityColor);
                    poly.LineWeight = (entityLineWeight);
                    if (entityId != ObjectId.Null)
                        poly.LinetypeId = (entityId);
                    PlanAPI.WriteXData(Graphics.CadFacade.DatabaseServices.CfEntity.ConvertFrom(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxEntity.ConvertFrom(poly)), ds.XData);
                    PlanAPI.PostToDatabase(poly);
                }
            }
            else
            {
                //建立双线组单线样式
                entityId = CreateCenterLineType();
                foreach (Autodesk.AutoCAD.DatabaseServices.Line line in listCenterLines)
                {
                    line.Color = (entityColor);
                    line.LineWeight = (entityLineWeight);
                    if (entityId != ObjectId.Null)
                        line.LinetypeId = (entityId);
                    PlanAPI.WriteXData(Graphics.CadFacade.DatabaseServices.CfEntity.ConvertFrom(Graphics.AcadImplement.DatabaseServices.ArxEntity.ConvertFrom(line)), ds.XData);
                    PlanAPI.PostToDatabase(line);
                }
            }
        }

        /// <summary>
        /// 生成中心线
        /// </summary>
        private void CreateCenterLines(Pelretec.Draft.Transaction.Plan.TubeData ds, List<GePoint3d> listCenterLinePoints, List<Autodesk.AutoCAD.DatabaseServices.Line> lineTops, List<Autodesk.AutoCAD.DatabaseServices.Line> lineBottoms, out List<Autodesk.AutoCAD.DatabaseServices.Line> listPipeLines)
        {
            listPipeLines = new List<Autodesk.AutoCAD.DatabaseServices.Line>();

            for (int i = 0; i < listCenterLinePoints.Count - 1; i++)
            {
                GePoint3d startPoint = listCenterLinePoints[i];
                GePoint3d endPoint = listCenterLinePoints[i + 1];
                GePoint3d ptMid = (startPoint + endPoint.ToVector()) / 2;
                int topIndex = PointsValid(ptMid, lineTops, ds.IsByX);
                int bottomIndex = PointsValid(ptMid, lineBottoms, ds.IsByX);
                if (topIndex >= 0 && bottomIndex >= 0)
                {
                    Autodesk.AutoCAD.DatabaseServices.Line line = new Autodesk.AutoCAD.DatabaseServices.Line(this.Convert(startPoint), this.Convert(endPoint));
                    // The new line takes the layer of the matching top wall line.
                    line.LayerId = lineTops[topIndex].LayerId;
                    listPipeLines.Add(line);
                }
            }
        }

        /// <summary>
        /// 判断中点是否有效
        /// </summary>
        private int PointsValid(GePoint3d ptMid, List<Autodesk.AutoCAD.DatabaseServices.Line> lines, bool bIsByX)
        {
            if (lines == null || lines.Count == 0)
                return -1;

            GeLine3d axisLine = new GeLine3d(Convert(lines[0].StartPoint), Convert(lines[0].EndPoint));
            GePoint3d pt = axisLine.GetOrthogonalProjection(ptMid);
            for (int i = 0; i < lines.Count; i++)
            {
                if (PointInMiddle(lines[i], pt, bIsByX))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// 点是否在线段中间区域
        /// </summary>
        private bool PointInMiddle(Autodesk.AutoCAD.DatabaseServices.Line line, GePoint3d ptMid, bool bIsByX)
        {
            Point3d sp = line.StartPoint;
            Point3d ep = line.EndPoint;
            if (bIsByX)
                return (ptMid.X >= sp.X && ptMid.X <= ep.X) || (ptMid.X <= sp.X && ptMid.X >= ep.X);
            else
                return (ptMid.Y >= sp.Y && ptMid.Y <= ep.Y) || (ptMid.Y <= sp.Y && ptMid.Y >= ep.Y);
        }

        /// <summary>
        /// The first line is the reference. Any later line whose infinite line passes within 0.01
        /// of the reference's start point joins the top group, and all others go to bottom. With
        /// more than two parallel offsets, every non-reference offset lands in bottom.
        /// </summary>
        private void GroupingLines(Pelretec.Draft.Transaction.Plan.TubeData ds, List<Autodesk.AutoCAD.DatabaseServices.Line> pipeLines, out List<Autodesk.AutoCAD.DatabaseServices.Line> topLines, out List<Autodesk.AutoCAD.DatabaseServices.Line> bottomLines)
        {
            topLines = new List<Autodesk.AutoCAD.DatabaseServices.Line>();
            bottomLines = new List<Autodesk.AutoCAD.DatabaseServices.Line>();
            if (pipeLines.Count == 0)
                return;

            //基准,取第一个为基准
            Autodesk.AutoCAD.DatabaseServices.Line refTop = null;

            foreach (Autodesk.AutoCAD.DatabaseServices.Line line in pipeLines)
            {
                if (refTop == null)
                {
                    refTop = line;
                    topLines.Add(line);
                }
                else
                {
                    GeLine3d axisLine = new GeLine3d(Convert(line.StartPoint), Convert(line.EndPoint));
                    double dis = axisLine.DistanceTo(Convert(refTop.StartPoint));
                    if (dis <= 0.01)
                        topLines.Add(line);
                    else
                        bottomLines.Add(line);
                }
            }
        }
        #endregion

        #region 一些工具

        /// <summary>
        /// In-place exchange sort in O(n²) on X or Y, ascending or descending; equal keys are not
        /// swapped, and the other coordinate is ignored.
        /// </summary>
        private void SortPointList(List<GePoint3d> list3dPoints, bool bIsByX, bool bASC)
        {
            for (int i = 0; i < list3dPoints.Count - 1; i++)
            {
                for (int j = i + 1; j < list3dPoints.Count; j++)
                {
                    GePoint3d p1 = list3dPoints[i];
                    GePoint3d p2 = list3dPoints[j];
                    if ((bIsByX && bASC && p2.X < p1.X)
                        || (bIsByX && !bASC && p2.X > p1.X)
                        || (!bIsByX && bASC && p2.Y < p1.Y)
                        || (!bIsByX && !bASC && p2.Y > p1.Y))
                    {
                        list3dPoints[i] = p2;
                        list3dPoints[j] = p1;
                    }
                }
            }
        }


        #endregion

        #region Convert
        private Pelretec.Graphics.GeometricProcessor.GePoint3d Convert(Point3d pt)
        {
            return new Pelretec.Graphics.GeometricProcessor.GePoint3d(pt.ToArray());
        }

        private Autodesk.AutoCAD.Geometry.Point3d Convert(Pelretec.Graphics.GeometricProcessor.GePoint3d pt)
        {
            return new Point3d(pt.ToArray());
        }

        /// <summary>
        /// Goes through RGB to take ColorIndex and returns a ByAci color, so only the nearest index
        /// color survives.
        /// </summary>
        private Autodesk.AutoCAD.Colors.Color Convert(Pelretec.Graphics.GeometricModel.Color color)
        {
            Autodesk.AutoCAD.Colors.Color trueColor = Autodesk.AutoCAD.Colors.Color.FromRgb(color.Red, color.Green, color.Blue);
            return Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, trueColor.ColorIndex);
        }
        #endregion

        /// <summary>
        /// 删除管道图元
        /// </summary>
        private void ErasePipeComponent(List<long> listComponentEntitysId)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database database = doc.Database;
            Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = null;
            Autodesk.AutoCAD.DatabaseServices.Transaction trans = null;
            try
            {
                docLock = doc.LockDocument();
                trans = database.TransactionManager.StartTransaction();

                List<long> cloneList = new List<long>(listComponentEntitysId);
                foreach (long entityId in cloneList)
                {
                    ObjectId oId = new ObjectId(new IntPtr(entityId));
                    DBObject obj = trans.GetObject(oId, OpenMode.ForWrite, false);
                    if (obj == null)
                        continue;

                    if (!(obj is Autodesk.AutoCAD.DatabaseServices.Line) || (null != PlanAPI.ReadXDataForModelObject(Pelretec.Graphics.CadFacade.DatabaseServices.CfDBObject.ConvertFrom(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBObject.ConvertFrom(obj))) && PlanAPI.ReadXDataForModelObject(Pelretec.Graphics.CadFacade.DatabaseServices.CfDBObject.ConvertFrom(Pelretec.Graphics.AcadImplement.DatabaseServices.ArxDBObject.ConvertFrom(obj))).ToLower().LastIndexOf("\atube") < 0))//非中心线图元且不是图签
                    {
                        obj.Erase();
                        listComponentEntitysId.Remove(entityId);
                    }
                    obj.Dispose();
                }
                trans.Commit();
            }
            catch (System.Exception exp)
            {
                ErrorManager.Error(exp);
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (docLock != null)
                    docLock.Dispose();
            }
        }

        /// <summary>
        /// 重置图元颜色
        /// </summary>
        private void ResetPipeComponentColor(List<long> listEntitys, PelretecColor color)
        {
            try
            {
                foreach (long entityId in listEntitys)
                {
                    Pelretec.Graphics.CadFacade.DatabaseServices.CfEntity dbObj = new Pelretec.Graphics.CadFacade.DatabaseServices.CfEntity(new Pelretec.Graphics.AcadImplement.DatabaseServices.ArxObjectId(entityId));
                    string XData = PlanAPI.ReadXDataForModelObject(dbObj);
                    if (XData != null && XData.ToUpper().IndexOf("\aTUBE") < 0)
                    {
                        dbObj.Color = new PelretecColor(color);
                    }
                }
            }
            catch (System.Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }

        /// <summary>
        /// 生成图元
        /// </summary>
        private Autodesk.AutoCAD.DatabaseServices.Entity CreateLineEntity(List<GePoint3d> listPoints, Autodesk.AutoCAD.DatabaseServices.LineWeight lineWeight, Autodesk.AutoCAD.DatabaseServices.ObjectId lineTypeId, Autodesk.AutoCAD.Colors.Color color)
        {
            Autodesk.AutoCAD.DatabaseServices.Polyline poly = new Autodesk.AutoCAD.DatabaseServices.Polyline();
            poly.Color = (color);
            poly.LineWeight = LineWeight.ByBlock;
            if (lineTypeId.IsValid)
                poly.LinetypeId = lineTypeId;
            double width = (int)lineWeight / 100.0;
            // A single point returns a colored DBPoint, and the prepared polyline goes unused.
            if (listPoints.Count == 1)
            {
                Autodesk.AutoCAD.DatabaseServices.DBPoint point = new Autodesk.AutoCAD.DatabaseServices.DBPoint(listPoints[0].ToPoint3d());
                point.Color = color;
                return point;
            }

            else if (listPoints.Count == 3)//For的S线
            {
                // p3 lies two thirds of the way from p1 to p2 and p5 one third of the way from p2
                // to p4, so the arc between them replaces the corner at p2.
                GePoint3d p1 = listPoints[0];
                GePoint3d p2 = listPoints[1];
                GePoint3d p3 = p1 + (p2 - p1) * 2 / 3;
                GePoint3d p4 = listPoints[2];
                GePoint3d p5 = p2 + (p4 - p2) / 3;
                // If AngleWithRefTo returns π/2, angle is π/8 and the bulge on the p3 vertex
                // becomes π/4 − π/8 ≈ 0.39; for a return of π the bulge is 0 and the segment stays
                // straight.
                double angle = (p4 - p2).AngleWithRefTo(p1 - p2, GeVector3d.ZAxis) / 4;
                angle = angle > 0 ? Math.PI / 4 - angle : -Math.PI / 4 - angle;

                poly.AddVertexAt(0, new Point2d(p1.X, p1.Y), 0, width, width);
                poly.AddVertexAt(1, new Point2d(p3.X, p3.Y), angle, width, width);
                poly.AddVertexAt(2, new Point2d(p5.X, p5.Y), 0, width, width);
                poly.AddVertexAt(3, new Point2d(p4.X, p4.Y), 0, width, width);
                return poly;
            }
            // Any other count, including 0 or 2, gives straight segments through the points in
            // order, with Z dropped.
            int i = 0;
            foreach (GePoint3d p in listPoints)
            {
                Point2d pt = new Point2d(p.X, p.Y);
                poly.AddVertexAt(i, pt, 0, width, width);
                i++;
            }
            return poly;
        }
    }


}
