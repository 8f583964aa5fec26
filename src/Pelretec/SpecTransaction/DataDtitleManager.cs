/*
 * Keeps a dictionary of display titles keyed by "type.title", read from and written to a Unicode
 * text file of key=value lines. The first read of Instance creates the single object and runs
 * Load, so every lookup goes against the loaded dictionary. GetParamTitle returns a stored
 * non-empty value, or else the title passed in. A key it has not seen is added with a null value.
 * A later UpdateStorage writes that key out as "key=", leaving an empty entry in the file to be
 * filled in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction
{
	/// <summary>
	/// 翻译通用属性的管理器
	/// </summary>
	public class DataDtitleManager
	{
		#region 字段
		/// <summary>
		/// Holds the single shared object; it stays null until Instance is first read.
		/// </summary>
		private static DataDtitleManager _instance;

		/// <summary>
		/// 翻译字典
		/// </summary>
		protected SortedList<string, string> m_sortList;
		#endregion


		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		DataDtitleManager() { }
		#endregion

		#region 属性
        /// <summary>
        /// 实例
        /// </summary>
		public static DataDtitleManager Instance
		{
			get{ 
				if(_instance==null){
					_instance = new DataDtitleManager();
					// Load runs before the object is returned, so m_sortList exists by the time
					// any caller can reach GetParamTitle.
					_instance.Load();
				}
				return _instance; 
			}
		}
		#endregion


		#region 方法
       

        /// <summary>
        /// 获取汉化參數
        /// </summary>
        /// <param name="strGType"></param>
        /// <param name="strDtitle"></param>
        /// <returns></returns>
		public string GetParamTitle(string strGType, string strDtitle)
		{
			#region 获取汉字属性名称
			// 合成键
			string strKey = string.Format("{0}.{1}", strGType, strDtitle);
			
			// 判断是否有记录
			if (m_sortList.ContainsKey(strKey))
			{
				string strValue = m_sortList[strKey];

				// A null value (added here earlier) and an empty value (read back from a "key="
				// line) are both treated as no translation, so the caller gets its own title back.
				if (strValue != null && strValue!=string.Empty)
				{
					return strValue;
				}
				else
				{
					// For example, strGType "A" and strDtitle "B" form key "A.B". If it maps to an
					// empty string, "B" is returned unchanged.
					return strDtitle;
				}
			}
			else
				// 由于没有就重新加入
				m_sortList.Add(strKey, null);


			// 标记原是
			return strDtitle;
			#endregion
		}



		#endregion

		#region 存储

		/// <summary>
		/// 存储状态
		/// </summary>
		public void UpdateStorage()
		{
			// Until this is called, keys added by GetParamTitle exist only in memory.
			Save();
		}

		#endregion

		#region 处理字典文件

		/// <summary>
		/// 加载
		/// </summary>
		protected void Load()
		{
			try
			{
				// The list is created before the file is touched, so it exists even when the file
				// is missing or reading fails.
				m_sortList = new SortedList<string, string>();

				string path = this.GetConfigPath();
				if (File.Exists(path))
				{
					StreamReader sr = new StreamReader(path, Encoding.Unicode);

					string str = sr.ReadLine();

                    while (str != null)
                    {
                        // 如果前缀不是;就表示不是注释->添加
                        if (!str.StartsWith(";") && str != "")
                        {
                            // Split cuts at every '=', so a line such as "a=b=c" gives three parts
                            // and is ignored by the length check below.
                            string[] arrStrTemp = str.Split('=');
                            if (arrStrTemp.Length == 2)
                            {
                                // A duplicate key takes the value of its last line.
                                m_sortList[arrStrTemp[0]] = arrStrTemp[1];
                            }
                        }

                        str = sr.ReadLine();
                    }

					sr.Dispose();
				}
			}
			catch (Exception exp)
			{
				// After a read error the dictionary keeps whatever lines were read before the
				// failure.
				ApplicationService.WriteMessage(WriteType.eOutputForm, InfoType.eException, "加载元件列标题配置-异常：");
				ApplicationService.WriteMessageOfException(exp);
			}
		}

        /// <summary>
        /// 保存
        /// </summary>
		protected void Save()
		{
			try
			{
				// An empty dictionary writes nothing, so the existing file is left as it was.
				if (m_sortList != null && m_sortList.Count > 0)
				{
					string path = this.GetConfigPath();

					// The false argument overwrites the file rather than appending to it. The file
					// uses the same Unicode encoding that Load reads with.
					StreamWriter sw = new StreamWriter(path, false, Encoding.Unicode);

					// Each header line starts with ';', so Load skips it when the file is read
					// back.
					sw.WriteLine("; 本文件记录Data.Dtitle属性的翻译信息");
					sw.WriteLine("; 将影响到Pdmax建库工具的DataGridView的列标题");
					sw.WriteLine(";---------------------------------------------------------------");
					sw.WriteLine();

					foreach (KeyValuePair<string, string> item in m_sortList)
					{
						// A null value is formatted as an empty string, giving "key=". Load reads
						// this back as an empty value.
						sw.WriteLine(string.Format("{0}={1}", item.Key, item.Value));
					}
					sw.Dispose();
				}
			}
			catch 
			{
				
			}
		}

        /// <summary>
        /// 获取配置路径
        /// </summary>
        /// <returns></returns>
		protected string GetConfigPath()
		{
            // The path is built under PelretecPath, in Config\Default.
            return Application.Instance().PelretecPath + "\\Config\\Default\\DataDtitle.ini";
		}
		#endregion
	}
}
