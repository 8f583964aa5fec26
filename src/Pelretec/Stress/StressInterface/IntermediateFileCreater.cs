/*
 * Defines the exporter base class that StressTrans picks a subclass of, and the file writer the
 * exporters use. FileOutputer creates or truncates the target file and writes text as UTF-8.
 * Numeric arrays pass through a string buffer that lays values out six per row in 13-character
 * fields. Each Write call flushes its buffer, so every array starts on a fresh line. Close flushes
 * whatever is left and closes the stream.
 */
using System;
using System.IO;
using Pelretec.Design.Pipe;
using Pelretec.Stress.StressInterface;
using System.Windows.Forms;
using System.Collections;

namespace Pelretec.Stress.StressInterface
{
    public abstract class IntermediateFileCreater
    {
        /// <summary>
        /// Callers pass the pipe cell collection and the parameters whose full path names the
        /// output file.
        /// </summary>
        public abstract void CreateFile(PipeCellCollection cells, StressParam param);

        protected class FileOutputer
        {
            // member vairables:
            private FileStream m_stream = null;
            /// <summary>
            /// This Windows line ending ends every line and every full row of six numbers.
            /// </summary>
            private string EOL = "\r\n";
            /// <summary>
            /// Holds formatted numbers until WriteBuff runs; its count decides where rows break and
            /// which entries are indented.
            /// </summary>
            private IList buff = new ArrayList();

            // construction function
            public FileOutputer(string strFile)
            {
                m_stream = new FileStream(strFile, FileMode.Create);
                if (m_stream == null)
                {
                    throw new Exception(strFile + "文件打开失败");
                }
            }

            /// <summary>
            /// Safe to call more than once: after the first call m_stream is null and later calls
            /// do nothing.
            /// </summary>
            public void Close()
            {
                if (m_stream != null)
                {
                    WriteBuff();
                    m_stream.Close();
                    m_stream = null;
                }
            }

            ~FileOutputer()
            {
                Close();
            }

            public void WriteLine(string strLine)
            {
                WriteByte(strLine + EOL);
            }

            private void WriteByte(string strBytes)
            {
                // Buffer is sized by the UTF-8 byte count, so text with wider characters is
                // written whole.
                byte[] buff = new byte[System.Text.Encoding.UTF8.GetByteCount(strBytes)];
                System.Text.Encoder encode = System.Text.Encoding.UTF8.GetEncoder();
                encode.GetBytes(strBytes.ToCharArray(), 0, strBytes.Length, buff, 0, true);
                m_stream.Write(buff, 0, buff.Length);
            }

            /// <summary>
            /// Values with magnitude from 0.01 up to 1000000 get fixed-point with six decimals,
            /// exact zero gets a fixed string, and anything else gets E notation with four
            /// decimals, all 13 characters wide. Example: 12.5 becomes "    12.500000" and 0.001
            /// becomes "  1.0000E-003".
            /// </summary>
            private void AddBuffer(double dElement)
            {
                double dAbs = Math.Abs(dElement);
                if (dAbs >= 0.01 && dAbs < 1000000)
                {
                    buff.Add(string.Format("{0,13:#######0.000000}", dElement));
                }
                else if (dElement == 0.0)
                {
                    buff.Add("     0.000000");
                }
                else
                {
                    buff.Add(string.Format("{0, 13:E4}", dElement));
                }
                // Every sixth value ends its row with EOL; the first value and the one after each
                // full row (counts 1, 7, 13, ...) get a two-space indent.
                if (buff.Count % 6 == 0 && buff.Count > 0)
                {
                    buff[buff.Count - 1] = buff[buff.Count - 1] + EOL;
                }
                if (buff.Count % 6 == 1)
                {
                    buff[buff.Count - 1] = "  " + buff[buff.Count - 1];
                }
            }

            private void AddBuffer(int nElement)
            {
                buff.Add(string.Format("{0, 13}", nElement));
                if (buff.Count % 6 == 0 && buff.Count > 0)
                {
                    buff[buff.Count - 1] = buff[buff.Count - 1] + EOL;
                }
                if (buff.Count % 6 == 1)
                {
                    buff[buff.Count - 1] = "  " + buff[buff.Count - 1];
                }
            }

            /// <summary>
            /// Doubles and ints are formatted by their type, null is written as 0.0, and entries of
            /// any other type are skipped.
            /// </summary>
            public void Write(object[] arr)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] is double)
                    {
                        AddBuffer((double)arr[i]);
                    }
                    else if (arr[i] is int)
                    {
                        AddBuffer((int)arr[i]);
                    }
                    else if (arr[i] == null)
                    {
                        AddBuffer(0.0);
                    }
                }
                WriteBuff();
            }

            public void Write(double[] arr)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    AddBuffer(arr[i]);
                }
                WriteBuff();
            }

            public void Write(int[] arr)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    AddBuffer(arr[i]);
                }
                WriteBuff();
            }

            /// <summary>
            /// Writes the buffered strings and closes an unfinished last row with a line break. For
            /// example, 9 values give a full row of six ending in EOL and a row of three closed
            /// here; an empty buffer writes nothing.
            /// </summary>
            private void WriteBuff()
            {
                foreach (string str in buff)
                {
                    WriteByte(str);
                }
                if (buff.Count % 6 != 0)
                {
                    WriteLine("");
                }
                buff.Clear();
            }
        }
    }//IntermediateFileCreater

}//Pelretec.Stress
