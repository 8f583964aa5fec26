/*
 * Process-wide table of default parameter values keyed by name, built once through a private
 * constructor and a static instance. Params returns the live dictionary, so a change by one caller
 * is seen by all others. Looking up a key not added here through the indexer throws.
 */
using System.Collections.Generic;



namespace Pelretec.Catalogue.CatalogueDomain
{
    public class SystemParam
    {
        private Dictionary<string, double> m_Params = new Dictionary<string, double>();
        private SystemParam()
        {
            m_Params.Add("BORE", 150);
            m_Params.Add("LOD", 100);
            m_Params.Add("DDANGLE", 90);
            m_Params.Add("ANGL", 90);
            m_Params.Add("DDHEIGHT", 100);
            m_Params.Add("HEIG", 100);
            m_Params.Add("DDRADIUS", 225);
            m_Params.Add("PRESSURE", 0);
            m_Params.Add("TEMP", -100000);
        }
        private static SystemParam m_SystemParam = new SystemParam();
        /// <summary>
        /// 取系统参数
        /// </summary>
        public static Dictionary<string, double> Params
        {
            get { return m_SystemParam.m_Params; }
        }

       


    }
}
