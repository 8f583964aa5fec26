/*
 * Gives static access to the plan module's services, each obtained by invoking a named Message and
 * taking its first return value. The handwork interface is cached per graphic space.
 * CurrentInterface looks up the current space and, on a miss, loads the stored text through
 * PLANAPI, which is deflate-compressed UTF-16 XML encoded as Base64. SaveHandworkInterface updates
 * the cache and writes the compressed XML back, with Compress and Decompress as the matching pair
 * for that format, both bounded by BUFFER_SIZE. The Test class exercises the round trip and the
 * lookup.
 */
using System;
using System.Diagnostics;
using Pelretec;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.Draft.Transaction.Plan.API;
using Pelretec.Msg;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pelretec.Graphics.GeometricModel;
using System.IO.Compression;

namespace Pelretec.Draft.Transaction.Plan
{
	/// <summary>
	/// 图纸模块的接口及图档交互界面的管理。
	/// </summary>
	public static class PlanManager
	{
        /// <summary>
        /// 成员变量：实现了<c>IPlanAPI</c>接口的实例。
        /// </summary>
        private static IPlanAPI ms_iPlanApi = null;
        /// <summary>
        /// Cache of loaded handwork interfaces keyed by graphic space; an entry is added on the
        /// first successful load and replaced on save.
        /// </summary>
        private static Dictionary<IGraphicSpace, HandiworkInterface> m_dicHandworkInterface = new Dictionary<IGraphicSpace, HandiworkInterface>();
        /// <summary>
        /// 定义浏览的距离。
        /// </summary>
		public const double VIEW_DISTANCE = 5000000;
        /// <summary>
        /// 读取图档信息时候的最大文件大小。读入时候的缓冲区大小，单位字节。
        /// </summary>
        private const int BUFFER_SIZE = 1024 * 1024;

        /// <summary>
		/// 得到当前的Plan API。
		/// </summary>
		public static IPlanAPI PLANAPI 
		{
			get
			{
				// Fetched through the message once and then kept; if the message returns something
				// that is not an IPlanAPI, the field stays null and the next access asks again.
				if(ms_iPlanApi == null)
				{
					Message msg = new Message("GetPlanAPI").Invoke();
					ms_iPlanApi = msg.Returns[0] as IPlanAPI;
				}
				return ms_iPlanApi;
			}
		}

        /// <summary>
        /// 从注入的模块处得到绘图外观工厂。
        /// </summary>
        /// <returns>图片模块中标准的绘图外观工厂。</returns>
        public static IDraftProfileFactory CreateDraftProfileFactory()
        {
            Message msg = new Message("GetDraftProfileFactory").Invoke();
            return msg.Returns[0] as IDraftProfileFactory;
        }

        /// <summary>
        /// 从注入的模块中或得当前正在使用的图纸空间（实现<c>IGraphicSpace</c>接口的实例）。
        /// </summary>
        /// <returns>当前的图纸空间。</returns>
        private static IGraphicSpace GetCurrentGraphicSpec()
        {
            Message msg = new Message("GetCurGraphicSpace").Invoke();
            return msg.Returns[0] as IGraphicSpace;
        }

        /// <summary>
        /// 当前系统的图档Xml交互界面。
        /// </summary>
        public static HandiworkInterface CurrentInterface
        {
            get
            {
                IGraphicSpace curGraphicSpec = GetCurrentGraphicSpec();
                HandiworkInterface interFace = null;
                // A miss leaves interFace null; a failed load is not cached, so each later access
                // tries to load again.
                m_dicHandworkInterface.TryGetValue(curGraphicSpec, out interFace);
                if(interFace == null)
                {
                    interFace = LoadCurrentHandworkInterface();
                    if(interFace != null)
                    {
                        // The interface is bound to its space before caching, which lets
                        // SaveHandworkInterface find the key through GetGraphicSpace.
                        interFace.SetGraphicSpace(curGraphicSpec);
                        m_dicHandworkInterface.Add(curGraphicSpec, interFace);
                        return interFace;
                    }
                }
                return interFace;
            }
        }

        /// <summary>
        /// 保存图档Xml交互界面。
        /// </summary>
        /// <param name="hdInterface">图档交互界面。</param>
        public static void SaveHandworkInterface(HandiworkInterface hdInterface)
        {
            if (hdInterface == null)
            {
                throw new ArgumentNullException("hdInterface");
            }
            // The cache is updated before storing, so it holds the new interface even if Compress
            // throws for XML over the size limit.
            m_dicHandworkInterface[hdInterface.GetGraphicSpace()] = hdInterface;
            string strHandWork = hdInterface.ToXml();
            PLANAPI.SetHandworkInformation(Compress(strHandWork));
        }

        /// <summary>
        /// 从系统中读取图档交互界面。
        /// </summary>
        /// <returns>读取到的界面。</returns>
        private static HandiworkInterface LoadCurrentHandworkInterface()
        {
            try
            {
                string strInput = PLANAPI.GetHandworkInformation();
                // When nothing is stored, the result is null rather than an error.
                if(strInput == null || strInput == string.Empty)
                    return null;
                string strOuput = Decompress(strInput);        
                return HandiworkInterface.FromXml(strOuput);
            }
            catch (Exception ex)
            {
                // Any failure in reading, Base64 decoding, decompressing or parsing is reported
                // and turned into null.
                ErrorManager.Error(ex);
                return null;
            }
        }

        #region  [    压缩解压缩   ]

        /// <summary>
        /// 压缩字符串,<seealso cref="Decompress"/>
        /// </summary>
        /// <param name="strSource">等待压缩的字符串。</param>
        /// <returns>压缩成的字符串。</returns>
        public static string Compress(string strSource)
        {
            // The limit counts characters: UTF-16 uses two bytes per char, so at most 524,288
            // characters make the 1 MiB that Decompress can read back.
            if (strSource == null || strSource.Length > BUFFER_SIZE / 2)
            {
                throw new ArgumentException("字符串为空或长度太大(超过1M字节大小)！");
            }
            System.Text.Encoding encode = System.Text.Encoding.Unicode;
            byte[] bBuffer = encode.GetBytes(strSource);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // leaveOpen is true so the memory stream stays usable after the deflate stream closes;
            // closing it writes out the final compressed block, so ToArray must come after Close.
            DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true);
            ds.Write(bBuffer, 0, bBuffer.Length);
            ds.Close();
            bBuffer = ms.ToArray();            
            ms.Close();      
            // Base64 turns the binary deflate output into text for the string-based API.
            return Convert.ToBase64String(bBuffer);
        }

        /// <summary>
        /// 减压缩字符串。
        /// <seealso cref="Compress"/>
        /// </summary>
        /// <param name="strSource">待减压缩的字符串。</param>
        /// <returns>解压开的字符串。</returns>
        public static string Decompress(string strSource)
        {            
            byte[] bBuffer = Convert.FromBase64String(strSource);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ms.Write(bBuffer, 0, bBuffer.Length);
            // Rewinds to the start so the deflate stream reads the data just written.
            ms.Position = 0;
            DeflateStream ds = new DeflateStream(ms, CompressionMode.Decompress, false);
            ds.Flush();            
            byte[] bOuput = new byte[BUFFER_SIZE];
            // The output is read by repeated Read calls into a buffer of BUFFER_SIZE bytes, matching the
            // size limit enforced by Compress.
            int nDataLength = 0;
            int nRead;
            // Read may return fewer bytes than asked for, so reading goes on until it returns 0 or
            // the buffer is full; output beyond BUFFER_SIZE bytes is not read.
            while (nDataLength < BUFFER_SIZE && (nRead = ds.Read(bOuput, nDataLength, BUFFER_SIZE - nDataLength)) > 0)
            {
                nDataLength += nRead;
            }
            ds.Close();            
            // Decodes with the same UTF-16 encoding that Compress used.
            return System.Text.Encoding.Unicode.GetString(bOuput, 0, nDataLength);
        }

        #endregion        
	}

    public class Test
    {
        /// <summary>
        /// Calls to this method are left out of builds where DEBUG is not defined; it writes the
        /// original, compressed and round-tripped text to three files for comparison.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugSaveToFile(string strXML)
        {
            string strCompress = PlanManager.Compress(strXML);
            string strOriginal = PlanManager.Decompress(strCompress);
            System.IO.StreamWriter swi = new System.IO.StreamWriter(@"d:\123.txt");
            swi.Write(strXML);
            swi.Dispose();
            swi = new System.IO.StreamWriter(@"d:\123_压缩.txt");
            swi.Write(strCompress);
            swi.Dispose();
            swi = new System.IO.StreamWriter(@"d:\123_反压缩.txt");
            swi.Write(strOriginal);
            swi.Dispose();            
        }
        [RegisterMessage("Plan.HandworkTest")]
        public static void HandworkTest()
        {
            // Reading CurrentInterface is enough to load and cache the interface for the current
            // graphic space.
            HandiworkInterface hdInterface = PlanManager.CurrentInterface;
        }
    }
}
