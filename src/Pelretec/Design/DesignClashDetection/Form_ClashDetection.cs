/*
 * Holds the clash-detection dialog, which edits settings kept on the shared ClashDetectionContext
 * singleton, runs detection, lists the clashes and steers how they look in the CAD view. The
 * constructor builds the rule, domain and result tabs, and their controls write straight into
 * CDContext.Rule, CDDomain and CDContext.Result as they change. BTN_Run_Click resets the context,
 * gathers the checked tree elements into CDDomain.ElementDomain, runs detection, applies
 * visibility and refills the list. Picking a row moves highlighting from the old
 * CurrentClashingRecord to the new one, and closing the form, or closing the project, resets the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Forms;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Color = Pelretec.Graphics.GeometricModel.Color;

namespace Pelretec.Design.DesignClashDetection
{
    /// <summary>
    /// 碰撞检测窗口
    /// </summary>
    public partial class Form_ClashDetection : PelretecBaseForm
    {
        /// <summary>
        /// 碰撞检测结果视图（列表）中，
        /// 当前被选中的碰撞记录。
        /// </summary>
        private ClashingRecord CurrentClashingRecord;
        #region 碰撞检测界面初始化

        /// <summary>
        /// 碰撞检测窗口的构造方法
        /// </summary>
        public Form_ClashDetection()
        {
            // InitializeComponent must run first, because the three Initialize methods configure
            // controls that it creates.
            InitializeComponent();
            // Each Initialize method sets its controls' starting values before attaching their
            // change handlers, so filling in defaults does not write back into the context.
            InitializeRuleView();
            InitializeDomainView();
            InitializeResultView();

            // The form subscribes to the application's ProjectClosed event so that it closes
            // itself when the project goes away.
            Pelretec.FrameWork.Application.Instance().ProjectClosed += Form_ClashDetection_ProjectClosed;
        }

        /// <summary>
        /// 初始化碰撞检测窗口“规则”标签
        /// </summary>
        private void InitializeRuleView()
        {
            // ItemCheck is attached before the list is filled and checked, so each SetItemChecked
            // call in the loop below also raises ItemCheck and goes through the Add branch of the
            // handler.
            CLB_CheckWithinElementTypeList.ItemCheck += CLB_CheckWithinElementTypeList_ItemCheck;
            CLB_CheckWithinElementTypeList.CheckOnClick = true;
            // The items are the entries of CheckWithinElementTypeList.Full, and each row shows the
            // item's AliasAndShortName property.
            CLB_CheckWithinElementTypeList.DataSource = CheckWithinElementTypeList.Full;
            CLB_CheckWithinElementTypeList.DisplayMember = "AliasAndShortName";

            int index;
            foreach (ElementType type in CDContext.Rule.CheckWithinElementTypes.TypeList)
            {
                // IndexOf returns -1 for a type in the rule that is absent from the Full list, and
                // such a type is skipped rather than shown.
                index = CLB_CheckWithinElementTypeList.Items.IndexOf(type);
                if (index != -1)
                {
                    CLB_CheckWithinElementTypeList.SetItemChecked(index, true);
                }
            }

            // These defaults are set before the handlers are attached, so they change only the
            // check boxes and leave CDContext.Rule as it was.
            CKB_CheckObstructionBoxOnly.Checked = false;
            CKB_CheckObstructionBoxOnly.CheckedChanged += CKB_CheckObstructionBoxOnly_CheckedChanged;

            CKB_CheckHardClashing.Checked = true;
            CKB_CheckSoftClashing.Checked = true;
            CKB_CheckHardClashing.CheckedChanged += CKB_CheckHardClashing_CheckedChanged;
            CKB_CheckSoftClashing.CheckedChanged += CKB_CheckSoftClashing_CheckedChanged;
        }

        /// <summary>
        /// 当是否仅检查包围盒发生变化时修改内存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_CheckObstructionBoxOnly_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is written to the shared rule at the moment of the click, so a later run
            // reads it without the form passing it on.
            CDContext.Rule.CheckObstructionBoxOnly = CKB_CheckObstructionBoxOnly.Checked;
        }

        /// <summary>
        /// 当是否检查硬碰撞发生变化时修改内存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_CheckHardClashing_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the bounding-box option: the check box value goes straight into
            // CDContext.Rule.
            CDContext.Rule.CheckHardClashing = CKB_CheckHardClashing.Checked;
        }

        /// <summary>
        /// 当是否检查软碰撞发生变化时修改内存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_CheckSoftClashing_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for soft clashes, which are checked independently of hard clashes.
            CDContext.Rule.CheckSoftClashing = CKB_CheckSoftClashing.Checked;
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so e.NewValue is the state about to
        /// take effect and e.CurrentValue the old one.
        /// </summary>
        private void CLB_CheckWithinElementTypeList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A change to the same state needs no update to the rule.
            if (e.CurrentValue == e.NewValue)
            {
                return;
            }

            // The as cast yields null for any item that is not an ElementType.
            ElementType type = CLB_CheckWithinElementTypeList.Items[e.Index] as ElementType;
            // An Indeterminate new state matches neither branch and leaves the rule unchanged.
            if (e.NewValue == CheckState.Checked)
            {
                CDContext.Rule.CheckWithinElementTypes.Add(type);
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                CDContext.Rule.CheckWithinElementTypes.Remove(type);
            }
        }

        /// <summary>
        /// 初始化碰撞检测窗口“区域”标签
        /// </summary>
        private void InitializeDomainView()
        {
            // 可选的元素域
            Project activeProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
            // The tree gets one root node for the active module's root object.
            ElementTreeNode activeTree = new ElementTreeNode(activeProject.ActiveModule.Root);
            this.TV_SuperElementDomain.Nodes.Add(activeTree);
            // RemoveAt(0) relies on the node's constructor having already added at least one
            // child.
            activeTree.Nodes.RemoveAt(0); //移除初始化时生成的子节点。
            foreach (NodeObject obj in activeProject.ActiveModule.Root.SubObjects)
            {
                // Only direct children of the module root whose global type is SITE are added
                // below the root.
                if (obj.GetGlobalType() == "SITE")
                {
                    activeTree.Nodes.Add(new ElementTreeNode(obj));
                }
            }
            // Setting this flag marks the root's children as loaded, so they are not built a
            // second time.
            activeTree.HasChildrenAdded = true; // 链接上元素节点为真的子节点
            activeTree.Expand();

            // 空间约束
            CKB_Corner.Checked = true;
            // Corner on and size off means boxes 1-3 hold the first corner and boxes 4-6 the
            // second corner.
            CKB_Size.Checked = false;
            // The default region runs from (-1e6,-1e6,-1e6) to (1e6,1e6,1e6), but these lines only
            // fill the boxes; CDDomain.SpaceDomain changes only once a box raises Validated.
            this.TB_SpatialLimit1.Value = -1e6;
            this.TB_SpatialLimit2.Value = -1e6;
            this.TB_SpatialLimit3.Value = -1e6;
            this.TB_SpatialLimit4.Value = 1e6;
            this.TB_SpatialLimit5.Value = 1e6;
            this.TB_SpatialLimit6.Value = 1e6;

            // A check box toggle only relabels the boxes and reloads them from SpaceDomain, and it
            // does not write to the domain.
            CKB_Corner.CheckedChanged += CKB_Corner_CheckedChanged;
            CKB_Size.CheckedChanged += CKB_Size_CheckedChanged;
            // All six boxes share one handler, so editing any one of them rebuilds the whole
            // SpaceDomain from all six values.
            this.TB_SpatialLimit1.Validated += this.TB_SpatialLimit_Validated;
            this.TB_SpatialLimit2.Validated += this.TB_SpatialLimit_Validated;
            this.TB_SpatialLimit3.Validated += this.TB_SpatialLimit_Validated;
            this.TB_SpatialLimit4.Validated += this.TB_SpatialLimit_Validated;
            this.TB_SpatialLimit5.Validated += this.TB_SpatialLimit_Validated;
            this.TB_SpatialLimit6.Validated += this.TB_SpatialLimit_Validated;
        }

        /// <summary>
        /// 当角点选择框发生变化时更新显示
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_Corner_CheckedChanged(object sender, EventArgs e)
        {
            // The boxes are refilled from the stored SpaceDomain, so the same region is shown in
            // the new form.
            UpdateSpatialLimitView();
        }

        /// <summary>
        /// 当尺寸选择框发生变化时更新显示
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_Size_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the corner toggle: only the display changes.
            UpdateSpatialLimitView();
        }

        /// <summary>
        /// 当空间限制相关的文本框的数值发生修改时更新内存
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void TB_SpatialLimit_Validated(object sender, EventArgs e)
        {
            // The current state of both check boxes decides how the six numbers are read back; see
            // UpdateSpatialLimit.
            UpdateSpatialLimit(CKB_Corner.Checked, CKB_Size.Checked);
        }

        /// <summary>
        /// 更新空间约束视图
        /// </summary>
        private void UpdateSpatialLimitView()
        {
            // Boxes 4-6 hold sizes whenever the size box is on, whatever the corner box says.
            if (CKB_Size.Checked)
            {
                this.Label_SpatialLimit4.Text = "长度 X";
                this.Label_SpatialLimit5.Text = "长度 Y";
                this.Label_SpatialLimit6.Text = "长度 Z";
                // In size mode, boxes 4-6 are loaded from the SpaceDomain X, Y and Z properties.
                this.TB_SpatialLimit4.Value = CDDomain.SpaceDomain.X;
                this.TB_SpatialLimit5.Value = CDDomain.SpaceDomain.Y;
                this.TB_SpatialLimit6.Value = CDDomain.SpaceDomain.Z;
            }
            else
            {
                this.Label_SpatialLimit4.Text = "第二角点 X";
                this.Label_SpatialLimit5.Text = "第二角点 Y";
                this.Label_SpatialLimit6.Text = "第二角点 Z";
                this.TB_SpatialLimit4.Value = CDDomain.SpaceDomain.MaxPoint.X;
                this.TB_SpatialLimit5.Value = CDDomain.SpaceDomain.MaxPoint.Y;
                this.TB_SpatialLimit6.Value = CDDomain.SpaceDomain.MaxPoint.Z;
            }

            // Boxes 1-3 hold the centre only when size is on and corner is off; every other
            // combination, including both off, treats them as the first corner.
            if (CKB_Size.Checked && !CKB_Corner.Checked)
            {
                this.Label_SpatialLimit1.Text = "中心点 X";
                this.Label_SpatialLimit2.Text = "中心点 Y";
                this.Label_SpatialLimit3.Text = "中心点 Z";
                this.TB_SpatialLimit1.Value = CDDomain.SpaceDomain.Center.X;
                this.TB_SpatialLimit2.Value = CDDomain.SpaceDomain.Center.Y;
                this.TB_SpatialLimit3.Value = CDDomain.SpaceDomain.Center.Z;
            }
            else
            {
                this.Label_SpatialLimit1.Text = "第一角点 X";
                this.Label_SpatialLimit2.Text = "第一角点 Y";
                this.Label_SpatialLimit3.Text = "第一角点 Z";
                this.TB_SpatialLimit1.Value = CDDomain.SpaceDomain.MinPoint.X;
                this.TB_SpatialLimit2.Value = CDDomain.SpaceDomain.MinPoint.Y;
                this.TB_SpatialLimit3.Value = CDDomain.SpaceDomain.MinPoint.Z;
            }
        }

        /// <summary>
        /// 将空间约束对话框中内容写入内存
        /// </summary>
        /// <param name="isCornerChecked">是否指选角点</param>
        /// <param name="isSizeChecked">是否指选尺寸</param>
        private void UpdateSpatialLimit(bool isCornerChecked, bool isSizeChecked)
        {
            // p1 always comes from boxes 1-3 and p2 from boxes 4-6, and the branches below only
            // change how the two are combined.
            GePoint3d p1 = new GePoint3d(this.TB_SpatialLimit1.Value, this.TB_SpatialLimit2.Value, this.TB_SpatialLimit3.Value);
            GePoint3d p2 = new GePoint3d(this.TB_SpatialLimit4.Value, this.TB_SpatialLimit5.Value, this.TB_SpatialLimit6.Value);
            if (isSizeChecked && isCornerChecked == false)
            {
                // Centre plus size: p1 (0,0,0) with p2 (10,4,2) gives extents from (-5,-2,-1) to
                // (5,2,1).
                CDDomain.SpaceDomain = new GeExtents3d(p1 - (p2.ToVector() / 2d), p1 + (p2.ToVector() / 2d));
            }
            else if (isSizeChecked && isCornerChecked)
            {
                // Corner plus size: p1 (1,1,1) with p2 (2,2,2) gives extents from (1,1,1) to
                // (3,3,3).
                CDDomain.SpaceDomain = new GeExtents3d(p1, p1 + p2.ToVector());
            }
            else
            {
                // Corner only, or neither box checked: p1 and p2 are used directly as the two
                // corners.
                CDDomain.SpaceDomain = new GeExtents3d(p1, p2);
            }
        }

        /// <summary>
        /// 初始化碰撞检测窗口“结果”标签
        /// </summary>
        private void InitializeResultView()
        {
            // The table uses a details view with one row per clash and three columns: type and the
            // ids of the two elements.
            LV_ClashingTable.View = View.Details;
            LV_ClashingTable.GridLines = true;
            LV_ClashingTable.FullRowSelect = true;
            LV_ClashingTable.AllowColumnReorder = true;
            // Ascending sorting with no custom comparer orders rows by their Text, which is the
            // clash type column.
            LV_ClashingTable.Sorting = SortOrder.Ascending;
            LV_ClashingTable.Columns.Add("碰撞类型");
            LV_ClashingTable.Columns.Add("项目1");
            LV_ClashingTable.Columns.Add("项目2");
            LV_ClashingTable.Columns[0].Width = 70;
            LV_ClashingTable.Columns[1].Width = 120;
            LV_ClashingTable.Columns[2].Width = 120;
            // With OneClick activation, a single click on a row raises ItemActivate.
            LV_ClashingTable.Activation = ItemActivation.OneClick;
            LV_ClashingTable.ItemActivate += LV_ClashingTable_ItemActivate;

            // The table gets a context menu whose one entry removes all results.
            LV_ClashingTable.ContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsmi = null;
            tsmi = new ToolStripMenuItem("删除所有结果(&R)");
            tsmi.Click += MenuItem_RemoveAllClashingRecords_Click;
            LV_ClashingTable.ContextMenuStrip.Items.Add(tsmi);

            // The context colours are explicitly converted to System.Drawing.Color so that they
            // can paint the buttons.
            BTN_ColorForClashing.BackColor = (System.Drawing.Color)CDContext.Result.ColorForClashing;
            BTN_HighlightedColorForThisClashingElement.BackColor = (System.Drawing.Color)CDContext.Result.HighlightedColorForThisClashingElement;
            BTN_HighlightedColorForThatClashingElement.BackColor = (System.Drawing.Color)CDContext.Result.HighlightedColorForThatClashingElement;
            // The check boxes are set before their handlers are attached, so loading them does not
            // trigger ShowElements.
            CKB_ShowClashingElements.Checked = CDContext.Result.ShowClashingElements;
            CKB_ShowNonClashingElements.Checked = CDContext.Result.ShowNonClashingElements;
            CKB_ShowClashingElements.CheckedChanged += CKB_ShowClashingElements_CheckedChanged;
            CKB_ShowNonClashingElements.CheckedChanged += CKB_ShowNonClashingElements_CheckedChanged;
        }
        #endregion

        #region 碰撞检测结果操作
        /// <summary>
        /// 当碰撞检测结果视图中的颜色按钮被点击时，
        /// 弹出颜色对话框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void BTN_ColorForClashing_Click(object sender, EventArgs e)
        {
            try
            {
                // The current colour seeds the dialog, so cancelling returns that same colour and
                // the Equals test skips all updates.
                System.Drawing.Color color = (System.Drawing.Color)CDContext.Result.ColorForClashing;
                System.Drawing.Color newColor = this.GetColorFromColorDialog(color);
                if (!newColor.Equals(color))
                {
                    this.BTN_ColorForClashing.BackColor = newColor;
                    CDContext.Result.ColorForClashing = (Color)newColor;
                    // Marking the current record active again appears to reapply its display with
                    // the new colour, and the view is refreshed even when no record is selected.
                    if (CurrentClashingRecord != null)
                    {
                        CurrentClashingRecord.IsActive = true;
                    }
                    UpdateGraphicViewAndFocus(BTN_ColorForClashing);
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当碰撞检测结果视图中的亮显色按钮被点击时，
        /// 弹出颜色对话框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void BTN_HighlightedColorForThisClashingElement_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the all-elements colour button, except that the view is refreshed
                // only when a record is selected.
                System.Drawing.Color color = (System.Drawing.Color)CDContext.Result.HighlightedColorForThisClashingElement;
                System.Drawing.Color newColor = this.GetColorFromColorDialog(color);
                if (!newColor.Equals(color))
                {
                    this.BTN_HighlightedColorForThisClashingElement.BackColor = newColor;
                    CDContext.Result.HighlightedColorForThisClashingElement = (Color)newColor;
                    if (CurrentClashingRecord != null)
                    {
                        CurrentClashingRecord.IsActive = true;
                        UpdateGraphicViewAndFocus(BTN_HighlightedColorForThisClashingElement);
                    }
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当碰撞检测结果视图中的亮显色按钮被点击时，
        /// 弹出颜色对话框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void BTN_HighlightedColorForThatClashingElement_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow for the second element's highlight colour.
                System.Drawing.Color color = (System.Drawing.Color)CDContext.Result.HighlightedColorForThatClashingElement;
                System.Drawing.Color newColor = this.GetColorFromColorDialog(color);
                if (!newColor.Equals(color))
                {
                    this.BTN_HighlightedColorForThatClashingElement.BackColor = newColor;
                    CDContext.Result.HighlightedColorForThatClashingElement = (Color)newColor;
                    if (CurrentClashingRecord != null)
                    {
                        CurrentClashingRecord.IsActive = true;
                        UpdateGraphicViewAndFocus(BTN_HighlightedColorForThatClashingElement);
                    }
                }
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当显示碰撞元素被点击时显示
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_ShowClashingElements_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected-record options only apply while clashing elements are shown, so
                // they are disabled otherwise.
                CKB_ShowSelectedClashingRecordsOnly.Enabled = CKB_ShowClashingElements.Checked;
                CKB_WalkToSelectedClashingRecords.Enabled = CKB_ShowClashingElements.Checked;
                // Unchecking these boxes raises their own CheckedChanged handlers if they were
                // checked, which restores visibility and drops walking.
                CKB_ShowSelectedClashingRecordsOnly.Checked = false;
                CKB_WalkToSelectedClashingRecords.Checked = false;

                // Both flags are always passed together, so the context sees the full visibility
                // state.
                CDContext.ShowElements(CKB_ShowClashingElements.Checked, CKB_ShowNonClashingElements.Checked);
                UpdateGraphicViewAndFocus(CKB_ShowClashingElements);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当显示非碰撞元素被点击时显示
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_ShowNonClashingElements_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // ShowElements may make non-selected clashes visible again, which is why the next
                // step is needed.
                CDContext.ShowElements(CKB_ShowClashingElements.Checked, CKB_ShowNonClashingElements.Checked);

                // 防止当“仅显示选中的碰撞”被选中时
                // 点击“显示非碰撞元素”时无法屏蔽非选中的碰撞记录
                if (CKB_ShowSelectedClashingRecordsOnly.Checked)
                {
                    // The handler is called directly to reapply the filter, and the null event
                    // args are fine because it never reads them.
                    CKB_ShowSelectedClashingRecordsOnly_CheckedChanged(this, null);
                }
                UpdateGraphicViewAndFocus(CKB_ShowNonClashingElements);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当“仅显示选中的碰撞”选项被切换时更新视图
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_ShowSelectedClashingRecordsOnly_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning the option on hides the obstructions of all results, and turning it off
                // shows them again.
                CDContext.Result.ObstructionVisible = !CKB_ShowSelectedClashingRecordsOnly.Checked;
                
                // 防止重新选中“仅显示选中的碰撞”时没有正确刷新视图的问题。
                if (CKB_ShowSelectedClashingRecordsOnly.Checked && CurrentClashingRecord != null)
                {
                    // This assigns true, since the condition already requires the box to be
                    // checked, and it makes only the current record's obstruction visible.
                    CurrentClashingRecord.ObstructionVisible = CKB_ShowSelectedClashingRecordsOnly.Checked;
                }
                UpdateGraphicViewAndFocus(CKB_ShowSelectedClashingRecordsOnly);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当选择“浏览碰撞视图”时改变视口使选中碰撞记录位于视口中心
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void CKB_WalkToSelectedClashingRecords_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only turning the option on moves the view; turning it off leaves the view where
                // it is.
                if (CKB_WalkToSelectedClashingRecords.Checked && CurrentClashingRecord != null)
                {
                    WalkTo(CurrentClashingRecord.GeometricExtents);
                    UpdateGraphicViewAndFocus(CKB_WalkToSelectedClashingRecords);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 当选择碰撞检测结果视图（列表）中的一行时，
        /// 相应的设计记录相对于其它设计记录被高亮
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void LV_ClashingTable_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                // FocusedItem can be null when a click lands on no row.
                if (LV_ClashingTable.FocusedItem == null)
                {
                    return;
                }

                ClashingRecord record = LV_ClashingTable.FocusedItem.Tag as ClashingRecord;
                // Clicking the current row again does nothing, and so does a row whose Tag is not
                // a ClashingRecord while no record is current, because both values are null.
                if (record == CurrentClashingRecord)
                {
                    return;
                }

                // The old record must be unhighlighted before the field is overwritten, or it
                // would stay active with nothing left pointing to it.
                UnhighlightCurrentClashingRecord();
                CurrentClashingRecord = record;
                HighlightCurrentClashingRecord();
                UpdateGraphicViewAndFocus(LV_ClashingTable);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 删除所有碰撞检测结果
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void MenuItem_RemoveAllClashingRecords_Click(object sender, EventArgs e)
        {
            try
            {
                // The rows are cleared before the context is reset, because each row's Tag refers
                // to a record inside the result.
                this.LV_ClashingTable.Items.Clear();
                CDContext.Reset();
                UpdateGraphicViewAndFocus(LV_ClashingTable);
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 向碰撞检测结果视图（列表）添加新行
        /// </summary>
        private void UpdateResultView()
        {
            // The list is rebuilt in full from CDContext.Result each time, so rows never
            // accumulate across runs.
            this.LV_ClashingTable.Items.Clear();
            foreach (ClashingRecord item in CDContext.Result)
            {
                ListViewItem lvi = new ListViewItem();
                // A record whose type is neither hard nor soft gets a row with empty type text.
                if (item.Type == Obstruction.eHard)
                {
                    lvi.Text = "硬碰撞";
                }
                else if (item.Type == Obstruction.eSoft)
                {
                    lvi.Text = "软碰撞";
                }
                // The record is kept in the Tag so that ItemActivate can map a clicked row back to
                // it.
                lvi.Tag = item;
                // The two item columns show the element ids of the record's This and That sides.
                lvi.SubItems.Add(item.This.Element.Id.ToString());
                lvi.SubItems.Add(item.That.Element.Id.ToString());
                this.LV_ClashingTable.Items.Add(lvi);
            }
            this.UpdateResultDescriptionView();
        }

        /// <summary>
        /// 更新碰撞信息视图
        /// </summary>
        private void UpdateResultDescriptionView()
        {
            // The summary reads, for example, "共检测 120 个叶级元素，进行 45 次求交运算，发现碰撞 3 个。", with counts
            // taken from the context after the run.
            this.RTB_Result.Text = string.Format("共检测 {0} 个叶级元素，进行 {1} 次求交运算，发现碰撞 {2} 个。",
                CDContext.CountOfElements,
                CDContext.Result.CounterForInterferenceCheck,
                CDContext.Result.Count);
            // Any exception message kept by the result is appended on new lines after the summary.
            if (CDContext.Result.ExceptionMessage != null)
            {
                RTB_Result.Text += "\n异常：\n" + CDContext.Result.ExceptionMessage;
            }
        }

        /// <summary>
        /// 亮显当前碰撞记录
        /// </summary>
        private void HighlightCurrentClashingRecord()
        {
            if (CurrentClashingRecord != null)
            {
                // Setting IsActive on the record itself is what marks it in the view, and it is
                // paired with the false value set in UnhighlightCurrentClashingRecord.
                CurrentClashingRecord.IsActive = true;

                // 防止当“仅显示选中的碰撞”被选中时选中碰撞的视图没有刷新的问题
                if (CKB_ShowSelectedClashingRecordsOnly.Checked)
                {
                    // With the selected-only filter on, the newly selected record must be made
                    // visible, since all others are hidden.
                    CurrentClashingRecord.ObstructionVisible = true;
                }

                // 碰撞记录相对于列表中的其它记录被高亮显示
                CommonTransInterface.ActiveNode(CurrentClashingRecord.This.Element);
                if (CKB_WalkToSelectedClashingRecords.Checked)
                {
                    WalkTo(CurrentClashingRecord.GeometricExtents);
                }
            }
        }

        /// <summary>
        /// 把当前碰撞记录相关的碰撞记录体还原为默认状态
        /// </summary>
        private void UnhighlightCurrentClashingRecord()
        {
            if (CurrentClashingRecord != null)
            {
                // Reverses HighlightCurrentClashingRecord, including hiding the record again when
                // the selected-only filter is on.
                CurrentClashingRecord.IsActive = false;
                if (CKB_ShowSelectedClashingRecordsOnly.Checked)
                {
                    CurrentClashingRecord.ObstructionVisible = false;
                }
            }
        }

        /// <summary>
        /// The dialog result is ignored, so a cancelled dialog returns the colour it was given.
        /// </summary>
        private System.Drawing.Color GetColorFromColorDialog(System.Drawing.Color inputColor)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = inputColor;
            colorDialog.ShowDialog(this);
            return colorDialog.Color;
        }
        #endregion

        /// <summary>
        /// 将视口视野移动到到目标包围盒
        /// </summary>
        /// <param name="targetExtents"></param>
        private static void WalkTo(GeExtents3d targetExtents)
        {
            try
            {
                // The current UCS transform is inverted, so the world-space extents are converted
                // into UCS coordinates for the zoom command.
                GeTransformation3d inverseUCSTrans
                    = Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.CurrentUserCoordinateSystem;
                inverseUCSTrans.Invert();

                GePoint3d minPtInUCS
                    = targetExtents.MinPoint.Transformed(inverseUCSTrans);
                GePoint3d maxPtInUCS
                    = targetExtents.MaxPoint.Transformed(inverseUCSTrans);
                // Invariant culture keeps '.' as the decimal separator so it cannot clash with the
                // commas between coordinates, and "f" gives two decimals, so 1234.5678 becomes
                // "1234.57".
                string smallPtInUCS
                    = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}",
                    minPtInUCS.X, minPtInUCS.Y, minPtInUCS.Z);
                string bigPtInUCS
                    = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f},{1:f},{2:f}",
                    maxPtInUCS.X, maxPtInUCS.Y, maxPtInUCS.Z);

                // The command sent is a window zoom such as ".ZOOM W 0.00,0.00,0.00
                // 10.00,5.00,3.00 ", where the trailing space ends the last input.
                string command = ".ZOOM W " + smallPtInUCS + " " + bigPtInUCS + " ";
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.SendStringToExecute(command, true, false, true);

                // 更新CAD环境
                UpdateGraphicViewAndFocus(null);
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 开始碰撞检测
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void BTN_Run_Click(object sender, EventArgs e)
        {
            try
            {
                // Old rows and results are cleared before detection, so a failed run leaves an
                // empty table rather than stale results.
                LV_ClashingTable.Items.Clear();
                RTB_Result.Text = null;
                CDContext.Reset();

                // Checked tree nodes are appended to the domain's element list through the ref
                // parameter before detection reads it.
                this.GetAllSelectedElements(ref CDDomain.ElementDomain);
                // Detection runs after the element list has been gathered.
                CDContext.ExecuteDetection();

                // The visibility settings are applied to the new results with the current check
                // box values.
                CDContext.ShowElements(CKB_ShowClashingElements.Checked, CKB_ShowNonClashingElements.Checked);

                // The result tab is selected before the list is filled, so the user sees the
                // results directly.
                TC_ClashDetection.SelectTab(this.TP_Result);
                UpdateResultView();

                UpdateGraphicViewAndFocus(LV_ClashingTable);
            }
            catch (Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">与事件相关的参数</param>
        private void BTN_Quit_Click(object sender, EventArgs e)
        {
            // Closing goes through OnClosed, which resets the shared context.
            this.Close();
        }

        /// <summary>
        /// 关闭窗口事件处理方法
        /// </summary>
        /// <param name="e">与事件相关的参数</param>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                // The context is a singleton that outlives the form, so it is reset here;
                // base.OnClosed sits outside the try so that it still runs if the reset throws.
                CDContext.Reset();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            base.OnClosed(e);
        }

        private void Form_ClashDetection_ProjectClosed(object sender, EventArgs e)
        {
            // Closing the form this way also resets the context through OnClosed.
            this.Close();
        }

        /// <summary>
        /// Walks upward while the parent is fully checked: a checked leaf whose parent is fully
        /// checked but whose grandparent is only partly checked returns the parent.
        /// </summary>
        private static ElementTreeNode GetFarthestCheckedAncestor(ElementTreeNode node)
        {
            ElementTreeNode nodeA = node;
            ElementTreeNode nodeC = nodeA.Parent;

            while (nodeC != null
                && nodeC.ChildrenCheckedStatus == TreeNodesCheckedStatus.Checked)
            {
                nodeA = nodeC;
                nodeC = nodeA.Parent;
            }

            return nodeA;
        }

        #region 获取碰撞检测域相关的元素

        /// <summary>
        /// 获取当前被选中的待检测空间内的所有元素
        /// </summary>
        /// <param name="elmts">待检测空间内元素列表</param>
        public void GetAllSelectedElements(ref List<NodeObject> elmts)
        {
            // Each root node of the domain tree is scanned in turn, and results are appended to
            // the list passed in.
            foreach (ElementTreeNode node in TV_SuperElementDomain.Nodes)
            {
                GetAllSelectedElements(node, ref elmts);
            }
        }
        /// <summary>
        /// 递归地获取当前被选中的待检测空间内的所有元素
        /// </summary>
        /// <param name="aNode">待检测空间内的根节点</param>
        /// <param name="elmts">待检测空间内的所有元素</param>
        private static void GetAllSelectedElements(ElementTreeNode aNode, ref List<NodeObject> elmts)
        {
            // An unchecked subtree is skipped entirely.
            if (aNode.ChildrenCheckedStatus == TreeNodesCheckedStatus.NotChecked)
            {
                return;
            }
            else if (aNode.ChildrenCheckedStatus == TreeNodesCheckedStatus.Checked)
            {
                // A fully checked node adds only its own element and not its descendants; for
                // example, a site with zone1 checked and zone2 unchecked is partial, so the
                // recursion adds only zone1.
                elmts.Add(aNode.Element);
                return;
            }
            else
            {
                // A partly checked node recurses into its children to find the checked parts.
                foreach (ElementTreeNode node in aNode.Nodes)
                {
                    GetAllSelectedElements(node, ref elmts);
                }
            }
        }
        #endregion

        /// <summary>
        /// Focus first goes to the CAD editor so the view redraws, then returns to the given
        /// control; null means no control gets focus back and the method returns true.
        /// </summary>
        private static bool UpdateGraphicViewAndFocus(Control aControlWithFocus)
        {
            try
            {
                Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.SetFocusToCad();
                if (aControlWithFocus != null)
                {
                    return aControlWithFocus.Focus();
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// CDDomain and CDContext are read from the singleton on every access and are not cached,
        /// so they always reflect the current instance.
        /// </summary>
        ClashDetectionDomain CDDomain { get { return CDContext.Domain; } }
        ClashDetectionContext CDContext { get { return ClashDetectionContext.Instance; } }
    }
}
