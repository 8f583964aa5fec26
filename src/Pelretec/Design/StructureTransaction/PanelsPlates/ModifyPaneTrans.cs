/*
 * Runs an interactive plate-editing session: the user picks a Pane, then a prompt loop on that
 * pane moves, deletes or inserts outline vertices, sets vertex radius, changes thickness or
 * alignment, and adds or removes box and cylinder holes. Every change goes through
 * CommonTransInterface as a clone-and-replace, create or delete call, and after each success the
 * pane is redrawn and commandCount grows by one. commandCount is reset for each selected pane and
 * gates Undo, which calls the module's CommandManager. m_trans and m_pane are set in ModifyPanels
 * before any helper runs, because all helpers convert points through m_trans and redraw m_pane.
 * Any failure throws, which ends the whole session in Start with a message box.
 */
using System;
using System.Linq;

using Pelretec;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.CommonTransaction;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;

namespace Pelretec.Design.StructureTransaction.PanelsPlates
{
    /***
     * 修改板功能
     * 可以选择板
     * 移动板的顶点
     * 插入顶点，删除顶点
     * 修改板的高度
     * 开洞
     * */
    class ModifyPaneTrans
    {
        /// <summary>
        /// Editor and graphic space are read once from the current document at construction, so the
        /// whole session stays bound to that document.
        /// </summary>
        readonly IEditor Editor;
        readonly IGraphicSpace m_graphicSpace;
        /// <summary>
        /// Built fresh in ModifyPanels for each selected pane; every helper converts CAD picks
        /// through it, so helpers must only run after ModifyPanels has set it.
        /// </summary>
        Transform m_trans;
        Pane m_pane;
        /// <summary>
        /// Counts successful edits on the current pane: reset to zero per pane, raised after each
        /// successful change, lowered by Undo, so Undo never steps back past the edits made since
        /// this pane was picked.
        /// </summary>
        int commandCount;
        public ModifyPaneTrans()
        {
            Editor = Application.DocumentManager.CurrentDocument.Editor;
            m_graphicSpace = Editor.Document.GraphicSpace;
        }

        public void Start()
        {
            // An exception from any helper, such as a failed edit or a pane without enough
            // vertices, ends the selection loop and is only reported by message box.
            try
            {
                Pane pane = SelectPane();
                // The loop stops when the pick is cancelled or the picked object is not a Pane,
                // since the as cast then yields null.
                while (pane != null)
                {
                    m_pane = pane;
                    ModifyPanels();
                    pane = SelectPane();
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        private Pane SelectPane()
        {
            PromptEntityResult res = Editor.GetEntity("\n请选择板");
            if (res.Status == PromptStatus.OK)
            {
                return res.PickObject as Pane;
            }
            return null;
        }

        private void ModifyPanels()
        {
            Ploo ploo = null;
            // The first Ploo child is taken as the outline whose children are the vertices; any
            // later Ploo children are ignored.
            foreach (NodeObject so in m_pane.SubObjects)
            {
                if (so is Ploo)
                {
                    ploo = so as Ploo;
                    break;
                }
            }
            // Fewer than three vertices cannot form an outline, so such a pane is refused before
            // any transform or prompt is set up.
            if (ploo == null || ploo.SubObjects.Count < 3)
            {
                throw new Exception("不包含任何顶点的板 无法修改");
            }
            // Maps between CAD coordinates and the pane's own coordinates; every point picked
            // below is converted through it.
            m_trans = new Transform(m_pane);
            commandCount = 0;
            while (true)
            {
                Editor.SetFocusToCad();
                PromptPointOptions prpo = new PromptPointOptions("\n" +"选择板的顶点(指定一点)"+"[修改厚度(D)/开洞(H)]");
                // The undo hint appears only once something can be undone, but Z is always
                // accepted as a keyword; Undo ignores it while the count is zero.
                if (commandCount > 0)
                {
                    prpo.Message += "[恢复上一次操作(Z)]";
                }
                prpo.Keywords.Add("Z");
                prpo.Keywords.Add("D");
                prpo.Keywords.Add("H");
                PromptPointResult res = Editor.GetPoint(prpo);
                // After a keyword action the loop prompts again; an OK pick that hits no vertex
                // also re-prompts; any other status leaves the loop and returns to pane selection.
                if (res.Status == PromptStatus.Keyword)
                {
                    if (res.StringResult.ToLower() == "z")
                    {
                        /***
                         * 撤销*/
                        Undo();
                    }
                    else if (res.StringResult.ToLower() == "d")
                    {
                        /***
                         * 修改厚度*/
                        PlooHeight(ploo);
                    }
                    else if (res.StringResult.ToLower() == "h")
                    {
                        /****
                         * 开洞*/
                        ProcessHole();
                    }
                }
                else if (res.Status == PromptStatus.OK)
                {
                    StructVertex vert = FindVert(res.Value, ploo);
                    if (vert != null)
                    {
                        prpo = new PromptPointOptions("\n" + "移动顶点(指定一点)" + "[删除顶点(D)/插入顶点(C)/修改弧度(R)]:");
                        prpo.AllowArbitraryInput = true;
                        prpo.UseBasePoint = true;
                        // The vertex position is converted back to CAD space so the rubber band
                        // starts at the chosen vertex.
                        prpo.BasePoint = m_trans.PelretecPointToCad(vert.Pos);
                        res = Editor.GetPoint(prpo);

                        if (res.Status == PromptStatus.Keyword)
                        {
                            string keyWord = res.StringResult.ToLower();
                            if (keyWord == "d")
                            {
                                DeleteVert(vert);
                            }
                            else if (keyWord == "c")
                            {
                                InsertVert(vert);
                            }
                            else if (keyWord == "r")
                            {
                                RadiusVert(vert);
                            }
                        }
                        else if (res.Status == PromptStatus.Cancel)
                        {
                            // Cancelling the second prompt ends editing of this pane, while an
                            // unrecognised keyword just returns to the vertex prompt.
                            break;
                        }
                        else if (res.Status == PromptStatus.OK)
                        {
                            ModifyVert(vert, res.Value);
                        }

                    }
                  
                }
                else
                {
                    break;
                }
            }
        }
 
        private StructVertex FindVert(GePoint3d point, Ploo ploo)
        {
            // Tolerance in pane units for matching a pick to a vertex.
            const double m_moveError = 0.001;
            StructVertex vert = null;

            // The pick is converted first so distances are measured in the same space as vertex
            // positions.
            point = m_trans.CadPointToPelretec(point);
            for (int i = 0; i < ploo.SubObjects.Count; i++)
            {
                GePoint3d pos = (ploo.SubObjects[i] as StructVertex).Pos;
                double length = pos.DistanceTo(point);
                // A vertex matches when the pick lies within tolerance of it, or when the pick's
                // distance from it equals the ploo height within tolerance; the first match in
                // list order wins.
                if (length < m_moveError || Math.Abs(length - ploo.Height) < m_moveError)
                {
                    vert = ploo.SubObjects[i] as StructVertex;
                    break;
                }
            }
            return vert;
        }
  
        /***
         * 修改顶点*/
        private void ModifyVert(StructVertex vert, GePoint3d point)
        {
            // Editing a clone and handing both to ModifyNodeBy routes the change through the
            // command framework that Undo later reverses.
            StructVertex newVert = vert.Clone() as StructVertex;
            // Converted with the ZisZero variant, whereas FindVert and InsertVert use
            // CadPointToPelretec.
            newVert.Pos = m_trans.CadPointToPelretecZisZero(point);
            if (CommonTransInterface.ModifyNodeBy(vert, newVert, true))
            {
                m_pane.Show(m_graphicSpace);
                commandCount++;
            }
            else
            {
                throw new Exception("修改顶点失败");
            }
        }
     
        /***
         * 删除顶点*/
        private void DeleteVert(StructVertex vert)
        {
            // The vertex is removed from its owner, which is the ploo the vertex was found in.
            if (CommonTransInterface.DeleteNodeFromParent(vert, vert.Owner, true))
            {
                m_pane.Show(m_graphicSpace);
                commandCount++;
            }
            else
            {
                throw new Exception("删除顶点失败");
            }
        }
      
        /***
         * 插入顶点*/
        private void InsertVert(StructVertex vert)
        {
            PromptPointOptions prpo = new PromptPointOptions("\n" + "插入顶点(指定一点)");
            prpo.AllowArbitraryInput = true;
            prpo.UseBasePoint = true;
            prpo.BasePoint = m_trans.PelretecPointToCad(vert.Pos);
            PromptPointResult result = Editor.GetPoint(prpo);
            if (result.Status != PromptStatus.OK)
            {
                return;
            }
            StructVertex newVert = new StructVertex();
            // A new vertex gets the PAVE type and, unlike the other edits, is built from scratch
            // rather than cloned.
            newVert.Type = PdmsTypeManager.PAVE;
            newVert.Pos = m_trans.CadPointToPelretec(result.Value);
            // The new vertex goes right after the picked one in the owner's list: picking the
            // vertex at index 2 inserts at index 3.
            int index = vert.Owner.SubObjects.IndexOf(vert) + 1;

            if (CommonTransInterface.InsertNodeByIndex(newVert, vert.Owner, index, true))
            {
                m_pane.Show(m_graphicSpace);
                commandCount++;
            }
            else
            {
                throw new Exception("插入顶点失败");
            }
        }

        /* 
    * 修改半径*/
        private void RadiusVert(StructVertex vert)
        {
            PromptDoubleOptions prdo = new PromptDoubleOptions("\n输入半径:");
            prdo.AllowZero = false;
            // Zero is refused but negative values are allowed, and the sign is stored in Fradius
            // unchanged.
            prdo.AllowNegative = true;
            PromptDoubleResult result = Editor.GetDouble(prdo);
            if (result.Status != PromptStatus.OK)
            {
                return;
            }

            StructVertex cloneVert = vert.Clone() as StructVertex;

            cloneVert.Fradius = result.Value;
            if (CommonTransInterface.ModifyNodeBy(vert, cloneVert, true))
            {
                m_pane.Show(m_graphicSpace);
                commandCount++;
            }
            else
            {
                throw new Exception("修改顶点失败");
            }
        }

        private void Undo()
        {
            if (commandCount > 0)
            {
                // The count guard keeps this from undoing commands made before the current pane
                // was selected.
                m_pane.GetModule().CommandManager.Undo();
                m_pane.Show(m_graphicSpace);
                commandCount--;
            }
        }
        private void PlooHeight(Ploo ploo)
        {
            Ploo newPloo = ploo.Clone() as Ploo;
            // The ploo and any resized hole primitives are collected in one operation applied by a
            // single ModifyMultiNode call, so commandCount rises by one for the whole batch.
            MultiModifyOperate op = new MultiModifyOperate();
            op.Add(ploo, newPloo, true);
            PromptDoubleOptions prdo = new PromptDoubleOptions(
                "\n输入厚度[修改厚度位置 上(T)/中(C)/下(B)]:");
            prdo.AllowZero = false;
            prdo.AllowNegative = true;
            prdo.Keywords.Add("T");
            prdo.Keywords.Add("B");
            prdo.Keywords.Add("C");
            PromptDoubleResult res = Editor.GetDouble(prdo);
            if (res.Status == PromptStatus.OK)
            {
                // A numeric reply sets the thickness and resizes each box and cylinder child to
                // five times it, matching how holes are created: thickness 20 gives a cutter 100
                // long.
                newPloo.Height = res.Value;
                foreach (NodeObject no in m_pane.SubObjects)
                {
                    if (no is GTNDesCylinder)
                    {
                        GTNDesCylinder newCyl = (no as GTNDesCylinder).Clone() as GTNDesCylinder;
                        newCyl.Height = res.Value * 5;
                        op.Add(no, newCyl, true);
                    }
                    else if (no is GTNDesBox)
                    {
                        GTNDesBox newBox = (no as GTNDesBox).Clone() as GTNDesBox;
                        newBox.Zlength = res.Value * 5;
                        op.Add(no, newBox, true);
                    }
                    else if (no is DesPrimitive)
                    {
                        throw new Exception("");
                    }
                }
            }
            else if (res.Status == PromptStatus.Keyword)
            {
                // A keyword reply changes only the alignment; the height stays as it was and the
                // hole primitives are left out of the operation.
                string kws = res.StringResult.ToLower();
                if (kws == "t")
                {
                    newPloo.PaneAlignment = PaneAlignment.Top;
                }
                else if (kws == "c")
                {
                    newPloo.PaneAlignment = PaneAlignment.Center;
                }
                else if (kws == "b")
                {
                    newPloo.PaneAlignment = PaneAlignment.Bottom;
                }
                else
                {
                    // For an unrecognised keyword or any other status, nothing is applied and the
                    // clone is discarded.
                    return;
                }
            }
            else
            {
                return;
            }

            if (CommonTransInterface.ModifyMultiNode(op))
            {
                m_pane.Show(m_graphicSpace);
                commandCount++;
            }
            else
            {
                throw new Exception("修改厚度失败");
            }
        }

        
       

        /***
         * 开洞处理
         *[方洞(R)/圆洞(C)/填洞(D)] */
        public void ProcessHole()
        {
            // Hole commands repeat until the keyword prompt returns anything other than OK; each
            // successful one counts as a separate undo step.
            while (true)
            {
                PromptKeywordOptions prko = new PromptKeywordOptions("\n选择[方洞(R)/圆洞(C)/填洞(D)]<R>:");
                prko.Keywords.Add("R");
                prko.Keywords.Add("C");
                prko.Keywords.Add("D");
                PromptResult res = Editor.GetKeywords(prko);
                if (res.Status != PromptStatus.OK)
                {
                    break;
                }
                else
                {
                    string keyWd = res.StringResult.ToLower();
                    if (keyWd == "r")
                    {
                        CreateRectHole();
                    }
                    else if (keyWd == "c")
                    {
                        CreateCircleHole();
                    }
                    else if (keyWd == "d")
                    {
                        DeleteHole();
                    }
                }
            }
        }

        private void CreateRectHole()
        {
            PromptPointOptions prpo = new PromptPointOptions("\n指定方孔的中心:");
            PromptPointResult prrs = Editor.GetPoint(prpo);
            if (prrs.Status == PromptStatus.OK)
            {
                // The centre is stored in pane coordinates, while the raw CAD point stays the base
                // point for the distance prompts.
                GePoint3d cenPoint = m_trans.CadPointToPelretecZisZero(prrs.Value);
                PromptDistanceOptions prdo = new PromptDistanceOptions("\n输入方孔的长度:");
                prdo.BasePoint = prrs.Value;
                prdo.UseDashedLine = true;
                prdo.UseBasePoint = true;
                prdo.DefaultValue = 100;
                PromptDoubleResult prdr = Editor.GetDistance(prdo);
                if (prdr.Status == PromptStatus.OK)
                {
                    double length = prdr.Value;
                    // The width prompt reuses the same options, so it shows the same message, base
                    // point and default of 100.
                    prdr = Editor.GetDistance(prdo);
                    if (prdr.Status == PromptStatus.OK)
                    {
                        double width = prdr.Value;
                        GTNDesBox box = new GTNDesBox();
                        box.Pos = cenPoint;
                        box.Xlength = length;
                        box.Ylength = width;
                        // The cutter depth is five times the pane height: height 20 gives a
                        // Zlength of 100.
                        box.Zlength = m_pane.Height * 5;
                        if (CommonTransInterface.CreateNodeToParent(box, m_pane, true))
                        {
                            commandCount++;
                            m_pane.Show(m_graphicSpace);
                        }
                        else
                        {
                            throw new Exception("开洞失败");
                        }
                    }

                }
            }
        }

        private void CreateCircleHole()
        {
            PromptPointOptions prpo = new PromptPointOptions("\n指定圆心:");
            PromptPointResult prrs = Editor.GetPoint(prpo);
            if (prrs.Status == PromptStatus.OK)
            {
                GePoint3d cenPoint = m_trans.CadPointToPelretecZisZero(prrs.Value);
                PromptDistanceOptions prdo = new PromptDistanceOptions("\n半径:");
                prdo.BasePoint = prrs.Value;
                prdo.UseBasePoint = true;
                prdo.UseDashedLine = true;
                prdo.DefaultValue = 100;
                PromptDoubleResult prdr = Editor.GetDistance(prdo);
                // Distances of 1 or less are dropped without a message.
                if (prdr.Status == PromptStatus.OK && prdr.Value > 1)
                {
                    // Twice the entered distance is stored as the diameter: a distance of 50 gives
                    // a diameter of 100.
                    double radius = prdr.Value * 2;
                    GTNDesCylinder cyl = new GTNDesCylinder();
                    cyl.Pos = cenPoint;
                    cyl.Diameter = radius;
                    // Cylinder depth follows the same five-times rule as the box, so PlooHeight
                    // can rescale both the same way.
                    cyl.Height = m_pane.Height * 5;
                    if (CommonTransInterface.CreateNodeToParent(cyl, m_pane, true))
                    {
                        commandCount++;
                        m_pane.Show(m_graphicSpace);
                    }
                    else
                    {
                        throw new Exception("开洞失败");
                    }
                }
            }
        }

        private void DeleteHole()
        {
            // Stays null when the pick is cancelled or misses every hole, and then nothing is
            // changed.
            DesPrimitive deleteObj = null;

            PromptPointOptions prpo = new PromptPointOptions("\n指定要删除的洞:");
            PromptPointResult res = Editor.GetPoint(prpo);
            if (res.Status == PromptStatus.OK)
            {
                GePoint3d pos = m_trans.CadPointToPelretecZisZero(res.Value);
                // Children are scanned in order and the first hole that matches is taken.
                foreach (NodeObject no in m_pane.SubObjects)
                {
                    if (no is GTNDesBox)
                    {
                        GTNDesBox box = no as GTNDesBox;
                        GePoint3d aPnt = box.Pos;
                        // Box test in pane X and Y with a 1-unit margin: for a 100 by 60 box at
                        // the origin, a pick at (50.5, 30) matches and a pick at (52, 0) does not.
                        if (Math.Abs(pos.X - aPnt.X) <= box.Xlength / 2 + 1 && Math.Abs(pos.Y - aPnt.Y) <= box.Ylength / 2 + 1)
                        {
                            deleteObj = box ;
                            break;
                        }
                    }
                    else if (no is GTNDesCylinder)
                    {
                        GTNDesCylinder cylinder = no as GTNDesCylinder;
                        // A cylinder matches when the pick's distance from its centre is at most
                        // Diameter + 1: with diameter 100, picks up to 101 away match.
                        if (cylinder.Pos.DistanceTo(pos) <= cylinder.Diameter + 1)
                        {
                            deleteObj = cylinder;
                            break;
                        }
                    }
                }
            }

            if (deleteObj == null)
            {
                return;
            }

            // The hole is removed from the pane itself, and the removal counts as one undo step.
            if (CommonTransInterface.DeleteNodeFromParent(deleteObj, m_pane, true))
            {
                commandCount++;
                m_pane.Show(m_graphicSpace);
            }
            else
            {
                throw new Exception("操作失败");
            }
        }
    }
}
