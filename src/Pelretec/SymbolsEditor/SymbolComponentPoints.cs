/*
 * Wraps the base point tool as a symbol component for the start, end, spindle or tapping points.
 * Colour and marker radius come from the shared Settings for the point type, and RefreshSetting
 * reads them again. MainForm takes the last border point of a committed tool as the position and
 * uses Type to decide which of the symbol's points it sets, and Clone gives a new tool of the same
 * type.
 */
using System;
using Pelretec.PaintPanel.Components;
using Pelretec.PaintPanel;

namespace Pelretec.SymbolsEditor
{
      class SymbolComponentPoints : BaseComponentPoints, ISymbolComponent
      {
            ComponentType m_Type;
            Settings m_Setting;
            public SymbolComponentPoints(Settings setting, ComponentType type)
            {
                  m_Type = type;
                  m_Setting = setting;
                  // Starts from the tapping-point radius, and each case below then sets its own.
                  this.RadiusDrawing = setting.RadiiTappingPoints;
                  // Start, end and spindle have their own colour and radius, while tapping points
                  // and any other type take the tapping-point ones. The dash is always solid.
                  switch (type)
                  {
                        case ComponentType.eStart:
                              this.PenColor = setting.ColorStartPoint;
                              this.RadiusDrawing = setting.RadiiStartPoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        case ComponentType.eEnd:
                              this.PenColor = setting.ColorEndPoint;
                              this.RadiusDrawing = setting.RadiiEndPoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        case ComponentType.eSpindle:
                              this.PenColor = setting.ColorSpindlePoint;
                              this.RadiusDrawing = setting.RadiiSpindlePoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        default:
                              this.PenColor = setting.ColorTappingPoints;
                              this.RadiusDrawing = setting.RadiiTappingPoints;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                  }
            }
            /// <summary>
            /// Reads colour and radius again from the shared Settings for this point type.
            /// </summary>
            public void RefreshSetting()
            {
                  switch (m_Type)
                  {
                        case ComponentType.eStart:
                              this.PenColor = m_Setting.ColorStartPoint;
                              this.RadiusDrawing = m_Setting.RadiiStartPoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        case ComponentType.eEnd:
                              this.PenColor = m_Setting.ColorEndPoint;
                              this.RadiusDrawing = m_Setting.RadiiEndPoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        case ComponentType.eSpindle:
                              this.PenColor = m_Setting.ColorSpindlePoint;
                              this.RadiusDrawing = m_Setting.RadiiSpindlePoint;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                        default:
                              this.PenColor = m_Setting.ColorTappingPoints;
                              this.RadiusDrawing = m_Setting.RadiiTappingPoints;
                              this.PenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                              break;
                  }
            }

            #region ISymbolComponent 成员

            /// <summary>
            /// MainForm reads this after a commit to decide whether the point becomes Start, End,
            /// Spindle or a tapping point.
            /// </summary>
            Pelretec.SymbolsEditor.ComponentType Pelretec.SymbolsEditor.ISymbolComponent.Type()
            {
                  return m_Type;
            }
            /// <summary>
            /// A new point tool with the same Settings and type.
            /// </summary>
            Pelretec.PaintPanel.Components.GraphicComponent Pelretec.SymbolsEditor.ISymbolComponent.Clone()
            {
                  return new SymbolComponentPoints(m_Setting, m_Type);
            }

            #endregion
      }
}
