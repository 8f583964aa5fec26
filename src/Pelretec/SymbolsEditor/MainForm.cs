/*
 * Runs the symbol editor window. It loads a Symbol.asc library into a SymbolManager, lists the
 * symbols in a combo box, and lets the user draw the current symbol's points and polylines on the
 * paint panel. Toolbar buttons choose what is drawn, a point type or a layer, and with which shape
 * tool, and each choice places a new ISymbolComponent on the panel. When the panel reports a
 * finished drawing, m_paintPanel_OnDrawingCommited scales its points into m_CurrentSymbol and
 * pushes an UndoStruct. SetEditorStatus switches controls between browsing and editing, and
 * SetSave tracks unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelretec.Draft.Symbol;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PaintPanel;

namespace Pelretec.SymbolsEditor
{
      public partial class MainForm : Form
      {

            /// <summary>
            /// One undo step. Type tells which part changed, and Value holds what reverses it: the
            /// old point for start, end and spindle, a copy of the tapping-point list taken before
            /// the change, or, for a layer, the very list that was added, so that it can be removed
            /// by reference.
            /// </summary>
            private class UndoStruct
            {
                  private ComponentType m_Type;
                  private object m_Value;

                  public UndoStruct(ComponentType type)
                  {
                        this.m_Type = type;
                  }

                  public ComponentType Type
                  {
                        get { return this.m_Type; }
                        set { this.m_Type = value; }
                  }
                  public object Value
                  {
                        get { return m_Value; }
                        set { m_Value = value; }
                  }
            }
            /// <summary>
            /// The symbol shown or edited. It is set by the combo selection, New, Edit and search,
            /// and is null when nothing is selected.
            /// </summary>
            private Symbol m_CurrentSymbol;
            /// <summary>
            /// The one Settings object shared with every drawing component, the recycle view and
            /// the settings dialog.
            /// </summary>
            private Settings m_Settings = new Settings();
            private SymbolManager m_symbolManager = new SymbolManager();
            /// <summary>
            /// Last status given to SetEditorStatus. How the nested calls there leave it is
            /// described at that method.
            /// </summary>
            private EditorStatus m_CurrentStatus;
            /// <summary>
            /// Path the library was loaded from. It stays empty until a load succeeds, and an empty
            /// path makes Save ask for a file name.
            /// </summary>
            private string m_strSymbolFile = "";
            /// <summary>
            /// False while there are changes not yet written. Open, Exit and closing the window ask
            /// to save when it is false.
            /// </summary>
            private Boolean m_bSaved = true;
            /// <summary>
            /// Undo steps for the symbol being edited, newest last. The list is cleared when
            /// editing begins and when the drawing is erased.
            /// </summary>
            private LinkedList<UndoStruct> m_linkedListUndo = new LinkedList<UndoStruct>();
            /// <summary>
            /// The recycle view. It receives symbols from 'erase to recycle bin' and raises
            /// OnRecoverSymbol to give one back.
            /// </summary>
            FormView m_dlgView;


            public MainForm()
            {
                  InitializeComponent();

                  // When the rules fail to load, Close is called, and the constructor still runs
                  // to its end.
                  if (!RulesManager.Instance.LoadRules())
                  {
                        this.Close();
                  }

                  // Index 0 selects '3' in the polygon list and 'Flanges' in the type list. Index
                  // 4 of the ruler list is '25'. Setting it raises
                  // m_tSComboBoxScaleMMCount_SelectedIndexChanged, which sets the panel's
                  // HorizontalMMCount to 25 in place of the designer's 30.
                  m_tSComboBoxCricleSpliter.SelectedIndex = 0;
                  m_tSComboBoxSymbolType.SelectedIndex = 0;
                  m_tSComboBoxScaleMMCount.SelectedIndex = 4;

                  // The panel reports the cursor position, finished drawings, repaint requests and
                  // status messages through these four events.
                  this.m_paintPanel.OnCoordinateChanged += new dPosChanged(m_paintPanel_CoordinateChanged);
                  this.m_paintPanel.OnDrawingCommited += new dDrawingCommitted(m_paintPanel_OnDrawingCommited);
                  this.m_paintPanel.OnDraw += new dDrawContent(m_paintPanel_OnDraw);
                  this.m_paintPanel.OnStringMessage += new dStringMessage(m_paintPanel_OnStringMessage);
                  this.SetEditorStatus(EditorStatus.eEditorStart);
                  // Created once and kept for the life of the form, so it lasts across hiding and
                  // showing.
                  m_dlgView = new FormView(m_Settings);
                  m_dlgView.OnRecoverSymbol += new RecoverSymbol(m_dlgView_OnRecoverSymbol);
            }

            void m_paintPanel_OnStringMessage(string strInformation)
            {
                  // Status texts from the panel go to the wide left label of the status bar.
                  this.m_tSSLabelInformation.Text = strInformation;
            }

            void m_paintPanel_CoordinateChanged(float x, float y)
            {
                  // Shows both coordinates with three decimals in a field at least four wide, so
                  // 1.5 and 2 appear as '1.500, 2.000'.
                  this.m_tSSLabelPos.Text = String.Format("{0,4:#0.000}, {1,4:#0.000}", x, y);
            }
            void m_paintPanel_OnDrawingCommited(Pelretec.PaintPanel.Components.GraphicComponent obj)
            {
                  // Any committed drawing enables Undo, even one that is not a symbol component
                  // and so adds no undo step.
                  this.m_tSBtnUndo.Enabled = true;
                  if (!(obj is ISymbolComponent))
                  {
                        return;
                  }

                  // Every case records an undo step holding the value before the change and stores
                  // the new data in symbol units (panel coordinate times ScaleFactor, with Z 0).
                  // It then places a fresh tool of the same kind on the panel so the user can go
                  // on drawing.
                  ComponentType Type = (obj as ISymbolComponent).Type();
                  switch (Type)
                  {
                        case ComponentType.eStart:
                              {
                                    // A point tool's position is the last of its border points.
                                    PointF p = obj.BorderPointFs[obj.BorderPointFs.Count - 1];
                                    // With ScaleFactor 2, panel point (10, 5) becomes (20, 10, 0).
                                    GePoint3d p3 = new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0);
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = m_CurrentSymbol.Start;
                                    m_linkedListUndo.AddLast(u);
                                    m_CurrentSymbol.Start = p3;
                                    m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eStart);
                              }
                              break;
                        case ComponentType.eEnd:
                              {
                                    PointF p = obj.BorderPointFs[obj.BorderPointFs.Count - 1];
                                    GePoint3d p3 = new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0);
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = m_CurrentSymbol.End;
                                    m_linkedListUndo.AddLast(u);
                                    m_CurrentSymbol.End = p3;
                                    m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eEnd);
                              }
                              break;
                        case ComponentType.eTappingPoints:
                              {
                                    PointF p = obj.BorderPointFs[obj.BorderPointFs.Count - 1];
                                    UndoStruct u = new UndoStruct(Type);
                                    m_linkedListUndo.AddLast(u);
                                    List<GePoint3d> list = new List<GePoint3d>();
                                    list.AddRange(m_CurrentSymbol.TappingPoints);
                                    // The copy is the list before this change, and UndoLast
                                    // rebuilds TappingPoints from it.
                                    u.Value = list;
                                    // At most 9 tapping points are kept, matching the _TP1 to _TP9
                                    // keys the loader reads. At 9, the oldest point is dropped
                                    // before the new one is added, and the user is told.
                                    if (m_CurrentSymbol.TappingPoints.Count >= 9)
                                    {
                                          m_CurrentSymbol.TappingPoints.RemoveFirst();
                                          FormInformation.ShowMessage(this, "TAPPING", "创建Tapping", "一个Symbol最多有9个TappingPoints！", FormInformation.Buttons.eOK, true);
                                    }
                                    m_CurrentSymbol.TappingPoints.AddLast(new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0));
                                    m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, Type);
                              }
                              break;
                        case ComponentType.eSpindle:
                              {
                                    PointF p = obj.BorderPointFs[obj.BorderPointFs.Count - 1];
                                    GePoint3d p3 = new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0);
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = m_CurrentSymbol.Spindle;
                                    m_linkedListUndo.AddLast(u);
                                    m_CurrentSymbol.Spindle = p3;
                                    m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, Type);

                              }
                              break;
                        case ComponentType.eBorder:
                              {
                                    // The list is added to the symbol first and filled afterwards.
                                    // The same list object goes into the undo step, so UndoLast
                                    // can remove exactly this polyline.
                                    List<GePoint3d> list = new List<GePoint3d>();
                                    m_CurrentSymbol.ListBorders.Add(list);
                                    // Whatever shape was drawn, its ToArray points are stored as
                                    // one polyline in their given order.
                                    PointF[] arrPs = obj.ToArray();
                                    foreach (PointF p in arrPs)
                                    {
                                          list.Add(new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0));
                                    }
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = list;
                                    m_linkedListUndo.AddLast(u);

                                    // The next tool has the same shape and layer. A regular
                                    // polygon also needs a count in the polygon combo, and without
                                    // one no new tool is set.
                                    if (obj is SymbolComponentPloyline)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentPloyline(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentCircle)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentCircle(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentAsc)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentAsc(m_Settings, Type);
                                    }
                                    else if ((obj is SymbolComponentRegularPolygon) && m_tSComboBoxCricleSpliter.Text.Length > 0)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, Type, int.Parse(this.m_tSComboBoxCricleSpliter.Text));
                                    }
                              }
                              break;
                        case ComponentType.eInsulation:
                              {
                                    List<GePoint3d> list = new List<GePoint3d>();
                                    // Same steps as the border case, into ListInsulations.
                                    m_CurrentSymbol.ListInsulations.Add(list);
                                    PointF[] arrPs = obj.ToArray();
                                    foreach (PointF p in arrPs)
                                    {
                                          list.Add(new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0));
                                    }
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = list;
                                    m_linkedListUndo.AddLast(u);
                                    if (obj is SymbolComponentPloyline)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentPloyline(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentCircle)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentCircle(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentAsc)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentAsc(m_Settings, Type);
                                    }
                                    else if ((obj is SymbolComponentRegularPolygon) && m_tSComboBoxCricleSpliter.Text.Length > 0)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, Type, int.Parse(this.m_tSComboBoxCricleSpliter.Text));
                                    }
                              }
                              break;

                        case ComponentType.eTracing:
                              {
                                    List<GePoint3d> list = new List<GePoint3d>();
                                    // Same steps as the border case, into ListTracings.
                                    m_CurrentSymbol.ListTracings.Add(list);
                                    PointF[] arrPs = obj.ToArray();
                                    foreach (PointF p in arrPs)
                                    {
                                          list.Add(new GePoint3d(p.X * m_CurrentSymbol.ScaleFactor, p.Y * m_CurrentSymbol.ScaleFactor, 0.0));
                                    }
                                    UndoStruct u = new UndoStruct(Type);
                                    u.Value = list;
                                    m_linkedListUndo.AddLast(u);
                                    if (obj is SymbolComponentPloyline)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentPloyline(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentCircle)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentCircle(m_Settings, Type);
                                    }
                                    else if (obj is SymbolComponentAsc)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentAsc(m_Settings, Type);
                                    }
                                    else if ((obj is SymbolComponentRegularPolygon) && m_tSComboBoxCricleSpliter.Text.Length > 0)
                                    {
                                          m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, Type, int.Parse(this.m_tSComboBoxCricleSpliter.Text));
                                    }
                              }
                              break;
                  }

            }
            void m_paintPanel_OnDraw(PanelPaintGraphics g)
            {
                  this.OnDrawCurrentSymbol(g);
            }

            private void m_TSMOpen_Click(object sender, EventArgs e)
            {
                  // Yes saves through the Save As dialog. The open dialog follows whether or not
                  // that save happened, and Cancel keeps the current library open.
                  if (!m_bSaved) // 没有保存。
                  {
                        DialogResult result = MessageBox.Show(this, "当前创建的符号尚未保存到文件，打开新的符号文件时这些符号将会丢失。\n\n现在保存吗？", "Pelretec.SymbolEditor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                              return;
                        }
                        if (result == DialogResult.Yes)
                        {
                              this.SaveSymbolsToFile(true);
                        }
                  }
                  LoadSymbolsFromFile();

            }

            private void m_TSMExit_Click(object sender, EventArgs e)
            {
                  if (!m_bSaved) // 没有保存。
                  {
                        // Yes saves before closing. Cancel keeps the window open.
                        DialogResult result = MessageBox.Show(this, "当前创建的符号尚未保存到文件，现在保存吗？", "Pelretec.SymbolEditor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                              return;
                        }
                        if (result == DialogResult.Yes)
                        {
                              // Saves to the known file, or asks for a name when there is none.
                              this.SaveSymbolsToFile(false);
                        }
                  }
                  this.Close();
            }

            private void m_TSMSave_Click(object sender, EventArgs e)
            {
                  // Save writes to the file last opened when there is one. Save As always asks for
                  // a name.
                  this.SaveSymbolsToFile(false);
            }

            private void m_TSMSaveAs_Click(object sender, EventArgs e)
            {
                  this.SaveSymbolsToFile(true);
            }

            private void m_TSMSymbolGroup_Click(object sender, EventArgs e)
            {
                  // Four menu items share this handler and are told apart by sender.
                  if (sender == m_TSMNewSymbol)
                  {
                        // A null symbol asks the dialog for a new one.
                        EditSymbolForm dlg = new EditSymbolForm(null);
                        if (dlg.ShowDialog(this) == DialogResult.Cancel)
                        {
                              return;
                        }
                        m_CurrentSymbol = dlg.GetSymbol();
                        // A new symbol may not reuse an OldSKey already in the library, and every
                        // loaded symbol is checked.
                        foreach (Symbol symbol in m_symbolManager.Symbols.Values)
                        {
                              if (symbol.SKeyOld == m_CurrentSymbol.SKeyOld)
                              {
                                    MessageBox.Show(this, "已存在OldSKey为" + m_CurrentSymbol.GetId() + "的符号！", "新建符号", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                              }
                        }

                        // Entering the editing state first enables all drawing buttons. The checks
                        // below then disable the ones this symbol cannot use, so they must come
                        // after it.
                        this.SetEditorStatus(EditorStatus.eSymbolEditingBegin);
                        if (!m_CurrentSymbol.CanHaveSpindle)
                        {
                              m_tSBtnSymbolSp.Enabled = false;
                        }
                        if (!m_CurrentSymbol.CanHaveTappingPoints)
                        {
                              m_tSBtnSymbolTp.Enabled = false;
                        }
                        if (m_CurrentSymbol.MirrorType == MirrorType.eNone)
                        {
                              m_tSBtnMirrow.Enabled = false;
                        }
                        // Undo steps never reach back to another symbol.
                        this.m_linkedListUndo.Clear();

                        // Editing always starts with the start-point tool.
                        m_tSBtnSymbolStart.Checked = true;
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eStart);

                        // The recycle view is cleared when editing begins.
                        this.m_dlgView.Clear();
                  }
                  else if (sender == m_TSMEditSymbol)
                  {
                        // Edit passes the current symbol to the dialog and then edits the symbol
                        // the dialog returns, with the same setup as New.
                        EditSymbolForm dlg = new EditSymbolForm(m_CurrentSymbol);
                        if (dlg.ShowDialog(this) == DialogResult.Cancel)
                        {
                              return;
                        }
                        m_CurrentSymbol = dlg.GetSymbol();
                        this.SetEditorStatus(EditorStatus.eSymbolEditingBegin);
                        if (!m_CurrentSymbol.CanHaveSpindle)
                        {
                              m_tSBtnSymbolSp.Enabled = false;
                        }
                        if (!m_CurrentSymbol.CanHaveTappingPoints)
                        {
                              m_tSBtnSymbolTp.Enabled = false;
                        }
                        if (m_CurrentSymbol.MirrorType == MirrorType.eNone)
                        {
                              m_tSBtnMirrow.Enabled = false;
                        }
                        this.m_linkedListUndo.Clear();

                        m_tSBtnSymbolStart.Checked = true;
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eStart);

                        this.m_dlgView.Clear();
                  }
                  else if (sender == m_TSMDeleteSymbol)
                  {
                        // Reuses the toolbar delete handler, confirmation included.
                        this.m_tSBtnDeleteSymbol_Click(this.m_tSBtnDeleteSymbol, null);
                  }
                  else if (sender == m_TSMSettings)
                  {
                        SettingsForm dlg = new SettingsForm();

                        // The dialog works on the shared Settings object itself. The repaint
                        // afterwards draws the stored symbol with the new pens.
                        dlg.SetObject(m_Settings);
                        dlg.ShowDialog(this);
                        m_paintPanel.Invalidate();
                  }
            }

            private void 关于AToolStripMenuItem_Click(object sender, EventArgs e)
            {
                  AboutForm dlg = new AboutForm();
                  dlg.ShowDialog(this);
            }


            private void 擦除回收站RToolStripMenuItem_Click(object sender, EventArgs e)
            {
                  // Shows the recycle view without blocking, and only when it is hidden.
                  if (!m_dlgView.Visible)
                  {
                        this.m_dlgView.Show(this);
                  }
            }
            private void m_tSBtn_Forward_BackWard_Click(object sender, EventArgs e)
            {
                  // Forward ('<') moves to the previous item and Backward ('>') to the next. The
                  // end tests use the index before the move, so a button turns off when its move
                  // lands on the first or last item. With 5 items at index 1, Forward selects 0
                  // and disables itself. At index 3, Backward selects 4 and disables itself.
                  int iIndex = this.m_tSComboBoxSymbols.SelectedIndex;
                  if (iIndex < 0)
                  {
                        return;
                  }
                  if (sender == m_tSBtnForward)
                  {
                        // 前一个。

                        if (!this.m_tSBtnBackward.Enabled)
                        {
                              m_tSBtnBackward.Enabled = true;
                        }
                        if (iIndex <= 1)
                        {
                              this.m_tSBtnForward.Enabled = false;
                        }
                        if (iIndex > 0)
                        {
                              this.m_tSComboBoxSymbols.SelectedIndex = --iIndex;
                        }
                  }
                  else if (sender == m_tSBtnBackward)
                  {
                        // 后一个。
                        if (!this.m_tSBtnForward.Enabled)
                        {
                              m_tSBtnForward.Enabled = true;
                        }
                        if (iIndex >= (this.m_tSComboBoxSymbols.Items.Count - 2))
                        {
                              m_tSBtnBackward.Enabled = false;
                        }
                        if (iIndex < (this.m_tSComboBoxSymbols.Items.Count - 1))
                        {
                              this.m_tSComboBoxSymbols.SelectedIndex = ++iIndex;
                        }
                  }
            }

            private void OnSelectedSymbolChanged(object sender, EventArgs e)
            {
                  // Null when the selection is cleared. The panel tool is dropped so that the
                  // stored drawing is shown alone.
                  m_CurrentSymbol = m_tSComboBoxSymbols.SelectedItem as Symbol;
                  PaintCurrentSymbol();
            }
            private void m_tSTextBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
            {
                  if ('\r' == e.KeyChar)
                  {
                        // Enter is consumed so the text box does not act on it.
                        e.Handled = true;
                        // Upper-cased here because FindWeld upper-cases the keys but not the
                        // search text. It is a substring search over NewSKey and OldSKey, and an
                        // empty text selects the first symbol found.
                        String strSearch = m_tSTextBoxSearch.Text.ToUpper();
                        Symbol s = m_symbolManager.FindWeld(strSearch);
                        if (s != null)
                        {
                              // Selecting the item raises OnSelectedSymbolChanged, which makes it
                              // the current symbol.
                              m_tSComboBoxSymbols.SelectedItem = s;
                              m_tSSLabelInformation.Text = "找到1个。";
                              m_tSTextBoxSearch.Text = "";
                        }
                        else
                        {
                              m_tSSLabelInformation.Text = String.Format("未找到OldSKey='{0}'或NewSKey='{0}'的Symbol。", strSearch);
                        }
                  }
            }

            private void m_tSComboBoxScaleMMCount_SelectedIndexChanged(object sender, EventArgs e)
            {
                  // Every item in the list is a whole number, so the parse holds.
                  int iMMCount = int.Parse(m_tSComboBoxScaleMMCount.Text);
                  m_paintPanel.HorizontalMMCount = iMMCount;
            }

            private void OnTSBtnSymbolComponentsClicked(object sender, EventArgs e)
            {
                  // A point button sets a point state, which disables the shape buttons, and
                  // places a point tool. A layer button sets a layer state and places a tool of
                  // the checked shape.
                  if (sender == m_tSBtnSymbolStart)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingPtStart);
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eStart);
                  }
                  else if (sender == m_tSBtnSymbolEnd)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingPtEnd);
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eEnd);
                  }
                  else if (sender == m_tSBtnSymbolSp)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingPtSp);
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eSpindle);
                  }
                  else if (sender == m_tSBtnSymbolTp)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingPtTp);
                        m_paintPanel.GraphicComponent = new SymbolComponentPoints(m_Settings, ComponentType.eTappingPoints);
                  }
                  else if (sender == m_tSBtnSymbolBorders)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingBorder);
                        this.CreatePaintPanelGraphicComponent(ComponentType.eBorder);
                  }
                  else if (sender == m_tSBtnSymbolInsulation)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingInsulation);
                        this.CreatePaintPanelGraphicComponent(ComponentType.eInsulation);
                  }
                  else if (sender == m_tSBtnSymbolTracing)
                  {
                        SetEditorStatus(EditorStatus.eSymbolEditingTracing);
                        this.CreatePaintPanelGraphicComponent(ComponentType.eTracing);
                  }
            }


            private void CreatePaintPanelGraphicComponent(ComponentType type)
            {
                  // Arc comes before circle, and polyline is the default, which also gets its
                  // button checked. The regular polygon is not chosen here; only closing the
                  // polygon drop-down starts it.
                  if (m_tSBtnArc.Checked)
                  {
                        m_paintPanel.GraphicComponent = new SymbolComponentAsc(m_Settings, type);
                  }
                  else if (m_tSBtnCricle.Checked)
                  {
                        m_paintPanel.GraphicComponent = new SymbolComponentCircle(m_Settings, type);
                  }
                  else
                  {
                        m_tSBtnPloyline.Checked = true;
                        m_paintPanel.GraphicComponent = new SymbolComponentPloyline(m_Settings, type);
                  }
            }
            private void OnTSBtnSymbolGrpahicComponentsClicked(object sender, EventArgs e)
            {
                  // The shape buttons act as one group: all are unchecked before the clicked one
                  // is checked.
                  this.UnCheckAllSymbolGraphicComponent();
                  ToolStripButton btn = sender as ToolStripButton;
                  btn.Checked = true;

                  // The layer follows the checked layer button, with the border as default. When
                  // no layer button is checked, the border button is checked to match.
                  if (m_tSBtnSymbolInsulation.Checked)
                  {
                        this.CreatePaintPanelGraphicComponent(ComponentType.eInsulation);
                  }
                  else if (m_tSBtnSymbolTracing.Checked)
                  {
                        this.CreatePaintPanelGraphicComponent(ComponentType.eTracing);
                  }
                  else
                  {
                        m_tSBtnSymbolBorders.Checked = true;
                        this.CreatePaintPanelGraphicComponent(ComponentType.eBorder);
                  }
            }

            private void m_tSBtnCricleSpliter_DropDownClosed(object sender, EventArgs e)
            {
                  // An empty choice leaves the current tool in place.
                  if (m_tSComboBoxCricleSpliter.Text.Length == 0)
                  {
                        return;
                  }
                  // The chosen count, 3 to 20, goes to the polygon tool. The shape buttons are
                  // unchecked because the polygon has no toggle button of its own.
                  int iSpliter = int.Parse(m_tSComboBoxCricleSpliter.Text);

                  if (m_tSBtnSymbolInsulation.Checked)
                  {
                        this.UnCheckAllSymbolGraphicComponent();
                        m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, ComponentType.eInsulation, iSpliter);
                        return;
                  }
                  if (m_tSBtnSymbolTracing.Checked)
                  {
                        this.UnCheckAllSymbolGraphicComponent();
                        m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, ComponentType.eTracing, iSpliter);
                        return;
                  }
                  this.UnCheckAllSymbolGraphicComponent();
                  m_tSBtnSymbolBorders.Checked = true;
                  m_paintPanel.GraphicComponent = new SymbolComponentRegularPolygon(m_Settings, ComponentType.eBorder, iSpliter);
            }

            private void m_tSBtnUndo_Click(object sender, EventArgs e)
            {
                  // Reverts one step and repaints.
                  UndoLast();
                  m_paintPanel.Invalidate();
            }
            private void m_tSBtnCommit_Click(object sender, EventArgs e)
            {
                  try
                  {
                        // CheckBeforCommitted returns false when the user declines a warning and
                        // throws on errors. Both that throw and any error below end in the message
                        // box.
                        if (!CheckBeforCommitted())
                        {
                              return;
                        }

                        Symbol symbol = m_CurrentSymbol;
                        // A symbol already in the library is removed by its id, and every symbol
                        // is then stored under GetId().
                        if (m_symbolManager.Symbols.ContainsValue(symbol))
                        {
                              m_symbolManager.Symbols.Remove(symbol.GetId());
                        }
                        m_symbolManager.Symbols[symbol.GetId()] = symbol;

                        // The item is removed and added again, so a committed symbol always ends
                        // up last in the combo list and selected. (Removing the selected item may
                        // raise the selection change, which empties m_CurrentSymbol; the symbol
                        // held here is the one added.)
                        int iIndex = m_tSComboBoxSymbols.Items.IndexOf(m_CurrentSymbol);
                        if (iIndex >= 0)
                        {
                              m_tSComboBoxSymbols.Items.Remove(symbol);
                        }

                        iIndex = m_tSComboBoxSymbols.Items.Add(symbol);
                        this.m_tSComboBoxSymbols.SelectedIndex = iIndex;

                        // Leaves editing mode and marks the library as unsaved.
                        this.SetEditorStatus(EditorStatus.eSymbolFileLoaded);
                        this.SetSave(true);

                  }
                  catch (Exception ex)
                  {
                        MessageBox.Show(this, ex.Message, "Pelretec.SymbolEditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
            }

            private void m_tSBtnClear_Click(object sender, EventArgs e)
            {
                  if (m_CurrentSymbol == null)
                  {
                        return;
                  }

                  DialogResult result = MessageBox.Show(this, "擦除图形后您必须重新绘制所有的。确定执行该操作吗？", "Pelretec.SymbolEditor", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                  if (result != DialogResult.OK)
                  {
                        return;
                  }
                  // Erasing cannot be undone: the undo history is dropped and Undo is disabled
                  // before the drawing is reset.
                  this.m_linkedListUndo.Clear();
                  m_tSBtnUndo.Enabled = false;

                  // Only the drawing parts are reset, and the keys and header values stay.
                  m_CurrentSymbol.ResetGraphics();

            }


            private void m_tSSymbolClearTo回收站_Click(object sender, EventArgs e)
            {
                  // The symbol is passed to the recycle view before its drawing is reset. The undo
                  // history is kept here.
                  m_dlgView.AddDelete(m_CurrentSymbol);
                  m_CurrentSymbol.ResetGraphics();
                  if (!m_dlgView.Visible)
                  {
                        m_dlgView.Show();
                  }
            }

            private void SetSave(Boolean bNeedSave)
            {
                  // True marks unsaved changes: Save and Save As become available and the title
                  // gets an asterisk. False marks the library saved, and the menu items stay as
                  // they are.
                  if (bNeedSave)
                  {
                        this.m_TSMSave.Enabled = true;
                        this.m_TSMSaveAs.Enabled = true;
                        m_bSaved = false;

                        this.Text = "Pdmax符号编辑器*";
                  }
                  else
                  {
                        m_bSaved = true;
                        this.Text = "Pdmax符号编辑器";
                  }
            }

            private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
            {
                  // Asks only when the user closes the window, not for system shutdown or other
                  // close reasons.
                  if (e.CloseReason == CloseReason.UserClosing)
                  {
                        if (!m_bSaved)
                        {
                              DialogResult result = MessageBox.Show(this, "当前创建的符号尚未保存到文件，现在保存吗？", "Pelretec.SymbolEditor"
                                                                   , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                              if (result == DialogResult.Cancel)
                              {
                                    e.Cancel = true;
                                    return;
                              }
                              if (result == DialogResult.Yes)
                              {
                                    SaveSymbolsToFile(false);
                                    // Closing is stopped when the save did not complete (dialog
                                    // cancelled or write failed) while there is something to save.
                                    // With an empty library the save does nothing and closing goes
                                    // on.
                                    e.Cancel = !m_bSaved && m_symbolManager.Symbols.Count > 0;
                              }
                        }
                  }
            }

            void m_dlgView_OnRecoverSymbol(Symbol symbol)
            {
                  // Only a symbol with the current symbol's OldSKey is restored, and into the
                  // current object itself, so the combo item and dictionary entry stay the same.
                  // CopyData also makes the current symbol share the recovered symbol's lists.
                  if (m_CurrentSymbol == null || m_CurrentSymbol.SKeyOld != symbol.SKeyOld)
                  {
                        return;
                  }
                  m_CurrentSymbol.CopyData(symbol);
                  m_paintPanel.Invalidate();
            }
            private void m_tSBtnDeleteSymbol_Click(object sender, EventArgs e)
            {
                  if (m_CurrentSymbol == null)
                  {
                        return;
                  }
                  DialogResult result = MessageBox.Show(this, "确定删除\"" + this.m_CurrentSymbol.ToString() + "\"吗？", "Pdmax符号编辑器-删除符号", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                  if (result == DialogResult.OK)
                  {
                        // Removed from the dictionary by id and from the combo by reference. The
                        // selection stays at the same index, or moves back one when the last item
                        // went. With 3 items, deleting index 2 selects index 1. Deleting the only
                        // item sets -1 and clears the selection.
                        m_symbolManager.Symbols.Remove(m_CurrentSymbol.GetId());
                        int iIndex = m_tSComboBoxSymbols.SelectedIndex;
                        m_tSComboBoxSymbols.Items.Remove(m_CurrentSymbol);
                        if (iIndex >= m_tSComboBoxSymbols.Items.Count)
                        {
                              iIndex--;
                        }
                        m_tSComboBoxSymbols.SelectedIndex = iIndex;
                        SetSave(true);
                  }

            }

            private void m_tSBtnCancelSymEdit_Click(object sender, EventArgs e)
            {
                  // Reached only while editing, since the cancel button is visible only in the
                  // editing state.
                  DialogResult result = MessageBox.Show(this, "取消对符号\"" + this.m_CurrentSymbol.ToString() + "\"吗？\n\n（取消后您对该符号的修改将消失。）", "取消符号编辑", MessageBoxButtons.YesNo);
                  if (result == DialogResult.Yes)
                  {
                        SetEditorStatus(EditorStatus.eSymbolFileLoaded);
                        // UndoAll reverses every drawing step since editing began, newest first.
                        // Values changed in the symbol dialog have no undo steps.
                        UndoAll();
                        m_paintPanel.Invalidate();
                  }
            }

            protected void OnDrawCurrentSymbol(PanelPaintGraphics g)
            {
                  if (m_CurrentSymbol == null)
                  {
                        return;
                  }
                  // A scale of 0 or less is drawn as 1, so the divisions below stay finite.
                  float fScale = (float)m_CurrentSymbol.ScaleFactor;
                  if (fScale <= 0f)
                  {
                        fScale = 1f;
                  }

                  RectangleF rect = new RectangleF();
                  // One pen is set up again for each part and disposed at the end of the repaint.
                  Pen pen = new Pen(Color.Green);
                  pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;

                  // 外形
                  pen.Color = m_Settings.BorderPenColor;
                  pen.Width = m_Settings.BorderPenWidth;
                  pen.DashStyle = m_Settings.BorderPenDashStyle;
                  foreach (List<GePoint3d> list in m_CurrentSymbol.ListBorders)
                  {
                        // A polyline needs two points to draw, so shorter lists are skipped.
                        if (list.Count < 2)
                        {
                              continue;
                        }
                        PointF[] arrPs = new PointF[list.Count];
                        for (int iPoint = 0; iPoint < list.Count; iPoint++)
                        {
                              GePoint3d p3 = list[iPoint];
                              // Stored symbol units go back to panel units, so (20, 10) with scale
                              // 2 is drawn at (10, 5).
                              arrPs[iPoint] = new PointF((float)p3.X / fScale, (float)p3.Y / fScale);
                        }
                        g.DrawLines(pen, arrPs);
                  }

                  // 保温层
                  pen.Color = m_Settings.InsulationPenColor;
                  pen.Width = m_Settings.InsulationPenWidth;
                  pen.DashStyle = m_Settings.InsulationPenDashStyle;
                  foreach (List<GePoint3d> list in m_CurrentSymbol.ListInsulations)
                  {
                        if (list.Count < 2)
                        {
                              continue;
                        }
                        PointF[] arrPs = new PointF[list.Count];
                        for (int iPoint = 0; iPoint < list.Count; iPoint++)
                        {
                              GePoint3d p3 = list[iPoint];
                              arrPs[iPoint] = new PointF((float)p3.X / fScale, (float)p3.Y / fScale);
                        }
                        g.DrawLines(pen, arrPs);
                  }

                  // 伴热层
                  pen.Color = m_Settings.TracingPenColor;
                  pen.Width = m_Settings.TracingPenWidth;
                  pen.DashStyle = m_Settings.TracingPenDashStyle;
                  foreach (List<GePoint3d> list in m_CurrentSymbol.ListTracings)
                  {
                        if (list.Count < 2)
                        {
                              continue;
                        }
                        PointF[] arrPs = new PointF[list.Count];
                        for (int iPoint = 0; iPoint < list.Count; iPoint++)
                        {
                              GePoint3d p3 = list[iPoint];
                              arrPs[iPoint] = new PointF((float)p3.X / fScale, (float)p3.Y / fScale);
                        }
                        g.DrawLines(pen, arrPs);
                  }

                  pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                  // 起点
                  if (m_CurrentSymbol.Start.Z >= 0.0)
                  {
                        // Start, Spindle and End are drawn only when Z is 0 or more, which leaves
                        // out a spindle still holding its -1 mark. The circle's rect is placed at
                        // X − r and Y + r, so Start (20, 10) with scale 2 and radius 10 gives a
                        // rect at (0, 15) sized 20 × 20.
                        pen.Width = m_Settings.LineWidth;
                        pen.Color = m_Settings.ColorStartPoint;
                        rect.Location = new PointF((float)m_CurrentSymbol.Start.X / fScale - m_Settings.RadiiStartPoint, (float)m_CurrentSymbol.Start.Y / fScale + m_Settings.RadiiStartPoint);
                        rect.Width = rect.Height = m_Settings.RadiiStartPoint * 2f;
                        g.DrawEllipse(pen, rect);
                  }

                  // Tapping Points
                  rect.Width = rect.Height = m_Settings.RadiiTappingPoints * 2f;
                  // Tapping points have no Z test, and each gets a circle of RadiiTappingPoints.
                  pen.Color = m_Settings.ColorTappingPoints;
                  foreach (GePoint3d p3 in m_CurrentSymbol.TappingPoints)
                  {
                        rect.Location = new PointF((float)p3.X / fScale - m_Settings.RadiiTappingPoints, (float)p3.Y / fScale + m_Settings.RadiiTappingPoints);
                        g.DrawEllipse(pen, rect);
                  }

                  // 手柄连接点
                  if (m_CurrentSymbol.Spindle.Z >= 0.0)
                  {
                        rect.Location = new PointF((float)m_CurrentSymbol.Spindle.X / fScale - m_Settings.RadiiSpindlePoint, (float)m_CurrentSymbol.Spindle.Y / fScale + m_Settings.RadiiSpindlePoint);
                        rect.Width = rect.Height = m_Settings.RadiiSpindlePoint * 2f;
                        pen.Color = m_Settings.ColorSpindlePoint;
                        g.DrawEllipse(pen, rect);
                  }

                  // 终点
                  if (m_CurrentSymbol.End.Z >= 0.0)
                  {
                        rect.Location = new PointF((float)m_CurrentSymbol.End.X / fScale - m_Settings.RadiiEndPoint, (float)m_CurrentSymbol.End.Y / fScale + m_Settings.RadiiEndPoint);
                        rect.Width = rect.Height = m_Settings.RadiiEndPoint * 2f;
                        pen.Color = m_Settings.ColorEndPoint;
                        g.DrawEllipse(pen, rect);
                  }
                  pen.Dispose();
            }

            protected void PaintCurrentSymbol()
            {
                  // With the tool dropped, only the stored symbol is drawn, through OnDraw.
                  m_paintPanel.GraphicComponent = null;
                  m_paintPanel.Invalidate();
            }

            protected void LoadSymbolsFromFile()
            {
                  try
                  {
                        // Any exception from the dialog is swallowed here, and OpenSymbolFromFile
                        // shows its own errors.
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Multiselect = false;
                        dlg.Title = "EvtaTro 打开符号文件";
                        dlg.Filter = "符号文件(*asc)|*.asc||";
                        if (dlg.ShowDialog(this) != DialogResult.OK)
                        {
                              return;
                        }
                        OpenSymbolFromFile(dlg.FileName);
                  }
                  catch (Exception)
                  {
                  }
            }

            public void OpenSymbolFromFile(string strFile)
            {
                  try
                  {
                        // The dictionary and the path are cleared before loading. The path is set
                        // only after the load returns, so a failed load leaves no known file and
                        // the next Save asks for a name.
                        m_symbolManager.Symbols.Clear();
                        m_strSymbolFile = "";
                        m_symbolManager.LoadSymbolsASC(strFile);
                        m_strSymbolFile = strFile;

                        // The combo lists the symbols in the dictionary's enumeration order.
                        // Selecting index 0 makes the first one current through
                        // OnSelectedSymbolChanged.
                        m_tSComboBoxSymbols.Items.Clear();
                        foreach (Symbol symbol in m_symbolManager.Symbols.Values)
                        {
                              m_tSComboBoxSymbols.Items.Add(symbol);
                        }
                        m_tSComboBoxSymbolType.SelectedIndex = 0;
                        if (m_tSComboBoxSymbols.Items.Count > 0)
                        {
                              m_tSComboBoxSymbols.SelectedIndex = 0;
                        }
                        SetEditorStatus(EditorStatus.eSymbolFileLoaded);
                  }
                  catch (Exception ex)
                  {
                        // Parse and file errors from LoadSymbolsASC are shown here.
                        MessageBox.Show(ex.Message);
                  }
            }

            /// <summary>
            /// With an empty library nothing happens, and no dialog appears. Save As, or having no
            /// known file, opens a dialog; cancelling it leaves the library marked unsaved.
            /// Otherwise the file last opened is overwritten. A failed write shows its message and
            /// leaves the library marked unsaved.
            /// </summary>
            protected void SaveSymbolsToFile(Boolean bSaveAs)
            {
                  if (m_symbolManager.Symbols.Count == 0)
                  {
                        return;
                  }
                  string strFile = m_strSymbolFile;
                  if (bSaveAs || strFile.Length == 0)
                  {
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Filter = "符号文件(*.asc)|*.asc||";
                        // The dialog asks before replacing an existing file. Saving under another
                        // name leaves m_strSymbolFile as it was.
                        dlg.OverwritePrompt = true;
                        if (dlg.ShowDialog(this) == DialogResult.Cancel)
                        {
                              return;
                        }
                        strFile = dlg.FileName;
                  }
                  try
                  {
                        m_symbolManager.SaveAs(strFile);
                        SetSave(false);
                  }
                  catch (Exception ex)
                  {
                        MessageBox.Show(ex.Message);
                  }
            }

            private void UnCheckAllSymbolComponent()
            {
                  // Unchecks the seven part buttons, points and layers alike.
                  m_tSBtnSymbolStart.Checked = false;
                  m_tSBtnSymbolEnd.Checked = false;
                  m_tSBtnSymbolSp.Checked = false;
                  m_tSBtnSymbolTp.Checked = false;
                  m_tSBtnSymbolBorders.Checked = false;
                  m_tSBtnSymbolInsulation.Checked = false;
                  m_tSBtnSymbolTracing.Checked = false;
            }

            /// <summary>
            /// Unchecks the arc, circle and polyline buttons, and the polygon drop-down is not
            /// touched.
            /// </summary>
            private void UnCheckAllSymbolGraphicComponent()
            {
                  m_tSBtnArc.Checked = false;
                  m_tSBtnCricle.Checked = false;
                  m_tSBtnPloyline.Checked = false;
            }

            private void EnableAllSymbolGraphicComponent(Boolean bEnable)
            {
                  // Enables or disables the shape tools, the polygon drop-down included.
                  m_tSBtnArc.Enabled = bEnable;
                  m_tSBtnCricle.Enabled = bEnable;
                  m_tSBtnPloyline.Enabled = bEnable;
                  m_tSBtnCricleSpliter.Enabled = bEnable;
            }

            private void SetEditorStatus(EditorStatus status)
            {
                  // Asking for the current status again does nothing.
                  if (m_CurrentStatus == status)
                  {
                        return;
                  }
                  m_CurrentStatus = status;
                  switch (status)
                  {
                        // The base state: browsing and editing controls are off, the panel takes
                        // no input and the cancel button is hidden.
                        case EditorStatus.eEditorStart:
                              m_tSBtnBackward.Enabled = false;
                              m_tSBtnCommit.Enabled = false;
                              m_tSBtnClear.Enabled = false;
                              m_tSBtnForward.Enabled = false;
                              m_tSBtnIsoMode.Enabled = false;
                              m_tSBtnSearch.Enabled = false;
                              m_tSBtnSymbolBorders.Enabled = false;
                              m_tSBtnSymbolEnd.Enabled = false;
                              m_tSBtnSymbolInsulation.Enabled = false;
                              m_tSBtnSymbolSp.Enabled = false;
                              m_tSBtnSymbolStart.Enabled = false;
                              m_tSBtnSymbolTp.Enabled = false;
                              m_tSBtnSymbolTracing.Enabled = false;
                              m_tSBtnUndo.Enabled = false;
                              m_TSMDeleteSymbol.Enabled = false;
                              m_TSMEditSymbol.Enabled = false;
                              m_TSMSave.Enabled = false;
                              m_TSMSaveAs.Enabled = false;
                              m_tSComboBoxSymbols.Enabled = false;
                              EnableAllSymbolGraphicComponent(false);
                              m_paintPanel.Enabled = false;
                              m_tSBtnDeleteSymbol.Enabled = false;
                              m_tSBtnCancelSymEdit.Visible = false;
                              break;
                        case EditorStatus.eSymbolFileLoaded:
                              // Both states below start from eEditorStart and then turn their own
                              // controls on. The nested call leaves m_CurrentStatus at
                              // eEditorStart rather than at the status asked for, so the guard
                              // above does not stop a repeat of these two states, and a later
                              // eEditorStart request is skipped.
                              SetEditorStatus(EditorStatus.eEditorStart);
                              m_tSBtnIsoMode.Enabled = true;
                              m_tSBtnBackward.Enabled = true;
                              m_tSBtnSearch.Enabled = true;
                              m_TSMDeleteSymbol.Enabled = true;
                              m_TSMEditSymbol.Enabled = true;
                              m_tSComboBoxSymbols.Enabled = true;
                              m_tSComboBoxSymbolType.Enabled = true;
                              m_tSBtnDeleteSymbol.Enabled = true;
                              break;
                        case EditorStatus.eSymbolEditingBegin:
                              SetEditorStatus(EditorStatus.eEditorStart);
                              // Editing turns on commit, erase, every point and layer button and
                              // the shape tools. Undo stays off until something is drawn.
                              m_tSBtnCommit.Enabled = true;
                              m_tSBtnClear.Enabled = true;
                              m_tSBtnIsoMode.Enabled = true;
                              m_tSBtnSymbolBorders.Enabled = true;
                              m_tSBtnSymbolEnd.Enabled = true;
                              m_tSBtnSymbolInsulation.Enabled = true;
                              m_tSBtnSymbolSp.Enabled = true;
                              m_tSBtnSymbolStart.Enabled = true;
                              m_tSBtnSymbolTp.Enabled = true;
                              m_tSBtnSymbolTracing.Enabled = true;
                              m_tSBtnUndo.Enabled = false;
                              m_tSBtnCancelSymEdit.Visible = true;
                              UnCheckAllSymbolComponent();
                              UnCheckAllSymbolGraphicComponent();
                              EnableAllSymbolGraphicComponent(true);
                              m_paintPanel.Enabled = true;
                              break;
                        case EditorStatus.eSymbolEditingPtStart:
                              // Point states uncheck the other part buttons and turn the shape
                              // tools off, since a point has no shape.
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(false);
                              m_tSBtnSymbolStart.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingPtEnd:
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(false);
                              m_tSBtnSymbolEnd.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingPtSp:
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(false);
                              m_tSBtnSymbolSp.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingPtTp:
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(false);
                              m_tSBtnSymbolTp.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingBorder:
                              // Layer states keep the shape tools on.
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(true);
                              m_tSBtnSymbolBorders.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingInsulation:
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(true);
                              m_tSBtnSymbolInsulation.Checked = true;
                              break;
                        case EditorStatus.eSymbolEditingTracing:
                              UnCheckAllSymbolComponent();
                              EnableAllSymbolGraphicComponent(true);
                              m_tSBtnSymbolTracing.Checked = true;
                              break;
                  }
            }

            private void UndoLast()
            {
                  // With no step left there is nothing to revert.
                  if (m_linkedListUndo.Count == 0)
                  {
                        return;
                  }
                  UndoStruct u = m_linkedListUndo.Last.Value;
                  m_linkedListUndo.RemoveLast();
                  // Undo turns off once the last step is gone.
                  if (m_linkedListUndo.Count == 0)
                  {
                        m_tSBtnUndo.Enabled = false;
                  }

                  switch (u.Type)
                  {
                        case ComponentType.eStart:
                              // Points get their old value back, tapping points are rebuilt from
                              // the saved copy, and a layer polyline is removed from its list by
                              // reference. List.Remove finds it that way because List<T> does not
                              // override Equals.
                              m_CurrentSymbol.Start = (GePoint3d)u.Value;
                              break;
                        case ComponentType.eEnd:
                              m_CurrentSymbol.End = (GePoint3d)u.Value;
                              break;
                        case ComponentType.eSpindle:
                              m_CurrentSymbol.Spindle = (GePoint3d)u.Value;
                              break;
                        case ComponentType.eTappingPoints:
                              m_CurrentSymbol.TappingPoints.Clear();
                              foreach (GePoint3d p3 in (List<GePoint3d>)u.Value)
                              {
                                    m_CurrentSymbol.TappingPoints.AddLast(p3);
                              }
                              break;
                        case ComponentType.eBorder:
                              m_CurrentSymbol.ListBorders.Remove((List<GePoint3d>)u.Value);
                              break;
                        case ComponentType.eInsulation:
                              m_CurrentSymbol.ListInsulations.Remove((List<GePoint3d>)u.Value);
                              break;
                        case ComponentType.eTracing:
                              m_CurrentSymbol.ListTracings.Remove((List<GePoint3d>)u.Value);
                              break;
                  }
            }

            private void UndoAll()
            {
                  // Reverts newest first until the list is empty, bringing the symbol back to how
                  // it was when editing began.
                  while (m_linkedListUndo.Count > 0)
                  {
                        UndoLast();
                  }
            }

            protected Boolean CheckBeforCommitted()
            {
                  // Hard errors throw with a message for m_tSBtnCommit_Click to show. Missing
                  // start or end points only warn, and Cancel on a warning returns false.
                  if (m_CurrentSymbol.SKeyOld == null || m_CurrentSymbol.SKeyOld.Length == 0)
                  {
                        throw new Exception("符号(Symbol)的OldSKey不能为空！");
                  }

                  if (m_CurrentSymbol.Start.Z < 0.0)
                  {
                        String strMessage = "\t没有指定符号的'起点'，如果是编辑轴测图符号，必须指定'起点'。\n\n\t确定继续保存吗？";
                        if (FormInformation.ShowMessage(this, "SP", strMessage) == DialogResult.Cancel)
                        {
                              return false;
                        }
                  }

                  if (m_CurrentSymbol.End.Z < 0.0)
                  {
                        String strMessage = "\t没有指定符号的'终点'，如果是编辑轴测图符号，必须指定'终点'。\n\n\t确定继续保存吗？";
                        if (FormInformation.ShowMessage(this, "EP", strMessage) == DialogResult.Cancel)
                        {
                              return false;
                        }
                  }

                  // A named spindle symbol needs a spindle point, since CreateSpindle moves the
                  // spindle geometry onto it.
                  if (m_CurrentSymbol.SKeySpindle.Length > 0 && m_CurrentSymbol.Spindle.Z < 0.0)
                  {
                        throw new Exception("已经为当前编辑的符号指定了手柄，但未指定手柄连接点！");
                  }

                  // Start must not lie right of End: Start.X 5 with End.X 3 throws, while equal X
                  // values pass.
                  if (m_CurrentSymbol.End.X < m_CurrentSymbol.Start.X)
                  {
                        throw new Exception("起始点必须在终点的左边或在同一条垂直的直线上！");
                  }
                  return true;
            }
      }
}
