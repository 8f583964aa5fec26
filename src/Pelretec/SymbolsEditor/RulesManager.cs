/*
 * Loads one XML config file sitting beside the executing assembly into three lookup tables and
 * answers queries on them. LoadRules fills a code-to-vendor-type table from the root's first
 * child, a code-to-rule table from its second child, and a key-to-SymbolMapping table from its
 * last child. TypeOf chains the key table into the type table, and GetEditeEnableSymbolList
 * filters mappings by type number. All callers share one instance, and LoadRules must run before
 * queries return anything.
 */
namespace Pelretec.SymbolsEditor
{
    using System;
    using System.Xml;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Collections.Generic;

    // 规则管理器
    internal class RulesManager
    {
        // 配置文件名
        private const string FILENAME = "Symbols.Config";

        // 映射厂商 Pdm Code 的键值对
        private Dictionary<int, string> m_mapTypes = new Dictionary<int,string>();

        // Pdm 符号类型推导规则
        private Dictionary<int, string> m_mapRules = new Dictionary<int, string>();

        // 单例模式
        private static RulesManager m_instance = new RulesManager();
        /// <summary>
        /// The private constructor and the static field initializer together make Instance the only
        /// object, created when the class is first used.
        /// </summary>
        private RulesManager() { }
        public static RulesManager Instance
        {
            get { return m_instance; }
        }

        // 映射厂商 Pdm Code 的键值对
        public Dictionary<int, string> Types
        {
            get { return m_mapTypes; }
        }

        // Pdm 符号类型推导规则
        public Dictionary<int, string> Rules
        {
            get { return m_mapRules; }
        }

        // 符号 Key - 符号标志(可编辑、插入点个数 及 各插入点编号)
        private Dictionary<string, SymbolMapping> m_mapMapping = new Dictionary<string, SymbolMapping>();
        public Dictionary<string, SymbolMapping> Mapping
        {
            get { return m_mapMapping; }
        }

        // 读取规则文件
        public bool LoadRules()
        {
            // Declared outside the try so the catch can show the line being parsed when loading
            // failed.
            string strLine = "";

            try
            {
                // 构造配置文件名
                string strConfigFile = Assembly.GetExecutingAssembly().Location;
                // Example: an assembly in C:\app yields C:\app\Symbols.Config.
                strConfigFile = Path.GetDirectoryName(strConfigFile) + @"\" + FILENAME;

                // 打开配置文件
                XmlDocument document = new XmlDocument();
                // A missing file or malformed XML throws here, and the catch reports it and
                // returns false.
                document.Load(strConfigFile);

                ////////////////////////////////////////////////////////////////
                // 读取厂商符号类型之于 Pdm 的 PdmCode

                StringReader sr1 = new StringReader(document.DocumentElement.FirstChild.InnerText);
                // Each trimmed line is parsed, skipping empty lines and lines starting with '!'.
                while ((strLine = sr1.ReadLine()) != null)
                {
                    strLine = strLine.Trim();
                    if (strLine == "" || (strLine[0] == '!')) // 空行 或 行注释
                        continue;

                    // 每一行取两个字段

                    // Key
                    int nIndexBlank = strLine.IndexOf(' ');
                    // The key ends at the first space, so "12   Foo" gives key 12 and value "Foo".
                    // A line without a space makes IndexOf return -1 and Substring throw, ending
                    // the load in the catch.
                    int nKey = Int32.Parse(strLine.Substring(0, nIndexBlank));

                    // Value
                    string strValue = strLine.Substring(nIndexBlank + 1).TrimStart(new char[]{' ', '\t'});
                    // The indexer overwrites silently, so for a duplicate key the last line wins.
                    m_mapTypes[nKey] = strValue;
                }
                sr1.Close();
                sr1.Dispose();

                ////////////////////////////////////////////////////////////////
                // 读取 Pdm 符号类型的识别规则

                StringReader sr2 = new StringReader(document.DocumentElement.FirstChild.NextSibling.InnerText);
                // Uses the same line format as the first section.
                while ((strLine = sr2.ReadLine()) != null)
                {
                    strLine = strLine.Trim();
                    if (strLine == "" || (strLine[0] == '!')) // 空行 或 行注释
                        continue;

                    // 每一行取两个字段

                    // Key
                    int nIndexBlank = strLine.IndexOf(' ');
                    int nKey = Int32.Parse(strLine.Substring(0, nIndexBlank));

                    // Value
                    string strValue = strLine.Substring(nIndexBlank + 1).TrimStart(new char[]{' ', '\t'});;
                    m_mapRules[nKey] = strValue;
                }
                sr2.Close();
                sr2.Dispose();

				////////////////////////////////////////////////////////////////
				// 读取 Pdm 符号的映射配置

				StringReader sr3 = new StringReader(document.DocumentElement.LastChild.InnerText);
				// Reads the root's last child, which is the third section only when the root has
				// exactly three children.
				while ((strLine = sr3.ReadLine()) != null)
				{
					strLine = strLine.Trim();
					if (strLine == "" || (strLine[0] == '!')) // 空行 或 行注释
						continue;

					SymbolMapping mapping = new SymbolMapping();

					// 读取标号
					int nIndexBlank = strLine.IndexOf(' ');
					// The mapping is stored before its fields are parsed, so a later parse failure
					// leaves a partly filled entry in the table.
					m_mapMapping[strLine.Substring(0, nIndexBlank)] = mapping;
					// With an empty array, TrimStart removes leading whitespace.
					strLine = strLine.Substring(nIndexBlank + 1).TrimStart(new char[] { });

					// 读取符号的类型编号
					nIndexBlank = strLine.IndexOfAny(new char[] { ' ', '\t' });
					// Example: "K1 3 Desc;10;20" gives key "K1", Type 3, Description "Desc" and
					// Rules 10 and 20.
					mapping.Type = Int32.Parse(strLine.Substring(0, nIndexBlank));
					strLine = strLine.Substring(nIndexBlank + 1).TrimStart(new char[] { });

					// 读取符号的类型描述
					nIndexBlank = strLine.IndexOf(';');
					// Without a ';' after at least one character, Description and Rules are not
					// set here.
					if (nIndexBlank > 0)
					{
						mapping.Description = strLine.Substring(0, nIndexBlank);
						// Appending ';' terminates the last rule number. "10;20" becomes "10;20;",
						// and a trailing "10;" becomes "10;;", which stops the loop at ";".
						strLine = strLine.Substring(nIndexBlank + 1).TrimStart(new char[] { }) + ";";

						// 读取符号的类型规则
						while (strLine != "" && strLine != ";")
						{
							nIndexBlank = strLine.IndexOf(';');
							if (nIndexBlank == -1)
								break;

							mapping.Rules.Add(Int32.Parse(strLine.Substring(0, nIndexBlank)));
							strLine = strLine.Substring(nIndexBlank + 1).TrimStart(new char[] { });
						}
					}
				}
				sr3.Close();
				sr3.Dispose();

				return true;
			}
			catch (Exception err)
            {
                // In the mapping section strLine is shortened as it is parsed, so the message may
                // show only the unparsed remainder of the line.
                MessageBox.Show(err.Message + "\n\n发生错误的行: " + strLine, "Pelretec.Editor: 配置文件错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        ////////////////////////////////////////////////////////////////////////////

        // 根据 SymbolKey 及 规则配置, 取得厂商符号类型值
        public string TypeOf(string strSymbolSKey)
        {
            // Returns "" when the key has no mapping or the mapping's type number has no vendor
            // type.
            if (!(m_mapMapping.ContainsKey(strSymbolSKey)))
            {
                return "";
            }
            int nType = m_mapMapping[strSymbolSKey].Type;
            if (!(m_mapTypes.ContainsKey(nType)))
            {
                return "";
            }
            return m_mapTypes[nType];
        }

        // 获取编辑许可的符号列表
        // [strSymbolKey + BLANK + strSymbolDescription]
        public List<string> GetEditeEnableSymbolList(int nSymbolTypeIndex)
        {
            List<string> lstSymbol = new List<string>();
            // Yields "key description" entries in dictionary order, or an empty list when nothing
            // matches or nothing is loaded.
            foreach(string strSKey in m_mapMapping.Keys)
            {
                SymbolMapping mapping = m_mapMapping[strSKey];
                if(mapping.Type != nSymbolTypeIndex)
                {
                    continue;
                }
                lstSymbol.Add(strSKey + " " + mapping.Description);
            }
            return lstSymbol;
        }
    }
}
