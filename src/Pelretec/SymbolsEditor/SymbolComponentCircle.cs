/*
 * Wraps the base circle tool as a symbol component that remembers which layer it draws. The pen
 * comes from the shared Settings for that layer, and RefreshSetting reads it again. MainForm uses
 * Type to file the committed circle's points under that layer, and Clone gives a new tool for the
 * same layer.
 */
using System;
using Pelretec.PaintPanel;
using System.Drawing.Drawing2D;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
      /// <summary>
      /// 一个符号的实例(Symbol)可包含多个图形对象，每个这样的图形对象称作SymbolComponent
      /// </summary>
      class SymbolComponentCircle : BaseComponentCircle, ISymbolComponent
      {
            ComponentType m_Type;
            Settings m_Setting;

            public SymbolComponentCircle(Settings setting, ComponentType type)
            {
                  // Insulation and tracing take their own pens, and border or any other type takes
                  // the border pen.
                  m_Type = type;
                  m_Setting = setting;
                  switch (m_Type)
                  {
                        case ComponentType.eInsulation:
                              {
                                    this.PenWidth = setting.InsulationPenWidth;
                                    this.PenColor = setting.InsulationPenColor;
                                    this.PenDashStyle = setting.InsulationPenDashStyle;
                              }
                              break;
                        case ComponentType.eTracing:
                              {
                                    this.PenWidth = setting.TracingPenWidth;
                                    this.PenColor = setting.TracingPenColor;
                                    this.PenDashStyle = setting.TracingPenDashStyle;
                              }
                              break;
                        case ComponentType.eBorder:
                        default:
                              {
                                    this.PenWidth = setting.BorderPenWidth;
                                    this.PenColor = setting.BorderPenColor;
                                    this.PenDashStyle = setting.BorderPenDashStyle;
                              }
                              break;
                  }
            }

            /// <summary>
            /// Reads the pen again from the shared Settings for this component's layer.
            /// </summary>
            public void RefreshSetting()
            {
                  switch (m_Type)
                  {
                        case ComponentType.eInsulation:
                              {

                                    this.PenWidth = m_Setting.InsulationPenWidth;
                                    this.PenColor = m_Setting.InsulationPenColor;
                                    this.PenDashStyle = m_Setting.InsulationPenDashStyle;
                              }
                              break;
                        case ComponentType.eTracing:
                              {
                                    this.PenWidth = m_Setting.TracingPenWidth;
                                    this.PenColor = m_Setting.TracingPenColor;
                                    this.PenDashStyle = m_Setting.TracingPenDashStyle;

                              }
                              break;
                        case ComponentType.eBorder:
                        default:
                              {
                                    this.PenWidth = m_Setting.BorderPenWidth;
                                    this.PenColor = m_Setting.BorderPenColor;
                                    this.PenDashStyle = m_Setting.BorderPenDashStyle;

                              }
                              break;
                  }
            }

            #region ISymbolComponent 成员

            /// <summary>
            /// MainForm reads this after a commit to choose the list for the circle's points.
            /// </summary>
            ComponentType ISymbolComponent.Type()
            {
                  return m_Type;
            }
            /// <summary>
            /// A new circle tool with the same Settings and layer. No drawn points are passed to
            /// it.
            /// </summary>
            Pelretec.PaintPanel.Components.GraphicComponent ISymbolComponent.Clone()
            {
                  return new SymbolComponentCircle(m_Setting, m_Type);
            }
            #endregion

      }
}
