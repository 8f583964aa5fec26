/*
 * Dialog that creates a nozzle from a catalogue type, a typed height and optional settings. The
 * type and settings come from two modeless child forms, which write into ItemClass objects passed
 * through their Tag. A change to the type object updates the stored catalogue reference and the
 * label. GetValue refuses to place a nozzle until a type has been chosen. It then copies the
 * height and whichever settings are present onto the primitive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Design.StructureTransaction.StructCommon;

namespace Pelretec.Design.Equip.UI
{
    /// <summary>
    /// 创建管嘴: a nozzle (NOZZ) of the catalogue type chosen in NozzleTypeSelect (its create mode
    /// hands back BORE, TYPE and ID), with the height typed and the settings of NozzleSetting
    /// (TEMP, DUTY, PRESS, DESC), at the chosen coordinate system facing along its Z, under or
    /// beside the selected node (EquipTransBaseForm).
    /// </summary>
    public class NewNozzle : EquipTransBaseForm
    {
        private PelretecTextBox HeightText;
        private Button button_Type;
        private Button button_Setting;
        private Label label_Type;
        /// <summary>
        /// Shared with NozzleTypeSelect through Tag; its DataChanged event is the only way m_spref
        /// is set.
        /// </summary>
        private ItemClass m_type = new ItemClass();
        /// <summary>
        /// Shared with NozzleSetting through Tag and read key by key in GetValue.
        /// </summary>
        private ItemClass m_setting = new ItemClass();
        /// <summary>
        /// Stays null until a type is chosen; GetValue checks this before placing.
        /// </summary>
        private ObjectId m_spref;

        public NewNozzle()
        {
            this.Name = "NewNozzle";
            this.selectWCSControl_PrimiveWCS.OnlyNeedZ = true;
            this.HeightText = AddSizeBox("高度:", "HeightText");
            this.button_Type = new Button();
            this.button_Type.Name = "button_Type";
            this.button_Type.Text = "管嘴类型...";
            // The two buttons and the label sit in a column at x=329, to the right of the size
            // boxes.
            this.button_Type.Location = new Point(329, 39);
            this.button_Type.Size = new Size(90, 23);
            this.button_Type.Click += new EventHandler(this.button_Type_Click);
            this.button_Setting = new Button();
            this.button_Setting.Name = "button_Setting";
            this.button_Setting.Text = "管嘴属性...";
            this.button_Setting.Location = new Point(329, 68);
            this.button_Setting.Size = new Size(90, 23);
            this.button_Setting.Click += new EventHandler(this.button_Setting_Click);
            this.label_Type = new Label();
            this.label_Type.Name = "label_Type";
            this.label_Type.AutoSize = true;
            this.label_Type.Location = new Point(329, 97);
            this.label_Type.Text = "未选择类型";
            this.Controls.Add(this.button_Type);
            this.Controls.Add(this.button_Setting);
            this.Controls.Add(this.label_Type);
            // Widens the client area to 431 to fit that column while keeping the base form's
            // height.
            this.ClientSize = new Size(431, this.ClientSize.Height);
            m_type.DataChanged += new DataChangedHandler(this.Type_DataChanged);
        }

        private void Type_DataChanged(object sender)
        {
            // "as" gives null when ID is not an ObjectId, which GetValue later treats as no type
            // chosen.
            m_spref = m_type["ID"] as ObjectId;
            label_Type.Text = m_type["TYPE"] + " " + m_type["BORE"];
        }

        private void button_Type_Click(object sender, EventArgs e)
        {
            NozzleTypeSelect form = new NozzleTypeSelect();
            form.Tag = m_type;
            form.InitForCreate(TextBox_PrimiveName.Text);
            // Show is modeless, so this returns at once; the chosen type arrives later through
            // m_type's DataChanged.
            form.Show();
        }

        private void button_Setting_Click(object sender, EventArgs e)
        {
            NozzleSetting form = new NozzleSetting();
            // Clearing first drops settings from an earlier opening, so only values from this
            // opening are applied; NAME seeds the form with the typed primitive name.
            m_setting.Clear();
            m_setting.Add("NAME", TextBox_PrimiveName.Text);
            form.Tag = m_setting;
            form.Show();
        }

        protected override bool GetValue()
        {
            try
            {
                DesNozzle nozzle = this.m_primitive as DesNozzle;
                if (m_spref == null)
                {
                    MessageBox.Show("请选择管嘴类型");
                    return false;
                }
                // Set only after the null check, so a nozzle is never placed without a catalogue
                // reference.
                nozzle.Spref = m_spref;
                nozzle.Height = (double)this.HeightText.GetPelretecText();
                object value;
                // Each setting is optional and copied only when present; a value that is not a
                // boxed double throws here and is reported by the catch below.
                if (TryGet(m_setting, "TEMP", out value)) nozzle.Temperature = (double)value;
                if (TryGet(m_setting, "PRESS", out value)) nozzle.Pressure = (double)value;
                if (TryGet(m_setting, "DUTY", out value)) nozzle.Duty = value as string;
                if (TryGet(m_setting, "DESC", out value)) nozzle.Description = value as string;
                return PlacePrimitive(nozzle, 0.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Turns a KeyNotFoundException from the ItemClass indexer into false with a null value, so
        /// a missing setting is skipped instead of aborting GetValue.
        /// </summary>
        private static bool TryGet(ItemClass item, string key, out object value)
        {
            try
            {
                value = item[key];
                return true;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                value = null;
                return false;
            }
        }
    }
}
