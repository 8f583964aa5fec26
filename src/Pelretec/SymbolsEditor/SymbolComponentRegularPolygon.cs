/*
 * Wraps the base polygon tool as a symbol component that remembers its layer and the count chosen
 * in the polygon drop-down. The pen comes from the shared Settings for that layer, and
 * RefreshSetting reads it again. MainForm stores the committed polygon's points under the layer
 * from Type and, when the combo holds a count, starts another polygon with it.
 */
using System;
using Pelretec.PaintPanel;
using Pelretec.PaintPanel.Components;

namespace Pelretec.SymbolsEditor
{
      /// <summary>
      /// 一个符号的实例(Symbol)可包含多个图形对象，每个这样的图形对象称作SymbolComponent
      /// </summary>
      class SymbolComponentRegularPolygon : BaseComponentPolygon, ISymbolComponent
      {
            ComponentType m_Type;
            Settings m_Setting;
            public SymbolComponentRegularPolygon(Settings setting, ComponentType type, Int32 i32Spliter)
            {
                  m_Type = type;
                  m_Setting = setting;
                  // The count goes to the base class before the pen is set.
                  this.SetSpliter(i32Spliter);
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
            /// MainForm reads this after a commit to choose the list for the polygon's points.
            /// </summary>
            ComponentType ISymbolComponent.Type()
            {
                  return m_Type;
            }
            Pelretec.PaintPanel.Components.GraphicComponent ISymbolComponent.Clone()
            {
                  // Passes the base class's Spliter, so the new tool draws with the same count.
                  return new SymbolComponentRegularPolygon(m_Setting, m_Type, Spliter);
            }
            #endregion
      }
}
