/*
 * Maps nominal bore diameters to codes using a table that the static constructor loads once from a
 * config file under the application path. Each usable line becomes an entry keyed by its bore.
 * GetBoreCode returns the code for an exact bore match, or else the bore's own text. Load failures
 * go to the output window and are not thrown.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec;
using System.IO;

namespace Pelretec.SpecTransaction
{
    /// <summary>
    /// 公称直径-代号对照表
    /// </summary>
    public static class NominalSizeTable
    {
        /// <summary>
        /// 表项目
        /// </summary>
        class Item
        {
            /// <summary>
            /// 公称直径
            /// </summary>
            public double Bore;
            /// <summary>
            /// 英制值
            /// </summary>
            public string BoreInch;
            /// <summary>
            /// 代号
            /// </summary>
            public string Code;

            /// <summary>
            /// 字符串格式：代号#公称直径#英制值
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return string.Format("{0}#{1}#{2}", Code, Bore, BoreInch);
            }

            /// <summary>
            /// 从字符串加载
            /// </summary>
            /// <param name="strText"></param>
            /// <returns></returns>
            public static Item FromString(string strText)
            {
                try
                {
                    // Fields may be split by '#' or tab, so "A#50#2" gives code A, bore 50 and
                    // inch text 2; fewer than three fields or a non-numeric bore falls into the
                    // catch and yields null.
                    string[] arr = strText.Split(new char[] { '#', '\t' });

                    Item item = new Item();
                    item.Code = arr[0];
                    item.Bore = double.Parse(arr[1]);
                    item.BoreInch = arr[2];
                    return item;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 公称直径对照表
        /// </summary>
        private static SortedList<double, Item> Items;

        /// <summary>
        /// 构造函数
        /// </summary>
        static NominalSizeTable()
        {
            Load();
        }

        private static void Load()
        {
            try
            {
                // The table is created before the file is opened, so a failed load still leaves an
                // empty table and GetBoreCode falls back to the bore text.
                Items = new SortedList<double, Item>();

                string strFilePathName = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\Default\\BoreToCodeTable.ini";

                //读取对照表
                StreamReader sReader = new StreamReader(strFilePathName);
                string strLine = sReader.ReadLine();
                while (strLine != null)
                {
                    // Lines starting with ';' are comments, and blank lines are skipped.
                    if (!strLine.StartsWith(";")&&strLine.Trim()!="")
                    {
                        Item item = Item.FromString(strLine);

                        // Lines that fail to parse are dropped, and for a repeated bore the first
                        // entry in the file wins.
                        if (item!=null&&!Items.ContainsKey(item.Bore))
                        {
                            NominalSizeTable.Items.Add(item.Bore, item);
                        }
                    }

                    strLine = sReader.ReadLine();
                }
                sReader.Dispose();
            }
            catch (Exception ex)
            {
                // Catching here keeps the static constructor from throwing, which would make every
                // later use of this class fail.
                ApplicationService.WriteMessageToOutputForm(InfoType.eException, "加载公称直径定义配置文件失败：");
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// 根据BORE字段获取公称直径的代号
        /// </summary>
        /// <param name="dBore"></param>
        /// <returns></returns>
        public static string GetBoreCode(double dBore)
        {
            // The lookup uses exact double equality, so 50.0 matches a key of 50 but 49.999 does
            // not.
            if (NominalSizeTable.Items.ContainsKey(dBore))
            {
                return Items[dBore].Code;
            }
            else
            {
                // With no match the bore's own text is returned, so 12.5 gives "12.5".
                return dBore.ToString();
            }
        }
    }
}
