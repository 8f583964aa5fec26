/*
 * Copies the dimension settings in Spec.DimsionSpec into this form's controls and writes them
 * back. UpdatePage fills the controls, and UpdateSpec reads them back when the spec is saved. End
 * types are read only from OuterDimension but written to both MiddleDimension and OuterDimension,
 * so the two layers end up equal after a save. The two combo boxes are different: their
 * SelectedValueChanged handlers write to the spec as soon as the selection changes, so UpdateSpec
 * does not handle them.
 */
using System;
using System.Windows.Forms;
using Pelretec.Draft;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.DraftModifySpec
{
    public partial class Dimension3Form : SpecForm
    {
        public Dimension3Form()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads the spec into the controls. Each end-type check box shows one flag of the
        /// OuterDimension EndType bit set, and the three numeric boxes get their stored values as
        /// text.
        /// </summary>
        public override void UpdatePage()
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
           
            IsoDimensionLayerSpec endtypeSpec = dimSpec.OuterDimension;

            checkBox_ButtWeld.Checked = HasEndType(EndType.ButtWeld, endtypeSpec.EndType);
            checkBox_Compression.Checked = HasEndType(EndType.Compression, endtypeSpec.EndType);
            checkBox_Flange.Checked = HasEndType(EndType.Flange, endtypeSpec.EndType);
            checkBox_Hygienic.Checked = HasEndType(EndType.Hygienic, endtypeSpec.EndType);
            checkBox_Plain.Checked = HasEndType(EndType.Plain, endtypeSpec.EndType);
            checkBox_Screwed.Checked = HasEndType(EndType.Screwed, endtypeSpec.EndType);
            checkBox_SocketWeld.Checked = HasEndType(EndType.SocketWeld, endtypeSpec.EndType);
            checkBox_WFlange.Checked = HasEndType(EndType.WFlange, endtypeSpec.EndType);
            // SetRange replaces the designer's full-range limits with a lower bound of zero before
            // the stored value is put into the box.
            this.textBox_DimToValveCenterLine.SetRange(0, double.MaxValue);
            this.textBox_DimToValveCenterLine.Text = endtypeSpec.DimToCenterLineByBore.ToString();
            this.textBox_ForBranchBore.SetRange(0, double.MaxValue);
            this.textBox_ForBranchBore.Text = dimSpec.DimBranchByBore.ToString();
            this.textBox_ForBranchCount.SetRange(0, int.MaxValue);
            this.textBox_ForBranchCount.Text = dimSpec.DimBranchByNumber.ToString();
            InitBranchInfo();
            InitBoreShow();
            InitElevation();
      
        }
        /// <summary>
        /// Shows the semicolon-separated BranchEndInfo with one entry per line. For example, "A;;B"
        /// becomes "A\nB\n", because empty entries are dropped. When BranchEndInfo is null, the
        /// method returns early, so the text box and checkBox_BranchInfoShow are left as they were.
        /// </summary>
        void InitBranchInfo()
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            string strBranchInfo = dimSpec.BranchEndInfo;
            if (strBranchInfo == null)
            {
                return;
            }
            this.textBox_BranchEndInfo.Clear();
            string[] strInfoString = strBranchInfo.Split(new char[] { ';' }
                    , StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in strInfoString)
            {
                this.textBox_BranchEndInfo.AppendText(str + "\n");
            }
            // The check box means "forbid", so it holds the inverse of CanShowLinkedBranchInfo.
            this.checkBox_BranchInfoShow.Checked = !dimSpec.CanShowLinkedBranchInfo;
        }
        /// <summary>
        /// Flag test: returns true only when every bit of bChecked is set in allType. For example,
        /// with allType = ButtWeld|Flange, Flange gives true and Screwed gives false.
        /// </summary>
        private bool HasEndType(EndType bChecked, EndType allType)
        {
            return (allType & bChecked) == bChecked;
        }

        /// <summary>
        /// Builds the EndType mask by OR-ing one flag per ticked check box, starting from
        /// NoEndType. The valve centre-line bore is then applied to both dimension layers.
        /// </summary>
        public override void UpdateSpec()
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            IsoDimensionLayerSpec middleDim = dimSpec.MiddleDimension;

            EndType endType = EndType.NoEndType;
            if (checkBox_ButtWeld.Checked)
                endType |= EndType.ButtWeld;
            if (checkBox_Compression.Checked)
                endType |= EndType.Compression;
            if (checkBox_Flange.Checked)
                endType |= EndType.Flange; ;
            if (checkBox_Hygienic.Checked)
                endType |= EndType.Hygienic;
            if (checkBox_Plain.Checked)
                endType |= EndType.Plain;
            if (checkBox_Screwed.Checked)
                endType |= EndType.Screwed;
            if (checkBox_SocketWeld.Checked)
                endType |= EndType.SocketWeld;
            if (checkBox_WFlange.Checked)
                endType |= EndType.WFlange;

            IsoDimensionLayerSpec outerDim = dimSpec.OuterDimension;

            middleDim.EndType = endType;
            middleDim.DimToCenterLineByBore = (double)textBox_DimToValveCenterLine.Value;

            outerDim.EndType = endType;
            outerDim.DimToCenterLineByBore = (double)textBox_DimToValveCenterLine.Value;

            dimSpec.DimBranchByBore = (double)textBox_ForBranchBore.Value;
            dimSpec.DimBranchByNumber = textBox_ForBranchCount.Value;
            dimSpec.BoreShowAtReduceAndBranchHead = checkBox_ForbidShowBoreForReduce.Checked ? BoreShowAtReduceAndBranchHead.ForbidShow : BoreShowAtReduceAndBranchHead.EnableShow;
            dimSpec.TubeSegmentTag = checkBox_ForbidShowSeqForTube.Checked ? TubeSegmentTag.ForbidShow : TubeSegmentTag.EnableShow;
            UpdateBranchInfo();
           
        }

        /// <summary>
        /// Reverses InitBranchInfo. It splits the text on CR and LF, drops empty lines, and ends
        /// every entry with ';'. So "A\r\nB" becomes "A;B;", and an empty box stores "".
        /// </summary>
        void UpdateBranchInfo()
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            string strInfo = "";
            string oldInfo = this.textBox_BranchEndInfo.Text;
            string[] strsplit = oldInfo.Split(new char[] { '\r', '\n' }
                            , StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in strsplit)
            {
                strInfo += str + ";";
            }
            dimSpec.BranchEndInfo = strInfo;
            dimSpec.CanShowLinkedBranchInfo = !this.checkBox_BranchInfoShow.Checked;
        }

        /// <summary>
        /// Sets the reducer check box only for the two known enum values; any other value leaves it
        /// unchanged. The handler is attached before SetSelectItem, so a selection change made
        /// there is also written back to the spec.
        /// </summary>
        void InitBoreShow()
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            if (dimSpec.BoreShowAtReduceAndBranchHead == BoreShowAtReduceAndBranchHead.EnableShow)
            {
                checkBox_ForbidShowBoreForReduce.Checked = false;
            }
            else if (dimSpec.BoreShowAtReduceAndBranchHead == BoreShowAtReduceAndBranchHead.ForbidShow)
            {
                checkBox_ForbidShowBoreForReduce.Checked = true;
            }
            checkBox_ForbidShowSeqForTube.Checked = dimSpec.TubeSegmentTag == TubeSegmentTag.ForbidShow;
            comboBox_TeeOrCrossShowBore.Items.Add(new ComboBoxItem("组合显示管径,如400X300 NS", BoreShowForTeeOrCross.CombinedShow));
            comboBox_TeeOrCrossShowBore.Items.Add(new ComboBoxItem("禁止显示管径", BoreShowForTeeOrCross.ForbidShow));
            comboBox_TeeOrCrossShowBore.SelectedValueChanged += new
                EventHandler(comboBox_TeeOrCrossShowBore_SelectedValueChanged);
            SetSelectItem(comboBox_TeeOrCrossShowBore, dimSpec.BoreShowForTeeOrCross);
        }

        /// <summary>
        /// Writes the enum kept in the selected ComboBoxItem's Tag into the spec. This requires the
        /// selected item to be a ComboBoxItem whose Tag is a BoreShowForTeeOrCross.
        /// </summary>
        void comboBox_TeeOrCrossShowBore_SelectedValueChanged(object sender,EventArgs arg)
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            dimSpec.BoreShowForTeeOrCross = (BoreShowForTeeOrCross)((sender as ComboBox).SelectedItem as ComboBoxItem).Tag;
        }

        /// <summary>
        /// Adds the three elevation modes and selects the stored one. The box is then disabled, so
        /// the user cannot change it and the handler runs only on programmatic selection.
        /// </summary>
        void InitElevation()//初始化标高设置
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;

            comboBox_Elevation.Items.Add(new ComboBoxItem("普通标注标高", ElevationDimType.NormalDimAndNormalElevation));
            comboBox_Elevation.Items.Add(new ComboBoxItem("垂直管没有标注,仅有标高", ElevationDimType.NoDimAndNormalElevation));
            comboBox_Elevation.Items.Add(new ComboBoxItem("只有标注没有标高", ElevationDimType.NormalDimWithoutElevation));
            comboBox_Elevation.SelectedValueChanged += new
                EventHandler(comboBox_Elevation_SelectedValueChanged);
            SetSelectItem(comboBox_Elevation, dimSpec.ElevationDimType);
            comboBox_Elevation.Enabled = false;
        }

        /// <summary>
        /// Same pattern as the tee/cross handler: the Tag of the selected item is cast to
        /// ElevationDimType and stored.
        /// </summary>
        void comboBox_Elevation_SelectedValueChanged(object sender,EventArgs arg)
        {
            IsoDimensionSpec dimSpec = Spec.DimsionSpec;
            dimSpec.ElevationDimType = (ElevationDimType)((sender as ComboBox).SelectedItem as ComboBoxItem).Tag;
        }




    }
}
