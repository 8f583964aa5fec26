// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.CustomObjectSnapMode):
// an object snap mode of the plug-in: its names, tool tip and marker, whether it is on, and its
// handler for each kind of entity. A point picked over an entity (Editor) snaps to the nearest of
// the points the active modes' handlers give for it.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CustomObjectSnapMode
    {
        static readonly Dictionary<string, CustomObjectSnapMode> s_modes = new Dictionary<string, CustomObjectSnapMode>(StringComparer.OrdinalIgnoreCase);
        static readonly List<string> s_active = new List<string>();

        readonly Dictionary<RXClass, AddObjectSnapInfo> m_handlers = new Dictionary<RXClass, AddObjectSnapInfo>();

        public CustomObjectSnapMode(string globalModeString, string localModeString, string toolTipText, Glyph glyph)
        {
            if (s_modes.ContainsKey(globalModeString))
                throw new Runtime.Exception(ErrorStatus.DuplicateKey, globalModeString);
            GlobalModeString = globalModeString;
            LocalModeString = localModeString;
            ToolTipText = toolTipText;
            Glyph = glyph;
            s_modes[globalModeString] = this;
        }

        public string GlobalModeString { get; private set; }
        public string LocalModeString { get; private set; }
        public string ToolTipText { get; private set; }
        public Glyph Glyph { get; private set; }

        /// <summary>The marker's size in pixels (the stand-in host's setting).</summary>
        public static int GlyphSize { get { return 10; } }

        public static bool IsActive(string globalModeString) { return s_active.Contains(globalModeString); }

        public static void Activate(string globalModeString)
        {
            if (!s_modes.ContainsKey(globalModeString))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound, globalModeString);
            if (!IsActive(globalModeString))
                s_active.Add(globalModeString);
        }

        public static void Deactivate(string globalModeString)
        {
            if (!s_active.Remove(globalModeString))
                throw new Runtime.Exception(ErrorStatus.NotApplicable, globalModeString + " is not active");
        }

        public void ApplyToEntityType(RXClass entityType, AddObjectSnapInfo callback)
        {
            m_handlers[entityType] = callback;
        }

        public void RemoveFromEntityType(RXClass entityType)
        {
            m_handlers.Remove(entityType);
        }

        /// <summary>The points the active modes' handlers give for the entity picked at the point.</summary>
        internal static Geometry.Point3dCollection SnapPoints(DBObject entity, Geometry.Point3d pickPoint, Geometry.Point3d lastPoint)
        {
            ObjectSnapInfo info = new ObjectSnapInfo();
            foreach (string name in s_active)
                foreach (KeyValuePair<RXClass, AddObjectSnapInfo> h in s_modes[name].m_handlers)
                    if (entity.GetRXClass().IsDerivedFrom(h.Key))
                        h.Value(new ObjectSnapContext(entity, pickPoint, lastPoint), info);
            return info.SnapPoints;
        }
    }
}
