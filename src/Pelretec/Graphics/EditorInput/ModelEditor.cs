/*
 * Connects an AutoCAD editor to the Pelretec model. It registers two custom object snap modes once
 * per process, and their callbacks add snap points computed from the model node behind the picked
 * entity; their on/off state is folded into the snap mask the editor reports and accepts. Removing
 * entities from the drawing selection also removes their nodes from the active module's selection.
 * Each command start picks a strategy by global command name, and point-filter, end, cancel and
 * failure events go to that strategy until the next command starts. The grip-stretch strategy
 * turns a grip drag into a Move message, and the drop-geometry strategy sends a DropGeom message
 * for the current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Msg;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Graphics.EditorInput
{
    internal class ModelEditor : CadEditor
    {
        /// <summary>
        /// Static, so it is shared by every ModelEditor; only the first successful Init sets up the
        /// snap modes and system variables.
        /// </summary>
        private static bool m_bRegistered = false;
        private static string PELRETEC_PPOINT = "Pelretec_PPoint";
        private static string PELRETEC_PROFILEPOINT = "Pelretec_ProfilePoint";
        /// <summary>
        /// Starts as the shared no-op strategy, so events that arrive before any command starts do
        /// nothing.
        /// </summary>
        private CommandStratery m_CommandStrategy = NullCommandStratery.Instance;

        /// <summary>
        /// Subscribes to editor and document events. CommandCancelled and CommandFailed share one
        /// handler, so a failed command is treated like a cancelled one.
        /// </summary>
        public ModelEditor(Editor editor)
            : base(editor)
        {
            editor.SelectionRemoved += new SelectionRemovedEventHandler(OnSelectionRemovedEntity);
            editor.PointFilter += new PointFilterEventHandler(OnGripPointFilter);

            editor.Document.CommandWillStart += new CommandEventHandler(OnCommandStart);
            editor.Document.CommandEnded += new CommandEventHandler(OnCommandEnd);
            editor.Document.CommandCancelled += new CommandEventHandler(OnCommandCancel);
            editor.Document.CommandFailed += new CommandEventHandler(OnCommandCancel);
        }

        protected override void Init()
        {
            try
            {
                // The flag is set only after all three steps return. If one of them throws, the
                // flag stays false and the next Init runs the whole sequence again.
                if (m_bRegistered == false)
                {
                    this.RegisterPelretecOSnap();
                    this.RegisterPelretecProfileOSnap();

                    this.InitSystemVariable();
                    m_bRegistered = true;
                }
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        public override ObjectSnapMasks GetObjectSnapMask()
        {
            // Starts from the system variable named by the base class's m_strObjSnapMode and adds
            // the custom bits. For example, an active key-point mode yields the stored mask with
            // Mask.Pelretec_PPOINT also set.
            short mask = (short)GetSystemVariable(m_strObjSnapMode);
            ObjectSnapMasks objMask = (ObjectSnapMasks)mask;
            if (CustomObjectSnapMode.IsActive(PELRETEC_PPOINT)) objMask |= (ObjectSnapMasks)Mask.Pelretec_PPOINT;
            if (CustomObjectSnapMode.IsActive(PELRETEC_PROFILEPOINT)) objMask |= (ObjectSnapMasks)Mask.Pelretec_PROFILEPOINT;
            return objMask;
        }

        public override void SetObjectSnapMask(ObjectSnapMasks mask)
        {
            // The base class applies the mask first, and the custom bits are then read back out of
            // the same mask.
            base.SetObjectSnapMask(mask);

            // Each custom bit turns its mode on or off, and Activate or Deactivate is called only
            // when the state actually changes; this is the inverse of GetObjectSnapMask.
            if ((((int)mask) & ((int)Mask.Pelretec_PPOINT)) != 0)
            {
                if (CustomObjectSnapMode.IsActive(PELRETEC_PPOINT) == false)
                    CustomObjectSnapMode.Activate(PELRETEC_PPOINT);
            }
            else
            {
                if (CustomObjectSnapMode.IsActive(PELRETEC_PPOINT))
                    CustomObjectSnapMode.Deactivate(PELRETEC_PPOINT);
            }

            if ((((int)mask) & ((int)Mask.Pelretec_PROFILEPOINT)) != 0)
            {
                if (CustomObjectSnapMode.IsActive(PELRETEC_PROFILEPOINT) == false)
                    CustomObjectSnapMode.Activate(PELRETEC_PROFILEPOINT);
            }
            else
            {
                if (CustomObjectSnapMode.IsActive(PELRETEC_PROFILEPOINT))
                    CustomObjectSnapMode.Deactivate(PELRETEC_PROFILEPOINT);
            }
        }
        /// <summary>
        /// Registers the key-point mode on the Entity class with AddObjectSnapInfo as its callback
        /// and switches it on at once.
        /// </summary>
        public void RegisterPelretecOSnap()
        {
            PelretecGlyph glyph = new PelretecGlyph();
            AddObjectSnapInfo addHandler = new AddObjectSnapInfo(AddObjectSnapInfo);
            CustomObjectSnapMode cosm = new CustomObjectSnapMode(PELRETEC_PPOINT, PELRETEC_PPOINT, "关键点", glyph);
            cosm.ApplyToEntityType(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Entity)), addHandler);
            if (CustomObjectSnapMode.IsActive(PELRETEC_PPOINT) == false)
                CustomObjectSnapMode.Activate(PELRETEC_PPOINT);
        }

        /// <summary>
        /// Same registration for the profile mode with AddProfileObjectSnapInfo, but it is not
        /// activated here; it becomes active only through SetObjectSnapMask. Both modes use the
        /// same display string and glyph type.
        /// </summary>
        public void RegisterPelretecProfileOSnap()
        {
            PelretecGlyph glyph = new PelretecGlyph();
            AddObjectSnapInfo addHandler = new AddObjectSnapInfo(AddProfileObjectSnapInfo);
            CustomObjectSnapMode cosm = new CustomObjectSnapMode(PELRETEC_PROFILEPOINT, PELRETEC_PROFILEPOINT, "关键点", glyph);
            cosm.ApplyToEntityType(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Entity)), addHandler);
        }

        /// <summary>
        /// Only deactivates the key-point mode; the profile mode and both registrations are left as
        /// they are.
        /// </summary>
        public void UnRegisterPelretecOSnap()
        {
            CustomObjectSnapMode.Deactivate(PELRETEC_PPOINT);
        }

        /// <summary>
        /// Adds up to two snap points for a design node: its position projected along
        /// CadEditor.m_ProfileDirection onto the top and bottom bound clip planes of its graphic
        /// entity. Each early return leaves the snap list unchanged. Exceptions go to ErrorManager
        /// and are not rethrown, so a failure only costs the extra points.
        /// </summary>
        private static void AddProfileObjectSnapInfo(ObjectSnapContext context, ObjectSnapInfo result)
        {
            try
            {
                Point3dCollection ptColl = result.SnapPoints;

                ObjectId objId = context.PickedObject.Id;
                if (objId.IsNull == false)
                {
                    Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.GetDocument(objId.Database);
                    String str = GraphicSpace.GetElementFullNameForModelObject((ArxObjectId)objId);
                    NodeObject node = GraphicSpace.GetElementByFullName(str);
                    if (node == null)
                        return;

                    if ((node is Pelretec.Design.DesignNodeObject) == false)
                        return;

                    DesignNodeObject tNode = node as DesignNodeObject;
                    GeometricProcessor.GeDirection3d dir = CadEditor.m_ProfileDirection;
                    // Walks from the AutoCAD document through the Arx and CadFacade document
                    // managers to the Pelretec document whose graphic space holds the node's
                    // entity; if none is found, no points are added.
                    IGrDocument grDoc = (FrameWork.Application.DocumentManager as GrDocumentManager).FindDocument(CadFacade.ApplicationServices.CfDocumentManager.Instance.GetDocument(AcadImplement.ApplicationServices.ArxDocumentManager.Instance.GetDocument(doc)));
                    if (grDoc == null)
                        return;

                    IGrEntity grEntity = grDoc.GraphicSpace.GetEntityForElement(tNode.GetFullName());
                    if (grEntity != null)
                    {
                        GeometricProcessor.GePlane tPlane, bPlane;
                        // The entity returns both planes for the given direction. A null
                        // projection skips that plane, and only the first projected point of each
                        // is used.
                        grEntity.GetBoundClipPlanes((GeometricProcessor.GeVector3d)dir, out tPlane, out bPlane);

                        GeometricProcessor.GePoint3d pos = tNode.GetPos();

                        GeometricProcessor.GePoint3d[] pos1 = tPlane.GetProjection(pos, new GeometricProcessor.GeVector3d(dir));
                        if (pos1 != null)
                            ptColl.Add(GeometricTranslator.TranslatorForAcad.ToPoint3d(pos1[0]));

                        pos1 = bPlane.GetProjection(pos, new GeometricProcessor.GeVector3d(dir));
                        if (pos1 != null)
                            ptColl.Add(GeometricTranslator.TranslatorForAcad.ToPoint3d(pos1[0]));
                    }
                }
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Adds the location of every key point a node exposes through IPPointComponent. Nodes
        /// without that interface, or with a null point set, add nothing.
        /// </summary>
        private static void AddObjectSnapInfo(ObjectSnapContext context, ObjectSnapInfo result)
        {
            try
            {
                Point3dCollection ptColl = result.SnapPoints;

                ObjectId objId = context.PickedObject.Id;
                if (objId.IsNull == false)
                {
                    Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.GetDocument(objId.Database);
                    String str = GraphicSpace.GetElementFullNameForModelObject((ArxObjectId)objId);
                    NodeObject node = GraphicSpace.GetElementByFullName(str);
                    if (node == null)
                        return;

                    IPPointComponent component = node as IPPointComponent;
                    if (component != null)
                    {
                        IList<GmPPoint> snapPoints = component.GetSnapPointSet();
                        if (snapPoints == null)
                            return;

                        foreach (GmPPoint point in snapPoints)
                        {
                            GeometricProcessor.GePoint3d pos = point.Axis.Location;
                            ptColl.Add(GeometricTranslator.TranslatorForAcad.ToPoint3d(pos));
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
        }

        /// <summary>
        /// Entities taken out of the drawing's selection leave the active module's selection too.
        /// </summary>
        private void OnSelectionRemovedEntity(object sender, SelectionRemovedEventArgs e)
        {
            // Each removed id is mapped through GetObjectBy, and ids with no model node are
            // skipped. Any exception is reported rather than thrown back into the editor event.
            try
            {
                FrameWork.BaseType.SelectSet selectSet = FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes;
                foreach (ObjectId objId in e.RemovedObjects.GetObjectIds())
                {
                    NodeObject node = GetObjectBy(objId);
                    if (node != null)
                        selectSet.Remove(node);
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Virtual so a subclass can replace the delegation to the current strategy.
        /// </summary>
        protected virtual void OnGripPointFilter(object sender, PointFilterEventArgs e)
        {
            m_CommandStrategy.OnGripPointFilter(sender, e);
        }

        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            // A fresh strategy object is made for each grip stretch or drop, so no state carries
            // over between commands; any other command gets the shared no-op instance. The new
            // strategy hears of the start before any later event reaches it.
            switch (e.GlobalCommandName)
            {
                case "GRIP_STRETCH":
                    m_CommandStrategy = new GripStretchCommandStratery(this);
                    break;
                case "DROPGEOM":
                    m_CommandStrategy = new DropGeomCommandStratery(this);
                    break;
                default:
                    m_CommandStrategy = NullCommandStratery.Instance;
                    break;
            }
            m_CommandStrategy.OnCommandStart(sender, e);
        }

        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            m_CommandStrategy.OnCommandEnd(sender, e);
        }

        private void OnCommandCancel(object sender, CommandEventArgs e)
        {
            m_CommandStrategy.OnCommandCancel(sender, e);
        }
    }

	#region 命令执行策略类

	/// <summary>
	/// 命令执行策略类
	/// </summary>
	internal abstract class CommandStratery
	{
		/// <summary>
		/// ModelEditor forwards each of its point-filter and command events to the matching hook of
		/// the current strategy.
		/// </summary>
		public abstract void OnGripPointFilter(object sender, PointFilterEventArgs e);
		public abstract void OnCommandStart(object sender, CommandEventArgs e);
		public abstract void OnCommandCancel(object sender, CommandEventArgs e);
		public abstract void OnCommandEnd(object sender, CommandEventArgs e);
	}

	/// <summary>
	/// 空的命令执行策略类
	/// </summary>
	internal class NullCommandStratery : CommandStratery
	{
		/// <summary>
		/// A single shared instance; it holds no state, and every hook is empty.
		/// </summary>
		public static NullCommandStratery Instance = new NullCommandStratery();
		public override void OnGripPointFilter(object sender, PointFilterEventArgs e) { }
		public override void OnCommandStart(object sender, CommandEventArgs e) { }
		public override void OnCommandCancel(object sender, CommandEventArgs e) { }
		public override void OnCommandEnd(object sender, CommandEventArgs e) { }
	}

	/// <summary>
	/// 拖动夹点的命令执行策略类
	/// </summary>
	internal class GripStretchCommandStratery : CommandStratery
	{
		private IList<FrameWork.NodeObject> m_pickObjList = new List<FrameWork.NodeObject>();
		private ModelEditor m_cadEditor;
		/// <summary>
		/// Stays true until the first gripped point of the command is seen, marking which filter
		/// call carries the start of the drag.
		/// </summary>
		private bool m_bStartFilter = true;
		private GeometricProcessor.GePoint3d m_GripPoint;
		private GeometricProcessor.GePoint3d m_MovePoint;

		public GripStretchCommandStratery(ModelEditor editor)
		{
			this.m_cadEditor = editor;
		}

		public override void OnGripPointFilter(object sender, PointFilterEventArgs e)
		{
			InputPointContext context = e.Context;
			InputPointResult result = e.Result;
			if (context.PointComputed == false)
				return;

			// The first computed gripped point records the picked node, from the top-level id of
			// the first picked path only, together with the grip location, and then clears the
			// flag. Every later computed point overwrites m_MovePoint, so the last one before the
			// end becomes the drop location.
			if ((context.History & PointHistoryBits.Gripped) != 0 &&
				m_bStartFilter)
			{
				FullSubentityPath[] paths = context.GetPickedEntities();
				if (paths.Length > 0)
				{
					m_pickObjList.Clear();
					ObjectId[] objIds = paths[0].GetObjectIds();
					ObjectId objId = objIds[0];
					NodeObject node = m_cadEditor.GetObjectBy(objId);
					if( node != null && m_pickObjList.IndexOf(node) == -1)
						m_pickObjList.Add(node);

					m_GripPoint = TranslatorForAcad.ToPoint3d(context.GrippedPoint);
				}

				m_bStartFilter = false;
			}
			else
			{
				m_MovePoint = TranslatorForAcad.ToPoint3d(context.ComputedPoint);
			}
		}

		public override void OnCommandEnd(object sender, CommandEventArgs e)
		{
			if (m_pickObjList.Count > 0)
			{
				// The move is the drop point minus the grip point; for example, a grip at (2,3,0)
				// released at (12,8,0) gives a translation of (10,5,0). No Move is sent when the
				// grip found no model node.
				GeometricProcessor.GeTransformation3d transform = GeometricProcessor.GeTransformation3d.Translation(m_MovePoint - m_GripPoint);
				new Message(PelretecEnum.SYNC_MODE, PelretecEnum.Move)
					.AddParam(m_pickObjList)
					.AddParam(transform)
					.Invoke();

				m_cadEditor.SetFocusToCad();
			}
		}

		public override void OnCommandStart(object sender, CommandEventArgs e)
		{
			// Rearms the capture of the grip start for the new drag.
			m_bStartFilter = true;
		}

		/// <summary>
		/// Nothing is sent on cancel or failure; only OnCommandEnd issues the Move.
		/// </summary>
		public override void OnCommandCancel(object sender, CommandEventArgs e)
		{
		}
	}

	/// <summary>
	/// Drop Geom的命令执行策略类
	/// </summary>
	internal class DropGeomCommandStratery : CommandStratery
	{
		private IList<NodeObject> m_pickObjList = new List<NodeObject>();
		private ModelEditor m_cadEditor;

		public DropGeomCommandStratery(ModelEditor editor)
		{
			m_cadEditor = editor; 
		}

		public override void OnGripPointFilter(object sender, PointFilterEventArgs e)
		{
			InputPointContext context = e.Context;
			InputPointResult result = e.Result;
			if( context.PointComputed == false ) 
				return;

			// Gathers the distinct nodes behind every key-point entity of a gripped point,
			// replacing the list on each such call.
			if ((context.History & PointHistoryBits.Gripped ) != 0 ) 
			{
				FullSubentityPath[] paths = context.GetKeyPointEntities();
				if (paths.Length > 0)
				{
					m_pickObjList.Clear();
					foreach (FullSubentityPath path in paths)
					{
						ObjectId[] objIds = path.GetObjectIds();
						ObjectId objId = objIds[0];
						NodeObject node = m_cadEditor.GetObjectBy(objId);
						if (node != null && m_pickObjList.IndexOf(node) == -1)
							m_pickObjList.Add(node);
					}
				}
			}
		}

		public override void OnCommandStart(object sender, CommandEventArgs e)
		{
		}

		public override void OnCommandCancel(object sender, CommandEventArgs e)
		{
		}

		/// <summary>
		/// Sends DropGeom for a copied list of the active module's selected nodes; an empty
		/// selection sends nothing and shows no notice.
		/// </summary>
		public override void OnCommandEnd(object sender, CommandEventArgs e)
		{
			FrameWork.BaseType.SelectSet selectSet = FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes;
			if (selectSet.Count > 0)
			{
				List<NodeObject> modelEleList = new List<NodeObject>();
				foreach (NodeObject node in selectSet)
					modelEleList.Add(node);

				new Message(PelretecEnum.SYNC_MODE, PelretecEnum.DropGeom)
					.AddParam(modelEleList)
					.Invoke();
				m_cadEditor.SetFocusToCad();
				// After the message is sent, writes a notice to the command line that points the
				// user to grip moves or the MOVE command.
				m_cadEditor.WriteMessage("请不要直接拖动实体. 请使用夹点移动或者MOVE命令.");
			}
		}
	}
	#endregion
}
