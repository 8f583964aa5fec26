/*
 * The form works in one of two modes, set by which Init method is called before it is shown:
 * InitForCreate stores the zone, while InitForModify stores the structure, finds its grid frame
 * and fills the boxes from it. The OK handler parses every box first, then builds a new frame and
 * its two sub-frames in memory. Only after that does it write them: either a new STRU under the
 * zone, or, for an existing structure, deleting the old grid frame and adding the new one. Any
 * error in the handler is shown in a message box and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// Defines a grid (轴网) as FrameWork.ReadGridLineInfo reads it: a STRU and a FRMW of purpose
    /// GRID, holding an XGRD and a YGRD sub-frame whose Description is the label list and whose
    /// sections are the lines. Positions are typed as ReadGridLineInfo gives them: the first one
    /// absolute, each later one the spacing from the previous line; the lines run past the outer
    /// crossing lines by the extension.
    /// </summary>
    public class gridDefineForm : PelretecBaseForm
    {
        /// <summary>
        /// Set only by InitForCreate; used as the parent when m_struct is null.
        /// </summary>
        private Zone m_zone;
        /// <summary>
        /// Null selects the create path in button_OK_Click; non-null means the existing structure's
        /// grid is rebuilt.
        /// </summary>
        private Struct m_struct;
        /// <summary>
        /// The first GRID frame found under m_struct, or null. It supplies gridFlag to the new
        /// frame and is deleted before the new frame is added.
        /// </summary>
        private StructDomain.FrameWork m_oldGrid;

        private Label label_Name;
        private TextBox textBox_Name;
        private Label label_X;
        private TextBox textBox_X;
        private Label label_XLabel;
        private TextBox textBox_XLabel;
        private Label label_Y;
        private TextBox textBox_Y;
        private Label label_YLabel;
        private TextBox textBox_YLabel;
        private Label label_Extend;
        private TextBox textBox_Extend;
        private Button button_OK;
        private Button button_Cancel;

        public gridDefineForm()
        {
            InitializeComponent();
        }

        public void InitForCreate(Zone zone)
        {
            m_zone = zone;
        }

        public void InitForModify(Struct stru)
        {
            m_struct = stru;
            textBox_Name.Text = stru.Name;
            // The OK handler sets a name only on a newly created STRU, so the name box is locked
            // when modifying.
            textBox_Name.Enabled = false;
            foreach (NodeObject node in stru.SubObjects)
            {
                StructDomain.FrameWork frmw = node as StructDomain.FrameWork;
                if (frmw != null && frmw.Purpose == PdmsTypeManager.GRID)
                {
                    m_oldGrid = frmw;
                    GridLineInfo info = frmw.ReadGridLineInfo();
                    textBox_X.Text = JoinList(info.ListX);
                    textBox_Y.Text = JoinList(info.ListY);
                    textBox_XLabel.Text = info.LabelX;
                    textBox_YLabel.Text = info.LabelY;
                    // Only the left offset is shown; on OK the single extension is applied at both
                    // ends of every line.
                    textBox_Extend.Text = info.OffsetLeft.ToString(CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes with the invariant culture and spaces between values, so ParsePositions reads the
        /// same text back.
        /// </summary>
        private static string JoinList(List<double> list)
        {
            List<string> texts = new List<string>();
            foreach (double d in list)
            {
                texts.Add(d.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(" ", texts.ToArray());
        }

        /// <summary>
        /// "0 6000 9000" gives the lines at 0, 6000 and 15000.
        /// </summary>
        private static List<double> ParsePositions(string text)
        {
            // Blank text gives an empty list. A non-number throws, and the OK handler catches it.
            // A negative spacing can place a line before the previous one.
            List<double> list = new List<double>();
            double position = 0;
            foreach (string item in text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                position += double.Parse(item, CultureInfo.InvariantCulture);
                list.Add(position);
            }
            return list;
        }

        private static SubFrameWork CreateGridLines(string purpose, string labels, List<double> lines, List<double> crossLines, double extend)
        {
            SubFrameWork sbfr = NodeObject.CreateInstance("SBFR") as SubFrameWork;
            sbfr.Purpose = purpose;
            sbfr.Description = labels;
            double min = (crossLines.Count > 0) ? crossLines[0] : 0;
            double max = (crossLines.Count > 0) ? crossLines[crossLines.Count - 1] : 0;
            foreach (double d in lines)
            {
                StructSection section = NodeObject.CreateInstance("SCTN") as StructSection;
                // XGRID lines keep x fixed and run along Y; the others keep y fixed and run along
                // X.
                if (purpose == PdmsTypeManager.XGRID)
                {
                    section.StartPosition = new GePoint3d(d, min - extend, 0);
                    section.EndPosition = new GePoint3d(d, max + extend, 0);
                }
                else
                {
                    section.StartPosition = new GePoint3d(min - extend, d, 0);
                    section.EndPosition = new GePoint3d(max + extend, d, 0);
                }
                sbfr.SubObjects.Add(section);
            }
            return sbfr;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                List<double> listX = ParsePositions(textBox_X.Text);
                List<double> listY = ParsePositions(textBox_Y.Text);
                // Sorting makes the first and last entries the extremes that CreateGridLines
                // reads.
                listX.Sort();
                listY.Sort();
                // All parsing happens before anything is created, so bad input leaves the model
                // unchanged.
                double extend = double.Parse(textBox_Extend.Text, CultureInfo.InvariantCulture);

                StructDomain.FrameWork frmw = NodeObject.CreateInstance("FRMW") as StructDomain.FrameWork;
                frmw.Purpose = PdmsTypeManager.GRID;
                // A rebuilt grid keeps the flag of the frame it replaces.
                if (m_oldGrid != null) frmw.gridFlag = m_oldGrid.gridFlag;
                SubFrameWork xGrid = CreateGridLines(PdmsTypeManager.XGRID, textBox_XLabel.Text, listX, listY, extend);
                SubFrameWork yGrid = CreateGridLines(PdmsTypeManager.YGRID, textBox_YLabel.Text, listY, listX, extend);

                Struct stru = m_struct;
                if (stru == null)
                {
                    stru = NodeObject.CreateInstance("STRU") as Struct;
                    stru.Name = textBox_Name.Text.Trim();
                    stru.Purpose = PdmsTypeManager.GRID;
                    // If the structure cannot be created, nothing else is written.
                    if (!CommonTransInterface.CreateNodeToParent(stru, m_zone, false))
                    {
                        MessageBox.Show("创建轴网失败");
                        return;
                    }
                }
                else if (m_oldGrid != null)
                {
                    // The old frame is removed before the new one is added, so the new grid takes
                    // its place under the same structure.
                    CommonTransInterface.DeleteNodeFromParent(m_oldGrid, stru, true);
                }
                // The frames go in parent first, each under its already saved owner.
                CommonTransInterface.CreateNodeToParent(frmw, stru, false);
                foreach (SubFrameWork sbfr in new SubFrameWork[] { xGrid, yGrid })
                {
                    // The sections are copied out and cleared so the sub-frame is created empty;
                    // each section is then created under it in its original order.
                    List<NodeObject> sections = new List<NodeObject>(sbfr.SubObjects);
                    sbfr.SubObjects.Clear();
                    CommonTransInterface.CreateNodeToParent(sbfr, frmw, false);
                    foreach (NodeObject section in sections)
                    {
                        CommonTransInterface.CreateNodeToParent(section, sbfr, true);
                    }
                }
                // the frame's labels stand at its lines, so it is drawn once they are made
                CommonTransInterface.UpdateCE(frmw);
                // Reached only when no step threw; otherwise the form stays open behind the
                // message.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The label sits 3 pixels below its box's top so the text lines up; InitializeComponent
        /// spaces rows 27 pixels apart.
        /// </summary>
        private TextBox AddRow(string text, int y, out Label label)
        {
            label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(10, y + 3);
            label.Text = text;
            TextBox box = new TextBox();
            box.Location = new System.Drawing.Point(110, y);
            box.Size = new System.Drawing.Size(220, 21);
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// With the defaults unchanged, OK builds one line at 0 in each direction, each 3000 long
        /// from the 1500 extension at both ends.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBox_Name = AddRow("名称:", 10, out this.label_Name);
            this.textBox_X = AddRow("X轴线间距:", 37, out this.label_X);
            this.textBox_XLabel = AddRow("X轴线标注:", 64, out this.label_XLabel);
            this.textBox_Y = AddRow("Y轴线间距:", 91, out this.label_Y);
            this.textBox_YLabel = AddRow("Y轴线标注:", 118, out this.label_YLabel);
            this.textBox_Extend = AddRow("轴线外伸:", 145, out this.label_Extend);
            this.textBox_X.Text = "0";
            this.textBox_Y.Text = "0";
            this.textBox_Extend.Text = "1500";
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(192, 178);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(66, 23);
            this.button_OK.Text = "确 定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(264, 178);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(66, 23);
            this.button_Cancel.Text = "取 消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // gridDefineForm
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 210);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "gridDefineForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "创建轴网";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
