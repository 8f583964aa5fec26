/*
 * Keeps one distance in a numeric box, which the user can type into or fill from the screen-pick
 * button. The button's handler prompts for two points in CAD and writes their horizontal
 * separation back through Value. SelectStart and SelectEnd bracket the whole pick, and SelectEnd
 * runs in finally, so it runs on success, cancel or error.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.EditorInput;
using Pelretec.Design.DesignTransaction.OrientationTransaction;
using System.Windows.Forms;
namespace Pelretec.Design.DesignTransaction
{
    /// <summary>
    /// 平面内距离控件: the distance is typed, or picked on screen as the distance of two points
    /// in the horizontal (XY) plane; their height difference does not count.
    /// </summary>
    public class SelectDistanceOnPlaneControl : Pelretec.CommandUI.SelectFromCadControl
    {
        private System.Windows.Forms.Button button_selectDistance;
        private System.Windows.Forms.DoubleTextBox doubleTextBox_Distance;

        public SelectDistanceOnPlaneControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.button_selectDistance = new System.Windows.Forms.Button();
            this.doubleTextBox_Distance = new System.Windows.Forms.DoubleTextBox();
            this.SuspendLayout();
            // 
            // button_selectDistance
            // 
            this.button_selectDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_selectDistance.Location = new System.Drawing.Point(104, 3);
            this.button_selectDistance.Name = "button_selectDistance";
            this.button_selectDistance.Size = new System.Drawing.Size(65, 22);
            this.button_selectDistance.TabIndex = 6;
            this.button_selectDistance.Text = "屏幕拾取";
            this.button_selectDistance.UseVisualStyleBackColor = true;
            this.button_selectDistance.Click += new System.EventHandler(this.button_selectDistance_Click);
            // 
            // doubleTextBox_Distance
            // 
            this.doubleTextBox_Distance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.doubleTextBox_Distance.Location = new System.Drawing.Point(4, 4);
            this.doubleTextBox_Distance.MaxValue = double.MaxValue;
            this.doubleTextBox_Distance.MinValue = double.MinValue;
            this.doubleTextBox_Distance.Name = "doubleTextBox_Distance";
            this.doubleTextBox_Distance.ShowError = false;
            this.doubleTextBox_Distance.Size = new System.Drawing.Size(100, 21);
            this.doubleTextBox_Distance.TabIndex = 7;
            this.doubleTextBox_Distance.Text = "0";
            this.doubleTextBox_Distance.Value = 0D;
            // 
            // SelectDistanceOnPlaneControl
            // 
            this.Controls.Add(this.doubleTextBox_Distance);
            this.Controls.Add(this.button_selectDistance);
            this.Name = "SelectDistanceOnPlaneControl";
            this.Size = new System.Drawing.Size(168, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 距离数值
        /// </summary>
        public double Value
        {
            get { return this.doubleTextBox_Distance.Value; }
            set { this.doubleTextBox_Distance.Value = value; }
        }

        /// <summary>
        /// 屏幕拾取按钮的单击事件: two points; a cancelled pick leaves Value unchanged.
        /// </summary>
        private void button_selectDistance_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectStart is paired with the SelectEnd in finally, which also runs after the
                // early returns below.
                SelectStart();

                SelectPointManager selectPoint = new SelectPointManager();
                PromptPointResult firstResult = selectPoint.GetBasePoint();
                if (firstResult.Status != PromptStatus.OK)
                    return;
                GePoint3d firstPoint = firstResult.Value;

                PromptPointResult nextResult = selectPoint.GetNextPoint("\n指定下一个点", firstPoint);
                // OKReuse is accepted alongside OK for the second point; any other status returns
                // with Value unchanged.
                if (nextResult.Status != PromptStatus.OK && nextResult.Status != CustomPromptStatus.OKReuse)
                    return;
                GePoint3d nextPoint = nextResult.Value;

                double dx = nextPoint.X - firstPoint.X;
                double dy = nextPoint.Y - firstPoint.Y;
                // Only X and Y count: for example, (0,0,0) and (3,4,10) give 5.
                this.Value = Math.Sqrt(dx * dx + dy * dy);
            }
            catch (Exception ex)
            {
                // The error is reported and not rethrown, so a failed pick never escapes the click
                // handler.
                Pelretec.ErrorManager.Error(ex);
            }
            finally
            {
                SelectEnd();
            }
        }
    }
}
