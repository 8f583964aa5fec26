/*
 * Puts the program's IEditor prompts over a CAD document's editor. Each prompt copies the
 * program's options onto the matching CAD options, asks the CAD editor, and copies the status, the
 * string and the value back into the program's result. Base points go to the CAD editor in user
 * coordinates, and picked points come back in world coordinates. The snap prompts change OSMODE
 * for one prompt only and restore it in a finally block. GetPointWatchingPicks listens to
 * PointMonitor to learn which entity was picked or snapped to, and GraphicSpace turns those ids
 * into elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;

using AcEd = Autodesk.AutoCAD.EditorInput;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using AcAp = Autodesk.AutoCAD.ApplicationServices;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// The program's editor on a CAD document's editor: each prompt of IEditor is asked through
    /// the CAD editor, its points turned between the user coordinate system (the CAD editor's)
    /// and the world (the program's), and the picked entities turned into the elements they
    /// show. Subclasses set up their document kind in Init.
    /// </summary>
    internal abstract class CadEditor : IEditor
    {
        /// <summary>
        /// Object snap bits beyond the CAD system's OSMODE bits: the program's own snap modes
        /// (ObjectSnapMasks.ops_PPOINT is the key point one).
        /// </summary>
        protected enum Mask
        {
            /// <summary>
            /// Both bits lie above the low 16 bits, so SetObjectSnapMask drops them before writing
            /// OSMODE. For example, a mask of 0x10000 | 0x0004 writes only 0x0004.
            /// </summary>
            Pelretec_PPOINT = 0x10000,
            Pelretec_PROFILEPOINT = 0x20000
        }

        /// <summary>
        /// The CAD system variable that holds the object snap bits.
        /// </summary>
        protected string m_strObjSnapMode = "OSMODE";

        /// <summary>
        /// The direction the profile point snap projects along; GetProfilePoint sets it for the
        /// snap handler, which is static.
        /// </summary>
        protected internal static GeDirection3d m_ProfileDirection = GeDirection3d.DZ;

        /// <summary>
        /// Every prompt, UCS read and message goes through this editor; it is set once, in the
        /// constructor.
        /// </summary>
        private AcEd.Editor m_Editor;
        /// <summary>
        /// Only the Document property reads and writes this field; no prompt here uses it.
        /// </summary>
        private IGrDocument m_Document;

        /// <summary>
        /// m_Editor is set before Init, so Init can already use WrappedEditor.
        /// </summary>
        protected CadEditor(AcEd.Editor editor)
        {
            m_Editor = editor;
            // Init is a virtual call from a constructor, so it runs before the body of any
            // subclass constructor; fields that the subclass body assigns are still unset inside
            // Init.
            Init();
        }

        protected abstract void Init();

        public AcEd.Editor WrappedEditor
        {
            get { return m_Editor; }
        }

        protected object GetSystemVariable(string name)
        {
            // System variables are read and written through the application, not through the
            // wrapped editor.
            return AcAp.Application.GetSystemVariable(name);
        }

        protected void SetSystemVariable(string name, object value)
        {
            AcAp.Application.SetSystemVariable(name, value);
        }

        /// <summary>
        /// The object snap bits: the CAD system's (OSMODE); subclasses add their own modes.
        /// </summary>
        public virtual ObjectSnapMasks GetObjectSnapMask()
        {
            // The value is unboxed as a short and then cast to the mask, so a result from here
            // never carries the Mask bits above 16.
            return (ObjectSnapMasks)(short)GetSystemVariable(m_strObjSnapMode);
        }

        /// <summary>
        /// Sets the CAD system's snap bits (the low 16 bits) from the mask.
        /// </summary>
        public virtual void SetObjectSnapMask(ObjectSnapMasks mask)
        {
            // Only the low 16 bits are kept, and the cast to short is unchecked by default. For
            // example, 0x20003 writes 3, and a mask with bit 15 set becomes a negative short with
            // the same bits.
            SetSystemVariable(m_strObjSnapMode, (short)(((int)mask) & 0xFFFF));
        }

        /// <summary>
        /// The element the drawing entity shows; null when it shows none.
        /// </summary>
        public NodeObject GetObjectBy(ObjectId objId)
        {
            // A null id maps to no element, without a lookup.
            if (objId.IsNull)
                return null;
            // Two lookups: the element's full name for the wrapped id, then the element with that
            // name.
            return GraphicSpace.GetElementByFullName(GraphicSpace.GetElementFullNameForModelObject(new ArxObjectId(objId)));
        }

        #region conversions

        private static PromptStatus ToStatus(AcEd.PromptStatus status)
        {
            // Statuses are matched by member name, so every CAD status name must also be a
            // PromptStatus member; Enum.Parse throws ArgumentException for a name it lacks.
            return (PromptStatus)Enum.Parse(typeof(PromptStatus), status.ToString());
        }

        private Point3d ToUcs(GePoint3d point)
        {
            // The CAD UCS matrix maps user coordinates to world coordinates, so its inverse takes
            // the program's world point into the user coordinates the CAD prompt expects.
            return TranslatorForAcad.ToPoint3d(point).TransformBy(m_Editor.CurrentUserCoordinateSystem.Inverse());
        }

        private GePoint3d ToWcs(Point3d point)
        {
            // The reverse of ToUcs: the UCS matrix takes the CAD point to world coordinates before
            // it is converted.
            return TranslatorForAcad.ToPoint3d(point.TransformBy(m_Editor.CurrentUserCoordinateSystem));
        }

        private static void CopyKeywords(KeywordCollection from, AcEd.KeywordCollection to)
        {
            // Each keyword keeps its global, local and display name, so keyword input still
            // matches on the global name.
            foreach (Keyword keyword in from)
                to.Add(keyword.GlobalName, keyword.LocalName, keyword.DisplayName);
        }

        private static void Fill(PromptResult result, AcEd.PromptResult acadResult)
        {
            // Only status and string are common to all results; each caller copies its own Value.
            result.Status = ToStatus(acadResult.Status);
            result.StringResult = acadResult.StringResult;
        }

        #endregion

        #region IEditor

        public IGrDocument Document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }

        public GeTransformation3d CurrentUserCoordinateSystem
        {
            // Converted on each read, so it follows UCS changes made in the CAD system.
            get { return TranslatorForAcad.ToTransformation3d(m_Editor.CurrentUserCoordinateSystem); }
        }

        public bool IsQuiescent
        {
            get { return m_Editor.IsQuiescent; }
        }

        public bool IsDragging
        {
            get { return m_Editor.IsDragging; }
        }

        public PromptPointResult GetPoint(string message)
        {
            return GetPoint(new PromptPointOptions(message));
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            // Settings are copied one by one; anything not copied here keeps the CAD options'
            // default.
            AcEd.PromptPointOptions acadOptions = new AcEd.PromptPointOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            acadOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            acadOptions.LimitsChecked = options.LimitsChecked;
            acadOptions.UseDashedLine = options.UseDashedLine;
            acadOptions.UseBasePoint = options.UseBasePoint;
            // Converted even when UseBasePoint is false.
            acadOptions.BasePoint = ToUcs(options.BasePoint);
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            AcEd.PromptPointResult acadResult = m_Editor.GetPoint(acadOptions);
            PromptPointResult result = new PromptPointResult();
            Fill(result, acadResult);
            // Value is set only on OK. After a keyword, a cancel or an empty reply it keeps its
            // default, and any keyword is in StringResult.
            if (acadResult.Status == AcEd.PromptStatus.OK)
                result.Value = ToWcs(acadResult.Value);
            return result;
        }

        /// <summary>
        /// A point with the profile snap on, along the options' direction; the snap bits are
        /// restored afterwards.
        /// </summary>
        public PromptPointResult GetProfilePoint(PromptProfileOptions options)
        {
            // The old bits are read before the profile bit is added, so the finally block can put
            // back exactly what was there.
            ObjectSnapMasks mask = GetObjectSnapMask();
            // Set before the prompt and not reset afterwards, so the field keeps the last
            // direction asked for.
            m_ProfileDirection = options.Direction;
            // The profile bit is OR-ed onto the current bits, so the user's own snaps stay on
            // during the prompt.
            SetObjectSnapMask((ObjectSnapMasks)((int)mask | (int)Mask.Pelretec_PROFILEPOINT));
            try
            {
                return GetPoint(options);
            }
            finally
            {
                // Also runs on a cancel or an exception, so OSMODE never stays changed after this
                // call.
                SetObjectSnapMask(mask);
            }
        }

        /// <summary>
        /// Asks for a point while watching what the input picks: the entity under the pick, and
        /// the entity the point snapped to.
        /// </summary>
        private PromptPointResult GetPointWatchingPicks(PromptPointOptions options, out ObjectId picked, out ObjectId snapped)
        {
            // These locals are captured by the handler. Each monitor call overwrites both of them,
            // so after the prompt they hold what the last call saw, or Null where it saw nothing.
            ObjectId pickedId = ObjectId.Null, snappedId = ObjectId.Null;
            AcEd.PointMonitorEventHandler monitor = delegate(object sender, AcEd.PointMonitorEventArgs e)
            {
                FullSubentityPath[] paths = e.Context.GetPickedEntities();
                // Only the first id of the first picked path is kept.
                pickedId = paths.Length > 0 ? paths[0].GetObjectIds()[0] : ObjectId.Null;
                // Key point entities are the ones the object snap used, so snappedId is the entity
                // the point snapped to.
                paths = e.Context.GetKeyPointEntities();
                snappedId = paths.Length > 0 ? paths[0].GetObjectIds()[0] : ObjectId.Null;
            };
            m_Editor.PointMonitor += monitor;
            try
            {
                PromptPointResult result = GetPoint(options);
                // The out values are assigned only after the prompt returns, from what the handler
                // saw last.
                picked = pickedId;
                snapped = snappedId;
                return result;
            }
            finally
            {
                // The handler is removed even when the prompt throws, so it never outlives this
                // call.
                m_Editor.PointMonitor -= monitor;
            }
        }

        public PromptKeyPointResult GetKeyPointAndPickedObject(string message)
        {
            return GetKeyPointAndPickedObject(new PromptPointOptions(message));
        }

        /// <summary>
        /// A point with the key point snap on; the key point of the element the point snapped to
        /// (the one at the point) and that element.
        /// </summary>
        public PromptKeyPointResult GetKeyPointAndPickedObject(PromptPointOptions options)
        {
            ObjectSnapMasks mask = GetObjectSnapMask();
            // The key point bit is OR-ed on as in GetProfilePoint, and the old bits are restored
            // before the result is worked out.
            SetObjectSnapMask((ObjectSnapMasks)((int)mask | (int)Mask.Pelretec_PPOINT));
            PromptPointResult pointResult;
            ObjectId picked, snapped;
            try
            {
                pointResult = GetPointWatchingPicks(options, out picked, out snapped);
            }
            finally
            {
                SetObjectSnapMask(mask);
            }
            PromptKeyPointResult result = new PromptKeyPointResult();
            result.Status = pointResult.Status;
            result.StringResult = pointResult.StringResult;
            result.Value = pointResult.Value;
            // On any status but OK, PickedObject and KeyPoint stay unset.
            if (pointResult.Status != PromptStatus.OK)
                return result;
            // The snapped entity wins; the entity under the pick is used only when the point did
            // not snap.
            NodeObject node = GetObjectBy(snapped.IsNull ? picked : snapped);
            result.PickedObject = node;
            Pelretec.Design.IPPointComponent component = node as Pelretec.Design.IPPointComponent;
            // An element that is not an IPPointComponent has no key points, but the result still
            // carries it as PickedObject.
            IList<GmPPoint> keyPoints = component == null ? null : component.GetSnapPointSet();
            // Key points are looked for only when the point snapped; a plain pick gives the
            // element but no KeyPoint.
            if (keyPoints != null && !snapped.IsNull)
            {
                // Each key point is measured from its axis location to the point, and only a
                // strictly smaller distance replaces the current choice. For example, distances 2,
                // 1, 1 choose the second key point.
                double nearest = double.MaxValue;
                foreach (GmPPoint keyPoint in keyPoints)
                {
                    double d = (keyPoint.Axis.Location - pointResult.Value).Magnitude;
                    if (d < nearest)
                    {
                        nearest = d;
                        result.KeyPoint = keyPoint;
                    }
                }
            }
            return result;
        }

        public PromptPointWithPickObjectResult GetPointWithPickedObject(string message)
        {
            return GetPointWithPickedObject(new PromptPointOptions(message));
        }

        /// <summary>
        /// A point and the element under the pick.
        /// </summary>
        public PromptPointWithPickObjectResult GetPointWithPickedObject(PromptPointOptions options)
        {
            ObjectId picked, snapped;
            // The snapped entity is ignored here; only the entity under the pick counts.
            PromptPointResult pointResult = GetPointWatchingPicks(options, out picked, out snapped);
            PromptPointWithPickObjectResult result = new PromptPointWithPickObjectResult();
            result.Status = pointResult.Status;
            result.StringResult = pointResult.StringResult;
            result.Value = pointResult.Value;
            if (pointResult.Status == PromptStatus.OK)
                result.PickedObject = GetObjectBy(picked);
            return result;
        }

        /// <summary>
        /// A direction: from the base point (asked for when the options give none) to a second
        /// point.
        /// </summary>
        public PromptDirectionResult GetDirection(PromptDirectionOptions options)
        {
            PromptDirectionResult result = new PromptDirectionResult();
            GePoint3d basePoint = options.BasePoint;
            // Without a base point in the options, one is asked for first with the same message.
            // If that prompt does not end OK, its status is returned with no Value.
            if (!options.UseBasePoint)
            {
                PromptPointOptions baseOptions = new PromptPointOptions(options.Message);
                PromptPointResult baseResult = GetPoint(baseOptions);
                if (baseResult.Status != PromptStatus.OK)
                {
                    result.Status = baseResult.Status;
                    result.StringResult = baseResult.StringResult;
                    return result;
                }
                basePoint = baseResult.Value;
            }
            // The second prompt gets only the message, the base point and the keywords; the other
            // settings of options are not carried over.
            PromptPointOptions pointOptions = new PromptPointOptions(options.Message);
            pointOptions.UseBasePoint = true;
            pointOptions.BasePoint = basePoint;
            foreach (Keyword keyword in options.Keywords)
                pointOptions.Keywords.Add(keyword);
            // Repeats until the user gives a point away from the base point or leaves the prompt,
            // since a zero-length vector has no direction.
            while (true)
            {
                PromptPointResult pointResult = GetPoint(pointOptions);
                result.Status = pointResult.Status;
                result.StringResult = pointResult.StringResult;
                if (pointResult.Status != PromptStatus.OK)
                    return result;
                GeVector3d v = pointResult.Value - basePoint;
                // Only an exact zero is refused; a point a tiny distance off still gives a
                // direction.
                if (v.Magnitude > 0)
                {
                    result.Value = v.Direction;
                    return result;
                }
                WriteMessage("\nThe second point must differ from the base point.");
            }
        }

        public PromptDoubleResult GetDistance(string message)
        {
            return GetDistance(new PromptDistanceOptions(message));
        }

        public PromptDoubleResult GetDistance(PromptDistanceOptions options)
        {
            AcEd.PromptDistanceOptions acadOptions = new AcEd.PromptDistanceOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            acadOptions.AllowNegative = options.AllowNegative;
            acadOptions.AllowZero = options.AllowZero;
            acadOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            acadOptions.UseDefaultValue = options.UseDefaultValue;
            acadOptions.DefaultValue = options.DefaultValue;
            acadOptions.UseBasePoint = options.UseBasePoint;
            // As in GetPoint, the base point reaches the CAD prompt in user coordinates.
            acadOptions.BasePoint = ToUcs(options.BasePoint);
            acadOptions.UseDashedLine = options.UseDashedLine;
            acadOptions.Only2d = options.Only2d;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            AcEd.PromptDoubleResult acadResult = m_Editor.GetDistance(acadOptions);
            PromptDoubleResult result = new PromptDoubleResult();
            Fill(result, acadResult);
            // Unlike GetPoint, Value is copied whatever the status.
            result.Value = acadResult.Value;
            return result;
        }

        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            AcEd.PromptDoubleOptions acadOptions = new AcEd.PromptDoubleOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            acadOptions.AllowNegative = options.AllowNegative;
            acadOptions.AllowZero = options.AllowZero;
            acadOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            acadOptions.UseDefaultValue = options.UseDefaultValue;
            acadOptions.DefaultValue = options.DefaultValue;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            AcEd.PromptDoubleResult acadResult = m_Editor.GetDouble(acadOptions);
            PromptDoubleResult result = new PromptDoubleResult();
            Fill(result, acadResult);
            // Copied whatever the status, as in GetDistance.
            result.Value = acadResult.Value;
            return result;
        }

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            AcEd.PromptIntegerOptions acadOptions = new AcEd.PromptIntegerOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            acadOptions.AllowNegative = options.AllowNegative;
            acadOptions.AllowZero = options.AllowZero;
            acadOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            acadOptions.UseDefaultValue = options.UseDefaultValue;
            acadOptions.DefaultValue = options.DefaultValue;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            AcEd.PromptIntegerResult acadResult = m_Editor.GetInteger(acadOptions);
            PromptIntegerResult result = new PromptIntegerResult();
            Fill(result, acadResult);
            // Copied whatever the status, as in GetDistance.
            result.Value = acadResult.Value;
            return result;
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            AcEd.PromptKeywordOptions acadOptions = new AcEd.PromptKeywordOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            acadOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            PromptResult result = new PromptResult();
            // A chosen keyword comes back in StringResult.
            Fill(result, m_Editor.GetKeywords(acadOptions));
            return result;
        }

        public PromptResult GetString(PromptStringOptions options)
        {
            AcEd.PromptStringOptions acadOptions = new AcEd.PromptStringOptions(options.Message);
            // Besides the keywords, AllowSpaces is the only setting copied.
            acadOptions.AllowSpaces = options.AllowSpaces;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            PromptResult result = new PromptResult();
            Fill(result, m_Editor.GetString(acadOptions));
            return result;
        }

        public PromptEntityResult GetEntity(string message)
        {
            return GetEntity(new PromptEntityOptions(message));
        }

        /// <summary>
        /// An entity whose element is of an allowed class (any element when no class is given);
        /// another pick is asked for, with the reject message, while the pick isn't allowed.
        /// </summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            AcEd.PromptEntityOptions acadOptions = new AcEd.PromptEntityOptions(options.Message);
            acadOptions.AllowNone = options.AllowNone;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            PromptEntityResult result = new PromptEntityResult();
            // Rejected picks loop back to the prompt; only a status other than OK, such as a
            // cancel, ends the loop without a pick.
            while (true)
            {
                AcEd.PromptEntityResult acadResult = m_Editor.GetEntity(acadOptions);
                // Fill runs again each round, so status and string are always from the last
                // prompt.
                Fill(result, acadResult);
                if (acadResult.Status != AcEd.PromptStatus.OK)
                    return result;
                NodeObject node = GetObjectBy(acadResult.ObjectId);
                if (IsAllowed(node, options.AllowedClassList))
                {
                    result.PickObject = node;
                    // The pick point is turned into world coordinates only for an accepted pick.
                    result.PickPoint = ToWcs(acadResult.PickedPoint);
                    return result;
                }
                // With no reject message, the prompt simply repeats.
                if (!string.IsNullOrEmpty(options.RejectMessage))
                    WriteMessage(options.RejectMessage);
            }
        }

        private static bool IsAllowed(NodeObject node, IList<PromptEntityOptions.AllowedClass> allowed)
        {
            // An empty list allows everything, even an entity that shows no element; with a
            // non-empty list such an entity is refused.
            if (allowed.Count == 0)
                return true;
            if (node == null)
                return false;
            foreach (PromptEntityOptions.AllowedClass c in allowed)
            {
                // With ExactMatch only the very type passes; otherwise subclasses pass too. For
                // example, an element of class B : A passes a non-exact A entry but fails an exact
                // one.
                if (c.ExactMatch ? node.GetType() == c.MatchType : c.MatchType.IsInstanceOfType(node))
                    return true;
            }
            return false;
        }

        public PromptSelectionResult GetSelection()
        {
            return GetSelection(new PromptSelectionOptions());
        }

        /// <summary>
        /// The elements of the selected entities, each once, in the order picked; entities that
        /// show no element are left out.
        /// </summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            AcEd.PromptSelectionOptions acadOptions = new AcEd.PromptSelectionOptions();
            acadOptions.MessageForAdding = options.MessageForAdding;
            acadOptions.MessageForRemoval = options.MessageForRemoval;
            acadOptions.SingleOnly = options.SingleOnly;
            CopyKeywords(options.Keywords, acadOptions.Keywords);
            AcEd.PromptSelectionResult acadResult = m_Editor.GetSelection(acadOptions);
            PromptSelectionResult result = new PromptSelectionResult();
            result.Status = ToStatus(acadResult.Status);
            // On any status but OK, Value stays unset.
            if (acadResult.Status != AcEd.PromptStatus.OK)
                return result;
            List<object> nodes = new List<object>();
            List<object> entities = new List<object>();
            foreach (ObjectId id in acadResult.Value.GetObjectIds())
            {
                NodeObject node = GetObjectBy(id);
                // An element shown by several selected entities is kept once, with its first
                // entity, so nodes and entities stay paired index by index.
                if (node != null && !nodes.Contains(node))
                {
                    nodes.Add(node);
                    entities.Add(Pelretec.Graphics.CadFacade.DatabaseServices.CfEntity.ConvertFrom(new ArxObjectId(id)));
                }
            }
            result.Value = new SelectionSet(nodes, entities);
            return result;
        }

        /// <summary>
        /// A plane through three points: its origin, a point on its X axis and a point in it.
        /// </summary>
        public PromptPlaneResult GetPlane()
        {
            PromptPlaneResult result = new PromptPlaneResult();
            GePoint3d[] points = new GePoint3d[3];
            string[] messages = { "\nSpecify the plane's origin:", "\nSpecify a point on its X axis:", "\nSpecify a point in the plane:" };
            for (int i = 0; i < 3; i++)
            {
                PromptPointOptions options = new PromptPointOptions(messages[i]);
                // The second and third prompts rubber-band from the first point, the origin.
                if (i > 0)
                {
                    options.UseBasePoint = true;
                    options.BasePoint = points[0];
                }
                PromptPointResult pointResult = GetPoint(options);
                // A failed point ends the prompt with that status, and the points gathered so far
                // are dropped.
                if (pointResult.Status != PromptStatus.OK)
                {
                    result.Status = pointResult.Status;
                    result.StringResult = pointResult.StringResult;
                    return result;
                }
                points[i] = pointResult.Value;
            }
            result.Status = PromptStatus.OK;
            result.Value = new GePlane(points[0], points[1], points[2]);
            return result;
        }

        /// <summary>
        /// A transformation given on the model from the options' coordinate system: a rotation
        /// about its axis (RotateByDirection: to the picked position, or by a typed angle in
        /// degrees when arbitrary input is allowed), otherwise a move of its origin to the picked
        /// point (along the projection direction only, when one is used).
        /// </summary>
        public PromptTransformResult GetTransformByModel(PromptTransformOptions options)
        {
            PromptTransformResult result = new PromptTransformResult();
            GeCoordinateSystem3d cs = options.CoordinateSystem;
            PromptPointOptions pointOptions = new PromptPointOptions(options.Message);
            pointOptions.UseBasePoint = true;
            // The point is rubber-banded from the coordinate system's origin.
            pointOptions.BasePoint = cs.Location;
            pointOptions.AllowArbitraryInput = options.AllowArbitraryInput;
            foreach (Keyword keyword in options.Keywords)
                pointOptions.Keywords.Add(keyword);
            PromptPointResult pointResult = GetPoint(pointOptions);
            // Copied before the method is chosen; the rotation branch may replace the status.
            result.Status = pointResult.Status;
            result.StringResult = pointResult.StringResult;
            if (options.EditorMethod == EditorMethod.RotateByDirection)
            {
                GeAxis3d axis = new GeAxis3d(cs.Location, cs.Direction);
                double degrees;
                // A typed number is read as degrees with the invariant culture, so the decimal
                // mark is always '.'. For example, 90 gives 90·π/180 = π/2 radians. Typed text
                // that is not a number is returned as a keyword with no Transform.
                if (pointResult.Status == PromptStatus.Keyword && options.AllowArbitraryInput
                    && double.TryParse(pointResult.StringResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out degrees))
                {
                    result.Status = PromptStatus.OK;
                    result.Transform = GeTransformation3d.Rotation(axis, degrees * Math.PI / 180);
                }
                else if (pointResult.Status == PromptStatus.OK)
                {
                    // The part of the picked vector along the axis is taken away. For example,
                    // with the axis along Z and a pick at (3,4,5) from the origin, the vector
                    // becomes (3,4,0).
                    GeVector3d n = new GeVector3d(cs.Direction);
                    GeVector3d to = pointResult.Value - cs.Location;
                    to = to - n * to.Dot(n);
                    // A pick on the axis leaves nothing to turn towards, so the prompt ends with
                    // Error.
                    if (to.Magnitude == 0)
                    {
                        result.Status = PromptStatus.Error;
                        return result;
                    }
                    result.Transform = GeTransformation3d.Rotation(axis, cs.XDirection, to.Direction);
                }
                return result;
            }
            // In the move branch there is no Transform unless the point prompt ended OK.
            if (pointResult.Status != PromptStatus.OK)
                return result;
            GeVector3d move = pointResult.Value - cs.Location;
            if (options.UseProjectDirection)
            {
                // The move is cut down to its part along the projection direction. For example,
                // direction X and a pick offset of (2,5,0) give a move of (2,0,0).
                GeVector3d along = new GeVector3d(options.ProjectionDirection);
                move = along * move.Dot(along);
            }
            result.Transform = GeTransformation3d.Translation(move);
            return result;
        }

        public GeDirection3d GetViewDirectionCurrentViewportByWCS()
        {
            return ArxEdUtil.GetViewDirectionForCurrentViewport().Direction;
        }

        public void WriteMessage(string message)
        {
            m_Editor.WriteMessage(message);
        }

        /// <summary>
        /// Gives the input focus to the CAD system's window.
        /// </summary>
        public void SetFocusToCad()
        {
            // Control.FromHandle returns null when the main window is not a Windows Forms control,
            // and then nothing is focused.
            Control window = Control.FromHandle(AcAp.Application.MainWindow.Handle);
            if (window != null)
                window.Focus();
        }

        public void UpdateScreen()
        {
            AcAp.Application.UpdateScreen();
        }

        /// <summary>
        /// Applies the program's point snap settings (GlobalConfig) to the CAD system.
        /// </summary>
        public void InitSystemVariable()
        {
            // The configured mask goes through SetObjectSnapMask, so any bits a subclass handles
            // are dealt with there; in this class, the bits above 16 are dropped.
            SetObjectSnapMask(Pelretec.FrameWork.Config.GlobalConfig.Instance.PointSnapFilterConfig.ObjectSnapMasks);
        }

        #endregion
    }
}
