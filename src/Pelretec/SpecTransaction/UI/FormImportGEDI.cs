/*
 * Lets the user pick an import type from an XML configuration, read an Excel workbook, convert its
 * rows with PDMSTransformService and then write two macro files. The constructor fills the type
 * combo box from the configuration and sets default output paths. The Apply click checks its
 * inputs, runs the transform, shows the import count and error lines in the rich text box, then
 * saves the component library and property macros to the paths in the two output text boxes. Each
 * combo box item carries its GEDIType, which GetGEDIType reads back when Apply runs.
 * GetValveGEDIType builds a similar valve definition directly in code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Windows.Forms;
using Pelretec.SpecTransaction.ImportGEDI;
using System.IO;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.UI
{
    public partial class FormImportGEDI : DockContent
    {
        public FormImportGEDI()
        {
            // InitializeComponent has to run first, because Init reads and writes the controls it
            // creates.
            InitializeComponent();

            Init();
        }

        public void Init()
        {
            // Loading the configuration before the output paths are set means a missing
            // configuration shows its message box while the form is still being constructed.
            InitConfig();

            m_RichTextBox_ErrorMsg.Clear();

            // The default output paths sit under the application's PelretecPath; the user can
            // replace either one through the browse buttons before importing.
            textBox_OutputCata.Text = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\config\\Pdmsmac\\Cata.txt";
            textBox_OutputCmpd.Text = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\config\\Pdmsmac\\Cmpd.txt";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitConfig()
        {
            // GetConfig catches load exceptions and returns a new GEDIConfig instead, so a missing
            // or unreadable file arrives here as an ordinary object rather than as an exception.
            GEDIConfig config = GetConfig();

            if (config == null || config.Types.Count ==0)
            {
                MessageBox.Show("不存在配置,请检查配置是否存在后再执行!");
                // Returning early leaves the combo box as it was, so any items from an earlier
                // load stay selectable.
                return;
            }

            // Clearing first means pressing the config button again rebuilds the list instead of
            // adding duplicates.
            m_ComboBox_ImportType.Items.Clear();

            string strName;
            foreach (var item in config.Types)
            {
                // Display text is the description followed by the name in parentheses; for
                // Description "阀门" and Name "VALV" this gives "阀门(VALV)".
                strName = string.Format("{0}({1})", item.Description, item.Name);
                m_ComboBox_ImportType.Items.Add(new ComboBoxItem(strName, item));
            }

            if (m_ComboBox_ImportType.Items.Count > 0)
            {
                // Selecting the first entry ensures GetGEDIType returns a type even if the user
                // never touches the combo box.
                m_ComboBox_ImportType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 获取转换配置
        /// </summary>
        /// <returns></returns>
        private GEDIConfig GetConfig()
        {
            try
            {
                // The configuration path is PelretecPath joined with Config\ImportConfig.xml; any
                // exception thrown by GEDIConfig.Load is swallowed by the empty catch below.
                return GEDIConfig.Load(Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\ImportConfig.xml");
            }
            catch (Exception)
            {
            }

            return new GEDIConfig();
        }

        /// <summary>
        /// 获取阀门转换配置
        /// </summary>
        /// <returns></returns>
        private GEDIType GetValveGEDIType()
        {
            // Builds the valve import definition in code, with the same shape that
            // GEDIConfig.Types holds. Each naming rule is an ordered list of parts: GEDIFixName
            // parts hold literal text and GEDIMapName parts hold a field label such as "SPEC码" or
            // "阀门形式代码".
            GEDIType result = new GEDIType();

            result.Name = "VALV";
            result.Description = "阀门";
            //元件库的名称规则
            GEDIName cataName = result.CataName;
            cataName.Names.Add(new GEDIFixName("EPR-VALV"));

            //截面名称的名称规则
            result.SectionName.Names.Add(new GEDIFixName("EPR-"));
            // The section name rule is the literal "EPR-" followed by the "阀门形式代码" field.
            result.SectionName.Names.Add(new GEDIMapName("阀门形式代码"));

            //CATA名称的名称规则
            result.CateName.Names.Add(new GEDIMapName("SPEC码"));
            // The CATA name rule is "SPEC码", a literal "-", then "阀门形式代码" and "连接方式1", in that
            // order.
            result.CateName.Names.Add(new GEDIFixName("-"));
            result.CateName.Names.Add(new GEDIMapName("阀门形式代码"));
            result.CateName.Names.Add(new GEDIMapName("连接方式1"));

            //CATA元件的拥有者名称规则
            result.CateDesc.Names.Add(new GEDIMapName("阀门形式代码"));
            result.CateDesc.Names.Add(new GEDIFixName(","));
            result.CateDesc.Names.Add(new GEDIMapName("SPEC码"));
            result.CateDesc.Names.Add(new GEDIFixName(","));
            result.CateDesc.Names.Add(new GEDIMapName("连接方式1"));

            //CATA的模板名称规则
            result.CateTemplateName.Names.Add(new GEDIMapName("阀门形式代码"));
            // The template name rule has two mapped parts and no separator between them.
            result.CateTemplateName.Names.Add(new GEDIMapName("连接方式1"));

            //CATA模板映射参数名
            result.CateTempMap.Add(new GEDIMapParam("\tBMTJFFBRA\t", "\t/EXAMPLE-GLOBE-PENE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDDFFBRA\t", "\t/EXAMPLE-BUTT-ELEC\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDJZF1FBRA\t", "\t/EXAMPLE-GLOBE-ELEC1\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDJZF2FBRA\t", "\t/EXAMPLE-GLOBE-ELEC2\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDQFFBRA\t", "\t/EXAMPLE-BALL-ELEC\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF1FBRA\t", "\t/EXAMPLE-GATE-ELEC1\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF2FBRA\t", "\t/EXAMPLE-GATE-ELEC2\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tHSTJFFBRA\t", "\t/EXAMPLE-GLOBE-PENE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tJSAQFFBRA\t", "\t/EXAMPLE-RELIEF\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDJZFFBRA\t", "\t/EXAMPLE-GLOBE-PENE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDQFFBRA\t", "\t/EXAMPLE-BALL-PENE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDZFFBRA\t", "\t/EXAMPLE-GATE-PENE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDDFFBRA\t", "\t/EXAMPLE-BUTT\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDJZFFBRA\t", "\t/EXAMPLE-GLOBE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDQFFBRA\t", "\t/EXAMPLE-BALL\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDZF1FBRA\t", "\t/EXAMPLE-GATE\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDZF2FBRA\t", "\t/EXAMPLE-GATE2\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tZHFFBRA\t", "\t/EXAMPLE-CHECK\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF3FBRA\t", "\t/EXAMPLE-GATE-ELEC3\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF4FBRA\t", "\t/EXAMPLE-GATE-ELEC4\t"));

            // The second group of 18 keys ends in "BWD", and its target paths end in "-BW" or
            // "/BW".
            result.CateTempMap.Add(new GEDIMapParam("\tBMTJFBWD\t", "\t/EXAMPLE-GLOBE-PENE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDJZF1BWD\t", "\t/EXAMPLE-GLOBE-ELEC1/BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDJZF2BWD\t", "\t/EXAMPLE-GLOBE-ELEC2/BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDQFBWD\t", "\t/EXAMPLE-BALL-ELEC-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF1BWD\t", "\t/EXAMPLE-GATE-ELEC1/BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF2BWD\t", "\t/EXAMPLE-GATE-ELEC2/BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tHSTJFBWD\t", "\t/EXAMPLE-GLOBE-PENE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tJSAQFBWD\t", "\t/EXAMPLE-RELIEF-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDJZFBWD\t", "\t/EXAMPLE-GLOBE-PENE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDQFBWD\t", "\t/EXAMPLE-BALL-PENE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tQDZFBWD\t", "\t/EXAMPLE-GATE-PENE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDJZFBWD\t", "\t/EXAMPLE-GLOBE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDQFBWD\t", "\t/EXAMPLE-BALL-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDZF1BWD\t", "\t/EXAMPLE-GATE-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tSDZF2BWD\t", "\t/EXAMPLE-GATE2-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tZHFBWD\t", "\t/EXAMPLE-CHECK-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF3BWD\t", "\t/EXAMPLE-GATE-ELEC3-BW\t"));
            result.CateTempMap.Add(new GEDIMapParam("\tDDZF4BWD\t", "\t/EXAMPLE-GATE-ELEC4-BW\t"));

            //SCOM名称
            result.ScomName.Names.Add(new GEDIMapName("SCOM名称"));

            //参数属性
            GEDIMapParam param;

            // Params pairs an attribute name with a field label; there are 22 entries. Only the
            // first two have different strings on each side ("NOMINAL BORE" from "公称直径1" and "CONN
            // TYPE" from "连接方式1").
            param = new GEDIMapParam();
            param.Name = "NOMINAL BORE";
            param.ColumnName = "公称直径1";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "CONN TYPE";
            param.ColumnName = "连接方式1";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "A";
            param.ColumnName = "A";
            result.Params.Add(param);

            // The names are case-sensitive, so "a" and "A", "d" and "D", and "h" and "H" are
            // separate parameters, each with its own label.
            param = new GEDIMapParam();
            param.Name = "a";
            param.ColumnName = "a";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "b";
            param.ColumnName = "b";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "c";
            param.ColumnName = "c";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "d";
            param.ColumnName = "d";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "D";
            param.ColumnName = "D";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "e";
            param.ColumnName = "e";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "h";
            param.ColumnName = "h";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "H";
            param.ColumnName = "H";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "L";
            param.ColumnName = "L";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "L1";
            param.ColumnName = "L1";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "L2";
            param.ColumnName = "L2";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "L3";
            param.ColumnName = "L3";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "L4";
            param.ColumnName = "L4";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R1";
            param.ColumnName = "R1";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R2";
            param.ColumnName = "R2";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R3";
            param.ColumnName = "R3";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R4";
            param.ColumnName = "R4";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R5";
            param.ColumnName = "R5";
            result.Params.Add(param);

            param = new GEDIMapParam();
            param.Name = "R6";
            param.ColumnName = "R6";
            result.Params.Add(param);

            //SDTE
            result.SDTE.SDTEName.Names.Add(new GEDIMapName("SCOM名称"));
            // The SDTE name is the "SCOM名称" field followed by the suffix "-D"; the SMTE and CMPD
            // names below follow the same pattern with "-MT" and "-WT".
            result.SDTE.SDTEName.Names.Add(new GEDIFixName("-D"));

            // RText takes the "描述" field, and the empty S and T texts leave those slots unmapped.
            result.SDTE.RText = "描述";
            result.SDTE.SText = "";
            result.SDTE.TText = "";

            //SMTE
            result.SMTE.SMTEName.Names.Add(new GEDIMapName("SCOM名称"));
            result.SMTE.SMTEName.Names.Add(new GEDIFixName("-MT"));

            // Only the X text of SMTE is mapped, to the valve material field.
            result.SMTE.XText = "阀门的材料";
            result.SMTE.YText = "";
            result.SMTE.ZText = "";

            //CMPW名称
            result.CmpwName.Names.Add(new GEDIFixName("IMPORT-CATA-PW"));

            //CMPT名称
            result.CmptName.Names.Add(new GEDIFixName("IMPORT-VALV-PT"));

            //CMPD名称
            result.CMPD.CmpdName.Names.Add(new GEDIMapName("SCOM名称"));
            result.CMPD.CmpdName.Names.Add(new GEDIFixName("-WT"));
            // STDH1 and WEIG name the fields for wall thickness and weight; the empty STDH2 and
            // STDH3 leave those slots unmapped.
            result.CMPD.STDH1 = "接管壁厚1";
            result.CMPD.STDH2 = "";
            result.CMPD.STDH3 = "";
            result.CMPD.WEIG = "重量(kg)";

            //SPWL名称
            result.SpwlName.Names.Add(new GEDIFixName("IMPORT-SPWL"));

            //SPEC名称
            result.SpecName.Names.Add(new GEDIMapName("SPEC码"));

            //SPCO和UDA
            result.Spco.STypeName.Names.Add(new GEDIMapName("阀门的型式"));

            result.Spco.SpcoName.Names.Add(new GEDIMapName("SPEC码"));
            // The SPCO name is the "SPEC码" field, a literal "/", then the "SCOM名称" field.
            result.Spco.SpcoName.Names.Add(new GEDIFixName("/"));
            result.Spco.SpcoName.Names.Add(new GEDIMapName("SCOM名称"));

            //UDA
            result.Spco.Uda.Add(new GEDIMapParam("SpcoCodeAcn", "ITEMCODE"));

            // The returned object is fully built in code and does not depend on ImportConfig.xml.
            return result;
        }

        private void button_Apply_Click(object sender, EventArgs e)
        {
            // Exceptions from reading, transforming or saving are all passed to ErrorManager.Error
            // in the catch below, so a failure at any stage stops the remaining steps.
            try
            {
                //获取输入Excel文件名
                if (m_ComboBox_ImportType.Items.Count == 0)
                {
                    // An empty combo box means InitConfig found no usable configuration.
                    MessageBox.Show(this, "没有选择导入的类型!");
                    return;
                }

                string strFile = textBox_ExcelFile.Value;
                // File.Exists returns false for an empty or malformed path as well as for a
                // missing file, so all of these get the same message.
                if (!File.Exists(strFile))
                {
                    MessageBox.Show("Excel文件不存在或者不正确，请重新输入后在执行！");
                    return;
                }

                //解析Excel文件获取数据
                ExcelReader reader = new ExcelReader();
                // Reader.Read gets the path again from textBox_ExcelFile.Value, the same value
                // that was just checked.
                if (!reader.Read(textBox_ExcelFile.Value))
                {
                    MessageBox.Show(this, "输入的Excel文件无法正确的读取，请检查文件是否有错!");
                    return;
                }

                //将数据组装(将描述的属性更换为Pdms中真实的属性名和值)
                var datas = reader.Datas;

                // The selection can still be null even though the list is non-empty, for example
                // when the combo box has no selected index.
                GEDIType gediType = GetGEDIType();
                if (gediType == null)
                {
                    MessageBox.Show(this, "当前没有选择导入类型,请重新选择后在导入!");
                    return;
                }

                //将数据写入导入Pdms系统
                m_RichTextBox_ErrorMsg.Clear();

                PDMSTransformService service = new PDMSTransformService(gediType);

                service.TransToPdms(datas);

                //显示错误数据
                var errorList = service.ErrorList;
                // ImportCount is placed at the head of the list, so OutputError prints it before
                // the individual error lines.
                errorList.Insert(0, service.ImportCount);

                OutputError(errorList);

                //输出文件
                PorjectSaveAsMacService save = new PorjectSaveAsMacService();

                // Each output folder is created just before its file is written. An empty path
                // makes the FileInfo constructor throw, and the catch handles that exception.
                SureDirectory(textBox_OutputCata.Text);
                if (!save.SaveCata(textBox_OutputCata.Text))
                {
                    // If the catalogue save fails, the property macro is not written.
                    MessageBox.Show(this, "导出元件库不正确!");
                    return;
                }

                SureDirectory(textBox_OutputCmpd.Text); 
            
                if (!save.SaveProp(textBox_OutputCmpd.Text))
                {
                    MessageBox.Show(this, "导出特性库不正确!");
                    return;
                }

                MessageBox.Show(this, "导入完成!");
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 确认目录是否存在,如果不存在创建该目录
        /// </summary>
        /// <param name="strFile"></param>
        private void SureDirectory(string strFile)
        {
            // FileInfo resolves a relative path against the current directory, so a relative path
            // creates its folder there.
            FileInfo info = new FileInfo(strFile);
            if (!info.Directory.Exists)
            {
                // DirectoryInfo.Create also creates every missing parent folder in the path.
                info.Directory.Create();
            }
        }

        /// <summary>
        /// 获得导入类型
        /// </summary>
        /// <returns></returns>
        private GEDIType GetGEDIType()
        {
            // Both checks use as-casts, so a missing selection and a Tag that is not a GEDIType
            // each give null and never throw.
            ComboBoxItem selected = m_ComboBox_ImportType.SelectedItem as ComboBoxItem;
            if (selected == null)
            {
                return null;
            }
            return selected.Tag as GEDIType;
        }

        /// <summary>
        /// 输出错误消息
        /// </summary>
        /// <param name="errorList"></param>
        private void OutputError(List<string> errorList)
        {
            // Banner lines mark the start and end of each run, and a blank line follows the
            // closing banner.
            m_RichTextBox_ErrorMsg.AppendText("****************开始导入数据****************\n");
            foreach (var item in errorList)
            {
                m_RichTextBox_ErrorMsg.AppendText(item+"\n");
            }
            m_RichTextBox_ErrorMsg.AppendText("****************导入数据结束****************\n\n");
        }

        private void button_BrowseExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog elogOpenFileDialog = new OpenFileDialog();
            // The filter also accepts *.*, so the dialog lets the user choose any file;
            // Reader.Read decides whether it is usable.
            elogOpenFileDialog.Filter = "Excel文件|*.xls;*.*";
            if (elogOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path goes to Value, the same property that button_Apply_Click reads.
                textBox_ExcelFile.Value = elogOpenFileDialog.FileName;
            }
        }

        //选择文件并且设备指定的文本框
        private void SetTextBoxFileName(TextBox textBox)
        {
            // The dialog only chooses a path; nothing is written until Apply. Cancelling leaves
            // the text box unchanged.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "All files (*.*)|*.*|mac files (*.mac)|*.mac|txt files (*.txt)|*.txt";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = saveFileDialog1.FileName;
            }
        }

        private void button_BrowseCMPD_Click(object sender, EventArgs e)
        {
            SetTextBoxFileName(textBox_OutputCmpd);
        }

        private void button_BrowseCata_Click(object sender, EventArgs e)
        {
            SetTextBoxFileName(textBox_OutputCata);
        }

        private void button_Config_Click(object sender, EventArgs e)
        {
            // Reloads ImportConfig.xml from disk, rebuilds the combo box, and selects the first
            // entry again, discarding the user's previous choice.
            InitConfig();
        }

        private void textBox_ExcelFile_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
