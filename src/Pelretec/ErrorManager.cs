/*
 * Routes each log message by flag bits to log.txt in the application folder, to
 * System.Diagnostics.Trace and to the current document's editor. The static field err builds the
 * single instance when the class is first used. Its constructor opens the log file and then logs a
 * version line through Error itself. Every overload ends in Error(string, int), which first lets
 * eDebug drop the message and eOnlyOnce filter repeats, then adds one output per remaining bit.
 */
using System;
using System.Collections;

using System.Text;

using System.Diagnostics;

namespace Pelretec
{
	public class ErrorManager
	{
        /// <summary>
        /// Bit flags for exceptType, meant to be OR-ed together. No branch in Error tests eAssert
        /// or eNull, so Error(msg, eAssert) and Error(msg, eNull) both write to the file only.
        /// </summary>
        public static readonly int eNull = 0;
        public static readonly int eAssert = 0x0002;
        public static readonly int eOnlyOnce = 0x0004;
        public static readonly int eNoLog = 8;
        public static readonly int eOutputFrom = 16;
        public static readonly int eDebug = 32;
        public static readonly int eCADText = 64;

       

        static protected Hashtable m_exceptHash = new Hashtable();
        static protected System.IO.StreamWriter m_file = null;

		protected ErrorManager()
		{
			// If the file cannot be opened, m_file stays null and WriteByte skips file output,
			// while trace and editor output still work.
			try
			{
                string file = Pelretec.FrameWork.Application.Instance().ApplicatinPath + "\\log.txt";
				System.IO.FileInfo info = new System.IO.FileInfo(file);
				// Appends only while the existing log is under 1 MiB (1048576 bytes). A missing or
				// larger file is recreated empty, which caps how far the log grows between runs.
				bool bAppendMode = info.Exists && info.Length < 1048576;
                m_file = new System.IO.StreamWriter(file, bAppendMode, System.Text.Encoding.UTF8);
                m_file.AutoFlush = true;
			}
			catch
			{

			}
            string strVersion = string.Format("Pelretec {0}, {1}", Pelretec.FrameWork.Application.Instance().Version, System.Environment.OSVersion);
            ErrorManager.Error(strVersion);
		}
        /// <summary>
        /// Static initializers run in textual order, so m_exceptHash and m_file = null are set
        /// before this constructor runs. Declaring err above m_file would let that later null
        /// initializer discard the writer opened here.
        /// </summary>
        static private ErrorManager err = new ErrorManager();
        static public void Error(Exception except, int exceptType)
        {
            Error(except.ToString(), exceptType);
        }

        static public void Error(Exception except)
		{
            if (except.InnerException != null)
            {
                Error("InnerException " + except.InnerException.ToString() + Environment.NewLine + except.ToString(), eOutputFrom);
            }
            else
            {
                Error(except.ToString(), eOutputFrom);
            }
		}

        static public void Error(string strMessage, int exceptType)
        {
            // eDebug overrides every other bit: the message is not deduplicated, logged, traced or
            // shown.
            if ((exceptType & eDebug) > 0)
            {
                return;
            }

            if ((exceptType & eOnlyOnce) > 0)
            {
                // Keys are the exact message text, so two messages that differ in any detail both
                // pass. The table is never cleared.
                if (m_exceptHash.ContainsKey(strMessage))
                {
                    return;
                }

                m_exceptHash.Add(strMessage, null);
            }

            if ((exceptType & eNoLog) == 0)
            {
                // Each entry is the local time, two spaces, the message and two newlines.
                // WriteLine adds a third, leaving blank lines between entries.
                WriteByte(string.Format("{0}  {1}{2}{2}", System.DateTime.Now, strMessage, System.Environment.NewLine));
            }

            if ((exceptType & eOutputFrom) > 0)
            {
                Trace.WriteLine(strMessage);
            }

            if ((exceptType & eCADText) > 0)
            {
                try
                {
                    if (Pelretec.FrameWork.Application.DocumentManager != null
                            && Pelretec.FrameWork.Application.DocumentManager.CurrentDocument != null
                            && Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor != null)
                    {
                        Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor.WriteMessage(strMessage);
                    }
                }
                catch
                {
                    
                
                }
            }
		}


        static public void Error(string strMessage)
        {
            Error(strMessage, eOutputFrom);
        }

        static protected  void WriteByte(string strBytes)
        {
            // Only reached for messages written to the file, so a message flagged eNoLog never
            // shows this box even if it contains one of these fragments.
            if (strBytes.IndexOf("The database file is locked") >= 0 ||strBytes.IndexOf("SQLiteException: Some kind of disk I/O")>=0)
            {
                System.Windows.Forms.MessageBox.Show("数据库连接出错，请重新启动Pdmax。 如果数据库存在于网络服务器，请检查网络连接是否曾经中断，或者是否存在另一个用户修改同一区域。");
            }

            if (m_file != null)
            {
                m_file.WriteLine(strBytes);
            }
        }
	}
}
