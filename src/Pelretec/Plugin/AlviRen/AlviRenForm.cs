/*
 * Converts a structural-analysis model file into a structure node under the active node. The
 * constructor fills the fields from InputConfig.DefaultConfig. On convert, the user's values are
 * written back into that config object and a parser chosen by file extension reads the model.
 * AlviRenServicer then builds one Struct from the parsed data, the catalogue accessor, the section
 * config and the input settings. Its section messages are shown in the info box, and the structure
 * is placed under the active node. All controls are built in code.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.AlviRen
{
    /// <summary>
    /// 结构模型转换: 读入MIDAS(.mgt)、STAAD(.std)或SAP2000(.s2k)模型文件, 按构件配置
    /// (AlviRenConfig, 配置文件)找到截面, 生成结构(STRU)放在当前节点下
    /// </summary>
    public class AlviRenForm : Form
    {
        /// <summary>
        /// The fields start from these settings, and Convert writes the user's values back into
        /// this object before converting.
        /// </summary>
        private InputConfig m_InputConfig = InputConfig.DefaultConfig;

        private TextBox m_txtModel;
        private TextBox m_txtConfig;
        private TextBox m_txtPrefix;
        private TextBox m_txtX;
        private TextBox m_txtY;
        private TextBox m_txtZ;
        private TextBox m_txtAngle;
        private CheckBox m_chkCombinate;
        private CheckBox m_chkGridLine;
        private TextBox m_txtInfo;
        private Button m_btnConvert;
        private Button m_btnClose;

        public AlviRenForm()
        {
            InitializeComponent();
            m_txtModel.Text = m_InputConfig.ModelPath;
            m_txtConfig.Text = m_InputConfig.ConfingPath;
            m_txtPrefix.Text = m_InputConfig.PrefixName;
            m_txtX.Text = m_InputConfig.X.ToString();
            m_txtY.Text = m_InputConfig.Y.ToString();
            m_txtZ.Text = m_InputConfig.Z.ToString();
            m_txtAngle.Text = m_InputConfig.Angle.ToString();
            m_chkCombinate.Checked = m_InputConfig.Combinate;
            m_chkGridLine.Checked = m_InputConfig.CreateGridLine;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_txtModel = AddTextBox("模型文件:", 12, 300);
            AddBrowseButton(12, new EventHandler(this.BrowseModel));
            this.m_txtConfig = AddTextBox("配置文件:", 40, 300);
            AddBrowseButton(40, new EventHandler(this.BrowseConfig));
            this.m_txtPrefix = AddTextBox("名称前缀:", 68, 300);
            this.m_txtX = AddTextBox("X:", 96, 60);
            this.m_txtY = AddTextBox("Y:", 124, 60);
            this.m_txtZ = AddTextBox("Z:", 152, 60);
            this.m_txtAngle = AddTextBox("角度:", 180, 60);
            this.m_chkCombinate = new CheckBox();
            this.m_chkCombinate.Text = "合并构件";
            this.m_chkCombinate.Location = new Point(200, 96);
            this.Controls.Add(this.m_chkCombinate);
            this.m_chkGridLine = new CheckBox();
            this.m_chkGridLine.Text = "生成轴网";
            this.m_chkGridLine.Location = new Point(200, 124);
            this.Controls.Add(this.m_chkGridLine);
            this.m_txtInfo = new TextBox();
            this.m_txtInfo.Multiline = true;
            this.m_txtInfo.ReadOnly = true;
            this.m_txtInfo.ScrollBars = ScrollBars.Both;
            this.m_txtInfo.Location = new Point(12, 210);
            this.m_txtInfo.Size = new Size(412, 150);
            this.Controls.Add(this.m_txtInfo);
            this.m_btnConvert = new Button();
            this.m_btnConvert.Text = "转换";
            this.m_btnConvert.Location = new Point(268, 370);
            this.m_btnConvert.Click += new EventHandler(this.Convert);
            this.Controls.Add(this.m_btnConvert);
            this.m_btnClose = new Button();
            this.m_btnClose.Text = "关闭";
            this.m_btnClose.Location = new Point(349, 370);
            this.m_btnClose.Click += new EventHandler(this.CloseForm);
            this.Controls.Add(this.m_btnClose);
            this.ClientSize = new Size(436, 405);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlviRenForm";
            this.Text = "结构模型转换";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The label goes at x=12, three pixels below the box, and the box goes at x=80, so all
        /// fields start in one column; e.g. y=96 puts the X label at (12,99) and its box at
        /// (80,96).
        /// </summary>
        private TextBox AddTextBox(string strLabel, int y, int width)
        {
            Label label = new Label();
            label.Text = strLabel;
            label.AutoSize = true;
            label.Location = new Point(12, y + 3);
            this.Controls.Add(label);
            TextBox textBox = new TextBox();
            textBox.Location = new Point(80, y);
            textBox.Size = new Size(width, 21);
            this.Controls.Add(textBox);
            return textBox;
        }

        private void AddBrowseButton(int y, EventHandler handler)
        {
            Button button = new Button();
            button.Text = "...";
            // x=386 sits just past a 300-wide box that ends at x=380, and one pixel up lines the
            // button up with its row's box.
            button.Location = new Point(386, y - 1);
            button.Size = new Size(38, 23);
            button.Click += handler;
            this.Controls.Add(button);
        }

        private void BrowseModel(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "MIDAS(*.mgt)|*.mgt|STAAD(*.std)|*.std|SAP2000(*.s2k)|*.s2k";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_txtModel.Text = dlg.FileName;
            }
        }

        private void BrowseConfig(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "配置文件(*.xml)|*.xml";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_txtConfig.Text = dlg.FileName;
            }
        }

        private void CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 按扩展名选择模型文件的解析器
        /// </summary>
        private static FileParser CreateParser(string strFileName)
        {
            // The extension match ignores case, so "MODEL.MGT" works; any other extension, or
            // none, throws, and Convert reports the message.
            string strExt = Path.GetExtension(strFileName).ToLower();
            if (strExt == ".mgt")
            {
                return new MgtFileParser(strFileName);
            }
            if (strExt == ".std")
            {
                return new StdFileParser(strFileName);
            }
            if (strExt == ".s2k")
            {
                return new S2kFileParser(strFileName);
            }
            throw new Exception("不识别的模型文件" + strFileName);
        }

        /// <summary>
        /// 配置文件不存在时用缺省的构件配置
        /// </summary>
        private static AlviRenConfig LoadConfig(string strFileName)
        {
            // A missing file, or an empty path, falls back to the built-in section config instead
            // of failing.
            if (!File.Exists(strFileName))
            {
                return AlviRenConfig.DefaultConfig;
            }
            using (StreamReader reader = new StreamReader(strFileName))
            {
                return new XmlSerializer(typeof(AlviRenConfig)).Deserialize(reader) as AlviRenConfig;
            }
        }

        private void Convert(object sender, EventArgs e)
        {
            NodeObject owner = Pelretec.FrameWork.Application.Instance().ActiveObject;
            Project project = Pelretec.FrameWork.Application.Instance().ActiveProject;
            // This is checked before any field is read, so nothing is parsed when there is no node
            // to hold the result.
            if (owner == null || project == null)
            {
                MessageBox.Show("请先选择放置结构的节点");
                return;
            }
            try
            {
                m_InputConfig.ModelPath = m_txtModel.Text;
                m_InputConfig.ConfingPath = m_txtConfig.Text;
                m_InputConfig.PrefixName = m_txtPrefix.Text;
                // double.Parse throws on a blank or non-numeric offset or angle, and the catch
                // then shows the message before any file is opened.
                m_InputConfig.X = double.Parse(m_txtX.Text);
                m_InputConfig.Y = double.Parse(m_txtY.Text);
                m_InputConfig.Z = double.Parse(m_txtZ.Text);
                m_InputConfig.Angle = double.Parse(m_txtAngle.Text);
                m_InputConfig.Combinate = m_chkCombinate.Checked;
                m_InputConfig.CreateGridLine = m_chkGridLine.Checked;

                Module cataModule = project.OpenModule(Module.CataModule);
                // The using block disposes the parser even when the servicer or node creation
                // throws.
                using (FileParser parser = CreateParser(m_InputConfig.ModelPath))
                {
                    // Parsing runs first, and the servicer is then given the already-run parser.
                    parser.Run();
                    AlviRenServicer servicer = new AlviRenServicer(parser, cataModule.Accessor, LoadConfig(m_InputConfig.ConfingPath), m_InputConfig);
                    Struct structure = servicer.CreateNode();
                    // The section messages are shown before the structure is placed under the
                    // owner.
                    m_txtInfo.Lines = servicer.SectionInfoList.ToArray();
                    CommonTransInterface.CreateNodeToParent(structure, owner, true);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
