/*
 * Loads a dBASE table into memory as field names plus one list of typed values per record. Read
 * first clears earlier results and loads the whole file into a byte array. ReadTitles then takes
 * the counts and field descriptors from the header, and ReadData cuts each fixed-length record
 * into fields using those lengths. Columns, typeOfTitles and lengthOfColumn stay aligned by index,
 * which is why each record lines up with Columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

namespace Pelretec.SpecTransaction.PdpDataManage
{
    /// <summary>
    /// Reads a whole dBASE file into memory. Fields of type C, N and L become string, double and
    /// bool; fields of any other type are kept as their text, so each record lines up with Columns.
    /// </summary>
    public class DbfReader
    {
        #region 属性
        /// <summary>
        /// 记录集。
        /// </summary>
        public readonly List<List<Object>> Records = new List<List<object>>();
        /// <summary>
        /// 字段名。
        /// </summary>
        public readonly List<string> Columns = new List<string>();
        #endregion

        #region 变量
        /// <summary>
        /// 存储数据
        /// </summary>
        private byte[] m_binaryDBF;
        /// <summary>
        /// 记录数
        /// </summary>
        private int m_count;
        /// <summary>
        /// 记录长度
        /// </summary>
        private int m_lengthOfRecord;
        /// <summary>
        /// 头文件长度
        /// </summary>
        private int m_lengthOfHead;
        #endregion

        #region 方法
        /// <summary>
        /// 从文件中读取数据。
        /// </summary>
        /// <param name="strFile">源文件。</param>
        public void Read(string strFile)
        {
            // Clearing first lets one reader be reused for several files without mixing their
            // fields or rows.
            Reset();

            // The file is opened for reading while letting other readers share it, and it is read
            // in one block; closing the BinaryReader also closes the FileStream.
            FileStream fsFile = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader br = new BinaryReader(fsFile);
            m_binaryDBF = br.ReadBytes((int)fsFile.Length);
            br.Close();

            // The header must be parsed first, because ReadData depends on the field lists and the
            // header and record lengths set here.
            ReadTitles();
            ReadData();
        }

        /// <summary>
        /// 重置数据。
        /// </summary>
        private void Reset()
        {
            typeOfTitles.Clear();
            lengthOfColumn.Clear();
            Columns.Clear();
            Records.Clear();
        }

        /// <summary>
        /// 读取文件头。
        /// </summary>
        private void ReadTitles()
        {
            if (m_binaryDBF.Length < 32)
            {
                throw new InvalidDataException("DBF文件头不完整。");
            }
            // The values are little-endian; for example, bytes 4 to 6 of 0x10, 0x01, 0x00 give 16
            // + 256 = 272, and bytes 8 and 9 of 0x61, 0x00 give a header length of 97.
            m_count = m_binaryDBF[4] + (m_binaryDBF[5] << 8) + (m_binaryDBF[6] << 16);
            m_lengthOfHead = m_binaryDBF[8] + (m_binaryDBF[9] << 8);
            m_lengthOfRecord = m_binaryDBF[10] + (m_binaryDBF[11] << 8);
            // Field descriptors are 32 bytes each from offset 32. The loop ends at the first byte
            // below 'A', such as the 0x0D header terminator, or when a full descriptor no longer
            // fits.
            for (int index = 32; index + 32 <= m_binaryDBF.Length && m_binaryDBF[index] >= 'A'; index += 32)
            {
                Columns.Add(ByteToString(m_binaryDBF, index, 10));
                if (m_binaryDBF[index + 11] == 'C')
                {
                    typeOfTitles.Add(typeof(string));
                }
                else if (m_binaryDBF[index + 11] == 'N')
                {
                    typeOfTitles.Add(typeof(double));
                }
                else if (m_binaryDBF[index + 11] == 'L')
                {
                    typeOfTitles.Add(typeof(bool));
                }
                else
                {
                    typeOfTitles.Add(typeof(object));
                }
                // The field length is one byte at descriptor offset 16, so each field is 0 to 255
                // bytes long.
                lengthOfColumn.Add(m_binaryDBF[index + 16]);
            }
        }

        /// <summary>
        /// 读取数据记录。
        /// </summary>
        private void ReadData()
        {
            if (m_lengthOfRecord <= 0)
            {
                throw new InvalidDataException("DBF记录长度无效。");
            }
            // The +1 steps past the deletion-flag byte that opens each record. Since every record
            // then starts one record length further on, all later records skip their flag too;
            // with a header of 97 and a record length of 21, fields start at 98, 119 and so on.
            int index = m_lengthOfHead + 1;
            // Records are read until the byte array ends; a tail too short for the field lengths
            // raises the exception below.
            while (index < m_binaryDBF.Length)
            {
                List<Object> rec = new List<object>();
                // The record is added before it is filled, so a record that fails partway stays in
                // Records as a partial entry.
                Records.Add(rec);
                int localIndex = index;
                for (int i = 0; i < Columns.Count; i++)
                {
                    if (localIndex + lengthOfColumn[i] > m_binaryDBF.Length)
                    {
                        throw new InvalidDataException("DBF记录数据不完整。");
                    }
                    string strTemp = ByteToString(m_binaryDBF, localIndex, lengthOfColumn[i]);
                    if (typeOfTitles[i] == typeof(string))
                    {
                        rec.Add(strTemp);
                    }
                    else if (typeOfTitles[i] == typeof(Double))
                    {
                        double dTemp = 0;
                        // A failed parse leaves 0, so a blank numeric field reads as 0; the
                        // invariant culture takes '.' as the decimal point, turning " 12.50" into
                        // 12.5.
                        Double.TryParse(strTemp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dTemp);
                        rec.Add(dTemp);
                    }
                    else if (typeOfTitles[i] == typeof(bool))
                    {
                        // Only T, t, Y or y count as true; anything else, including blank or "N", is false.
                        bool blTemp = strTemp == "T" || strTemp == "t" || strTemp == "Y" || strTemp == "y";
                        rec.Add(blTemp);
                    }
                    else
                    {
                        rec.Add(strTemp);
                    }

                    localIndex += lengthOfColumn[i];
                }
                // Records advance by the header's record length, while fields inside a record
                // advance by their own lengths.
                index += m_lengthOfRecord;
            }
        }

        /// <summary>
        /// 标识的转换。
        /// </summary>
        /// <param name="bytes">标识存储的字节组。</param>
        /// <param name="index">起始位置。</param>
        /// <param name="length">长度。</param>
        /// <returns>转换后的结果。</returns>
        private string ByteToString(byte[] bytes, int index, int length)
        {
            // Removing NULs and trimming turns a space-padded "ABC   " into "ABC".
            return Encoding.Default.GetString(bytes, index, length).Replace("\0", "").Trim();
        }
        #endregion


        /// <summary>
        /// The target type for each field, at the same index as its name in Columns.
        /// </summary>
        private List<Type> typeOfTitles = new List<Type>();

        /// <summary>
        /// Byte width of each field, at the same index as Columns, used to slice the fields back to
        /// back within a record.
        /// </summary>
        private List<int> lengthOfColumn = new List<int>();
    }
}
