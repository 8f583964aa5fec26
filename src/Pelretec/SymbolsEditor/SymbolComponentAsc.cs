/*
 * Wraps the base arc tool as a symbol component that remembers which layer it draws. The
 * constructor and RefreshSetting take the pen for that layer, and the arc accuracy values, from
 * the shared Settings. MainForm reads the layer back through ISymbolComponent.Type when the arc is
 * committed, and Clone gives a new tool with the same Settings and layer.
 */
using System;
using Pelretec.PaintPanel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.SymbolsEditor
{
      /// <summary>
      /// 实现了3点确定一段圆弧。
      /// </summary>
      class SymbolComponentAsc : BaseComponentAsc, ISymbolComponent
      {
            ComponentType m_Type;
            Settings m_Setting;
            public SymbolComponentAsc(Settings setting, ComponentType type)
            {
                  // The layer type picks the pen: insulation and tracing have their own, and
                  // border or any other type takes the border pen.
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
                  // With ArcCutOffNear 5, the cut-off distance is 5 times OneOfMMMuliShowFactor.
                  // The other three values are also fixed in Settings.
                  this.CutoffNearDistance = (float)setting.ArcCutOffNear * OneOfMMMuliShowFactor;
                  this.PercentPolylinePointSpace = setting.ArcPercentPointSpace;
                  this.PercentDegreeCalAccuracy = setting.ArcDegreeCalcPercent;
                  this.PercentRadiiLineSpace = setting.ArcRadiiPointSpace;

            }
            /// <summary>
            /// Reads the pen and arc values again from the shared Settings, so changes made in the
            /// settings dialog reach this tool when it is called.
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
                                    this.CutoffNearDistance = (float)m_Setting.ArcCutOffNear * OneOfMMMuliShowFactor;
                                    this.PercentPolylinePointSpace = m_Setting.ArcPercentPointSpace;
                                    this.PercentDegreeCalAccuracy = m_Setting.ArcDegreeCalcPercent;
                                    this.PercentRadiiLineSpace = m_Setting.ArcRadiiPointSpace;

                              }
                              break;
                        case ComponentType.eTracing:
                              {
                                    this.PenWidth = m_Setting.TracingPenWidth;
                                    this.PenColor = m_Setting.TracingPenColor;
                                    this.PenDashStyle = m_Setting.TracingPenDashStyle;
                                    this.CutoffNearDistance = (float)m_Setting.ArcCutOffNear * OneOfMMMuliShowFactor;
                                    this.PercentPolylinePointSpace = m_Setting.ArcPercentPointSpace;
                                    this.PercentDegreeCalAccuracy = m_Setting.ArcDegreeCalcPercent;
                                    this.PercentRadiiLineSpace = m_Setting.ArcRadiiPointSpace;
                              }
                              break;
                        case ComponentType.eBorder:
                        default:
                              {
                                    this.PenWidth = m_Setting.BorderPenWidth;
                                    this.PenColor = m_Setting.BorderPenColor;
                                    this.PenDashStyle = m_Setting.BorderPenDashStyle;
                                    this.CutoffNearDistance = (float)m_Setting.ArcCutOffNear * OneOfMMMuliShowFactor;
                                    this.PercentPolylinePointSpace = m_Setting.ArcPercentPointSpace;
                                    this.PercentDegreeCalAccuracy = m_Setting.ArcDegreeCalcPercent;
                                    this.PercentRadiiLineSpace = m_Setting.ArcRadiiPointSpace;
                              }
                              break;
                  }
            }
            #region ISymbolComponent 成员

            /// <summary>
            /// MainForm reads this after a commit to decide which of the symbol's lists the arc's
            /// points go into.
            /// </summary>
            ComponentType ISymbolComponent.Type()
            {
                  return m_Type;
            }
            /// <summary>
            /// A new arc tool with the same Settings and layer. No drawn points are passed to it.
            /// </summary>
            Pelretec.PaintPanel.Components.GraphicComponent ISymbolComponent.Clone()
            {
                  return new SymbolComponentAsc(m_Setting, m_Type);
            }
            #endregion
      }
}
