/*
 * Builds and applies a mapping from design specs to catalogue categories. The "生成配置" button reads
 * the spec tree /GD87-SPEC and the catalogue /GD87-CATALOGUE from the active project's catalogue
 * module. It gives each spec a material, pressure and temperature taken from its name, and
 * collects the categories used by the spec plus catalogue categories whose description holds that
 * pressure. The result is saved to a fixed XML path. The "生成" button loads the config named in the
 * path box and runs CateToSpecServicer on it. It then shows the servicer's errors and writes the
 * catalogue export through PorjectSaveAsMacService.SaveCata.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using System.Drawing;
using System.ComponentModel;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.SpecTransaction.UI
{
	/// <summary>
	/// 用来硬编码自动创建设计规范的窗体
	/// </summary>
	public class FormAutoCreateSpec : DockContent
	{
		private IContainer components;
		private Button button_Apply;
		private RichTextBox m_RichTextBox_ErrorMsg;
		private Label label2;
		private Label label5;
		private FilePathTextBox textBox_ConfigFile;
		private Button button_BrowseExcel;
		private Button button_BrowseCata;
		private TextBox textBox_OutputCata;
		private Label label4;
		private Button button_CreateConfig;

		/// <summary>
		/// Disposes the designer container when one exists, then lets the base dock window release
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The path fields, browse buttons and both action buttons sit on the left. The message box
		/// is anchored on all four sides, so it grows with the docked window. Only the three
		/// buttons get click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_Apply = new Button();
			this.m_RichTextBox_ErrorMsg = new RichTextBox();
			this.label2 = new Label();
			this.label5 = new Label();
			this.textBox_ConfigFile = new FilePathTextBox();
			this.button_BrowseExcel = new Button();
			this.button_BrowseCata = new Button();
			this.textBox_OutputCata = new TextBox();
			this.label4 = new Label();
			this.button_CreateConfig = new Button();
			this.SuspendLayout();
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new Point(12, 106);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new Size(69, 23);
			this.button_Apply.TabIndex = 2;
			this.button_Apply.Text = "生 成";
			this.button_Apply.UseVisualStyleBackColor = true;
			this.button_Apply.Click += new EventHandler(this.button_Apply_Click);
			// 
			// m_RichTextBox_ErrorMsg
			// 
			this.m_RichTextBox_ErrorMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_RichTextBox_ErrorMsg.Location = new Point(365, 41);
			this.m_RichTextBox_ErrorMsg.Name = "m_RichTextBox_ErrorMsg";
			this.m_RichTextBox_ErrorMsg.Size = new Size(281, 300);
			this.m_RichTextBox_ErrorMsg.TabIndex = 3;
			this.m_RichTextBox_ErrorMsg.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(367, 20);
			this.label2.Name = "label2";
			this.label2.Size = new Size(59, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "导入信息:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(15, 46);
			this.label5.Name = "label5";
			this.label5.RightToLeft = RightToLeft.No;
			this.label5.Size = new Size(53, 12);
			this.label5.TabIndex = 6;
			this.label5.Text = "配置文件";
			// 
			// textBox_ConfigFile
			// 
			this.textBox_ConfigFile.Location = new Point(116, 41);
			this.textBox_ConfigFile.Name = "textBox_ConfigFile";
			this.textBox_ConfigFile.ShowError = false;
			this.textBox_ConfigFile.Size = new Size(177, 21);
			this.textBox_ConfigFile.TabIndex = 7;
			this.textBox_ConfigFile.Value = "";
			// 
			// button_BrowseExcel
			// 
			this.button_BrowseExcel.Location = new Point(299, 39);
			this.button_BrowseExcel.Name = "button_BrowseExcel";
			this.button_BrowseExcel.Size = new Size(40, 23);
			this.button_BrowseExcel.TabIndex = 8;
			this.button_BrowseExcel.Text = "浏览";
			this.button_BrowseExcel.UseVisualStyleBackColor = true;
			this.button_BrowseExcel.Click += new EventHandler(this.button_BrowseExcel_Click);
			// 
			// button_BrowseCata
			// 
			this.button_BrowseCata.Location = new Point(299, 66);
			this.button_BrowseCata.Name = "button_BrowseCata";
			this.button_BrowseCata.Size = new Size(40, 23);
			this.button_BrowseCata.TabIndex = 14;
			this.button_BrowseCata.Text = "浏览";
			this.button_BrowseCata.UseVisualStyleBackColor = true;
			this.button_BrowseCata.Click += new EventHandler(this.button_BrowseCata_Click);
			// 
			// textBox_OutputCata
			// 
			this.textBox_OutputCata.Location = new Point(117, 68);
			this.textBox_OutputCata.Name = "textBox_OutputCata";
			this.textBox_OutputCata.Size = new Size(176, 21);
			this.textBox_OutputCata.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(13, 73);
			this.label4.Name = "label4";
			this.label4.RightToLeft = RightToLeft.No;
			this.label4.Size = new Size(89, 12);
			this.label4.TabIndex = 15;
			this.label4.Text = "元件模块导出宏";
			// 
			// button_CreateConfig
			// 
			this.button_CreateConfig.Location = new Point(264, 106);
			this.button_CreateConfig.Name = "button_CreateConfig";
			this.button_CreateConfig.Size = new Size(75, 23);
			this.button_CreateConfig.TabIndex = 16;
			this.button_CreateConfig.Text = "生成配置";
			this.button_CreateConfig.UseVisualStyleBackColor = true;
			this.button_CreateConfig.Click += new EventHandler(this.button_CreateConfig_Click);
			// 
			// FormAutoCreateSpec
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(665, 369);
			this.Controls.Add(this.button_CreateConfig);
			this.Controls.Add(this.button_BrowseCata);
			this.Controls.Add(this.textBox_OutputCata);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.button_BrowseExcel);
			this.Controls.Add(this.textBox_ConfigFile);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_RichTextBox_ErrorMsg);
			this.Controls.Add(this.button_Apply);
			this.HideOnClose = true;
			this.Name = "FormAutoCreateSpec";
			this.TabText = "导入元件库";
			this.Text = "自动生成等级";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public FormAutoCreateSpec()
		{				
			InitializeComponent();
			// Init writes into the controls, so it has to run after InitializeComponent has
			// created them.
			Init();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{		
			m_RichTextBox_ErrorMsg.Clear();
			// This default is the same path CreateConfig always saves to, so a freshly generated
			// config is what Apply loads unless the user changes this box.
			textBox_ConfigFile.Text = Application.Instance().PelretecPath +   "\\Config\\Plugin\\CatatoSpecConfig.xml";	
			textBox_OutputCata.Text = Application.Instance().PelretecPath +   "\\config\\Pdmsmac\\Cata.txt";		
		}

		/// <summary>
		/// 获取配置
		/// </summary>
		/// <returns></returns>
		CataToSpecConfig GetConfig()
		{
			try
			{
				string strFile = textBox_ConfigFile.Text;
				SerializerFactory<CataToSpecConfig> ser = new SerializerFactory<CataToSpecConfig>();
				// Any load failure is passed on to the caller, which reports the error.
				return ser.Load(strFile);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// 应用
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>	
        private void button_Apply_Click(object sender, EventArgs e)
		{
			try
			{
				// The config is loaded and Perform runs before the message box is touched. If
				// either throws, the previous messages stay on screen and nothing is exported.
				CataToSpecConfig config = GetConfig();
				CateToSpecServicer servicer = new CateToSpecServicer(config);
				servicer.Perform();

				// Each run clears the box, then lists the servicer's errors one per line between
				// start and end banners.
				m_RichTextBox_ErrorMsg.Clear();
                m_RichTextBox_ErrorMsg.AppendText("****************开始导入数据****************\n");
                foreach (string strError in servicer.ErrorList)
                {
                    m_RichTextBox_ErrorMsg.AppendText(strError + "\n");

                }
                m_RichTextBox_ErrorMsg.AppendText("****************导入数据结束****************\n\n");

                PorjectSaveAsMacService service = new PorjectSaveAsMacService();
                // The parent folder is created first, so SaveCata is not handed a path inside a
                // directory that does not exist.
                this.SureDirectory(textBox_OutputCata.Text);
                // A false result shows a warning and returns early, so the completion message
                // appears only after a successful export.
                if(!service.SaveCata(this.textBox_OutputCata.Text))
                {
                    MessageBox.Show(this,"导出元件库不正确!");
                    return;
                }
                MessageBox.Show(this, "导入完成!");
			}
			catch (Exception exp)
			{
				// Exceptions from loading, the servicer or the export all end up here and are
				// passed to ErrorManager.
				ErrorManager.Error(exp);
			}
		}

        private  void SureDirectory(string strFile)
        {
            // FileInfo.Directory is the file's parent folder, and DirectoryInfo.Create also
            // creates any missing intermediate folders.
            System.IO.FileInfo fi = new System.IO.FileInfo(strFile);
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }
        }


		/// <summary>
		/// 输出错误信息
		/// </summary>
		/// <param name="errorList"></param>
		private void OutputError(List<string> errorList)
		{
			// Appends rather than clears, so text already in the box is kept above the new block.
			m_RichTextBox_ErrorMsg.AppendText("****************开始导入数据****************\n");
			foreach (string strError in errorList)
			{
				m_RichTextBox_ErrorMsg.AppendText(strError + "\n");

			}
			m_RichTextBox_ErrorMsg.AppendText("****************导入数据结束****************\n\n");

		}
		
		private void button_BrowseExcel_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Excel文件|*.xls;*.*";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The chosen file replaces the config path through the control's Value property.
				textBox_ConfigFile.Value = dlg.FileName;
			}
		}

		private void SetTextBoxFileName(TextBox textBox)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// Filter index 1, "All files", is selected by default. The result is written to the
			// given box's Text.
			dlg.Filter = "All files (*.*)|*.*|mac files (*.mac)|*.mac|txt files (*.txt)|*.txt";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
                textBox.Text = dlg.FileName;
			}
		}

        /// <summary>
        /// 导出宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_BrowseCata_Click(object sender, EventArgs e)
        {
            SetTextBoxFileName(textBox_OutputCata);
        }

		/// <summary>
		/// 从节点中获得类型的列表
		/// </summary>
		/// <param name="node"></param>
		/// <param name="cates"></param>
		private void GetCatesFrom(NodeObject node,List<Category> cates)
		{
			// A Spco is treated as a leaf and adds its component's owning Category once; any other
			// node is walked recursively through its children. A component with no owner, or an
			// owner that is not a Category, adds nothing.
			if (node is Spco)
			{
				CatalogueComponent catalogueComponent = (node as Spco).CatalogueComponent;
				if (catalogueComponent != null && catalogueComponent.Owner is Category)
				{
					Category  cate = catalogueComponent.Owner as Category;
					if (!cates.Contains(cate))
					{
						cates.Add(cate);
					}
				}
			}
			else
			{
				foreach (NodeObject subNode in node.SubObjects)
				{
					GetCatesFrom(subNode,cates);
				}
			}
		}

		/// <summary>
		/// 通过设计规范名称初始化一些属性
		/// </summary>
		/// <param name="map"></param>
		private void FromToProperty(SpecToCateMap map)
		{
			// Leading slashes are stripped, then character 0 picks the material and character 1
			// picks the pressure and sometimes a temperature. For example "/PM..." becomes
			// "PM...", which gives material "0Cr18Ni9/TP304L", pressure "17.15" and temperature
			// "540". A name with fewer than two characters after trimming throws
			// IndexOutOfRangeException.
			string strSpecName = map.SpecName;
			string strSpecNameTrim  = strSpecName.TrimStart('/');

			// 材料
			string strMaterial = "";
			switch (strSpecNameTrim[0])
			{
				case 'A':
					strMaterial = "A3/A3F";
					break;

				case 'B':
					strMaterial = "16Mn";
					break;

				case 'C':
					strMaterial = "20";
					break;

				case 'D':
					strMaterial = "St45.8";
					break;

				case 'E':
					strMaterial = "A106B";
					break;

				case 'F':
					strMaterial = "A335P11";
					break;

				case 'G':
					strMaterial = "10CrMo910";
					break;

				case 'H':
					strMaterial = "12Cr1MoV";
					break;

				case 'I':
					strMaterial = "12Cr2Mo1";
					break;

				case 'J':
					strMaterial = "A335P22";
					break;

				case 'K':
					strMaterial = "A335P91";
					break;

				case 'L':
					strMaterial = "A182F91";
					break;

				case 'M':
					strMaterial = "A672B70CL32";
					break;

				case 'N':
					strMaterial = "A972CL32";
					break;

				case 'O':
					strMaterial = "钢衬塑";
					break;

				case 'P':
					strMaterial = "0Cr18Ni9/TP304L";
					break;

				case 'Q':
					strMaterial = "钢骨架复合管";
					break;

				case 'R':
					strMaterial = "球墨铸铁";
					break;

				case 'S':
					strMaterial = "1Cr18Ni9Ti";
					break;

				case 'T':
					strMaterial = "孔网钢塑管";
					break;

				case 'U':
					strMaterial = "15NiCuMoNb5";
					break;

				case 'V':
					strMaterial = "WB36";
					break;

				case 'W':
					strMaterial = "WB36 S1";
					break;

				case 'X':
					strMaterial = "20+Cr";
					break;

				case 'Y':
					strMaterial = "10CrMoAl";
					break;

				case 'Z':
					strMaterial = "A335P92";
					break;

				case '1':
					strMaterial = "A335P12";
					break;

				default:
					break;
			}

			// 压力
			string strPress = "";
			string strTemp   = "";
			// Codes A, B, E and H, and any letter not listed, leave the pressure empty.
			// CreateConfig then adds no catalogue categories to that spec by description.
			switch (strSpecNameTrim[1])
			{
				case 'A':
					strPress = "";
					break;

				case 'B':
					strPress = "";
					break;

				case 'C':
					strPress = "1.0";
					break;

				case 'D':
					strPress = "1.6";
					break;

				case 'E':
					strPress = "";
					break;

				case 'F':
					strPress = "2.5";
					break;

				case 'G':
					strPress = "4.0";
					break;

				case 'H':
					strPress = "";
					break;

				case 'J':
					strPress = "6.4";
					break;

				case 'K':
					strPress = "10.0";
					break;

				case 'L':
					strPress = "16.0";
					break;

				case 'M':
					strPress = "17.15";
					// Only M, N, P, S, T, U, V, W and Y set a temperature. CreateConfig then also
					// requires that text in a category description.
					strTemp   = "540";
					break;

				case 'N':
					strPress = "22.56";
					strTemp   = "240";
					break;

				case 'P':
					strPress = "28.22";
					strTemp   = "270";
					break;

				case 'R':
					strPress = "40.0";
					break;

				case 'X':
					strPress = "50.0";
					break;

				case 'S':
					strPress = "9.18";
					strTemp   = "540";
					break;

				case 'T':
					strPress = "13.73";
					strTemp   = "540";
					break;
                case 'U':
					strPress = "17.36";
					strTemp   = "540";
					break;

				case 'V':
					strPress = "2.71";
					strTemp   = "540";
					break;

				case 'W':
					strPress = "2.88";
					strTemp   = "540";
					break;

				case 'Y':
					strPress = "4.22";
					strTemp   = "540";
					break;


				default:
					break;
			}

			// All three properties are always overwritten, with empty strings when a code is not
			// recognised.
			map.Material  = strMaterial;
			map.Press = strPress;
			map.Temp = strTemp;

		}





		/// <summary>
		/// 生成配置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_CreateConfig_Click(object sender, EventArgs e)
		{
			try
			{
				// Any failure, such as a short spec name or a missing root, is reported and no
				// file is written.
				CreateConfig();
			}
			catch (Exception exp)
			{
				ErrorManager.Error(exp);
			}
		}

		void CreateConfig()
		{
			const string strSpecFullName = @"/GD87-SPEC";
			const string strCataFullName = @"/GD87-CATALOGUE";

			Module cataModule = Application.Instance().ActiveProject.OpenModule(
				Module.CataModule);

			PersistAccessor catAccessor = cataModule.Accessor;


			// If the path is missing or is not a Spwl, this is null and the next line throws. The
			// click handler then reports the exception.
			Spwl specRoot = catAccessor.Get(strSpecFullName) as Spwl;

			// Loads the spec root's tree so that its SubObjects are filled in before the loop
			// below walks them.
			catAccessor.GetTree(specRoot.Id);//先获取下规程的内容

			// If this is null, the catalogue loop throws and the click handler reports the error
			// after the spec maps were built but before anything is saved.
			NodeObject cataRoot = catAccessor.Get(strCataFullName);


			//取得设计规范中内容
			CataToSpecConfig config = new CataToSpecConfig();
			// Only direct Spec children of the root become maps. Their categories keep the plain
			// GType, which marks them as taken from the spec itself.
			foreach (NodeObject node in specRoot.SubObjects)
			{

				if (node is Spec)
				{
					List<Category> cates = new List<Category>();
					GetCatesFrom(node, cates);//获取其中的类型列表
					SpecToCateMap map = new SpecToCateMap();
					map.SpecName = node.Name;
					FromToProperty(map);

					foreach (Category cate in cates)
					{
						CategoryInfo info = new CategoryInfo();
						info.Name = cate.Name;
						info.Type = cate.GType;
						info.Desc = cate.Description;
						map.CategoryInfos.Add(info);
					}
					config.SpecToCateMaps.Add(map);
				}
			}


			//取得元件库的内容
			foreach (NodeObject node in cataRoot.SubObjects)
			{
				// Only Category objects directly under SECT children of the catalogue root are
				// considered, and those without a description are skipped.
				if (node.Type == PdmsTypeManager.SECT)
				{
					foreach (NodeObject catNode in node.SubObjects)
					{
						if (catNode is Category)
						{
							Category cate = catNode as Category;
							string strDesc = cate.Description;
							if (!string.IsNullOrEmpty(strDesc))
							{
								foreach (SpecToCateMap map in config.SpecToCateMaps)
								{
									// An empty Press matches no description, so such a map keeps
									// only the categories taken from the spec.
									if (!string.IsNullOrEmpty(map.Press) && strDesc.Contains(map.Press))
									{
										// Both checks are plain substring tests on the
										// description: "2.5" also matches text such as "12.5". An
										// empty Temp accepts any description that holds the
										// pressure.
										if (string.IsNullOrEmpty(map.Temp)||strDesc.Contains(map.Temp))
										{
											//在设计规程中，没有的才可以添加
											bool bFind = false;
											// Names are compared with the map's current list, so a
											// category already taken from the spec, or added for
											// an earlier SECT, is not added again.
											foreach (CategoryInfo catInfo in map.CategoryInfos)
											{
												if (catInfo.Name == cate.Name)
												{
													bFind = true;
													break;
												}
											}

											if (!bFind)
											{
												CategoryInfo info = new CategoryInfo();
												info.Name  = cate.Name;
												// The "+" suffix separates categories added by
												// description match from those found in the spec
												// tree.
												info.Type = cate.GType + "+";
												info.Desc  = cate.Description;
												map.CategoryInfos.Add(info);
											}
										}
									}
								}
							}

						}
					}
				}
			}


			//自动保存到文件中
			{
				// Always writes to the default path, not the one in the config path box, and
				// replaces any file already there.
				string strFile = Application.Instance().PelretecPath +
					   "\\Config\\Plugin\\CatatoSpecConfig.xml";
				SerializerFactory<CataToSpecConfig> ser = new SerializerFactory<CataToSpecConfig>();
				ser.Save(config, strFile);
			}

		}
	}
}
