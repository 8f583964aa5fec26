/*
 * Collects branches from the chosen nodes and writes them as one PCF file, building all the text
 * in a PcfData before writing any of it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;
using System.IO;

namespace Pelretec.Plugin.PCFInterface
{
	internal class PCFTrans
	{
		private List<Branch> m_branList = new List<Branch>();

		public PCFTrans(NodeObject node)
		{
			SearchBranch(node);
		}

		public PCFTrans(FrameWork.BaseType.SelectSet nodes)
		{
			foreach(NodeObject node in nodes)
			{
				SearchBranch(node);
			}
		}

		/// <summary>
		/// Each branch is added once. SITE, ZONE and PIPE nodes are searched recursively, and any
		/// other node type is skipped along with its children.
		/// </summary>
		private void SearchBranch(NodeObject node)
		{
			Branch bran = node as Branch;
			if(bran != null)
			{
				if(m_branList.IndexOf(bran) <0)
				{
					m_branList.Add(bran);
				}
			}
			else
			{
				if(node.Type == PdmsTypeManager.SITE || node.Type == PdmsTypeManager.ZONE||node.Type == PdmsTypeManager.PIPE)
				{
					foreach(NodeObject sub in node.SubObjects)
					{
						SearchBranch(sub);
					}
				}
			}
		}

		public void WriteToFile(string strFileName)
		{
			// Passing false overwrites an existing file; the text uses the system default
			// encoding.
			using (StreamWriter sw = new StreamWriter(strFileName, false, Encoding.Default))
			{
				PcfData data = new PcfData();
				foreach (Branch bran in m_branList)
				{
					AnalyseNode.GetInfo(bran, data);
					// Recording the pipe after its first branch is what stops later branches of
					// that pipe from repeating the pipeline header.
					data.AddPipeNode(bran.Owner as Design.Pipe.Pipe);
				}
				//写入数据
				foreach (string str in data.GetData())
				{
					sw.WriteLine(str);
				}
				sw.Flush();
			}
		}
	}
}
