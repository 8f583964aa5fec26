/*
 * Lets the user choose a DWG symbol file and a scale, then repeatedly pick drawing entities and
 * place the symbol as a block reference on each one. InsertOrReplace drives the loop: SelectEntity
 * returns the picked entity, the entity group sharing its XData, and its node. The first
 * InsertBlock overload builds a transform from the node's position and the scale. The second loads
 * the file's block definition under a free name and creates the reference. Replace mode also hides
 * the original entity group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.Draft.Domain;
using Pelretec.Design;
using Pelretec.DataCheck;
using Size = System.Drawing.Size;
namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 符号修改自定义界面
    /// </summary>
    public class SymbolModifyForm : Form
    {
        private IContainer components;
        private BrowseFile m_BrowseSymbolFile;
        private Label label1;
        private Button m_ReplaceButton;
        private Button m_InsertButton;
        private Label label2;
        private DoubleTextBox m_DoubleTextBoxForScale;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SymbolModifyForm()
        {
            InitializeComponent();
            // Only DWG files are offered, since they are read through the ReadDwgFile call
            // below.
            m_BrowseSymbolFile.FileFilter = "dwg|*.dwg|All Files|*.*";
        }

        private string GetSymbolFile()
        {
            return m_BrowseSymbolFile.FileName;
        }

        #region 插入或替换按钮
        private void m_InsertButton_Click(object sender, EventArgs e)
        {
            InsertOrReplace(true);
        }

        private void m_ReplaceButton_Click(object sender, EventArgs e)
        {
            InsertOrReplace(false);
        }
        #endregion

        #region Update OnlyBlock
        /// <summary>
        /// 插入或替换块
        /// </summary>
        /// <param name="bInsert">true为插入，false为替换，插入不修改原始块，替换要修改，具有不可逆性</param>
        private void InsertOrReplace(bool bInsert)
        {
            try
            {
                //首先得到块文件名
                string strFile = m_BrowseSymbolFile.FileName;
                // Checked once before the loop; the same file is used for every pick.
                if (!File.Exists(strFile))
                {
                    MessageBox.Show("文件不存在，请重新设置文件!");
                    return;
                }
                //循环插入块
                while (true)
                {
                    string xData = "";
                    IGrEntity allEntity = null;
                    IGrEntity curEntity = null;
                    NodeObject curNode = null;
                    // Only Cancel ends the loop; None and any other status simply prompt again.
                    PromptStatus retCode = SelectEntity(ref xData, ref curEntity, ref allEntity, ref curNode);
                    if (retCode == PromptStatus.Cancel)
                    {
                        break;
                    }

                    if (retCode == PromptStatus.OK)
                    {
                        //插入块
                        CfEntity insertBlock = InsertBlock(strFile, m_DoubleTextBoxForScale.Value, xData, curNode);
                        if (insertBlock != null)
                        {
                            // XData ties the symbol to the same element. Layer, colour and
                            // linetype are copied before AddToModelSpace so the symbol matches the
                            // entity it stands for.
                            insertBlock.XData = xData;
                            //实体的图层颜色等赋值不要丢
                            insertBlock.LayerId = curEntity.LayerId;
                            insertBlock.Color = curEntity.Color;
                            insertBlock.Linetype = curEntity.Linetype;
                            insertBlock.AddToModelSpace();
                        }
                        //隐藏要替换的块 图元不具有删除功能，只能隐藏
                        if (!bInsert)
                        {
                            // In replace mode the whole entity group found by XData is hidden, not
                            // only the picked entity.
                            allEntity.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 插入块
        /// 封装了坐标系统的调整等的问题
        /// 按原始插入的相对坐标完成
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="dScale"></param>
        /// <param name="strXData"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private CfEntity InsertBlock(string strFile, double dScale, string strXData, NodeObject node)
        {
            // XData fields are separated by character 7. With more than four fields, the first
            // two, the draft module name and the last field form the full name used to find the
            // View.
            string[] array = strXData.Split((char)0x7);
            Domain.View curView = null;
            if (array.Length>4)
            {
                curView = NodeObject.GetElementByFullName(new string[] { array[0], array[1], Module.DraftModule, array[array.Length - 1] }) as Domain.View;
            }

            GeTransformation3d tran = GeTransformation3d.Identity;
            //缺省的法那是cad图形计算的两个图形大小相同所需的比例
            dScale *= 100;
            //考虑骨架点
            GePoint3d position = GePoint3d.Origin;
            // The default scale of 1 becomes 100 above. Without a design node the symbol sits at
            // the origin, and with a node but no View its position is read but no translation is
            // applied. With both, the position is projected along the reversed view direction and
            // used as the translation offset.
            if (node != null && node is DesignNodeObject)
            {
                DesignNodeObject designNode = node as DesignNodeObject;
                position = designNode.GetPos();
                if (curView != null)
                {
                    ProjectionInfo projectInfo = new ProjectionInfo();
                    projectInfo.SetProject(-curView.Direction, 1.0);
                    projectInfo.CalculateTransform();
                    GeVector3d offset = (projectInfo.Transform * (position)).ToVector();
                    tran = GeTransformation3d.Translation(offset);
                }

            }
            // Scaling is about the origin and is combined after the translation.
            tran *= GeTransformation3d.Scaling(GePoint3d.Origin, dScale);

            return InsertBlock(strFile, strXData, tran);
        }
        /// <summary>
        /// 返回选择的Entity
        /// </summary>
        /// <returns></returns>
        private PromptStatus SelectEntity(ref string strXData, ref IGrEntity selectEntity, ref IGrEntity allEntity, ref NodeObject node)
        {
            IGraphicSpace space = Pelretec.FrameWork.Application.DocumentManager.ActiveDocument.GraphicSpace;
            IEditor pEditor = Pelretec.FrameWork.Application.DocumentManager.ActiveDocument.Editor;
            pEditor.SetFocusToCad();
            PromptSelectionOptions prosOpts = new PromptSelectionOptions();
            // One object per pick, and a non-OK selection status is passed back unchanged. The
            // first NodeObject picked decides the result: None when its entity is not a CfEntity,
            // and Cancel when no NodeObject was picked, which ends the caller's loop.
            prosOpts.SingleOnly = true;
            PromptSelectionResult result = pEditor.GetSelection(prosOpts);
            if ((result.Status != PromptStatus.OK))
            {
                return result.Status;
            }
            foreach (SelectedObject tmpObj in result.Value)
            {
                if ((tmpObj.Object is NodeObject))
                {
                    CfEntity ent = tmpObj.SelectEntity as CfEntity;
                    selectEntity = ent;
                    if ((ent == null))
                    {
                        return PromptStatus.None;
                    }
                    strXData = ent.XData;
                    allEntity = space.GetEntityForElement(strXData);
                    node = tmpObj.Object as NodeObject;
                    return PromptStatus.OK;
                }
            }
            return PromptStatus.Cancel;
        }
        /// <summary>
        /// 插入块
        /// </summary>
        /// <param name="strFile">文件名,以文件名为块名</param>
        /// <param name="strXdata">扩展数据</param>
        /// <param name="tran">插入的变换</param>
        /// <returns>插入的块</returns>
        CfEntity InsertBlock(string strFile, string strXdata, GeTransformation3d tran)
        {
            CfDatabase curDb = CfDatabase.CurrentDatabase;
            CfBlockTable blockTable = curDb.BlockTable;
            try
            {
                // The block name is the file name without folder or extension; for example,
                // sym\valve.dwg gives valve, and if valve is taken, valve1, valve2 and so on are
                // tried. A name with no dot makes Substring throw, which the catch below turns
                // into a null result.
                int nPos = strFile.LastIndexOf("\\");
                int nDot = strFile.LastIndexOf(".");
                string blockName = strFile.Substring(nPos + 1, nDot - nPos - 1);
                //查找当前数据库中是否已有
                int i = 0;
                while (blockTable.Has(blockName + (i == 0 ? "" : i.ToString())))
                {
                    i++;
                };
                blockName += (i == 0 ? "" : i.ToString());

                //引用块定义的数据库
                CfDatabase tmpDb = new CfDatabase(false, true);
                // The file is read into a separate database, and its contents are inserted into
                // the current database as a block definition named blockName. The temporary
                // database is disposed afterwards.
                tmpDb.ReadDwgFile(strFile, System.IO.FileShare.Read, true, null);
                //添加块定义到表中
                IObjectId blockId = curDb.Insert(blockName, tmpDb, true);
                //关闭读入的符号数据库
                tmpDb.Dispose();
                //创建符号引用的块元素
                CfBlockReference insertBlock = new CfBlockReference(GePoint3d.Origin, blockId);
                // The reference starts at the origin and is moved and scaled only by tran. It is
                // not added to model space here; the caller does that after copying layer and
                // colour.
                insertBlock.Transform(tran);
                return insertBlock;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The scale box starts at 1, which InsertBlock turns into a factor of 100. The Insert and
        /// Replace buttons both call InsertOrReplace and differ only in the flag they pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_BrowseSymbolFile = new BrowseFile();
            this.label1 = new Label();
            this.m_ReplaceButton = new Button();
            this.m_InsertButton = new Button();
            this.label2 = new Label();
            this.m_DoubleTextBoxForScale = new DoubleTextBox();
            this.SuspendLayout();
            // 
            // m_BrowseSymbolFile
            // 
            this.m_BrowseSymbolFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_BrowseSymbolFile.FileFilter = null;
            this.m_BrowseSymbolFile.FileName = "";
            this.m_BrowseSymbolFile.Location = new Point(71, 12);
            this.m_BrowseSymbolFile.Name = "m_BrowseSymbolFile";
            this.m_BrowseSymbolFile.Size = new Size(267, 28);
            this.m_BrowseSymbolFile.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "符号文件";
            // 
            // m_ReplaceButton
            // 
            this.m_ReplaceButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_ReplaceButton.Location = new Point(271, 80);
            this.m_ReplaceButton.Name = "m_ReplaceButton";
            this.m_ReplaceButton.Size = new Size(67, 23);
            this.m_ReplaceButton.TabIndex = 2;
            this.m_ReplaceButton.Text = "替换符号";
            this.m_ReplaceButton.UseVisualStyleBackColor = true;
            this.m_ReplaceButton.Click += new EventHandler(this.m_ReplaceButton_Click);
            // 
            // m_InsertButton
            // 
            this.m_InsertButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_InsertButton.Location = new Point(199, 80);
            this.m_InsertButton.Name = "m_InsertButton";
            this.m_InsertButton.Size = new Size(67, 23);
            this.m_InsertButton.TabIndex = 3;
            this.m_InsertButton.Text = "插入符号";
            this.m_InsertButton.UseVisualStyleBackColor = true;
            this.m_InsertButton.Click += new EventHandler(this.m_InsertButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "比 例 ";
            // 
            // m_DoubleTextBoxForScale
            // 
            this.m_DoubleTextBoxForScale.Location = new Point(74, 48);
            this.m_DoubleTextBoxForScale.MaxValue = double.MaxValue;
            this.m_DoubleTextBoxForScale.MinValue = double.MinValue;
            this.m_DoubleTextBoxForScale.Name = "m_DoubleTextBoxForScale";
            this.m_DoubleTextBoxForScale.ShowError = false;
            this.m_DoubleTextBoxForScale.Size = new Size(100, 21);
            this.m_DoubleTextBoxForScale.TabIndex = 5;
            this.m_DoubleTextBoxForScale.Text = "1";
            this.m_DoubleTextBoxForScale.Value = 1D;
            // 
            // SymbolModifyForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(352, 115);
            this.Controls.Add(this.m_DoubleTextBoxForScale);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_InsertButton);
            this.Controls.Add(this.m_ReplaceButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_BrowseSymbolFile);
            this.Name = "SymbolModifyForm";
            this.Text = "符号修改";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
