// Stand-in for the CAD system's own commands that the plug-in types through SendStringToExecute
// ("_.ZOOM _W <corner> <corner> "): a command name may carry the CAD system's prefixes ('_' for
// the English name, '.' for the built-in command). The stand-in host has no view, so ZOOM reads
// its option and points as the CAD system does and reports the window; VPOINT, typed by the user,
// sets the view direction (VIEWDIR) the plug-in reads.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.Host
{
    static class HostCommands
    {
        static readonly Dictionary<string, Action<Editor>> s_commands = new Dictionary<string, Action<Editor>>(StringComparer.OrdinalIgnoreCase)
        {
            { "ZOOM", Zoom },
            { "VPOINT", Vpoint },
        };

        /// <summary>Runs the host's own command of that name; false when it has none.</summary>
        public static bool Run(string name)
        {
            Action<Editor> command;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null || !s_commands.TryGetValue(name.TrimStart('_', '.'), out command))
                return false;
            Console.WriteLine("Command: " + name);
            command(doc.Editor);
            return true;
        }

        /// <summary>VPOINT: the view point, seen from which toward the origin the drawing is viewed, sets VIEWDIR.</summary>
        static void Vpoint(Editor editor)
        {
            PromptPointResult r = editor.GetPoint(new PromptPointOptions("Specify a view point:"));
            if (r.Status == PromptStatus.OK && !r.Value.GetAsVector().IsZeroLength())
                Application.SetSystemVariable("VIEWDIR", r.Value);
        }

        /// <summary>ZOOM: a window (W, or a first corner typed at once), All, Extents or Previous.</summary>
        static void Zoom(Editor editor)
        {
            PromptPointOptions options = new PromptPointOptions("Specify corner of window, or [All/Extents/Previous/Window] <real time>:");
            options.Keywords.Add("All");
            options.Keywords.Add("Extents");
            options.Keywords.Add("Previous");
            options.Keywords.Add("Window");
            options.AllowNone = true;
            PromptPointResult first = editor.GetPoint(options);
            if (first.Status == PromptStatus.Keyword && first.StringResult == "Window")
                first = editor.GetPoint(new PromptPointOptions("Specify first corner:"));
            if (first.Status == PromptStatus.OK)
            {
                PromptPointResult second = editor.GetPoint(new PromptPointOptions("Specify opposite corner:"));
                if (second.Status == PromptStatus.OK)
                    editor.WriteMessage("Zoom window " + first.Value + " - " + second.Value + "\n");
            }
        }
    }
}
