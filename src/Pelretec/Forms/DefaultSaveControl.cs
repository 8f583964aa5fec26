/*
 * Keeps named sets of a form's control values as files in a folder and lists them in a combo box.
 * InitControl records the folder and fills the list from files whose names start with the form's
 * type name. It works only once the control sits on a form, because FindForm is needed there and
 * in every later step. Save walks the form's controls recursively into a DefaultSaveInfo and
 * writes it. Choosing a list entry loads that file through SerializeConfig and assigns each value
 * to the control of the same name. Optional delegates run before saving (and can veto it), after a
 * successful save, and after a read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pelretec.FrameWork;

namespace Pelretec.Forms
{
    /// <summary>
    /// 缺省值保存控件: a list of named default sets of the form it sits on. Each set is a file
    /// "<form type>_<name>.dsi" in the folder given to InitControl, holding the values of the
    /// form's named controls (DefaultSaveInfo). Choosing a set in FileNameComboBox reads it into the
    /// form; Save writes the form's values under the name typed in FileNameComboBox.
    /// </summary>
    public class DefaultSaveControl : UserControl
    {
        /// <summary>
        /// The extension is used both to list sets and to build their paths, so changing it hides
        /// existing sets.
        /// </summary>
        private const string m_strExtension = ".dsi";

        private Label m_label;
        private ComboBox m_cmbFileName;
        /// <summary>
        /// Stays null until InitControl runs; until then Save returns eHASNOFILENAME.
        /// </summary>
        private string m_strPath;

        private BeforeSaveDelegate m_beforeSave;
        private EndSaveDelegate m_endSave;
        private EndReadDelegate m_endRead;

        public DefaultSaveControl()
        {
            m_label = new Label();
            m_cmbFileName = new ComboBox();
            SuspendLayout();
            m_label.AutoSize = true;
            m_label.Location = new System.Drawing.Point(3, 6);
            m_label.Text = "缺省值:";
            m_cmbFileName.Location = new System.Drawing.Point(60, 3);
            m_cmbFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            m_cmbFileName.Width = 200;
            // Any selection change loads a set, whether the user picks an entry or code sets the
            // index.
            m_cmbFileName.SelectedIndexChanged += new EventHandler(m_cmbFileName_SelectedIndexChanged);
            Controls.Add(m_label);
            Controls.Add(m_cmbFileName);
            ResumeLayout(false);
            PerformLayout();
        }

        public ComboBox FileNameComboBox
        {
            get { return m_cmbFileName; }
        }

        public BeforeSaveDelegate BeforeSaveDelegateInstance
        {
            get { return m_beforeSave; }
            set { m_beforeSave = value; }
        }

        public EndSaveDelegate EndSaveDelegateInstance
        {
            get { return m_endSave; }
            set { m_endSave = value; }
        }

        public EndReadDelegate EndReadDelegateInstance
        {
            get { return m_endRead; }
            set { m_endRead = value; }
        }

        /// <summary>
        /// Lists the sets of the owner form found in strPath; nothing is selected.
        /// </summary>
        public void InitControl(string strPath)
        {
            m_strPath = strPath;
            m_cmbFileName.Items.Clear();
            // FindForm gives null while the control is not yet on a form; in that case the list
            // stays empty even though the path is stored.
            Form owner = FindForm();
            if (owner == null || !Directory.Exists(m_strPath))
            {
                return;
            }
            // For example, for form type "Form_Order", the file "Form_Order_daily.dsi" lists as
            // "daily".
            string prefix = owner.GetType().Name + "_";
            foreach (string file in Directory.GetFiles(m_strPath, prefix + "*" + m_strExtension))
            {
                m_cmbFileName.Items.Add(Path.GetFileNameWithoutExtension(file).Substring(prefix.Length));
            }
        }

        /// <summary>
        /// Save and the selection handler both build paths here, so a set is written and read under
        /// the same file name.
        /// </summary>
        private string FilePathName(Form owner, string name)
        {
            return Path.Combine(m_strPath, owner.GetType().Name + "_" + name + m_strExtension);
        }

        /// <summary>
        /// Saves the owner form's values under the name in FileNameComboBox; an existing set is
        /// overwritten only when the user answers yes.
        /// </summary>
        public RETURNVALUE Save()
        {
            Form owner = FindForm();
            if (owner == null)
            {
                return RETURNVALUE.eDONOTFINDOWNERFORM;
            }
            // The before-save delegate runs before the name is checked. Returning false stops the
            // save with eDELEGATEFALSE and nothing is written.
            if (m_beforeSave != null && !m_beforeSave())
            {
                return RETURNVALUE.eDELEGATEFALSE;
            }
            // The text is trimmed, so "  daily " is saved as "daily".
            string name = m_cmbFileName.Text.Trim();
            if (name.Length == 0 || m_strPath == null)
            {
                return RETURNVALUE.eHASNOFILENAME;
            }
            string strPathName = FilePathName(owner, name);
            if (File.Exists(strPathName))
            {
                // Yes falls through and overwrites the set. No and Cancel both stop without
                // writing but return different values.
                DialogResult result = MessageBox.Show("缺省值\"" + name + "\"已存在，是否覆盖?", owner.Text, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.No)
                {
                    return RETURNVALUE.NO;
                }
                if (result == DialogResult.Cancel)
                {
                    return RETURNVALUE.CANCEL;
                }
            }

            DefaultSaveInfo info = new DefaultSaveInfo();
            CollectValues(owner, info);
            // Creates the folder if it is missing so that a first save can succeed.
            Directory.CreateDirectory(m_strPath);
            if (!info.Save(strPathName))
            {
                return RETURNVALUE.eSAVEFALSE;
            }
            // A new name is added to the list only when no entry has exactly that text.
            if (m_cmbFileName.FindStringExact(name) < 0)
            {
                m_cmbFileName.Items.Add(name);
            }
            if (m_endSave != null)
            {
                m_endSave();
            }
            return RETURNVALUE.eOK;
        }

        private void CollectValues(Control parent, DefaultSaveInfo info)
        {
            foreach (Control c in parent.Controls)
            {
                // The control skips itself so its own combo box is not stored. An unnamed control
                // is skipped together with everything inside it, since recursion happens only in
                // the else branch.
                if (c == this || string.IsNullOrEmpty(c.Name))
                {
                    continue;
                }
                // Each value's type follows the control type: string for text boxes, int
                // SelectedIndex for combo boxes, bool for check boxes and radio buttons, decimal
                // for numeric up-downs. The selection handler casts back to these same types. Any
                // other control is treated as a container and searched.
                if (c is TextBoxBase)
                {
                    info.Add(c.Name, c.Text);
                }
                else if (c is ComboBox)
                {
                    info.Add(c.Name, (c as ComboBox).SelectedIndex);
                }
                else if (c is CheckBox)
                {
                    info.Add(c.Name, (c as CheckBox).Checked);
                }
                else if (c is RadioButton)
                {
                    info.Add(c.Name, (c as RadioButton).Checked);
                }
                else if (c is NumericUpDown)
                {
                    info.Add(c.Name, (c as NumericUpDown).Value);
                }
                else
                {
                    CollectValues(c, info);
                }
            }
        }

        /// <summary>
        /// Reads the chosen set into the owner form's controls of the same names.
        /// </summary>
        private void m_cmbFileName_SelectedIndexChanged(object sender, EventArgs e)
        {
            Form owner = FindForm();
            // SelectedIndex is -1 after the list is cleared or nothing is chosen; in that case
            // nothing is loaded.
            if (m_cmbFileName.SelectedIndex < 0 || owner == null)
            {
                return;
            }
            // The file is found from the combo's text, which is the chosen entry's name. A failed
            // load or an object of another type gives null, and the form is left unchanged.
            DefaultSaveInfo info = SerializeConfig.Load(FilePathName(owner, m_cmbFileName.Text)) as DefaultSaveInfo;
            if (info == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> pair in info.SavedControls)
            {
                // The search includes nested containers. When several controls share the name,
                // only the first one found receives the value.
                Control[] found = owner.Controls.Find(pair.Key, true);
                if (found.Length == 0)
                {
                    continue;
                }
                Control c = found[0];
                if (c is TextBoxBase)
                {
                    // Each cast below expects the value type that CollectValues stored for that
                    // kind of control.
                    c.Text = pair.Value as string;
                }
                else if (c is ComboBox)
                {
                    (c as ComboBox).SelectedIndex = (int)pair.Value;
                }
                else if (c is CheckBox)
                {
                    (c as CheckBox).Checked = (bool)pair.Value;
                }
                else if (c is RadioButton)
                {
                    (c as RadioButton).Checked = (bool)pair.Value;
                }
                else if (c is NumericUpDown)
                {
                    (c as NumericUpDown).Value = (decimal)pair.Value;
                }
            }
            // Runs only after a set was loaded and its values were assigned.
            if (m_endRead != null)
            {
                m_endRead();
            }
        }
    }
}
