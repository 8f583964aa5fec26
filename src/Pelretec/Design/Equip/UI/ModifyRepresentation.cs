/*
 * A dialog that edits a primitive's lower and upper level bounds and its obstruction type. On load
 * the primitive comes from Tag and its current values seed representBox. Editing the level boxes
 * (on Enter) or the obstruction list pushes a preview item into representBox. Picking a
 * representBox entry other than "None" copies its values back into the fields. Only Apply changes
 * the model: it clones m_Primitive, sets the three properties and commits through ModifyNodeBy.
 */
namespace Pelretec.Design.Equip.UI
{
    using Pelretec.CommandUI;
    using Pelretec.CommonTransaction;
    using Pelretec.Design;
    using Pelretec.Design.Primitives;
    using Pelretec.Forms;
    using Pelretec.FrameWork;
    using Pelretec.Msg;
    using System;
    using System.Windows.Forms;

    public partial class ModifyRepresentation : PelretecBaseForm
    {
        public ModifyRepresentation()
        {
            this.InitializeComponent();
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                int lowLevel = (int) this.levellower.GetPelretecText();
                int upLevel = (int) this.levelup.GetPelretecText();
                // SelectedIndex follows the list order None, Soft, Hard (0, 1, 2), and is -1 when
                // nothing is selected.
                int obstrType = this.obstrlist.SelectedIndex;
                // A clone is edited so ModifyNodeBy receives both the original and the changed
                // primitive.
                DesPrimitive des = this.m_Primitive.Clone() as DesPrimitive;
                des.LowerBoundOfLevels = lowLevel;
                des.UpperBoundOfLevels = upLevel;
                des.Obstruct = obstrType;
                CommonTransInterface.ModifyNodeBy(this.m_Primitive, des, true);
            }
            catch (Exception exception)
            {
                // Any exception in reading the fields or committing is shown, and nothing after
                // the failing step runs.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Reopens this command for the active object of the "DESI" module, or shows a message if
        /// that object is not a DesignNodeObject.
        /// </summary>
        private void ceNode_Click(object sender, EventArgs e)
        {
            Project activeProject = Pelretec.FrameWork.Application.Instance().ActiveProject;
            Module Curmod = activeProject.OpenModule("DESI");
            DesignNodeObject activeObject = Curmod.ActiveObject as DesignNodeObject;
            if (activeObject == null)
            {
                MessageBox.Show("当前节点不能修改显示属性");
            }
            else
            {
                Pelretec.Msg.Message message = new Pelretec.Msg.Message(PelretecEnum.DesignCommand, PelretecEnum.ModifyRepresentation);
                message.AddParam(activeObject);
                message.Invoke();
            }
        }

        /// <summary>
        /// Enter in the upper level box refreshes the preview through the obstruction handler; that
        /// handler ignores its arguments, so null is passed.
        /// </summary>
        private void levelup_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.obstrlist_SelectedIndexChanged(null, null);
            }
        }

        private void ModifyRepresentation_Load(object sender, EventArgs e)
        {
            // Tag must hold a DesPrimitive before the form loads, because the next line
            // dereferences it.
            this.m_Primitive = base.Tag as DesPrimitive;
            this.nodeName.Text = this.m_Primitive.GetPdmsName();
            ItemClass item = new ItemClass();
            // The keys "UpLevel", "LowLevel" and "Obstr" must match those read back in
            // representBox_SelectedIndexChanged.
            item.Add("UpLevel", this.m_Primitive.UpperBoundOfLevels);
            item.Add("LowLevel", this.m_Primitive.LowerBoundOfLevels);
            item.Add("Obstr", this.m_Primitive.Obstruct);
            this.representBox.setCurrentItem(item);
        }

        private void obstrlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds a preview item from the current fields only; the primitive itself is
            // untouched until Apply.
            int lowLevel = (int) this.levellower.GetPelretecText();
            int upLevel = (int) this.levelup.GetPelretecText();
            int obstrType = this.obstrlist.SelectedIndex;
            ItemClass item = new ItemClass();
            item.Add("UpLevel", upLevel);
            item.Add("LowLevel", lowLevel);
            item.Add("Obstr", obstrType);
            this.representBox.setCurrentItem(item);
        }

        /// <summary>
        /// Enter in the lower level box refreshes the preview the same way as in the upper level
        /// box.
        /// </summary>
        private void pelretecTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.obstrlist_SelectedIndexChanged(null, null);
            }
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void representBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemClass currentItem = this.representBox.SelectedItem as ItemClass;
            // Entries described as "None" leave the fields as they are; for the others, "Obstr" is
            // cast straight to int, which matches the int values stored by this form.
            if (currentItem.Description != "None")
            {
                this.levellower.SetPelretecText(currentItem["LowLevel"].ToString());
                this.levelup.SetPelretecText(currentItem["UpLevel"].ToString());
                this.obstrlist.SelectedIndex = (int) currentItem["Obstr"];
            }
        }
    }
}
