/*
 * Puts imported members into SBFR sub-frames of m_framework, grouped by the lower end's elevation
 * rounded to three decimals; a new sub-frame is made the first time an elevation appears.
 */
using System;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.STAADReader
{
	public partial class StdParser
	{
		/// <summary>
		/// 按标高把构件放进框架下的子框架: 两端中较低一端的标高相同的构件在同一个SBFR下,
		/// m_frameDict记住每个标高的SBFR在m_framework下的序号
		/// </summary>
		private void AddToFramework(StructSection structSection)
		{
			// For example, ends at Z 2.9996 and 5.0 give 3.0, the same sub-frame as a member at Z
			// 3.0004.
			double dElevation = Math.Round(Math.Min(structSection.StartPosition.Z, structSection.EndPosition.Z), 3);
			int nIndex;
			if (!m_frameDict.TryGetValue(dElevation, out nIndex))
			{
				m_framework.AddSub(NodeObject.CreateInstance(PdmsTypeManager.SBFR));
				nIndex = m_framework.SubObjects.Count - 1;
				m_frameDict.Add(dElevation, nIndex);
			}
			m_framework.SubObjects[nIndex].AddSub(structSection);
		}
	}
}
