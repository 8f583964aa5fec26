/*
 * Holds the editor's drawing look: fixed arc-tool values behind read-only properties, and
 * changeable pen colours, widths, dash styles and marker radii for each layer and point type.
 * MainForm creates one instance and passes it to every drawing component and to the settings
 * dialog, so all of them read the same values, and a change made in the dialog shows at the next
 * repaint.
 */
using System;
using System.Drawing;

namespace Pelretec.SymbolsEditor
{
      /// <summary>
      /// To be instead as drawing setting, there is nothing to do with construct an Symbol.
      /// </summary>
      public class Settings
      {

            /// <summary>
            /// Pen width for the start-point circle drawn in OnDrawCurrentSymbol.
            /// </summary>
            public Int32 LineWidth
            {
                  get { return 1; }
            }

            /// <summary>
            /// SymbolComponentAsc reads ArcPercentPointSpace, ArcRadiiPointSpace,
            /// ArcDegreeCalcPercent and ArcCutOffNear. These properties have no setter, so the
            /// values are fixed.
            /// </summary>
            public Int32 ArcPercentPointSpace
            {
                  get { return 2; }
            }
            public Int32 ArcRadiiPointSpace
            {
                  get { return 2; }
            }

            public Int32 ArcDegreeCalcPercent
            {
                  get { return 10; }
            }
            public Int32 ArcTurngRoundErrorDegree
            {
                  get { return 10; }
            }

            public Int32 ArcTurngSpacePointsInto
            {
                  get { return 5; }
            }
            public Int32 ArcTurngSpacePointsOutOf
            {
                  get { return 5; }
            }

            /// <summary>
            /// Multiplied by the arc tool's OneOfMMMuliShowFactor to give its CutoffNearDistance,
            /// that is, 5 times that factor.
            /// </summary>
            public float ArcCutOffNear
            {
                  get { return 5; }
            }

            public Int32 ExpandLineDeltaStepShort
            {
                  get { return 5; }

            }

            public Int32 ExpandLineDeltaStepLong
            {
                  get { return 20; }
            }

            // Main Border
            public int BorderPenWidth = 1;
            /// <summary>
            /// The pen fields of each layer are read when a component is created or refreshed, and
            /// on every repaint of the stored symbol.
            /// </summary>
            public Color BorderPenColor = Color.Green;
            public System.Drawing.Drawing2D.DashStyle BorderPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // Insulation
            public int InsulationPenWidth = 1;
            public Color InsulationPenColor = Color.Blue;
            public System.Drawing.Drawing2D.DashStyle InsulationPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // Tracing
            public int TracingPenWidth = 1;
            public Color TracingPenColor = Color.Red;
            public System.Drawing.Drawing2D.DashStyle TracingPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // Tapping Point
            public Color ColorTappingPoints = Color.Blue;
            /// <summary>
            /// Radius of the marker circle for tapping points, in the tool and in the repaint. The
            /// point tool starts from this radius before taking the one for its own type.
            /// </summary>
            public int RadiiTappingPoints = 10;
            public System.Drawing.Drawing2D.DashStyle DashStyleTappingPoints = System.Drawing.Drawing2D.DashStyle.Solid;

            // Spindle Point
            public Color ColorSpindlePoint = Color.Red;
            public int RadiiSpindlePoint = 10;
            public System.Drawing.Drawing2D.DashStyle DashStyleSpindlePoint = System.Drawing.Drawing2D.DashStyle.Solid;

            // End Point
            public Color ColorEndPoint = Color.Red;
            public int RadiiEndPoint = 10;
            public System.Drawing.Drawing2D.DashStyle DashStyleEndPoint = System.Drawing.Drawing2D.DashStyle.Solid;

            // StartPoint 
            public Color ColorStartPoint = Color.Green;
            /// <summary>
            /// Start-point marker radius. With the default 10, the drawn circle is 20 wide.
            /// </summary>
            public int RadiiStartPoint = 10;
            public System.Drawing.Drawing2D.DashStyle DashStyleStartPoint = System.Drawing.Drawing2D.DashStyle.Solid;
      }
}
